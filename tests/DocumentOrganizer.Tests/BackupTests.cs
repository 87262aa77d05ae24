using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using Xunit;

namespace DocumentOrganizer.Tests
{
    public class BackupTests
    {
        /// <summary>
        /// Answers the message boxes that open next, one answer each, in order; the queue holds the
        /// answers not used yet.
        /// </summary>
        static Queue<DialogResult> AnswerMessages(params DialogResult[] answers)
        {
            Queue<DialogResult> queue = new Queue<DialogResult>(answers);
            HashSet<Form> answered = new HashSet<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().DeclaringType == typeof(MessageBox) && !answered.Contains(f));
                if (box == null) return;
                answered.Add(box);
                box.DialogResult = queue.Dequeue();
                if (queue.Count == 0) { timer.Stop(); timer.Dispose(); }
            };
            timer.Start();
            return queue;
        }

        static string Write(string name, string text)
        {
            Directory.CreateDirectory(TestApp.DataFolder);
            string path = Path.Combine(TestApp.DataFolder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>A first start with a tree of a text document, an RTF document and an image.</summary>
        static frmMain StartWithDocuments()
        {
            frmMain main = TestApp.Start();
            OpenFileDialog dialog = TestApp.Get<OpenFileDialog>(main, "openDocumentDialog");
            WordTests.AnswerFile(dialog, Write("backup-a.txt", "first words"));
            TestApp.Call(main, "AddDocument", null, EventArgs.Empty);
            WordTests.AnswerFile(dialog, Write("backup-b.rtf", @"{\rtf1\ansi second words}"));
            TestApp.Call(main, "AddDocument", null, EventArgs.Empty);
            string picture = Path.Combine(TestApp.DataFolder, "backup-c.png");
            using (Bitmap bitmap = new Bitmap(8, 8)) bitmap.Save(picture);
            WordTests.AnswerFile(dialog, picture);
            TestApp.Call(main, "AddFileNodeFromDialog", null, EventArgs.Empty);
            return main;
        }

        /// <summary>Backs up through the menu's dialog; returns the errors the backup collected.</summary>
        static string Backup(frmMain main, string zip)
        {
            string errors = null;
            frmBackupToZip dialog = null;
            TestApp.OnDialog<frmBackupToZip>(f =>
            {
                dialog = f;
                f.txtZipFile.Text = zip;
                AnswerMessages(DialogResult.Yes, DialogResult.OK);
                TestApp.Call(f, "btnOK_Click", null, EventArgs.Empty);
                errors = TestApp.Get<string>(f, "backupExceptions_");
            });
            TestApp.Call(main, "ShowBackupDialog", null, EventArgs.Empty);
            dialog.Dispose();
            return errors;
        }

        [Fact]
        public void BackupZipsTheDocumentsAndTheTree()
        {
            frmMain main = StartWithDocuments();
            string zip = Path.Combine(TestApp.Profile, "backup.zip");
            Assert.Equal("", Backup(main, zip));

            using (ZipFile archive = ZipFile.Read(zip))
            {
                Assert.Equal(new[] { "backup-a.txt", "backup-b.rtf", "backup-c.png", "s11579" }, archive.EntryFileNames.OrderBy(n => n));
                string index = new StreamReader(archive["s11579"].OpenReader()).ReadToEnd();
                Assert.Contains("\"backup-b.rtf\"", index);
            }
            TestApp.Close(main);
        }

        /// <summary>
        /// The restore ends the program (Environment.Exit), so it runs in a second run of this test
        /// in a process of its own, in the same profile; this run then starts again. (Mono may
        /// crash while finalizing the forms at that exit, so the exit code says nothing.)
        /// </summary>
        [Fact]
        public void RestoreBringsTheTreeBackAndEndsTheProgram()
        {
            string zip = Environment.GetEnvironmentVariable("BACKUP_TESTS_ZIP");
            if (zip != null)
            {
                frmMain restoring = TestApp.Restart();
                TestApp.OnDialog<frmBackupToZip>(f =>
                {
                    f.txtZipFile.Text = zip;
                    AnswerMessages(DialogResult.OK);
                    TestApp.Call(f, "btnOK_Click", null, EventArgs.Empty);
                });
                TestApp.Call(restoring, "ShowBackupDialogAuto", null, EventArgs.Empty);
                return;
            }
            frmMain main = StartWithDocuments();
            zip = Path.Combine(TestApp.Profile, "backup.zip");
            Backup(main, zip);
            main.tvDocuments.SelectedNode = TestApp.Root(main).Nodes[1];
            AnswerMessages(DialogResult.Yes);
            main.ctiDocDelete_Click(null, null);
            TestApp.Close(main);
            Assert.Equal(2, TestApp.Restart().tvDocuments.Nodes[0].Nodes.Count);

            string folder = Path.GetDirectoryName(typeof(BackupTests).Assembly.Location);
            ProcessStartInfo run = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "xunit.console.exe") + "\" \"" + typeof(BackupTests).Assembly.Location + "\" -noappdomain -method " + typeof(BackupTests).FullName + ".RestoreBringsTheTreeBackAndEndsTheProgram");
            run.UseShellExecute = false;
            run.RedirectStandardOutput = true;
            run.RedirectStandardError = true;
            run.EnvironmentVariables["BACKUP_TESTS_ZIP"] = zip;
            using (Process restore = Process.Start(run))
            {
                // the run ends inside the test, before the runner reports it finished
                Assert.DoesNotContain("Finished:", restore.StandardOutput.ReadToEnd());
                restore.StandardError.ReadToEnd();
                restore.WaitForExit();
            }

            main = TestApp.Restart();
            Assert.Equal(new[] { "backup-a", "backup-b", "backup-c" }, TestApp.Root(main).Nodes.Cast<TreeNode>().Select(n => n.Text));
            TestApp.Close(main);
        }

        [Fact]
        public void BackupAnsweredNoWritesNothing()
        {
            frmMain main = StartWithDocuments();
            string settings = Path.Combine(global::App.Configuration.UserSettings.SettingsFolder, "s11579");
            DateTime saved = File.GetLastWriteTimeUtc(settings);
            string zip = Path.Combine(TestApp.Profile, "refused.zip");
            Queue<DialogResult> unused = null;
            frmBackupToZip dialog = null;
            TestApp.OnDialog<frmBackupToZip>(f =>
            {
                dialog = f;
                f.txtZipFile.Text = zip;
                unused = AnswerMessages(DialogResult.No);
                TestApp.Call(f, "btnOK_Click", null, EventArgs.Empty);
                f.DialogResult = DialogResult.Cancel;
            });
            TestApp.Call(main, "ShowBackupDialog", null, EventArgs.Empty);
            dialog.Dispose();

            Assert.Empty(unused);
            Assert.False(File.Exists(zip));
            Assert.Equal(saved, File.GetLastWriteTimeUtc(settings));
            TestApp.Close(main);
        }

        [Fact]
        public void RestoreOfAMissingFileOrOfAFileThatIsNotAZipChangesNothing()
        {
            frmMain main = StartWithDocuments();
            string settings = Path.Combine(global::App.Configuration.UserSettings.SettingsFolder, "s11579");
            string before = File.ReadAllText(settings);
            string notZip = Write("backup-notes.zip", "not a zip");
            Queue<DialogResult> unused = null;
            Exception missing = null, bad = null;
            frmBackupToZip dialog = null;
            TestApp.OnDialog<frmBackupToZip>(f =>
            {
                dialog = f;
                f.txtZipFile.Text = notZip + ".gone";
                unused = AnswerMessages(DialogResult.OK);
                missing = Record.Exception(() => TestApp.Call(f, "btnOK_Click", null, EventArgs.Empty));
                f.txtZipFile.Text = notZip;
                bad = Record.Exception(() => TestApp.Call(f, "btnOK_Click", null, EventArgs.Empty));
                f.DialogResult = DialogResult.Cancel;
            });
            TestApp.Call(main, "ShowBackupDialogAuto", null, EventArgs.Empty);
            dialog.Dispose();

            // a missing file gets a message; the other one fails in the zip reader
            Assert.Null(missing);
            Assert.Empty(unused);
            Assert.IsType<ZipException>(bad.InnerException);
            Assert.Equal(before, File.ReadAllText(settings));
            Assert.Equal(3, TestApp.Root(main).Nodes.Count);
            TestApp.Close(main);
        }
    }
}
