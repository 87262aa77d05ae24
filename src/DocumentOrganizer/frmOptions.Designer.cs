namespace DocumentOrganizer
{
    partial class frmOptions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtEncryptionPassword = new System.Windows.Forms.TextBox();
            this.lblEncryptionPassword = new System.Windows.Forms.Label();
            this.cbxEncryptData = new System.Windows.Forms.CheckBox();
            this.tabOptions = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.cbxDrawRectangleEndRClick = new System.Windows.Forms.CheckBox();
            this.cbxMinimizeToTray = new System.Windows.Forms.CheckBox();
            this.cbxRequirePasswordStart = new System.Windows.Forms.CheckBox();
            this.cbxPasswordPrompt = new System.Windows.Forms.CheckBox();
            this.cbxAutomaticallyRunAtStartup = new System.Windows.Forms.CheckBox();
            this.tabPassword = new System.Windows.Forms.TabPage();
            this.cbxLockDocumentsOnCreation = new System.Windows.Forms.CheckBox();
            this.txtConfirmPassword = new System.Windows.Forms.TextBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.txtOldPassword = new System.Windows.Forms.TextBox();
            this.lblOldPassword = new System.Windows.Forms.Label();
            this.tabRootFolder = new System.Windows.Forms.TabPage();
            this.btnSelectRootFolder = new System.Windows.Forms.Button();
            this.txtRootFolder = new System.Windows.Forms.TextBox();
            this.tabData = new System.Windows.Forms.TabPage();
            this.txtDataFile = new System.Windows.Forms.TextBox();
            this.lblDataFile = new System.Windows.Forms.Label();
            this.btnClearData = new System.Windows.Forms.Button();
            this.btnImportOptionsFile = new System.Windows.Forms.Button();
            this.btnExportOptionsFile = new System.Windows.Forms.Button();
            this.tabHotKey = new System.Windows.Forms.TabPage();
            this.lblHotKey = new System.Windows.Forms.Label();
            this.cmbHotKey = new System.Windows.Forms.ComboBox();
            this.cbxHotKeyModifier4 = new System.Windows.Forms.CheckBox();
            this.cbxHotKeyModifier2 = new System.Windows.Forms.CheckBox();
            this.cbxHotKeyModifier3 = new System.Windows.Forms.CheckBox();
            this.lblHotKeyModifiers = new System.Windows.Forms.Label();
            this.cbxHotKeyModifier1 = new System.Windows.Forms.CheckBox();
            this.tabFont = new System.Windows.Forms.TabPage();
            this.lblSampleFontColor = new System.Windows.Forms.Label();
            this.lblFontColor = new System.Windows.Forms.Label();
            this.btnFontColor = new System.Windows.Forms.Button();
            this.btnFontSelect = new System.Windows.Forms.Button();
            this.lblCurrentFont = new System.Windows.Forms.Label();
            this.lblFont = new System.Windows.Forms.Label();
            this.dlgFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.dlgSaveImportSettingsFile = new System.Windows.Forms.SaveFileDialog();
            this.dlgOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.dlgFont = new System.Windows.Forms.FontDialog();
            this.dlgFontColor = new System.Windows.Forms.ColorDialog();
            this.tabOptions.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabPassword.SuspendLayout();
            this.tabRootFolder.SuspendLayout();
            this.tabData.SuspendLayout();
            this.tabHotKey.SuspendLayout();
            this.tabFont.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::App.Resources.Resources2.exit;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Image = global::App.Resources.Resources2.check;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtEncryptionPassword
            // 
            resources.ApplyResources(this.txtEncryptionPassword, "txtEncryptionPassword");
            this.txtEncryptionPassword.Name = "txtEncryptionPassword";
            this.txtEncryptionPassword.UseSystemPasswordChar = true;
            this.txtEncryptionPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // lblEncryptionPassword
            // 
            resources.ApplyResources(this.lblEncryptionPassword, "lblEncryptionPassword");
            this.lblEncryptionPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblEncryptionPassword.Name = "lblEncryptionPassword";
            // 
            // cbxEncryptData
            // 
            resources.ApplyResources(this.cbxEncryptData, "cbxEncryptData");
            this.cbxEncryptData.BackColor = System.Drawing.Color.Transparent;
            this.cbxEncryptData.Name = "cbxEncryptData";
            this.cbxEncryptData.UseVisualStyleBackColor = false;
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.tabGeneral);
            this.tabOptions.Controls.Add(this.tabPassword);
            this.tabOptions.Controls.Add(this.tabRootFolder);
            this.tabOptions.Controls.Add(this.tabData);
            this.tabOptions.Controls.Add(this.tabHotKey);
            this.tabOptions.Controls.Add(this.tabFont);
            resources.ApplyResources(this.tabOptions, "tabOptions");
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.cbxDrawRectangleEndRClick);
            this.tabGeneral.Controls.Add(this.cbxMinimizeToTray);
            this.tabGeneral.Controls.Add(this.cbxRequirePasswordStart);
            this.tabGeneral.Controls.Add(this.cbxPasswordPrompt);
            this.tabGeneral.Controls.Add(this.cbxAutomaticallyRunAtStartup);
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // cbxDrawRectangleEndRClick
            // 
            resources.ApplyResources(this.cbxDrawRectangleEndRClick, "cbxDrawRectangleEndRClick");
            this.cbxDrawRectangleEndRClick.BackColor = System.Drawing.Color.Transparent;
            this.cbxDrawRectangleEndRClick.Name = "cbxDrawRectangleEndRClick";
            this.cbxDrawRectangleEndRClick.UseVisualStyleBackColor = false;
            // 
            // cbxMinimizeToTray
            // 
            resources.ApplyResources(this.cbxMinimizeToTray, "cbxMinimizeToTray");
            this.cbxMinimizeToTray.BackColor = System.Drawing.Color.Transparent;
            this.cbxMinimizeToTray.Name = "cbxMinimizeToTray";
            this.cbxMinimizeToTray.UseVisualStyleBackColor = false;
            // 
            // cbxRequirePasswordStart
            // 
            resources.ApplyResources(this.cbxRequirePasswordStart, "cbxRequirePasswordStart");
            this.cbxRequirePasswordStart.BackColor = System.Drawing.Color.Transparent;
            this.cbxRequirePasswordStart.Name = "cbxRequirePasswordStart";
            this.cbxRequirePasswordStart.UseVisualStyleBackColor = false;
            // 
            // cbxPasswordPrompt
            // 
            resources.ApplyResources(this.cbxPasswordPrompt, "cbxPasswordPrompt");
            this.cbxPasswordPrompt.BackColor = System.Drawing.Color.Transparent;
            this.cbxPasswordPrompt.Name = "cbxPasswordPrompt";
            this.cbxPasswordPrompt.UseVisualStyleBackColor = false;
            // 
            // cbxAutomaticallyRunAtStartup
            // 
            resources.ApplyResources(this.cbxAutomaticallyRunAtStartup, "cbxAutomaticallyRunAtStartup");
            this.cbxAutomaticallyRunAtStartup.BackColor = System.Drawing.Color.Transparent;
            this.cbxAutomaticallyRunAtStartup.Name = "cbxAutomaticallyRunAtStartup";
            this.cbxAutomaticallyRunAtStartup.UseVisualStyleBackColor = false;
            // 
            // tabPassword
            // 
            this.tabPassword.Controls.Add(this.cbxLockDocumentsOnCreation);
            this.tabPassword.Controls.Add(this.txtConfirmPassword);
            this.tabPassword.Controls.Add(this.lblConfirmPassword);
            this.tabPassword.Controls.Add(this.txtOldPassword);
            this.tabPassword.Controls.Add(this.lblOldPassword);
            this.tabPassword.Controls.Add(this.cbxEncryptData);
            this.tabPassword.Controls.Add(this.txtEncryptionPassword);
            this.tabPassword.Controls.Add(this.lblEncryptionPassword);
            resources.ApplyResources(this.tabPassword, "tabPassword");
            this.tabPassword.Name = "tabPassword";
            this.tabPassword.UseVisualStyleBackColor = true;
            // 
            // cbxLockDocumentsOnCreation
            // 
            resources.ApplyResources(this.cbxLockDocumentsOnCreation, "cbxLockDocumentsOnCreation");
            this.cbxLockDocumentsOnCreation.BackColor = System.Drawing.Color.Transparent;
            this.cbxLockDocumentsOnCreation.Name = "cbxLockDocumentsOnCreation";
            this.cbxLockDocumentsOnCreation.UseVisualStyleBackColor = false;
            // 
            // txtConfirmPassword
            // 
            resources.ApplyResources(this.txtConfirmPassword, "txtConfirmPassword");
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.UseSystemPasswordChar = true;
            // 
            // lblConfirmPassword
            // 
            resources.ApplyResources(this.lblConfirmPassword, "lblConfirmPassword");
            this.lblConfirmPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            // 
            // txtOldPassword
            // 
            resources.ApplyResources(this.txtOldPassword, "txtOldPassword");
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.UseSystemPasswordChar = true;
            this.txtOldPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // lblOldPassword
            // 
            resources.ApplyResources(this.lblOldPassword, "lblOldPassword");
            this.lblOldPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblOldPassword.Name = "lblOldPassword";
            // 
            // tabRootFolder
            // 
            this.tabRootFolder.Controls.Add(this.btnSelectRootFolder);
            this.tabRootFolder.Controls.Add(this.txtRootFolder);
            resources.ApplyResources(this.tabRootFolder, "tabRootFolder");
            this.tabRootFolder.Name = "tabRootFolder";
            this.tabRootFolder.UseVisualStyleBackColor = true;
            // 
            // btnSelectRootFolder
            // 
            resources.ApplyResources(this.btnSelectRootFolder, "btnSelectRootFolder");
            this.btnSelectRootFolder.Name = "btnSelectRootFolder";
            this.btnSelectRootFolder.UseVisualStyleBackColor = true;
            this.btnSelectRootFolder.Click += new System.EventHandler(this.btnSelectRootFolder_Click);
            // 
            // txtRootFolder
            // 
            resources.ApplyResources(this.txtRootFolder, "txtRootFolder");
            this.txtRootFolder.Name = "txtRootFolder";
            // 
            // tabData
            // 
            this.tabData.Controls.Add(this.txtDataFile);
            this.tabData.Controls.Add(this.lblDataFile);
            this.tabData.Controls.Add(this.btnClearData);
            this.tabData.Controls.Add(this.btnImportOptionsFile);
            this.tabData.Controls.Add(this.btnExportOptionsFile);
            resources.ApplyResources(this.tabData, "tabData");
            this.tabData.Name = "tabData";
            this.tabData.UseVisualStyleBackColor = true;
            // 
            // txtDataFile
            // 
            this.txtDataFile.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            resources.ApplyResources(this.txtDataFile, "txtDataFile");
            this.txtDataFile.Name = "txtDataFile";
            this.txtDataFile.ReadOnly = true;
            // 
            // lblDataFile
            // 
            resources.ApplyResources(this.lblDataFile, "lblDataFile");
            this.lblDataFile.Name = "lblDataFile";
            // 
            // btnClearData
            // 
            resources.ApplyResources(this.btnClearData, "btnClearData");
            this.btnClearData.Name = "btnClearData";
            this.btnClearData.UseVisualStyleBackColor = true;
            this.btnClearData.Click += new System.EventHandler(this.btnClearData_Click);
            // 
            // btnImportOptionsFile
            // 
            resources.ApplyResources(this.btnImportOptionsFile, "btnImportOptionsFile");
            this.btnImportOptionsFile.Name = "btnImportOptionsFile";
            this.btnImportOptionsFile.UseVisualStyleBackColor = true;
            this.btnImportOptionsFile.Click += new System.EventHandler(this.btnImportOptionsFile_Click);
            // 
            // btnExportOptionsFile
            // 
            resources.ApplyResources(this.btnExportOptionsFile, "btnExportOptionsFile");
            this.btnExportOptionsFile.Name = "btnExportOptionsFile";
            this.btnExportOptionsFile.UseVisualStyleBackColor = true;
            this.btnExportOptionsFile.Click += new System.EventHandler(this.btnExportOptionsFile_Click);
            // 
            // tabHotKey
            // 
            this.tabHotKey.Controls.Add(this.lblHotKey);
            this.tabHotKey.Controls.Add(this.cmbHotKey);
            this.tabHotKey.Controls.Add(this.cbxHotKeyModifier4);
            this.tabHotKey.Controls.Add(this.cbxHotKeyModifier2);
            this.tabHotKey.Controls.Add(this.cbxHotKeyModifier3);
            this.tabHotKey.Controls.Add(this.lblHotKeyModifiers);
            this.tabHotKey.Controls.Add(this.cbxHotKeyModifier1);
            resources.ApplyResources(this.tabHotKey, "tabHotKey");
            this.tabHotKey.Name = "tabHotKey";
            this.tabHotKey.UseVisualStyleBackColor = true;
            // 
            // lblHotKey
            // 
            resources.ApplyResources(this.lblHotKey, "lblHotKey");
            this.lblHotKey.Name = "lblHotKey";
            // 
            // cmbHotKey
            // 
            this.cmbHotKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHotKey.FormattingEnabled = true;
            resources.ApplyResources(this.cmbHotKey, "cmbHotKey");
            this.cmbHotKey.Name = "cmbHotKey";
            // 
            // cbxHotKeyModifier4
            // 
            resources.ApplyResources(this.cbxHotKeyModifier4, "cbxHotKeyModifier4");
            this.cbxHotKeyModifier4.BackColor = System.Drawing.Color.Transparent;
            this.cbxHotKeyModifier4.Name = "cbxHotKeyModifier4";
            this.cbxHotKeyModifier4.UseVisualStyleBackColor = false;
            // 
            // cbxHotKeyModifier2
            // 
            resources.ApplyResources(this.cbxHotKeyModifier2, "cbxHotKeyModifier2");
            this.cbxHotKeyModifier2.BackColor = System.Drawing.Color.Transparent;
            this.cbxHotKeyModifier2.Name = "cbxHotKeyModifier2";
            this.cbxHotKeyModifier2.UseVisualStyleBackColor = false;
            // 
            // cbxHotKeyModifier3
            // 
            resources.ApplyResources(this.cbxHotKeyModifier3, "cbxHotKeyModifier3");
            this.cbxHotKeyModifier3.BackColor = System.Drawing.Color.Transparent;
            this.cbxHotKeyModifier3.Name = "cbxHotKeyModifier3";
            this.cbxHotKeyModifier3.UseVisualStyleBackColor = false;
            // 
            // lblHotKeyModifiers
            // 
            resources.ApplyResources(this.lblHotKeyModifiers, "lblHotKeyModifiers");
            this.lblHotKeyModifiers.Name = "lblHotKeyModifiers";
            // 
            // cbxHotKeyModifier1
            // 
            resources.ApplyResources(this.cbxHotKeyModifier1, "cbxHotKeyModifier1");
            this.cbxHotKeyModifier1.BackColor = System.Drawing.Color.Transparent;
            this.cbxHotKeyModifier1.Name = "cbxHotKeyModifier1";
            this.cbxHotKeyModifier1.UseVisualStyleBackColor = false;
            // 
            // tabFont
            // 
            this.tabFont.Controls.Add(this.lblSampleFontColor);
            this.tabFont.Controls.Add(this.lblFontColor);
            this.tabFont.Controls.Add(this.btnFontColor);
            this.tabFont.Controls.Add(this.btnFontSelect);
            this.tabFont.Controls.Add(this.lblCurrentFont);
            this.tabFont.Controls.Add(this.lblFont);
            resources.ApplyResources(this.tabFont, "tabFont");
            this.tabFont.Name = "tabFont";
            this.tabFont.UseVisualStyleBackColor = true;
            // 
            // lblSampleFontColor
            // 
            this.lblSampleFontColor.BackColor = System.Drawing.Color.Black;
            this.lblSampleFontColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblSampleFontColor, "lblSampleFontColor");
            this.lblSampleFontColor.Name = "lblSampleFontColor";
            // 
            // lblFontColor
            // 
            resources.ApplyResources(this.lblFontColor, "lblFontColor");
            this.lblFontColor.Name = "lblFontColor";
            // 
            // btnFontColor
            // 
            resources.ApplyResources(this.btnFontColor, "btnFontColor");
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.UseVisualStyleBackColor = true;
            this.btnFontColor.Click += new System.EventHandler(this.btnFontColor_Click);
            // 
            // btnFontSelect
            // 
            resources.ApplyResources(this.btnFontSelect, "btnFontSelect");
            this.btnFontSelect.Name = "btnFontSelect";
            this.btnFontSelect.UseVisualStyleBackColor = true;
            this.btnFontSelect.Click += new System.EventHandler(this.btnFontSelect_Click);
            // 
            // lblCurrentFont
            // 
            this.lblCurrentFont.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblCurrentFont.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblCurrentFont, "lblCurrentFont");
            this.lblCurrentFont.Name = "lblCurrentFont";
            // 
            // lblFont
            // 
            resources.ApplyResources(this.lblFont, "lblFont");
            this.lblFont.Name = "lblFont";
            // 
            // dlgOpenFileDialog
            // 
            this.dlgOpenFileDialog.FileName = Constants._OPENFILEDIALOGNAME;
            // 
            // frmOptions
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabOptions);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.tabOptions.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabPassword.ResumeLayout(false);
            this.tabPassword.PerformLayout();
            this.tabRootFolder.ResumeLayout(false);
            this.tabRootFolder.PerformLayout();
            this.tabData.ResumeLayout(false);
            this.tabData.PerformLayout();
            this.tabHotKey.ResumeLayout(false);
            this.tabHotKey.PerformLayout();
            this.tabFont.ResumeLayout(false);
            this.tabFont.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        public System.Windows.Forms.TextBox txtEncryptionPassword;
        private System.Windows.Forms.Label lblEncryptionPassword;
        private System.Windows.Forms.CheckBox cbxEncryptData;
        private System.Windows.Forms.TabControl tabOptions;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.CheckBox cbxRequirePasswordStart;
        private System.Windows.Forms.CheckBox cbxPasswordPrompt;
        private System.Windows.Forms.CheckBox cbxAutomaticallyRunAtStartup;
        private System.Windows.Forms.TabPage tabPassword;
        public System.Windows.Forms.TextBox txtConfirmPassword;
        private System.Windows.Forms.Label lblConfirmPassword;
        public System.Windows.Forms.TextBox txtOldPassword;
        private System.Windows.Forms.Label lblOldPassword;
        private System.Windows.Forms.TabPage tabRootFolder;
        private System.Windows.Forms.Button btnSelectRootFolder;
        public System.Windows.Forms.TextBox txtRootFolder;
        private System.Windows.Forms.FolderBrowserDialog dlgFolderBrowser;
        private System.Windows.Forms.TabPage tabData;
        private System.Windows.Forms.Button btnExportOptionsFile;
        private System.Windows.Forms.SaveFileDialog dlgSaveImportSettingsFile;
        private System.Windows.Forms.Button btnImportOptionsFile;
        private System.Windows.Forms.OpenFileDialog dlgOpenFileDialog;
        private System.Windows.Forms.Button btnClearData;
        private System.Windows.Forms.TextBox txtDataFile;
        private System.Windows.Forms.Label lblDataFile;
        private System.Windows.Forms.TabPage tabHotKey;
        private System.Windows.Forms.CheckBox cbxHotKeyModifier2;
        private System.Windows.Forms.CheckBox cbxHotKeyModifier3;
        private System.Windows.Forms.Label lblHotKeyModifiers;
        private System.Windows.Forms.CheckBox cbxHotKeyModifier1;
        private System.Windows.Forms.Label lblHotKey;
        private System.Windows.Forms.ComboBox cmbHotKey;
        private System.Windows.Forms.CheckBox cbxHotKeyModifier4;
        private System.Windows.Forms.TabPage tabFont;
        private System.Windows.Forms.Button btnFontSelect;
        private System.Windows.Forms.Label lblCurrentFont;
        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.FontDialog dlgFont;
        private System.Windows.Forms.Label lblSampleFontColor;
        private System.Windows.Forms.Label lblFontColor;
        private System.Windows.Forms.Button btnFontColor;
        private System.Windows.Forms.ColorDialog dlgFontColor;
        private System.Windows.Forms.CheckBox cbxMinimizeToTray;
        private System.Windows.Forms.CheckBox cbxDrawRectangleEndRClick;
        private System.Windows.Forms.CheckBox cbxLockDocumentsOnCreation;
    }
}
