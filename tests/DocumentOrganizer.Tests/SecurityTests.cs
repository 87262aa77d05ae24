/*
 * Tests encryption, the options dialog, document info and settings through the main window,
 * answering each modal window from a timer. Answer starts a 50 ms WinForms timer that picks each
 * new visible modal form other than frmMain, records a message box's text or the form's type name,
 * and runs the next queued action on it through BeginInvoke; any form beyond the queue is
 * cancelled. A test therefore calls Answer before the click that opens the windows, then compares
 * the returned list with the expected order. A new Answer call disposes the previous timer, and
 * Close disposes its own after the window closes so that no timer carries on into a later test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using App.Configuration;

namespace DocumentOrganizer.Tests
{
    /// <summary>Encryption, passwords, options, document info and settings (issue 8).</summary>
    public class SecurityTests
    {
        /// <summary>
        /// The answering timer, shared across tests and replaced by each call to Answer.
        /// </summary>
        static Timer answering;

        // UserSettings fixes its folders when first used, which Mono may do as soon as a test
        // below is compiled: TestApp must have set the test profile before that.
        static SecurityTests()
        {
            // The profile folder exists before any test writes into it.
            Directory.CreateDirectory(TestApp.Profile);
        }

        /// <summary>
        /// Answers the modal windows that open from now on, in order, one action each (dialogs,
        /// message boxes, file and font dialogs); any window beyond them is cancelled. Returns what
        /// was answered: a message box's text, another window's type name.
        /// </summary>
        static List<string> Answer(params Action<Form>[] actions)
        {
            // Disposing the previous timer stops it, so two timers never answer the same window.
            if (answering != null) answering.Dispose();
            List<string> said = new List<string>();
            Queue<Action<Form>> queue = new Queue<Action<Form>>(actions);
            // Each form is answered once; without this set, a dialog still open at the next tick
            // would take a second action from the queue.
            HashSet<Form> seen = new HashSet<Form>();
            answering = new Timer();
            // A WinForms timer ticks on the UI thread while a modal dialog's loop runs, which is
            // how answers reach a dialog opened by a click that blocks.
            answering.Interval = 50;
            answering.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !(f is frmMain) && !seen.Contains(f));
                if (form == null) return;
                seen.Add(form);
                said.Add(form.GetType().Name == "MessageBoxForm" ? TestApp.Get<string>(form, "msgbox_text") : form.GetType().Name);
                // With the queue empty the default action cancels, so Answer() with no actions
                // cancels every window, as the save test uses to refuse a password.
                Action<Form> action = queue.Count > 0 ? queue.Dequeue() : f => f.DialogResult = DialogResult.Cancel;
                // BeginInvoke runs the action after the tick returns, on the form's message loop,
                // so an action that opens a nested dialog does not run inside the tick handler.
                form.BeginInvoke(new Action(() => action(form)));
            };
            answering.Start();
            // The list fills in later, as windows appear; callers read it only after the click
            // that opened them has returned.
            return said;
        }

        /// <summary>
        /// Closes the window as TestApp.Close does (answering the save question), but leaves no
        /// answerer behind when no question comes, which would answer a later test's dialog.
        /// </summary>
        static void Close(frmMain main, DialogResult answer = DialogResult.Yes)
        {
            // The answer is queued for a possible save question; main.Close returns once that
            // question is answered, and DoEvents then handles pending messages before the timer is
            // disposed.
            Answer(f => f.DialogResult = answer);
            main.Close();
            Application.DoEvents();
            answering.Dispose();
        }

        static void Yes(Form box) { box.DialogResult = DialogResult.Yes; }

        static Action<Form> Password(string password)
        {
            // Types the password into frmEncryptionPassword and accepts it with OK.
            return f => { ((frmEncryptionPassword)f).txtEncryptionPassword.Text = password; f.DialogResult = DialogResult.OK; };
        }

        /// <summary>Types a new password (and the old one) into frmOptions and presses OK.</summary>
        static Action<Form> NewPassword(string password, string old = "")
        {
            return f =>
            {
                frmOptions options = (frmOptions)f;
                // An empty old password is the default, which suits setting a password when none
                // is stored yet.
                options.txtOldPassword.Text = old;
                options.txtEncryptionPassword.Text = password;
                options.txtConfirmPassword.Text = password;
                PressOk(options);
            };
        }

        /// <summary>Presses OK in frmOptions; when OK refuses to close it, cancels it.</summary>
        static void PressOk(Form options)
        {
            TestApp.Get<Button>(options, "btnOK").PerformClick();
            // When OK's checks refuse, DialogResult stays None and the form would stay open;
            // cancelling it lets the click that opened it return.
            if (options.DialogResult == DialogResult.None) options.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shorthand for TestApp.Get on a form's named control.
        /// </summary>
        static T Control<T>(Form form, string name) { return TestApp.Get<T>(form, name); }

        /// <summary>Presses OK in a font or colour dialog.</summary>
        static Action<Form> Ok(CommonDialog dialog)
        {
            // The OK button belongs to the common dialog itself and is found by name and clicked
            // through OnClick; the form handed to the action is not used.
            return f => TestApp.Call(TestApp.Get<Button>(dialog, "okButton"), "OnClick", EventArgs.Empty);
        }

        /// <summary>A new empty document under the root, opened, with the text typed in the editor.</summary>
        static DocumentTreeNode AddDocument(frmMain main, string name, string text)
        {
            DocumentTreeNode node = new DocumentTreeNode();
            node.IsDocument = true;
            node.Text = node.Title = name;
            // A GUID in the name gives each run a new file so no earlier file is reused; the empty
            // file is written before the node is opened.
            node.Filepath = name + Guid.NewGuid().ToString("N") + ".rtf";   // relative to the data folder
            File.WriteAllText(node.FullFilepath, "");
            TestApp.Root(main).Nodes.Add(node);
            Open(main, node);
            main.txtDocument.Text = text;
            // Raises the editor's Leave event after typing, as moving the focus away would.
            TestApp.Call(main.txtDocument, "OnLeave", EventArgs.Empty);
            return node;
        }

        /// <summary>Clicks Encrypt (ctiEncrypt) with no password set: options open to set one.</summary>
        static List<string> Encrypt(frmMain main, string password)
        {
            // Three answers in order: Yes to a message box, the new password in the frmOptions
            // that opens, then Yes to a further message box.
            List<string> said = Answer(Yes, NewPassword(password), Yes);
            TestApp.Click(main, "ctiEncrypt");
            return said;
        }

        static void Open(frmMain main, DocumentTreeNode node)
        {
            // Selecting the node and then calling PerformTreeViewNodeClick opens it; DoEvents lets
            // the opening finish before the caller reads the editor.
            main.tvDocuments.SelectedNode = node;
            main.PerformTreeViewNodeClick();
            Application.DoEvents();
        }

        [Fact]
        public void EncryptAsksForAPasswordInOptionsAndSavesTheFileEncryptedUntilUnticked()
        {
            frmMain main = TestApp.Start();
            DocumentTreeNode node = AddDocument(main, "Diary", "Secret text");

            List<string> said = Encrypt(main, "pw1");
            // The expected windows, in order: a message box, frmOptions, then the _PASSWORDWARNING
            // box.
            Assert.Equal(new[] { "s16366", "frmOptions", Constants._PASSWORDWARNING }, said);
            Assert.True(node.IsEncrypted);
            TestApp.Click(main, "ctiDocSave");
            string disk = File.ReadAllText(node.FullFilepath);
            // On disk the text cannot be read, yet it decrypts with pw1 to contain it.
            Assert.DoesNotContain("Secret", disk);
            Assert.Contains("Secret text", EncryptedFileHelper.Decrypt(disk, "pw1"));

            // A second Encrypt click turns encryption off, and the next save writes the text in
            // the clear.
            TestApp.Click(main, "ctiEncrypt");
            TestApp.Click(main, "ctiDocSave");
            Assert.False(node.IsEncrypted);
            Assert.Contains("Secret text", File.ReadAllText(node.FullFilepath));
            Close(main);
        }

        [Fact]
        public void AfterARestartAnEncryptedNodeOpensWithTheRightPasswordOnly()
        {
            frmMain main = TestApp.Start();
            DocumentTreeNode node = AddDocument(main, "Diary", "Secret text");
            Encrypt(main, "pw1");
            Close(main);
            // Close's default Yes answer to the save question writes the file, still encrypted.
            Assert.DoesNotContain("Secret", File.ReadAllText(node.FullFilepath));

            // The start opens the node selected at the close.
            List<string> said = Answer(Password("wrong"), Yes);
            main = TestApp.Restart();
            node = (DocumentTreeNode)TestApp.Root(main).Nodes[0];
            // The wrong password is followed by a message box answered Yes, and the node's Rtf
            // stays null, so no text reaches the editor.
            Assert.Equal(new[] { "frmEncryptionPassword", "s15695" }, said);
            Assert.Null(node.Rtf);
            Assert.DoesNotContain("Secret", main.txtDocument.Text);

            Answer(Password("pw1"));
            // Selecting the root and then the node opens the node afresh, which asks for the
            // password again and now gets pw1.
            Open(main, TestApp.Root(main));
            Open(main, node);
            Assert.Equal("Secret text", main.txtDocument.Text.TrimEnd());
            Close(main);
        }

        [Fact]
        public void WithEncryptDataSetTheStartAsksForThePasswordAndOpeningUsesIt()
        {
            frmMain main = TestApp.Start();
            DocumentTreeNode node = AddDocument(main, "Diary", "Secret text");
            Encrypt(main, "pw1");
            // The click on ctiCalendar opens frmOptions here; cbxEncryptData is ticked and OK
            // pressed.
            Answer(f => { Control<CheckBox>(f, "cbxEncryptData").Checked = true; PressOk(f); });
            TestApp.Click(main, "ctiCalendar");
            Close(main);

            // The start asks once; opening the node selected at the close uses that password.
            List<string> said = Answer(Password("pw1"));
            // Only one password window is expected, because the node reopened at start uses the
            // same password without asking.
            main = TestApp.Restart();
            Assert.Equal(new[] { "frmEncryptionPassword" }, said);
            Assert.Equal("Secret text", main.txtDocument.Text.TrimEnd());
            Close(main);

            // Cancelling the start's password ends the start: the window closes unloaded (Mono
            // then fails to show the window that closed in its Load).
            said = Answer(f => f.DialogResult = DialogResult.Cancel);
            // Restart may throw ObjectDisposedException or return normally; either way the window
            // has to be disposed and the stored encryption password empty.
            Exception start = Record.Exception(() => TestApp.Restart());
            Assert.True(start == null || start is ObjectDisposedException, start?.ToString());
            Assert.Equal(new[] { "frmEncryptionPassword" }, said);
            Assert.True(frmMain.Instance.IsDisposed);
            Assert.Equal("", App.Resources.FileHelper.EncryptionPassword);
        }

        [Fact]
        public void SavingAnEncryptedNodeWithNoStoredPasswordAsksForOneAndKeepsItEncrypted()
        {
            frmMain main = TestApp.Start();
            DocumentTreeNode node = AddDocument(main, "Diary", "Secret text");
            node.IsEncrypted = true;   // as a tree brings it when no password is stored
            node.IsDirty = true;

            // With no stored password the save asks for one; pw2 then encrypts the file and is
            // stored in UserSettings, encrypted with _FILEPASSWORDHASH.
            Answer(Password("pw2"));
            TestApp.Click(main, "ctiSaveAll");
            Assert.Contains("Secret text", EncryptedFileHelper.Decrypt(File.ReadAllText(node.FullFilepath), "pw2"));
            Assert.Equal("pw2", EncryptedFileHelper.Decrypt(UserSettings.EncryptedPassword, Constants._FILEPASSWORDHASH));

            // Clearing the stored password makes the single document save ask again, and this time
            // it gets pw3.
            UserSettings.EncryptedPassword = "";
            node.IsDirty = true;
            Answer(Password("pw3"));
            TestApp.Click(main, "ctiDocSave");
            Assert.Contains("Secret text", EncryptedFileHelper.Decrypt(File.ReadAllText(node.FullFilepath), "pw3"));
            Assert.Equal("pw3", EncryptedFileHelper.Decrypt(UserSettings.EncryptedPassword, Constants._FILEPASSWORDHASH));

            // With the password asked for and not given, neither save writes the text in the clear,
            // nor marks the node (or an encrypted folder's notes) saved.
            string saved = File.ReadAllText(node.FullFilepath);
            // A folder node with encrypted, dirty notes whose file holds the same content, so the
            // check covers folders as well as documents.
            DocumentTreeNode box = new DocumentTreeNode();
            box.IsFolder = true;
            box.Filepath = "box" + Guid.NewGuid().ToString("N") + ".rtf";
            File.WriteAllText(box.FullFilepath, saved);
            box.Rtf = "Secret notes";
            box.IsEncrypted = box.IsDirty = true;
            TestApp.Root(main).Nodes.Add(box);
            UserSettings.EncryptedPassword = "";
            foreach (string item in new[] { "ctiSaveAll", "ctiDocSave" })
            {
                node.IsDirty = true;
                // Answer() with no actions cancels the password prompt.
                Answer();
                TestApp.Click(main, item);
                // Neither save changes the file and the node stays dirty, so nothing is written in
                // the clear or marked saved.
                Assert.Equal(saved, File.ReadAllText(node.FullFilepath));
                Assert.True(node.IsDirty);
            }
            Assert.Equal(saved, File.ReadAllText(box.FullFilepath));
            Assert.True(box.IsDirty);
            Close(main, DialogResult.No);
        }

        [Fact]
        public void ChangingThePasswordNeedsTheOldOneAndTheSameConfirmation()
        {
            frmMain main = TestApp.Start();
            // Sets pw1 first; its stored form is kept to check that the failed changes leave it
            // unchanged.
            Answer(NewPassword("pw1"), Yes);
            TestApp.Click(main, "ctiCalendar");
            string stored = UserSettings.EncryptedPassword;

            List<string> said = Answer(f =>
            {
                frmOptions options = (frmOptions)f;
                options.txtOldPassword.Text = "bad";
                options.txtEncryptionPassword.Text = "pw2";
                options.txtConfirmPassword.Text = "pw2";
                // The first OK with a wrong old password brings _BADPASSWORD; the second with a
                // mismatched confirmation brings _BADPASSWORDMATCH; both boxes are answered Yes,
                // and PressOk then cancels the options that are still open.
                Control<Button>(f, "btnOK").PerformClick();
                options.txtOldPassword.Text = "pw1";
                options.txtConfirmPassword.Text = "other";
                PressOk(f);
            }, Yes, Yes);
            TestApp.Click(main, "ctiCalendar");
            Assert.Equal(new[] { "frmOptions", Constants._BADPASSWORD, Constants._BADPASSWORDMATCH }, said);
            Assert.Equal(stored, UserSettings.EncryptedPassword);

            // With the right old password and a matching confirmation, the change goes through.
            Answer(NewPassword("pw2", "pw1"), Yes);
            TestApp.Click(main, "ctiCalendar");
            Assert.Equal("pw2", EncryptedFileHelper.Decrypt(UserSettings.EncryptedPassword, Constants._FILEPASSWORDHASH));
            Close(main);
        }

        [Fact]
        public void OptionsOkAppliesAndSavesThemForTheNextStart()
        {
            frmMain main = TestApp.Start();
            string folder = Path.Combine(TestApp.Profile, "Papers");
            Directory.CreateDirectory(folder);
            Font font = new Font(FontFamily.GenericSerif, 12, FontStyle.Bold | FontStyle.Underline);
            frmOptions options = null;
            string chosen = null, shown = null;
            // The second and third queued actions answer the font and colour dialogs; they read
            // the options form captured here, which is already set when those dialogs open.
            Answer(f =>
            {
                options = (frmOptions)f;
                options.txtRootFolder.Text = folder;
                Control<CheckBox>(f, "cbxAutomaticallyRunAtStartup").Checked = true;
                Control<CheckBox>(f, "cbxMinimizeToTray").Checked = true;
                Control<CheckBox>(f, "cbxLockDocumentsOnCreation").Checked = true;
                Control<CheckBox>(f, "cbxHotKeyModifier1").Checked = true;
                ComboBox hotKey = Control<ComboBox>(f, "cmbHotKey");
                // FindStringExact finds the item whose text is exactly "K".
                hotKey.SelectedIndex = hotKey.FindStringExact("K");
                // A font dialog returns on OK the font it was given, here bold and underlined, so
                // the label's underline ending can be checked.
                Control<FontDialog>(f, "dlgFont").Font = font;
                TestApp.Click(f, "btnFontSelect");
                // The label is read right after the font dialog closes, to compare it with what
                // the options show after the restart.
                chosen = Control<Label>(f, "lblCurrentFont").Text;
                Control<ColorDialog>(f, "dlgFontColor").Color = Color.DarkRed;
                TestApp.Click(f, "btnFontColor");
                PressOk(f);
            }, f => Ok(Control<FontDialog>(options, "dlgFont"))(f), f => Ok(Control<ColorDialog>(options, "dlgFontColor"))(f));
            TestApp.Click(main, "ctiCalendar");
            // (CreateSubKey: Mono keeps the keys of earlier tests' deleted profiles in memory.)
            Assert.NotNull(Registry.CurrentUser.CreateSubKey(Constants._STARTUPREGISTRY).GetValue(Constants._DOCUOPPROGRAM));
            Assert.True(DocumentOrganizer.Properties.Settings.Default.LockAllNewDocuments);
            DocumentOrganizer.Properties.Settings.Default.LockAllNewDocuments = false;   // later tests' new documents stay plain
            Assert.True(main.tvDocuments.Font.Bold);
            Close(main);

            main = TestApp.Restart();
            // The chosen root folder becomes the data folder after the restart.
            Assert.StartsWith(folder, TestApp.DataFolder);
            Assert.Equal(font.FontFamily.Name, main.tvDocuments.Font.Name);
            Assert.Equal(12, main.tvDocuments.Font.Size);
            Assert.True(main.tvDocuments.Font.Bold);
            // ToArgb compares the colour values, since Color equality also compares names and a
            // named colour differs from an equal unnamed one.
            Assert.Equal(Color.DarkRed.ToArgb(), main.tvDocuments.ForeColor.ToArgb());
            Answer(f =>
            {
                Assert.True(Control<CheckBox>(f, "cbxAutomaticallyRunAtStartup").Checked);
                Assert.True(Control<CheckBox>(f, "cbxHotKeyModifier1").Checked);
                Assert.Equal("K", Control<ComboBox>(f, "cmbHotKey").Text);
                shown = Control<Label>(f, "lblCurrentFont").Text;
                f.DialogResult = DialogResult.Cancel;
            });
            TestApp.Click(main, "ctiCalendar");
            // The font label ends with _FONTUNDERLINE both before and after the restart.
            Assert.EndsWith(Constants._FONTUNDERLINE, chosen);
            Assert.EndsWith(Constants._FONTUNDERLINE, shown);
            Close(main);
        }

        [Fact]
        public void OptionsResetEmptiesTheTreeAndTheSettingsFile()
        {
            frmMain main = TestApp.Start();
            // ctiImportText asks for a name in frmEditName; the node "Letters" is then written out
            // by Save All.
            Answer(f => { ((frmEditName)f).txtName.Text = "Letters"; f.DialogResult = DialogResult.OK; });
            TestApp.Click(main, "ctiImportText");
            TestApp.Click(main, "ctiSaveAll");
            List<string> said = Answer(f =>
            {
                // Clear Data raises two message boxes, both answered Yes; the options are then
                // cancelled, so nothing else is applied.
                TestApp.Click(f, "btnClearData");
                f.DialogResult = DialogResult.Cancel;
            }, Yes, Yes);
            TestApp.Click(main, "ctiCalendar");

            // Expected windows: frmOptions, then the _DELETEALLDATA and _NORESTARTASERTSCLEARED
            // boxes.
            Assert.Equal(new[] { "frmOptions", Constants._DELETEALLDATA, Constants._NORESTARTASERTSCLEARED }, said);
            Assert.Empty(TestApp.Root(main).Nodes);
            Assert.DoesNotContain("Letters", File.ReadAllText(UserSettings.SettingsFolder + Constants._OPTIONSFILE));
            Close(main);
            main = TestApp.Restart();
            Assert.Empty(TestApp.Root(main).Nodes);
            Close(main);
        }

        [Fact]
        public void InfoShowsCountsAndItsEditsReachTheNodeAndSurviveSaveAll()
        {
            frmMain main = TestApp.Start();
            // "one two\nthree" has two paragraphs, two lines and three words, the counts Info has
            // to show.
            DocumentTreeNode node = AddDocument(main, "Diary", "one two\nthree");
            TestApp.Click(main, "ctiDocSave");
            string paragraphs = null, lines = null, words = null, size = null, created = null;
            Answer(f =>
            {
                // The counts and file fields are read by control name, then edits are typed into
                // the other boxes before OK is pressed.
                paragraphs = Control<TextBox>(f, "textBox11").Text;
                lines = Control<TextBox>(f, "textBox12").Text;
                words = Control<TextBox>(f, "textBox13").Text;
                size = Control<TextBox>(f, "textBox1").Text;
                created = Control<TextBox>(f, "textBox8").Text;
                Control<TextBox>(f, "textBox7").Text = "Journal";
                Control<TextBox>(f, "textBox4").Text = "Days";
                Control<TextBox>(f, "textBox9").Text = "life";
                Control<TextBox>(f, "textBox15").Text = "Me";
                Control<TextBox>(f, "textBox14").Text = "Kept daily";
                Control<Button>(f, "btnOk").PerformClick();
            });
            TestApp.Click(main, "ctiInfo");
            Assert.Equal("2", paragraphs);
            Assert.Equal("2", lines);
            Assert.Equal("3", words);
            Assert.EndsWith("KB", size);
            Assert.NotEmpty(created);
            // The title typed into textBox7 renames the node straight away.
            Assert.Equal("Journal", node.Text);
            TestApp.Click(main, "ctiSaveAll");
            Close(main, DialogResult.No);

            main = TestApp.Restart();
            node = (DocumentTreeNode)TestApp.Root(main).Nodes[0];
            Assert.Equal(new[] { "Journal", "Days", "life", "Me", "Kept daily" }, new[] { node.Title, node.Subject, node.Keywords, node.Author, node.Comments });

            // the file was moved away: the properties still open, with the node's fields
            main.tvDocuments.SelectedNode = node;
            Application.DoEvents();
            // With the file gone, Info still opens as the only window and shows the node's stored
            // title.
            File.Delete(node.FullFilepath);
            string title = null;
            List<string> said = Answer(f => { title = Control<TextBox>(f, "textBox7").Text; f.DialogResult = DialogResult.Cancel; });
            TestApp.Click(main, "ctiInfo");
            Assert.Equal(new[] { "frmInfo" }, said);
            Assert.Equal("Journal", title);
            Close(main, DialogResult.No);
        }

        [Fact]
        public void WithLockNewDocumentsOnANewDocumentIsSavedEncryptedAndOpensAfterThePassword()
        {
            frmMain main = TestApp.Start();
            // Locking documents on creation is set together with pw1 in the same visit to the
            // options.
            Answer(f => { Control<CheckBox>(f, "cbxLockDocumentsOnCreation").Checked = true; NewPassword("pw1")(f); }, Yes);
            TestApp.Click(main, "ctiCalendar");
            // The finally block resets LockAllNewDocuments even when an assert throws.
            try
            {
                string path = Path.Combine(TestApp.DataFolder, "Locked.rtf");
                SaveFileDialog dialog = Control<SaveFileDialog>(main, "saveFileDialog");
                // The new document's file is chosen in the save dialog, answered with Locked.rtf
                // in the data folder.
                Answer(f => { TestApp.Get<ComboBox>(dialog, "fileNameComboBox").Text = path; TestApp.Get<Button>(dialog, "openSaveButton").PerformClick(); });
                main.tvDocuments.SelectedNode = TestApp.Root(main);
                TestApp.Click(main, "ctiAddDocument");
                Assert.True(((DocumentTreeNode)main.tvDocuments.SelectedNode).IsEncrypted);
                main.txtDocument.Focus();
                // With the editor focused, SelectedText inserts at the caret as typing does.
                main.txtDocument.SelectedText = "Locked text";
                TestApp.Click(main, "ctiDocSave");
                Close(main);
                // After the Yes answer at close, the file on disk must not show the text.
                Assert.DoesNotContain("Locked", File.ReadAllText(path));

                List<string> said = Answer(Password("pw1"));
                main = TestApp.Restart();
                Assert.Equal(new[] { "frmEncryptionPassword" }, said);
                // After the restart the password prompt is the only window, and the reopened node
                // shows the text.
                Assert.Equal("Locked text", main.txtDocument.Text.TrimEnd());
                Close(main);
            }
            finally
            {
                Properties.Settings.Default.LockAllNewDocuments = false;
            }
        }
    }
}
