/*
 * Checks the application's license against this machine and decides whether the main window runs
 * or a registration dialog appears. ValidateLicense reads an encrypted license file from the
 * common application data folder, decrypts it with TripleDES, and derives a machine key from the
 * licensee name and a volume serial number. It then repeatedly decrypts the stored activation code
 * and compares the result with that key through Levenshtein. ShowExpiryDialog reads the same file
 * with the same cipher settings to pick the message frmProsEggrafi shows, and WriteLicenseFile
 * produces a file in that format. Every failure surfaces as a new Exception whose message is built
 * from StringResources.
 */
namespace App.Resources {
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using DocumentOrganizer;

    internal class LicenseChecker
    {
        /// <summary>
        /// Only the volume serial number output is used below; the other buffers are required by
        /// the native signature.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
        private static extern long GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer, uint volumeNameSize, ref uint volumeSerialNumber, ref uint maximumComponentLength, ref uint fileSystemFlags, StringBuilder fileSystemNameBuffer, uint fileSystemNameSize);
        
        public static string LicenseData = "";
        
        public static string LicenseMessage = "";
        
        public static bool IsLicenseChecked = false;

        public static void ValidateLicense()
        {
            try {
                string licenseText = "";
                // When the license file is missing, a file from Application.StartupPath is copied
                // there first; if that source is missing too, File.Copy throws and the outer
                // handler rewraps it.
                string licensePath = (Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResources.GetLocalizedString(StringResources3.GetString(1)));
                if (!File.Exists(licensePath)) {
                    File.Copy((Application.StartupPath + StringResources3.GetString(32)), licensePath);
                }
                try {
                    // The path is rebuilt the same way as licensePath; any read failure is
                    // replaced by an exception whose message carries no detail of the cause.
                    using (StreamReader reader = new StreamReader((Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResources.GetLocalizedString(StringResources3.GetString(1))))) {
                        licenseText = reader.ReadToEnd();
                    }
                }
                catch (Exception) {
                    throw new Exception((StringResources.GetLocalizedString(StringResources3.GetString(49)) + StringResources3.GetString(74)));
                }

                string rootPath = StringResources.GetLocalizedString(StringResources3.GetString(99));
                // serialNumber stays 0 if the native call fails, because its return value is not
                // checked; the handler below only covers failures to invoke it.
                uint serialNumber = 0;
                uint maxComponentLength = 0;
                var volumeName = new StringBuilder(256);
                uint fileSystemFlags = 0;
                var fileSystemName = new StringBuilder(256);
                try {
                    GetVolumeInformation(rootPath, volumeName, (uint)(volumeName.Capacity), ref serialNumber, ref maxComponentLength, ref fileSystemFlags, fileSystemName, (uint)(fileSystemName.Capacity));
                }
                catch {
                    throw new Exception((StringResources.GetLocalizedString(StringResources3.GetString(49)) + StringResources3.GetString(134)));
                }
                try {
                    // The file holds base64 text of TripleDES-CBC ciphertext with zero padding,
                    // and WriteLicenseFile uses the same key and IV strings. TripleDES needs a 16-
                    // or 24-byte key and an 8-byte IV, so strings of other lengths throw and are
                    // rewrapped.
                    byte[] encrypted = Convert.FromBase64String(licenseText);
                    byte[] key = Encoding.ASCII.GetBytes(StringResources.GetLocalizedString(StringResources3.GetString(157)));
                    byte[] iv = Encoding.ASCII.GetBytes(StringResources.GetLocalizedString(StringResources3.GetString(186)));
                    byte[] input = encrypted;
                    byte[] output = new byte[0];
                    TripleDES des = TripleDES.Create();
                    des.IV = iv;
                    des.Key = key;
                    des.Mode = CipherMode.CBC;
                    des.Padding = PaddingMode.Zeros;
                    ICryptoTransform transform = des.CreateDecryptor();
                    output = transform.TransformFinalBlock(input, 0, (input).Length);
                    licenseText = Encoding.ASCII.GetString(output);
                }
                catch (Exception) {
                    throw new Exception((StringResources.GetLocalizedString(StringResources3.GetString(49)) + StringResources3.GetString(231)));
                }

                // parts[0] is taken as the licensee and parts[1] as the encrypted activation code;
                // text with fewer than two fields throws IndexOutOfRangeException, which the outer
                // handler rewraps.
                var parts = licenseText.Split(new string[1]
                {
                    StringResources.GetLocalizedString(StringResources3.GetString(254))
                }, StringSplitOptions.None);
                string activationCode = "";
                string licensee = parts[0];
                // Assigned before validation finishes, so the About form shows this name even when
                // the check later fails.
                frmAbout.LicensedTo = licensee;
                activationCode = parts[1];
                string serial = Convert.ToString(serialNumber);
                // The plain machine key puts the licensee, the serial number in decimal and one
                // further string between repeats of a single delimiter, so the same license file
                // gives a different key on a volume with another serial number.
                string plainKey = ((StringResources.GetLocalizedString(StringResources3.GetString(293)) + licensee + StringResources.GetLocalizedString(StringResources3.GetString(293)) + serial + StringResources.GetLocalizedString(StringResources3.GetString(293)) + StringResources.GetLocalizedString(StringResources3.GetString(318)) + StringResources.GetLocalizedString(StringResources3.GetString(293))));
                string machineKey = "";
                try {
                    // Encrypted with a second key and IV and encoded as base64. Zero padding makes
                    // the ciphertext a multiple of 8 bytes and at least 8, so machineKey has at
                    // least 12 characters, which the Substring calls below rely on.
                    byte[] key = Encoding.ASCII.GetBytes(StringResources.GetLocalizedString(StringResources3.GetString(349)));
                    byte[] iv = Encoding.ASCII.GetBytes(StringResources.GetLocalizedString(StringResources3.GetString(386)));
                    byte[] input = Encoding.ASCII.GetBytes(plainKey);
                    byte[] output = new byte[0];
                    TripleDES des = TripleDES.Create();
                    des.IV = iv;
                    des.Key = key;
                    des.Mode = CipherMode.CBC;
                    des.Padding = PaddingMode.Zeros;
                    ICryptoTransform transform = des.CreateEncryptor();
                    output = transform.TransformFinalBlock(input, 0, (input).Length);
                    machineKey = Convert.ToBase64String(output);
                }
                catch (Exception) {
                    throw new Exception((StringResources.GetLocalizedString(StringResources3.GetString(419))));
                }

                // Length is -(-188) / 2 + 6 = 94 + 6 = 100, so bounds.GetUpperBound(0) below is
                // 99.
                string[] bounds = new string[-(-230 + 42) / 2 + 6];
                // Each value is the UTF-16 code of one character of machineKey: the fourth, the
                // third from last and the twelfth from last.
                int first = char.Parse(machineKey.Substring(3, 1));
                int third = char.Parse(machineKey.Substring(machineKey.Length - 3, 1));
                int fourth = char.Parse(machineKey.Substring(machineKey.Length - 12, 1));
                // % binds tighter than ^, so this is third ^ (first % 5). Example: codes 65, 66
                // and 67 give (66 ^ 0) % 24 + 67 % 12 = 18 + 7 = 25, then 25 % 12 + 3 = 4 rounds;
                // the adjusted count always lies between 3 and 14.
                int rounds = (third ^ first % 5) % 24 + fourth % 12;

                rounds = (rounds % 12) + 3;

                // Each pass decrypts the current activationCode and stores the result, so the
                // stored code must be valid base64 ciphertext at every level for exactly rounds
                // passes. A pass that fails to decode or decrypt ends validation through
                // ShowExpiryDialog instead of throwing.
                while (true)
                {
                    try
                    {
                        byte[] input = Convert.FromBase64String(activationCode);
                        byte[] key = Encoding.ASCII.GetBytes(StringResources.GetLocalizedString(StringResources3.GetString(458)));
                        byte[] iv = Encoding.ASCII.GetBytes(StringResources.GetLocalizedString(StringResources3.GetString(497)));
                        var des = TripleDES.Create();
                        des.IV = iv;
                        des.Key = key;
                        des.Mode = CipherMode.CBC;
                        des.Padding = PaddingMode.Zeros;
                        var transform = des.CreateDecryptor();
                        byte[] output = transform.TransformFinalBlock(input, 0, (input).Length);
                        // Trimming with a one-element array of the default char strips the NUL
                        // bytes left by zero padding, so the next pass sees clean base64.
                        activationCode = Encoding.ASCII.GetString(output).Trim(new char[1]);
                    }
                    catch (Exception) {
                        LicenseChecker.ShowExpiryDialog();
                        return;
                    }
                    rounds -= 1;

                    // Math.Sin(0) is 0, so the loop stops once rounds reaches 0.
                    if (rounds <= Math.Sin(0))
                    {
                        break;
                    }
                }

                Levenshtein levenshtein = new Levenshtein();
                // similarity is 100 minus what ComputeSimilarity returns for machineKey plus a
                // fixed suffix against the fully decrypted code.
                int similarity = 100 - levenshtein.ComputeSimilarity(machineKey + StringResources.GetLocalizedString(StringResources3.GetString(530)), activationCode);
                frmMain mainForm;

                // The two comparisons together mean similarity - 1 == 99, that is similarity is
                // exactly 100, which happens only when ComputeSimilarity returns 0.
                if (similarity - 1 >= bounds.GetUpperBound(0) && similarity - 1 <= bounds.GetUpperBound(0))
                {
                    if (frmMain.Instance == null)
                    {
                        mainForm = new frmMain();
                        // With similarity fixed at 100 in this branch, the interval is -(200 - 350
                        // + 50) * 10 = 1000 milliseconds. Application.Run blocks here until the
                        // main form closes, and any exception escaping it is rewrapped by the
                        // outer handler.
                        mainForm.timer1.Interval = -(2 * similarity - 350 + 50) * 10;
                        mainForm.timer1.Enabled = true;
                        Application.Run(mainForm);
                    }
                    else
                    {
                        // When the main form already exists, both outcomes only restart its timer
                        // with a 1 ms interval; the registration dialog appears only when no main
                        // form exists yet.
                        frmMain.Instance.timer1.Interval = 1;
                        frmMain.Instance.timer1.Enabled = true;
                    }
                }
                else
                {
                    if (frmMain.Instance == null)
                        LicenseChecker.ShowExpiryDialog();
                    else
                    {
                        frmMain.Instance.timer1.Interval = 1;
                        frmMain.Instance.timer1.Enabled = true;
                    }
                }
            }
            catch (Exception) {
                // Every failure above, including the specific exceptions thrown by the inner
                // handlers, is replaced here by one generic exception, so callers never see the
                // inner message.
                throw new Exception((StringResources.GetLocalizedString(StringResources3.GetString(575)) + StringResources3.GetString(590)));
            }
        }

