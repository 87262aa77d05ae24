namespace DocumentOrganizer
{
    partial class frmAutoRevertSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAutoRevertSettings));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.txtUpdateDoc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.nudUpdate = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.rdDays = new System.Windows.Forms.RadioButton();
            this.rdWeeks = new System.Windows.Forms.RadioButton();
            this.rdMonths = new System.Windows.Forms.RadioButton();
            this.rdYears = new System.Windows.Forms.RadioButton();
            this.rdHours = new System.Windows.Forms.RadioButton();
            this.rdMinutes = new System.Windows.Forms.RadioButton();
            this.rdDayOfWeek = new System.Windows.Forms.RadioButton();
            this.chkM = new System.Windows.Forms.CheckBox();
            this.chkTue = new System.Windows.Forms.CheckBox();
            this.chkWed = new System.Windows.Forms.CheckBox();
            this.chkTh = new System.Windows.Forms.CheckBox();
            this.chkFr = new System.Windows.Forms.CheckBox();
            this.chkSat = new System.Windows.Forms.CheckBox();
            this.chkSu = new System.Windows.Forms.CheckBox();
            this.chkKeepBackup = new System.Windows.Forms.CheckBox();
            this.btnOpenBackup = new System.Windows.Forms.Button();
            this.dpUpdateDoc = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnRemoveAutoUpdate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudUpdate)).BeginInit();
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
            // btnOk
            // 
            this.btnOk.Image = global::App.Resources.Resources2.check;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnOpenFile
            // 
            resources.ApplyResources(this.btnOpenFile, "btnOpenFile");
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // txtUpdateDoc
            // 
            resources.ApplyResources(this.txtUpdateDoc, "txtUpdateDoc");
            this.txtUpdateDoc.Name = "txtUpdateDoc";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label2.Name = "label2";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // nudUpdate
            // 
            resources.ApplyResources(this.nudUpdate, "nudUpdate");
            this.nudUpdate.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.nudUpdate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudUpdate.Name = "nudUpdate";
            this.nudUpdate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.DarkBlue;
            this.label3.Name = "label3";
            // 
            // rdDays
            // 
            resources.ApplyResources(this.rdDays, "rdDays");
            this.rdDays.BackColor = System.Drawing.Color.Transparent;
            this.rdDays.Checked = true;
            this.rdDays.Name = "rdDays";
            this.rdDays.TabStop = true;
            this.rdDays.UseVisualStyleBackColor = false;
            // 
            // rdWeeks
            // 
            resources.ApplyResources(this.rdWeeks, "rdWeeks");
            this.rdWeeks.BackColor = System.Drawing.Color.Transparent;
            this.rdWeeks.Name = "rdWeeks";
            this.rdWeeks.UseVisualStyleBackColor = false;
            // 
            // rdMonths
            // 
            resources.ApplyResources(this.rdMonths, "rdMonths");
            this.rdMonths.BackColor = System.Drawing.Color.Transparent;
            this.rdMonths.Name = "rdMonths";
            this.rdMonths.UseVisualStyleBackColor = false;
            // 
            // rdYears
            // 
            resources.ApplyResources(this.rdYears, "rdYears");
            this.rdYears.BackColor = System.Drawing.Color.Transparent;
            this.rdYears.Name = "rdYears";
            this.rdYears.UseVisualStyleBackColor = false;
            // 
            // rdHours
            // 
            resources.ApplyResources(this.rdHours, "rdHours");
            this.rdHours.BackColor = System.Drawing.Color.Transparent;
            this.rdHours.Name = "rdHours";
            this.rdHours.UseVisualStyleBackColor = false;
            // 
            // rdMinutes
            // 
            resources.ApplyResources(this.rdMinutes, "rdMinutes");
            this.rdMinutes.BackColor = System.Drawing.Color.Transparent;
            this.rdMinutes.Name = "rdMinutes";
            this.rdMinutes.UseVisualStyleBackColor = false;
            // 
            // rdDayOfWeek
            // 
            resources.ApplyResources(this.rdDayOfWeek, "rdDayOfWeek");
            this.rdDayOfWeek.BackColor = System.Drawing.Color.Transparent;
            this.rdDayOfWeek.Name = "rdDayOfWeek";
            this.rdDayOfWeek.UseVisualStyleBackColor = false;
            // 
            // chkM
            // 
            resources.ApplyResources(this.chkM, "chkM");
            this.chkM.BackColor = System.Drawing.Color.Transparent;
            this.chkM.Name = "chkM";
            this.chkM.UseVisualStyleBackColor = false;
            // 
            // chkTue
            // 
            resources.ApplyResources(this.chkTue, "chkTue");
            this.chkTue.BackColor = System.Drawing.Color.Transparent;
            this.chkTue.Name = "chkTue";
            this.chkTue.UseVisualStyleBackColor = false;
            // 
            // chkWed
            // 
            resources.ApplyResources(this.chkWed, "chkWed");
            this.chkWed.BackColor = System.Drawing.Color.Transparent;
            this.chkWed.Name = "chkWed";
            this.chkWed.UseVisualStyleBackColor = false;
            // 
            // chkTh
            // 
            resources.ApplyResources(this.chkTh, "chkTh");
            this.chkTh.BackColor = System.Drawing.Color.Transparent;
            this.chkTh.Name = "chkTh";
            this.chkTh.UseVisualStyleBackColor = false;
            // 
            // chkFr
            // 
            resources.ApplyResources(this.chkFr, "chkFr");
            this.chkFr.BackColor = System.Drawing.Color.Transparent;
            this.chkFr.Name = "chkFr";
            this.chkFr.UseVisualStyleBackColor = false;
            // 
            // chkSat
            // 
            resources.ApplyResources(this.chkSat, "chkSat");
            this.chkSat.BackColor = System.Drawing.Color.Transparent;
            this.chkSat.Name = "chkSat";
            this.chkSat.UseVisualStyleBackColor = false;
            // 
            // chkSu
            // 
            resources.ApplyResources(this.chkSu, "chkSu");
            this.chkSu.BackColor = System.Drawing.Color.Transparent;
            this.chkSu.Name = "chkSu";
            this.chkSu.UseVisualStyleBackColor = false;
            // 
            // chkKeepBackup
            // 
            resources.ApplyResources(this.chkKeepBackup, "chkKeepBackup");
            this.chkKeepBackup.BackColor = System.Drawing.Color.Transparent;
            this.chkKeepBackup.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkKeepBackup.Name = "chkKeepBackup";
            this.chkKeepBackup.UseVisualStyleBackColor = false;
            // 
            // btnOpenBackup
            // 
            resources.ApplyResources(this.btnOpenBackup, "btnOpenBackup");
            this.btnOpenBackup.Name = "btnOpenBackup";
            this.btnOpenBackup.UseVisualStyleBackColor = true;
            this.btnOpenBackup.Click += new System.EventHandler(this.btnOpenBackup_Click);
            // 
            // dpUpdateDoc
            // 
            this.dpUpdateDoc.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            resources.ApplyResources(this.dpUpdateDoc, "dpUpdateDoc");
            this.dpUpdateDoc.Name = "dpUpdateDoc";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Name = "label1";
            // 
            // btnRemoveAutoUpdate
            // 
            resources.ApplyResources(this.btnRemoveAutoUpdate, "btnRemoveAutoUpdate");
            this.btnRemoveAutoUpdate.Name = "btnRemoveAutoUpdate";
            this.btnRemoveAutoUpdate.UseVisualStyleBackColor = true;
            this.btnRemoveAutoUpdate.Click += new System.EventHandler(this.btnRemoveAutoUpdate_Click);
            // 
            // frmAutoRevertSettings
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnRemoveAutoUpdate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dpUpdateDoc);
            this.Controls.Add(this.btnOpenBackup);
            this.Controls.Add(this.chkKeepBackup);
            this.Controls.Add(this.chkSu);
            this.Controls.Add(this.chkSat);
            this.Controls.Add(this.chkFr);
            this.Controls.Add(this.chkTh);
            this.Controls.Add(this.chkWed);
            this.Controls.Add(this.chkTue);
            this.Controls.Add(this.chkM);
            this.Controls.Add(this.rdDayOfWeek);
            this.Controls.Add(this.rdMinutes);
            this.Controls.Add(this.rdHours);
            this.Controls.Add(this.rdYears);
            this.Controls.Add(this.rdMonths);
            this.Controls.Add(this.rdWeeks);
            this.Controls.Add(this.rdDays);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nudUpdate);
            this.Controls.Add(this.btnOpenFile);
            this.Controls.Add(this.txtUpdateDoc);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAutoRevertSettings";
            this.Load += new System.EventHandler(this.frmAutoRevertSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudUpdate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnOpenFile;
        public System.Windows.Forms.TextBox txtUpdateDoc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnOpenBackup;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.NumericUpDown nudUpdate;
        public System.Windows.Forms.RadioButton rdDays;
        public System.Windows.Forms.RadioButton rdWeeks;
        public System.Windows.Forms.RadioButton rdMonths;
        public System.Windows.Forms.RadioButton rdYears;
        public System.Windows.Forms.RadioButton rdHours;
        public System.Windows.Forms.RadioButton rdMinutes;
        public System.Windows.Forms.RadioButton rdDayOfWeek;
        public System.Windows.Forms.CheckBox chkM;
        public System.Windows.Forms.CheckBox chkTue;
        public System.Windows.Forms.CheckBox chkWed;
        public System.Windows.Forms.CheckBox chkTh;
        public System.Windows.Forms.CheckBox chkFr;
        public System.Windows.Forms.CheckBox chkSat;
        public System.Windows.Forms.CheckBox chkSu;
        public System.Windows.Forms.DateTimePicker dpUpdateDoc;
        private System.Windows.Forms.Button btnRemoveAutoUpdate;
        public System.Windows.Forms.CheckBox chkKeepBackup;
    }
}
