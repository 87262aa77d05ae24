/*
 * Loads a document node's automatic revert schedule into the dialog and edits it. The constructor
 * copies the node's source path, step, interval type, start time, backup flag and weekday digits
 * into the controls. The OK handler checks the chosen file and start time, then computes the next
 * revert moment into public fields. The remove button clears the path and also closes with OK, so
 * an empty path is what marks a removal. Two static helpers work on a node's stored schedule,
 * testing whether it is due and rolling it forward past now, and times are stored as
 * fourteen-digit strings.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using App.Configuration;

namespace DocumentOrganizer
{
    public partial class frmAutoRevertSettings : CustomForm
    {
        /// <summary>
        /// Set only by CalculateForNextAutoRevertDateTime on a successful OK. After a removal it
        /// still holds the time the dialog was constructed.
        /// </summary>
        public DateTime NextAutoRevertDateTime = DateTime.Now;
        /// <summary>
        /// The same moment in the fourteen-digit form from DateTimeToString. It stays empty unless
        /// OK passed validation and computed it.
        /// </summary>
        public string NextAutoRevertDateTimeString = "";
        /// <summary>
        /// This is a file name only. The open-backup handler resolves it under the data folder's
        /// backup subfolder.
        /// </summary>
        public string BackupFile = "";

        public frmAutoRevertSettings(DocumentTreeNode dno)
        {
            InitializeComponent();

            if (dno.AutoRevertFilepath != string.Empty)
            {
                txtUpdateDoc.Text = dno.AutoRevertFullFilepath;
            }
            // NumericUpDown throws if the assigned value lies outside its range, so the node's
            // step must be at least 1, the designer minimum.
            nudUpdate.Value = dno.AutoRevertStep;

            // A node whose type is None, or matches none of these branches, leaves the designer
            // default in place, which is Days checked.
            if (dno.AutoRevertType == AutoRevertType.DayOfWeek)
            {
                rdDayOfWeek.Checked = true;
            }
            else if (dno.AutoRevertType == AutoRevertType.Days)
            {
                rdDays.Checked = true;
            }
            else if (dno.AutoRevertType == AutoRevertType.Hours)
            {
                rdHours.Checked = true;
            }
            else if (dno.AutoRevertType == AutoRevertType.Minutes)
            {
                rdMinutes.Checked = true;
            }
            else if (dno.AutoRevertType == AutoRevertType.Months)
            {
                rdMonths.Checked = true;
            }
            else if (dno.AutoRevertType == AutoRevertType.Weeks)
            {
                rdWeeks.Checked = true;
            }
            else if (dno.AutoRevertType == AutoRevertType.Years)
            {
                rdYears.Checked = true;
            }
            // The start picker shows the stored next time only when a schedule exists. A new
            // schedule starts at the current moment, which OK rejects until the user moves it
            // later.
            if (dno.AutoRevertFilepath != string.Empty)
            {
                dpUpdateDoc.Value = dno.NextAutoRevertDateTime;
            }
            else
            {
                dpUpdateDoc.Value = DateTime.Now;
            }

            BackupFile = dno.AutoRevertBackupFilename;
            if (BackupFile == "")
            {
                btnOpenBackup.Enabled = false;
            }
            chkKeepBackup.Checked = dno.AutoRevertKeepBackup;
            // Weekdays are stored as digits matching DayOfWeek values, 0 for Sunday through 6 for
            // Saturday. Only the presence of each digit matters, so order and repeats have no
            // effect, and "15" checks Monday and Friday.
            string str = dno.AutoRevertDayOfWeek;
            if (str.IndexOf("0") >= 0)
            {
                chkSu.Checked = true;
            }
            if (str.IndexOf("1") >= 0)
            {
                chkM.Checked = true;
            }
            if (str.IndexOf("2") >= 0)
            {
                chkTue.Checked = true;
            }
            if (str.IndexOf("3") >= 0)
            {
                chkWed.Checked = true;
            }
            if (str.IndexOf("4") >= 0)
            {
                chkTh.Checked = true;
            }
            if (str.IndexOf("5") >= 0)
            {
                chkFr.Checked = true;
            }
            if (str.IndexOf("6") >= 0)
            {
                chkSat.Checked = true;
            }
        }

        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current file when it exists. Otherwise it opens in the data
            // folder with no preselected name.
            if (txtUpdateDoc.Text != string.Empty && System.IO.File.Exists(txtUpdateDoc.Text))
            {
                openFileDialog1.FileName = txtUpdateDoc.Text;
            }
            else
            {
                openFileDialog1.FileName = "";
                openFileDialog1.InitialDirectory = UserSettings.DataFolder;
            }
            openFileDialog1.Filter = App.Resources.FileHelper.DocumentFileFilter;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtUpdateDoc.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// The format is a four-digit year, then two digits each for month, day, 24-hour hour,
        /// minute and second. Milliseconds are dropped, and the invariant culture keeps the digits
        /// the same on every locale.
        /// </summary>
        public static string DateTimeToString(DateTime dt)
        {
            return dt.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// This is the inverse of DateTimeToString.
        /// </summary>
        public static DateTime DateTimeFromString(string str)
        {
            try
            {
                return DateTime.ParseExact(str, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            }
            catch
            {
                return DateTime.Now;
            }
        }

        public static bool NextAutoRevertDateIsOlderThanNow(DocumentTreeNode dto)
        {
            DateTime dt = dto.NextAutoRevertDateTime;
            // The check is inclusive, so a stored time equal to now counts as due.
            if (DateTime.Now.CompareTo(dt) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The result always lies strictly after now and is at least one step past the stored time,
        /// because each pass steps before it tests. For example, a stored 09:00 with Hours and step
        /// 2 at 12:30 becomes 11:00, then 13:00, and returns 13:00.
        /// </summary>
        public static DateTime CalculateNextAutoRevertDateTimeFromNode(DocumentTreeNode dto)
        {
            DateTime dt = dto.NextAutoRevertDateTime;
            while (true)
            {
                // The step is used for every type except DayOfWeek, which moves to the next
                // selected weekday regardless of step.
                int step = dto.AutoRevertStep;
                if (dto.AutoRevertType == AutoRevertType.Days)
                {
                    dt = dt.AddDays(step);
                }
                if (dto.AutoRevertType == AutoRevertType.Hours)
                {
                    dt = dt.AddHours(step);
                }
                if (dto.AutoRevertType == AutoRevertType.Minutes)
                {
                    dt = dt.AddMinutes(step);
                }
                if (dto.AutoRevertType == AutoRevertType.Months)
                {
                    dt = dt.AddMonths(step);
                }
                if (dto.AutoRevertType == AutoRevertType.Weeks)
                {
                    dt = dt.AddDays(7 * step);
                }
                if (dto.AutoRevertType == AutoRevertType.Years)
                {
                    dt = dt.AddYears(step);
                }
                if (dto.AutoRevertType == AutoRevertType.DayOfWeek)
                {
                    int currdow = (int)dt.DayOfWeek;
                    // -dayOfWeek gives days til Sunday
                    // 1-dayOfWeek gives days til Monday
                    // 2-dayOfWeek gives days til Tuesday
                    // 3-dayOfWeek gives days til Wednesday
                    // 4-dayOfWeek gives days til Thursday
                    // 5-dayOfWeek gives days til Friday
                    // 6-dayOfWeek gives days til Saturday
                    int curr_day = 100; // 100 is big enough, coz max will be 7
                    int days = 100;
                    string weekDays = dto.AutoRevertDayOfWeek;
                    if (weekDays.IndexOf("0") >= 0)
                    {
                        curr_day = -currdow;
                        // Offsets of zero or less gain 7, so each candidate lies 1 to 7 days ahead
                        // and the same weekday counts as a full week. For example, from a
                        // Wednesday (3) with "15": Monday gives -2+7=5 and Friday gives 2, so
                        // Friday wins.
                        if (curr_day <= 0)
                            curr_day += 7;
                        if (curr_day <= days && curr_day >= 0)
                        {
                            days = curr_day;
                        }
                    }
                    if (weekDays.IndexOf("1") >= 0)
                    {
                        curr_day = 1 - currdow;
                        if (curr_day <= 0)
                            curr_day += 7;
                        if (curr_day <= days && curr_day >= 0)
                        {
                            days = curr_day;
                        }
                    }
                    if (weekDays.IndexOf("2") >= 0)
                    {
                        curr_day = 2 - currdow;
                        if (curr_day <= 0)
                            curr_day += 7;
                        if (curr_day <= days && curr_day >= 0)
                        {
                            days = curr_day;
                        }
                    }
                    if (weekDays.IndexOf("3") >= 0)
                    {
                        curr_day = 3 - currdow;
                        if (curr_day <= 0)
                            curr_day += 7;
                        if (curr_day <= days && curr_day >= 0)
                        {
                            days = curr_day;
                        }
                    }
                    if (weekDays.IndexOf("4") >= 0)
                    {
                        curr_day = 4 - currdow;
                        if (curr_day <= 0)
                            curr_day += 7;
                        if (curr_day <= days && curr_day >= 0)
                        {
                            days = curr_day;
                        }
                    }
                    if (weekDays.IndexOf("5") >= 0)
                    {
                        curr_day = 5 - currdow;
                        if (curr_day <= 0)
                            curr_day += 7;
                        if (curr_day <= days && curr_day >= 0)
                        {
                            days = curr_day;
                        }
                    }
                    if (weekDays.IndexOf("6") >= 0)
                    {
                        curr_day = 6 - currdow;
                        if (curr_day <= 0)
                            curr_day += 7;
                        if (curr_day <= days && curr_day >= 0)
                        {
                            days = curr_day;
                        }
                    }
                    // The time of day is kept; only whole days are added.
                    dt = dt.AddDays(days);
                }

                // The comparison is strict, so a result equal to now triggers another step.
                if (dt.CompareTo(DateTime.Now) > 0)
                {
                    break;
                }
            }
            return dt;
        }

        /// <summary>
        /// Used by the OK handler, which has already confirmed the picker is later than now. The
        /// first check therefore normally returns the picker value unchanged, and the stepping only
        /// runs if time has passed it.
        /// </summary>
        private void CalculateForNextAutoRevertDateTime()
        {
            int step = (int)nudUpdate.Value;
            
            DateTime dt = dpUpdateDoc.Value;
            while (true)
            {
                // Unlike the node method, this tests before stepping, so a start time already in
                // the future is kept as is.
                if (dt.CompareTo(DateTime.Now) >= 0)
                {
                    break;
                }

                if (rdDays.Checked == true)
                {
                    dt = dt.AddDays(step);
                }
                if (rdHours.Checked == true)
                {
                    dt = dt.AddHours(step);
                }
                if (rdMinutes.Checked == true)
                {
                    dt = dt.AddMinutes(step);
                }
                if (rdMonths.Checked == true)
                {
                    dt = dt.AddMonths(step);
                }
                if (rdWeeks.Checked == true)
                {
                    dt = dt.AddDays(7 * step);
                }
                if (rdYears.Checked == true)
                {
                    dt = dt.AddYears(step);
                }
                if (rdDayOfWeek.Checked == true)
                {
                    int currdow = (int)dt.DayOfWeek;
                    // -dayOfWeek gives days til Sunday
                    // 1-dayOfWeek gives days til Monday
                    // 2-dayOfWeek gives days til Tuesday
                    // 3-dayOfWeek gives days til Wednesday
                    // 4-dayOfWeek gives days til Thursday
                    // 5-dayOfWeek gives days til Friday
                    // 6-dayOfWeek gives days til Saturday
                    int curr_day = 100; // 100 is big enough, coz max will be 6
                    int days = 100;
                    // Here only negative offsets gain 7, so candidates range 0 to 6 days and a
                    // selected weekday equal to dt's own gives 0. This differs from the 1 to 7
                    // range used by CalculateNextAutoRevertDateTimeFromNode.
                    if (chkSu.Checked == true)
                    {
                        curr_day = -currdow;
                        if (curr_day < 0)
                            curr_day += 7;
                        if (curr_day <= days && curr_day >= 0)
                        {
                            days = curr_day;
                        }
                    }
                    if (chkM.Checked == true)
                    {
                        curr_day = 1 - currdow;
                        if (curr_day < 0)
                            curr_day += 7;
                        if (curr_day <= days && curr_day >= 0)
                        {
                            days = curr_day;
                        }
                    }
                    if (chkTue.Checked == true)
                    {
                        curr_day = 2 - currdow;
                        if (curr_day < 0)
                            curr_day += 7;
                        if (curr_day <= days && curr_day >= 0)
                        {
                            days = curr_day;
                        }
                    }
                    if (chkWed.Checked == true)
                    {
                        curr_day = 3 - currdow;
                        if (curr_day < 0)
                            curr_day += 7;
                        if (curr_day <= days && curr_day >= 0)
                        {
                            days = curr_day;
                        }
                    }
                    if (chkTh.Checked == true)
                    {
                        curr_day = 4 - currdow;
                        if (curr_day < 0)
                            curr_day += 7;
                        if (curr_day <= days && curr_day >= 0)
                        {
                            days = curr_day;
                        }
                    }
                    if (chkFr.Checked == true)
                    {
                        curr_day = 5 - currdow;
                        if (curr_day < 0)
                            curr_day += 7;
                        if (curr_day <= days && curr_day >= 0)
                        {
                            days = curr_day;
                        }
                    }
                    if (chkSat.Checked == true)
                    {
                        curr_day = 6 - currdow;
                        if (curr_day < 0)
                            curr_day += 7;
                        if (curr_day <= days && curr_day >= 0)
                        {
                            days = curr_day;
                        }
                    }
                    dt = dt.AddDays(days);
                }
                if (dt.CompareTo(DateTime.Now) > 0)
                {
                    break;
                }
            }
            // Both forms are written together and only here, so they always describe the same
            // moment.
            NextAutoRevertDateTime = dt;
            NextAutoRevertDateTimeString = DateTimeToString(dt);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The path must name an existing file before the start time is checked. Each failure
            // shows a message and leaves the dialog open.
            if (System.IO.File.Exists(txtUpdateDoc.Text) == false)
            {
                App.Resources.FileHelper.ShowWarning(Strings.AutoRevertFileIsNotfound);
                return;
            }
            else if (dpUpdateDoc.Value.CompareTo(DateTime.Now) <= 0)
            {
                App.Resources.FileHelper.ShowWarning(Strings.AutoRevertCurrentDateIsEarlier);
                return;
            }
            // The computation must run before DialogResult is set, since setting it on a modal
            // form closes the form.
            CalculateForNextAutoRevertDateTime();
            this.DialogResult = DialogResult.OK;
        }

        private void btnOpenBackup_Click(object sender, EventArgs e)
        {
            // The backup folder constant is appended directly to the data folder without a
            // separator added here. Path.Combine then adds the file name.
            string dir = UserSettings.DataFolder + Constants.BackupFolder;
            string f = System.IO.Path.Combine(dir, BackupFile);
            if (System.IO.File.Exists(f) == false)
            {
                App.Resources.FileHelper.ShowWarning(Strings.AutoRevertBackupFileIsNotfound);
                return;
            }
            // The backup opens with whatever program the shell associates with its extension.
            System.Diagnostics.Process.Start(f);
        }

        private void btnRemoveAutoUpdate_Click(object sender, EventArgs e)
        {
            // Only the path is cleared. The interval controls and computed fields keep their
            // values, and the empty path is what distinguishes a removal from a normal OK.
            txtUpdateDoc.Text = "";
            this.DialogResult = DialogResult.OK;
        }

        private void frmAutoRevertSettings_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Members take implicit values 0 through 7 in declared order, so inserting or reordering
        /// members changes the numbers behind existing values.
        /// </summary>
        public enum AutoRevertType
        {
            None,
            Days,
            Weeks,
            Months,
            Years,
            Hours,
            Minutes,
            DayOfWeek
        }
    }
}