        public static void ShowExpiryDialog()
        {
            try {
                int baseValue = -400;
                // The length of this string sets the size of bounds below.
                string marker = StringResources3.GetString(615);
                string licenseText = "";
                try {
                    // Reads and decrypts the license exactly as ValidateLicense does, with the
                    // same key and IV.
                    using (StreamReader reader = new StreamReader((Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResources.GetLocalizedString(StringResources3.GetString(1))))) {
                        licenseText = reader.ReadToEnd();
                    }
                }
                catch (Exception) {
                    throw new Exception((StringResources.GetLocalizedString(StringResources3.GetString(575)) + StringResources3.GetString(74)));
                }

                try {
                    byte[] encrypted = Convert.FromBase64String(licenseText);
                    byte[] key = Encoding.ASCII.GetBytes(StringResources.GetLocalizedString(StringResources3.GetString(157)));
                    byte[] iv = Encoding.ASCII.GetBytes(StringResources.GetLocalizedString(StringResources3.GetString(186)));
                    byte[] input = encrypted;
                    byte[] output = new byte[0];
                    TripleDES des = TripleDES.Create();
                    des.IV = iv;
                    des.Key = key;
                    des.Mode = CipherMode.CBC;
                    des.Padding = PaddingMode.Zeros;
                    ICryptoTransform transform = des.CreateDecryptor();
                    output = transform.TransformFinalBlock(input, 0, (input).Length);
                    licenseText = Encoding.ASCII.GetString(output);
                }
                catch (Exception) {
                    throw new Exception((StringResources.GetLocalizedString(StringResources3.GetString(575)) + StringResources3.GetString(231)));
                }

                // Length is 800 - 100 * marker.Length - 101 = 699 - 100 * marker.Length, so the
                // upper bound is 698 - 100 * marker.Length. A marker of seven or more characters
                // makes the length negative and throws OverflowException, which the outer handler
                // rewraps.
                string[] bounds = new string[-baseValue * 2 - marker.Length * 100 - 101];
                var separator = new string[1];
                separator[0] = StringResources.GetLocalizedString(StringResources3.GetString(254));
                // This method reads fields 2 to 4: registration name, registration code and a
                // status string; a license with fewer than five fields throws and is rewrapped.
                var parts = licenseText.Split(separator, StringSplitOptions.None);
                string registrationName = parts[2];
                string registrationCode = parts[3];
                string status = parts[4];
                Levenshtein levenshtein = new Levenshtein();
                int similarity = 100 - levenshtein.ComputeSimilarity(status, StringResources.GetLocalizedString(StringResources3.GetString(628)));

                // The expired message is chosen only when 100 minus ComputeSimilarity(status, ...)
                // equals 699 - 100 * marker.Length; any other value shows the days-remaining
                // message.
                if (similarity - 1 >= bounds.GetUpperBound(0) && similarity - 1 <= bounds.GetUpperBound(0))
                {
                    var form = new frmProsEggrafi(DocumentOrganizer.DisplayMessageType1.License_Expired, registrationName, registrationCode);
                    form.ShowDialog();
                }
                else
                {
                    var form = new frmProsEggrafi(DocumentOrganizer.DisplayMessageType1.License_N_Days_Remaining, registrationName, registrationCode);
                    // If the form is already disposed once constructed, the process exits with
                    // code 0 instead of showing it.
                    if (!form.IsDisposed)
                        form.ShowDialog();
                    else {
                        Environment.Exit(0);
                    }
                }
            }
            catch {
                // As in ValidateLicense, any failure here, including those from the inner
                // handlers, becomes one generic exception.
                throw new Exception((StringResources.GetLocalizedString(StringResources3.GetString(575)) + StringResources3.GetString(669)));
            }
        }

