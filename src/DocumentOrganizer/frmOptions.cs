/*
 * Loads the stored options into the controls when the form opens, lets the user edit them, and
 * writes them back only when OK gets past its checks. Three private flags are set by change
 * handlers and tell btnOK_Click which optional groups to apply: the password, the tree font and
 * the tree colour. OK runs in a fixed order: root-folder check, password checks, saving the
 * settings, re-registering the hotkey, updating the Windows Run registry value, then font and
 * colour. Export, import and reset act at once, without OK; import also sets the static flag and
 * exits the application.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Microsoft.Win32;
using System.Security;
using System.Security.Cryptography;
using System.Web;
using App.Configuration;

namespace DocumentOrganizer
{
    public partial class frmOptions : CustomForm
    {
        /// <summary>
        /// Set when either the old-password or new-password box is edited; only the new-password
        /// and old-password boxes are wired to txtPassword_TextChanged, so typing only in the
        /// confirm box leaves it false.
        /// </summary>
        bool bPasswordChanged = false;
        bool bFontChanged = false;
        /// <summary>
        /// Without these two flags OK leaves the tree's font and colour untouched, even if the
        /// labels show something else.
        /// </summary>
        bool bForeColorChanged = false;
        /// <summary>
        /// Being static, it keeps its value after this form instance is closed and disposed.
        /// </summary>
        public static bool ImportedSettingsFile = false;

        public frmOptions()
        {
            InitializeComponent();
        }

        #region Button click events
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Each control is paired with the same setting that btnOK_Click writes it back to;
        /// changing a pairing here without changing it there would save a checkbox into a different
        /// setting.
        /// </summary>
        private void frmOptions_Load(object sender, EventArgs e)
        {
            cbxRequirePasswordStart.Checked = UserSettings.AutoSave;
            cbxAutomaticallyRunAtStartup.Checked = UserSettings.CheckForUpdates;
            cbxPasswordPrompt.Checked = UserSettings.EnableSpellCheck;
            cbxEncryptData.Checked = UserSettings.ShowGrid;
            cbxMinimizeToTray.Checked = DocumentOrganizer.Properties.Settings.Default.MinimizeToWindowsTray;
            txtRootFolder.Text = UserSettings.DataFolder;
            // The two parts are joined by plain concatenation, so one of them must supply the path
            // separator.
            txtDataFile.Text = UserSettings.SettingsFolder + Constants._OPTIONSFILE;


            // The list must be filled before this search; when no item's text matches the saved
            // value, index 0 (the empty entry) stays selected. For example, a saved "7" matches
            // index 8, since "" is 0 and "0" to "9" take 1 to 10.
            InitializeHotKeyList();
            
            int q = 0;
            foreach (object s in cmbHotKey.Items)
            {
                if (s.ToString() == UserSettings.DefaultAuthor)
                {
                    cmbHotKey.SelectedIndex = q;
                    break;
                }
                q++;
            }
            
            cbxHotKeyModifier1.Checked = UserSettings.ShowStatusBar;
            cbxHotKeyModifier2.Checked = UserSettings.UseDarkTheme;
            cbxHotKeyModifier3.Checked = UserSettings.ConfirmDelete;
            cbxHotKeyModifier4.Checked = UserSettings.ShowLineNumbers;
                               
            String s1;

            s1 = Constants._FONTFORMAT + frmMain.Instance.tvDocuments.Font.FontFamily.ToString() + Constants._FONTSIZE + frmMain.Instance.tvDocuments.Font.Size.ToString();
            if (frmMain.Instance.tvDocuments.Font.Bold)
                s1 = s1 + Constants._FONTBOLD;
            if (frmMain.Instance.tvDocuments.Font.Italic)
                s1 = s1 + Constants._FONTITALIC;
            if (frmMain.Instance.tvDocuments.Font.Underline)
                s1 = s1 + Constants._FONTUNDERLINE;
            if (frmMain.Instance.tvDocuments.Font.Strikeout)
                s1 = s1 + Constants._FONTSTRIKE;

            lblCurrentFont.Text = s1;
            // The label's background, not its text, shows the colour, and btnOK_Click reads the
            // pending colour back from this BackColor.
            lblSampleFontColor.BackColor = frmMain.Instance.tvDocuments.ForeColor;

            cbxDrawRectangleEndRClick.Checked = DocumentOrganizer.Properties.Settings.Default.DrawHighlightRectangle;
            cbxLockDocumentsOnCreation.Checked = DocumentOrganizer.Properties.Settings.Default.LockAllNewDocuments;

        }
        /// <summary>
        /// Builds 49 items: the empty entry at 0, digits at 1 to 10, letters A to Z at 11 to 36,
        /// and the function keys at 37 to 48. The letters are added as chars, but their ToString
        /// and the combo's Text are the one-letter strings that Load compares against and OK saves.
        /// </summary>
        private void InitializeHotKeyList()
        {
            cmbHotKey.Items.Add("");

            for (int i = 0; i <= 9; i++)
                cmbHotKey.Items.Add(i.ToString());

            for (char c = 'A'; c <= 'Z'; c++)
                cmbHotKey.Items.Add(c);

            for (int i = 1; i <= 12; i++)
                cmbHotKey.Items.Add(Constants._FUNCTIONKEYPREFIX + i.ToString());

            cmbHotKey.SelectedIndex = 0;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            RegistryKey key;

            // This runs on every OK, not only after the folder was changed, so a stored folder
            // that no longer exists must be replaced before anything further is saved.
            if (!Directory.Exists(txtRootFolder.Text))
            {
                App.Resources.FileHelper.ShowWarning(Constants._BADROOTFOLDER);
                return;
            }

            if (bPasswordChanged)
            {
                // An empty stored value means no password is set, so the old password is not asked
                // for; otherwise the stored value is decrypted with the same key that Encrypt uses
                // below and compared with what was typed.
                if (UserSettings.EncryptedPassword != string.Empty)
                {
                    if (txtOldPassword.Text != EncryptedFileHelper.Decrypt(UserSettings.EncryptedPassword, Constants._FILEPASSWORDHASH))
                    {
                        App.Resources.FileHelper.ShowWarning(Constants._BADPASSWORD);
                        return;
                    }
                }
                if (txtEncryptionPassword.Text != txtConfirmPassword.Text)
                {
                    App.Resources.FileHelper.ShowWarning(Constants._BADPASSWORDMATCH);
                    return;
                }
                // Answering anything but Yes returns with the form still open and nothing saved.
                if (App.Resources.FileHelper.ConfirmMessage(Constants._PASSWORDWARNING, StringResources.GetLocalizedString(Constants._PASSWORDWARNINGCAPTION)) != DialogResult.Yes) { return; }

                // Storing an empty value makes the check above skip the old-password comparison on
                // the next change.
                if (txtEncryptionPassword.Text == string.Empty)
                    UserSettings.EncryptedPassword = "";
                else

                    UserSettings.EncryptedPassword = EncryptedFileHelper.Encrypt(txtEncryptionPassword.Text, Constants._FILEPASSWORDHASH);
            }

            DocumentOrganizer.Properties.Settings.Default.LockAllNewDocuments = cbxLockDocumentsOnCreation.Checked;

            UserSettings.AutoSave = cbxRequirePasswordStart.Checked;
            UserSettings.CheckForUpdates = cbxAutomaticallyRunAtStartup.Checked;
            UserSettings.EnableSpellCheck = cbxPasswordPrompt.Checked;
            UserSettings.ShowGrid = cbxEncryptData.Checked;
            UserSettings.DataFolder = txtRootFolder.Text;
            UserSettings.DefaultAuthor = cmbHotKey.Text;
            UserSettings.ShowStatusBar = cbxHotKeyModifier1.Checked;
            UserSettings.UseDarkTheme = cbxHotKeyModifier2.Checked;
            UserSettings.ConfirmDelete = cbxHotKeyModifier3.Checked;
            UserSettings.ShowLineNumbers = cbxHotKeyModifier4.Checked;

            DocumentOrganizer.Properties.Settings.Default.MinimizeToWindowsTray = cbxMinimizeToTray.Checked;

            // The previous combination is released before the new one is registered; both calls
            // come after the hotkey settings are written above.
            frmMain.Instance.hook.HookUnregisterHotKey();
            frmMain.Instance.RegisterHotKey();

            key = Registry.CurrentUser;

            try
            {
                // CreateSubKey opens the key writable and creates it when it does not exist yet (a
                // fresh Mono registry has no Run key); a null key is still handled next.
                key = key.CreateSubKey(Constants._STARTUPREGISTRY);

                if (key == null)
                {
                    App.Resources.FileHelper.ShowWarning(Constants._HANDLEREGISTRYERROR);
                    return;
                }

                if (cbxAutomaticallyRunAtStartup.Checked == true)
                {
                    // The value is only added when absent and only deleted when present, so
                    // repeated OKs leave it unchanged. An existing value is kept whatever path it
                    // holds, and DeleteValue without the flag would throw if the value were
                    // missing.
                    if (key.GetValue(Constants._DOCUOPPROGRAM) == null)
                    {
                        key.SetValue(Constants._DOCUOPPROGRAM, Application.StartupPath + Constants._DOCUOPPROGRAMEXE);
                    }
                }
                else
                {
                    if (key.GetValue(Constants._DOCUOPPROGRAM) != null)
                    {
                        key.DeleteValue(Constants._DOCUOPPROGRAM);
                    }
                }

                if (bFontChanged)
                {
                    // The font is stored as separate settings and also applied to the tree at
                    // once.
                    UserSettings.ProjectName = dlgFont.Font.FontFamily.Name;
                    UserSettings.ZoomLevel = dlgFont.Font.Size;
                    UserSettings.ShowRulers = dlgFont.Font.Bold;
                    UserSettings.WordWrap = dlgFont.Font.Italic;
                    UserSettings.ShowPageBreaks = dlgFont.Font.Underline;
                    frmMain.Instance.tvDocuments.Font = dlgFont.Font;
                }

                if (bForeColorChanged)
                {
                    UserSettings.BackgroundColor = lblSampleFontColor.BackColor;
                    frmMain.Instance.tvDocuments.ForeColor = lblSampleFontColor.BackColor;
                }

                DocumentOrganizer.Properties.Settings.Default.DrawHighlightRectangle = cbxDrawRectangleEndRClick.Checked;

                DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
                // Any exception in the try block, including one from the font or colour steps,
                // skips setting DialogResult, so the form stays open.
                App.Resources.FileHelper.ShowError(Constants._REGISTRYACCESSERROR);
            }
           
            return;
        }
        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            // indicate that a password field has changed
            bPasswordChanged = true;
        }
        public void SetForPassword()
        {
            // Index 1 is tabPassword, going by the order in which the tabs are added to
            // tabOptions.
            tabOptions.SelectedIndex = 1;
        }
        private void btnSelectRootFolder_Click(object sender, EventArgs e)
        {
            if (dlgFolderBrowser.ShowDialog() == DialogResult.OK)
            {
                txtRootFolder.Text = dlgFolderBrowser.SelectedPath;
            }
        }
        private void btnExportOptionsFile_Click(object sender, EventArgs e)
        {
            if (dlgSaveImportSettingsFile.ShowDialog() == DialogResult.OK)
            {
                // The third argument lets the export overwrite an existing file at the chosen
                // path.
                File.Copy(UserSettings.SettingsFolder + Constants._OPTIONSFILE, dlgSaveImportSettingsFile.FileName, true);
            }
        }
        private void btnImportOptionsFile_Click(object sender, EventArgs e)
        {
            dlgOpenFileDialog.CheckFileExists = true;

            if (dlgOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The live settings file is overwritten before the restart message, and the
                // application then exits without saving the other options on this form.
                File.Copy(dlgOpenFileDialog.FileName, UserSettings.SettingsFolder + Constants._OPTIONSFILE, true);
                ImportedSettingsFile = true;
                App.Resources.FileHelper.ShowWarning(Constants._OKTORESTARTAPP);
                Application.Exit();
            }
        }
        private void btnClearData_Click(object sender, EventArgs e)
        {
            try
            {
                if (App.Resources.FileHelper.ConfirmMessage(Constants._DELETEALLDATA, Constants._WARNING) == DialogResult.Yes)
                {
                    // The reset rebuilds the user file from the template in the application
                    // folder: it empties the first child of the root, stamps two attributes on it,
                    // saves the result, and then reloads the tree.
                    File.Delete(UserSettings.SettingsFolder + Constants._OPTIONSFILE);

                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external resources referenced by the template file are not
                    // fetched while it loads.
                    doc.XmlResolver = null;

                    doc.Load(Application.StartupPath + Constants._OPTIONSFILE);

                    XmlNode root = doc.SelectSingleNode(Constants._OPTIONSROOT).FirstChild;
                    // RemoveAll drops both the child nodes and the attributes, which is why the
                    // version attribute has to be added back afterwards.
                    root.RemoveAll();

                    XmlAttribute newAttrib = doc.CreateAttribute(Constants._VERSIONATTRIBUTE);
                    newAttrib.Value = Constants._OPTIONSVERSION;
                    root.Attributes.Append(newAttrib);

                    newAttrib = doc.CreateAttribute(Constants._SAVEDATEDELETE);
                    newAttrib.Value = Constants._SAVEDATEDELETEDATA;
                    root.Attributes.Append(newAttrib);

                    doc.Save(UserSettings.SettingsFolder + Constants._OPTIONSFILE);

                    frmMain.Instance.tvDocuments.Nodes.Clear();
                    App.Resources.TreePersistence.LoadTree();
                    // This assumes LoadTree left at least one node; otherwise the cast or
                    // the index throws and the catch below reports it.
                    App.Resources.TreePersistence.ExpandNodes((DocumentTreeNode)frmMain.Instance.tvDocuments.Nodes[0]);
                    App.Resources.FileHelper.ShowWarning(Constants._NORESTARTASERTSCLEARED);
                }
            }
            catch (Exception ex )
            {
                App.Resources.FileHelper.ShowWarning(ex);
            }
        }
        private void btnFontSelect_Click(object sender, EventArgs e)
        {
            String s;

            if (dlgFont.ShowDialog() == DialogResult.OK)
            {
                // The flag is set only when the dialog returns OK, so cancelling keeps any earlier
                // pending choice.
                bFontChanged = true;

                s = Constants._FONTFORMAT + dlgFont.Font.FontFamily.ToString() + Constants._FONTSIZE + dlgFont.Font.Size.ToString();
                if (dlgFont.Font.Bold)
                    s = s + Constants._FONTBOLD;
                if (dlgFont.Font.Italic)
                    s = s + Constants._FONTITALIC;
                if (dlgFont.Font.Underline)
                    s = s + Constants._FONTUNDERLINE;
                if (dlgFont.Font.Strikeout)
                    s = s + Constants._FONTSTRIKE;

                lblCurrentFont.Text = s;
            }
        }

        private void btnFontColor_Click(object sender, EventArgs e)
        {
            if (dlgFontColor.ShowDialog() == DialogResult.OK)
            {
                lblSampleFontColor.BackColor = dlgFontColor.Color;
                // The flag is set only on OK, so cancelling the colour dialog leaves the pending
                // colour and the label unchanged.
                bForeColorChanged = true;
            }
        }
        #endregion
    }
}
