/*
 * Tests for backup to a zip and restore from it, driven through the main form's menu items and the
 * frmBackupToZip dialog as a user would. Modal windows are answered from outside: TestApp.OnDialog
 * fills in the dialog, and AnswerMessages runs a timer that answers message boxes in turn and
 * records their texts in the static said list, which the tests read afterwards. StartWithDocuments
 * builds a tree of five linked files, and Backup runs one backup and returns the errors the dialog
 * collected. The restore test starts this same test method again in a second process, selected by
 * environment variables, and that process writes the messages it saw to a file beside the zip.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Resources;
using Ionic.Zip;
using Xunit;

namespace DocumentOrganizer.Tests
{
    public class BackupTests
    {
        /// <summary>The texts of the message boxes AnswerMessages answered, in order.</summary>
        static readonly List<string> said = new List<string>();

        /// <summary>
        /// Answers the message boxes that open next, one answer each, in order; the queue holds the
        /// answers not used yet.
        /// </summary>
        static Queue<DialogResult> AnswerMessages(params DialogResult[] answers)
        {
            // One answer is dequeued for each new message box, so the order of answers must match
            // the order in which the boxes open.
            Queue<DialogResult> queue = new Queue<DialogResult>(answers);
            // A box keeps showing in OpenForms until it actually closes, so this set stops a later
            // tick from answering the same box a second time.
            HashSet<Form> answered = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread, and the modal box's message loop keeps
            // pumping it, so this handler runs while the click that opened the box is still
            // blocked.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Only modal forms whose class is declared inside MessageBox match, so file
                // dialogs and frmBackupToZip itself are never answered here.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().DeclaringType == typeof(MessageBox) && !answered.Contains(f));
                if (box == null) return;
                answered.Add(box);
                // The text is read before the answer is set, so said holds the texts in the order
                // the boxes appeared, across every test in the class.
                said.Add(TestApp.Get<string>(box, "msgbox_text"));
                // Setting DialogResult on a modal form closes it and ends the ShowDialog call that
                // opened it.
                box.DialogResult = queue.Dequeue();
                // After the last answer the timer stops; a box that opens later is not answered. A
                // box that never opens leaves its answer in the queue.
                if (queue.Count == 0) { timer.Stop(); timer.Dispose(); }
            };
            timer.Start();
            // The queue is returned so that a caller can check with Assert.Empty that every answer
            // was used, which proves that each expected box really opened.
            return queue;
        }

        static string Write(string name, string text)
        {
            string path = Path.Combine(TestApp.DataFolder, name);
            // The directory is created first so that names with a folder part, such as
            // one/same.txt, can be written.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// A first start with a tree of a text document, an RTF document, two documents named
        /// same.txt in two folders and an image, each added through the add-file menu items.
        /// </summary>
        static frmMain StartWithDocuments()
        {
            frmMain main = TestApp.Start();
            // The same OpenFileDialog is answered before each click, because the click shows it
            // modally and does not return until it is answered.
            OpenFileDialog dialog = TestApp.Get<OpenFileDialog>(main, "openDocumentDialog");
            WordTests.AnswerFile(dialog, Write("backup-a.txt", "first words"));
            TestApp.Click(main, "ctiAddFile");
            WordTests.AnswerFile(dialog, Write("backup-b.rtf", @"{\rtf1\ansi second words}"));
            TestApp.Click(main, "ctiAddFile");
            // Two files named same.txt in different folders give the backup a name clash;
            // BackupZipsTheDocumentsAndTheTree expects the second one stored as same2.txt.
            WordTests.AnswerFile(dialog, Write("one/same.txt", "words in one"));
            TestApp.Click(main, "ctiAddFile");
            WordTests.AnswerFile(dialog, Write("two/same.txt", "words in two"));
            TestApp.Click(main, "ctiAddFile");
            string picture = Path.Combine(TestApp.DataFolder, "backup-c.png");
            // A blank 8 by 8 bitmap is enough to give the tree an image file.
            using (Bitmap bitmap = new Bitmap(8, 8)) bitmap.Save(picture);
            WordTests.AnswerFile(dialog, picture);
            TestApp.Click(main, "ctiLink");
            return main;
        }

        /// <summary>
        /// Backs up through the menu's dialog and closes it; returns the errors the backup
        /// collected. The message it ends with is the last one in said.
        /// </summary>
        static string Backup(frmMain main, string zip)
        {
            string errors = null;
            frmBackupToZip dialog = null;
            // The handler is registered before the menu click at the end, because that click shows
            // the dialog modally and returns only after the dialog closes.
            TestApp.OnDialog<frmBackupToZip>(f =>
            {
                dialog = f;
                f.txtZipFile.Text = zip;
                // The answers are queued before OK: Yes for the first message box and OK for the
                // message the backup ends with.
                AnswerMessages(DialogResult.Yes, DialogResult.OK);
                TestApp.Click(f, "btnOK");
                // backupExceptions_ is read straight after OK returns; an empty string means that
                // the backup collected no error.
                errors = TestApp.Get<string>(f, "backupExceptions_");
                // The dialog may still be open after OK, for example after an error, so Cancel
                // closes it and lets the ctiBackup click return.
                if (f.Visible) TestApp.Click(f, "btnCancel");
            });
            TestApp.Click(main, "ctiBackup");
            dialog.Dispose();
            return errors;
        }

        static string[] Texts(frmMain main)
        {
            // Each top-level node gives "text: file contents". The contents are read from disk, so
            // the list shows what was saved, not what is in the editor.
            return TestApp.Root(main).Nodes.Cast<DocumentTreeNode>().Select(n => n.Text + ": " + File.ReadAllText(n.FullFilepath)).ToArray();
        }

        [Fact]
        public void BackupReportsSuccessAndAnEmptyTargetFailure()
        {
            frmMain main = TestApp.Start();
            // An empty tree still backs up with no errors and ends with message 10657.
            Assert.Equal("", Backup(main, Path.Combine(TestApp.Profile, "empty.zip")));
            Assert.Equal(StringResources3.GetString(10657), said.Last());
            // An empty zip path ends with message 10700; the errors returned for it are not
            // checked.
            Backup(main, "");
            Assert.Equal(StringResources3.GetString(10700), said.Last());
            TestApp.Close(main);
        }

        [Fact]
        public void BackupZipsTheDocumentsAndTheTree()
        {
            frmMain main = StartWithDocuments();
            string zip = Path.Combine(TestApp.Profile, "backup.zip");
            Assert.Equal("", Backup(main, zip));

            using (ZipFile archive = ZipFile.Read(zip))
            {
                // Sorted entry names: the four distinct files, the tree file s11579 and same2.txt
                // for the second same.txt.
                Assert.Equal(new[] { "backup-a.txt", "backup-b.rtf", "backup-c.png", "s11579", "same.txt", "same2.txt" }, archive.EntryFileNames.OrderBy(n => n));
                // The renamed entry holds the file from folder two, the one added second.
                Assert.Equal("words in two", new StreamReader(archive["same2.txt"].OpenReader()).ReadToEnd());
                string index = new StreamReader(archive["s11579"].OpenReader()).ReadToEnd();
                // The tree file refers to the renamed entry through the attribute named by string
                // 10250, so a restore can match the node to the right file.
                Assert.Contains(StringResources3.GetString(10250) + "=\"same2.txt\"", index);
            }
            TestApp.Close(main);
        }

        /// <summary>
        /// The restore ends the program (Environment.Exit), so it runs in a second run of this test
        /// in a process of its own, in the same profile, with the option this run chose (the first
        /// case that runs there restores and ends it); this run then starts again. (Mono may crash
        /// while finalizing the forms at that exit, so the exit code says nothing; the messages it
        /// showed are written beside the zip as it exits.)
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RestoreBringsBackEveryDocumentWithItsTextAtTheBackup(bool toDataFolder)
        {
            // The variable is set only for the child process started below, so its presence
            // selects the restoring branch.
            string zip = Environment.GetEnvironmentVariable("BACKUP_TESTS_ZIP");
            if (zip != null)
            {
                // The child restarts in the same profile, so it loads the tree as the parent left
                // it, after the delete and the edit.
                frmMain restoring = TestApp.Restart();
                // The restore never returns to this method, so said is written on ProcessExit, one
                // line for each message.
                AppDomain.CurrentDomain.ProcessExit += delegate { File.WriteAllLines(zip + ".said", said); };
                TestApp.OnDialog<frmBackupToZip>(f =>
                {
                    f.txtZipFile.Text = zip;
                    // bool.ToString gives "True" or "False", so each theory case sets the radio
                    // button from the parent's toDataFolder.
                    TestApp.Get<RadioButton>(f, "rbRestoreToChosenDir").Checked = Environment.GetEnvironmentVariable("BACKUP_TESTS_TO_DATA") == "True";
                    // Up to nine boxes can be answered; the parent then checks that exactly one
                    // message was shown.
                    AnswerMessages(Enumerable.Repeat(DialogResult.OK, 9).ToArray());
                    TestApp.Click(f, "btnOK");
                });
                TestApp.Click(restoring, "ctiAutoBackup");
                return;
            }
            frmMain main = StartWithDocuments();
            zip = Path.Combine(TestApp.Profile, "backup.zip");
            Backup(main, zip);
            string[] backedUp = Texts(main);
            // After the backup, the second top-level node is deleted; Yes answers the
            // confirmation.
            main.tvDocuments.SelectedNode = TestApp.Root(main).Nodes[1];
            AnswerMessages(DialogResult.Yes);
            TestApp.Click(main, "ctiDocDelete");
            // After the delete, Nodes[2] is clicked and its text replaced and saved, so the
            // restore must both bring back a node and undo an edit.
            TestApp.Call(main, "OnDocumentNodeClick", main.tvDocuments, new TreeNodeMouseClickEventArgs(TestApp.Root(main).Nodes[2], MouseButtons.Left, 1, 0, 0));
            main.txtDocument.Focus();
            main.txtDocument.Text = "changed words";
            TestApp.Click(main, "ctiSaveAll");
            TestApp.Close(main);
            // The restart shows that the change reached the disk before the restore. Both same.txt
            // nodes show as "same", so Contains is used.
            Assert.Contains("same: changed words", Texts(TestApp.Restart()));

            string folder = Path.GetDirectoryName(typeof(BackupTests).Assembly.Location);
            // The runner is started under mono with only this theory selected, and -noappdomain
            // keeps the test in the runner's own domain.
            ProcessStartInfo run = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "xunit.console.exe") + "\" \"" + typeof(BackupTests).Assembly.Location + "\" -noappdomain -method " + typeof(BackupTests).FullName + ".RestoreBringsBackEveryDocumentWithItsTextAtTheBackup");
            // UseShellExecute must be false for the output streams to be redirected and for
            // EnvironmentVariables to be passed.
            run.UseShellExecute = false;
            run.RedirectStandardOutput = true;
            run.RedirectStandardError = true;
            run.EnvironmentVariables["BACKUP_TESTS_ZIP"] = zip;
            run.EnvironmentVariables["BACKUP_TESTS_TO_DATA"] = toDataFolder.ToString();
            // A .said file left over from an earlier run is removed, so the read below can only
            // see what this restore wrote.
            File.Delete(zip + ".said");
            using (Process restore = Process.Start(run))
            {
                // the run ends inside the test, before the runner reports it finished
                Assert.DoesNotContain("Finished:", restore.StandardOutput.ReadToEnd());
                // Standard error is drained and discarded; only standard output is checked.
                restore.StandardError.ReadToEnd();
                restore.WaitForExit();
            }

            // the restore says only that it is done
            Assert.Equal(new[] { StringResources3.GetString(10294) }, File.ReadAllLines(zip + ".said"));
            main = TestApp.Restart();
            // After the restore, every top-level node and its file text equal the snapshot taken
            // at the backup.
            Assert.Equal(backedUp, Texts(main));
            TestApp.Close(main);
        }

        [Fact]
        public void BackupAnsweredNoWritesNothing()
        {
            frmMain main = StartWithDocuments();
            // The tree file's write time is taken before the refused backup so that any rewrite of
            // it would show.
            string settings = Path.Combine(global::App.Configuration.UserSettings.SettingsFolder, "s11579");
            DateTime saved = File.GetLastWriteTimeUtc(settings);
            string zip = Path.Combine(TestApp.Profile, "refused.zip");
            Queue<DialogResult> unused = null;
            frmBackupToZip dialog = null;
            TestApp.OnDialog<frmBackupToZip>(f =>
            {
                dialog = f;
                f.txtZipFile.Text = zip;
                // A single No answers the first message box.
                unused = AnswerMessages(DialogResult.No);
                TestApp.Click(f, "btnOK");
                // Cancel is clicked to close the dialog, so the ctiBackup click returns.
                TestApp.Click(f, "btnCancel");
            });
            TestApp.Click(main, "ctiBackup");
            dialog.Dispose();

            // An empty queue proves that the box appeared and took the No.
            Assert.Empty(unused);
            Assert.False(File.Exists(zip));
            // An unchanged write time shows that the refusal did not save the tree first.
            Assert.Equal(saved, File.GetLastWriteTimeUtc(settings));
            TestApp.Close(main);
        }

        [Fact]
        public void RestoreOfAMissingFileOrOfAFileThatIsNotAZipChangesNothing()
        {
            frmMain main = StartWithDocuments();
            string settings = Path.Combine(global::App.Configuration.UserSettings.SettingsFolder, "s11579");
            string before = File.ReadAllText(settings);
            // A text file with a .zip name, which the zip reader must reject.
            string notZip = Write("backup-notes.zip", "not a zip");
            Queue<DialogResult> unused = null;
            Exception missing = null, bad = null;
            frmBackupToZip dialog = null;
            TestApp.OnDialog<frmBackupToZip>(f =>
            {
                dialog = f;
                // The .gone suffix names a file that does not exist.
                f.txtZipFile.Text = notZip + ".gone";
                // One OK is queued, for the message about the missing file.
                unused = AnswerMessages(DialogResult.OK);
                // Record.Exception keeps an exception thrown through the click from ending the
                // handler, so the second case still runs.
                missing = Record.Exception(() => TestApp.Click(f, "btnOK"));
                f.txtZipFile.Text = notZip;
                bad = Record.Exception(() => TestApp.Click(f, "btnOK"));
                TestApp.Click(f, "btnCancel");
            });
            TestApp.Click(main, "ctiAutoBackup");
            dialog.Dispose();

            // a missing file gets a message; the other one fails in the zip reader
            Assert.Null(missing);
            Assert.Empty(unused);
            Assert.IsType<ZipException>(bad);
            Assert.Equal(before, File.ReadAllText(settings));
            // All five nodes made by StartWithDocuments are still in the tree.
            Assert.Equal(5, TestApp.Root(main).Nodes.Count);
            TestApp.Close(main);
        }
    }
}