        public static void WriteLicenseFile()
        {
            // Four values each sit between copies of the separator the readers split on, so when
            // no value contains it the split yields six fields: empty, the four values in order,
            // then empty.
            string licenseText = StringResources.GetLocalizedString(StringResources3.GetString(254)) + StringResources3.GetString(694) + StringResources.GetLocalizedString(StringResources3.GetString(254)) + StringResources3.GetString(715) + StringResources.GetLocalizedString(StringResources3.GetString(254)) + StringResources3.GetString(740) + StringResources.GetLocalizedString(StringResources3.GetString(254)) + StringResources3.GetString(759) + StringResources.GetLocalizedString(StringResources3.GetString(254));
            try {
                // Uses the same key, IV, mode and zero padding as the readers, so the base64
                // result decrypts back to this text there.
                byte[] key = Encoding.ASCII.GetBytes(StringResources.GetLocalizedString(StringResources3.GetString(157)));
                byte[] iv = Encoding.ASCII.GetBytes(StringResources.GetLocalizedString(StringResources3.GetString(186)));
                byte[] input = Encoding.ASCII.GetBytes(licenseText);
                byte[] output = new byte[0];
                TripleDES des = TripleDES.Create();
                des.IV = iv;
                des.Key = key;
                des.Mode = CipherMode.CBC;
                des.Padding = PaddingMode.Zeros;
                ICryptoTransform transform = des.CreateEncryptor();
                output = transform.TransformFinalBlock(input, 0, (input).Length);
                licenseText = Convert.ToBase64String(output);
            }
            catch (Exception) {
                throw new Exception((StringResources.GetLocalizedString(StringResources3.GetString(788)) + StringResources3.GetString(803)));
            }

            // Overwrites any existing file at the path the readers open; a write failure here
            // propagates unwrapped, unlike the encryption failure above.
            using (StreamWriter writer = new StreamWriter((Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResources.GetLocalizedString(StringResources3.GetString(1))))) {
                writer.Write(licenseText);
            }
        }

        /// <summary>
        /// Reads a fixed-width yyyyMMddHHmmss string: year from characters 0 to 3, then two digits
        /// each for month, day, hour, minute and second. Characters after the 14th are ignored; a
        /// shorter string throws ArgumentOutOfRangeException, non-numeric parts throw
        /// FormatException, and an impossible date throws from the DateTime constructor.
        /// </summary>
        public static DateTime ParseTimestamp(string timestamp)
        {
            return new DateTime(int.Parse(timestamp.Substring(0, 4)), int.Parse(timestamp.Substring(4, 2)), int.Parse(timestamp.Substring(6, 2)), int.Parse(timestamp.Substring(8, 2)), int.Parse(timestamp.Substring(10, 2)), int.Parse(timestamp.Substring(12, 2)));
        }
    }
}
