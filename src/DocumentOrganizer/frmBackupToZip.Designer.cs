using App.Resources;

namespace DocumentOrganizer
{
    partial class frmBackupToZip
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

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtZipFile = new System.Windows.Forms.TextBox();
            this.lblZipFile = new System.Windows.Forms.Label();
            this.btnChooseFile = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.pbPleaseWait = new System.Windows.Forms.ProgressBar();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.gbRestoreOptions = new System.Windows.Forms.GroupBox();
            this.rbDefaultRestore = new System.Windows.Forms.RadioButton();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.rbRestoreToChosenDir = new System.Windows.Forms.RadioButton();
            this.gbRestoreOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = Resources2.exit;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(307, 139);
            this.btnCancel.Name = StringResources3.GetString(10989);
            this.btnCancel.Size = new System.Drawing.Size(135, 29);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = StringResources3.GetString(11008);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Image = Resources2.check;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(166, 139);
            this.btnOK.Name = StringResources3.GetString(10001);
            this.btnOK.Size = new System.Drawing.Size(135, 29);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = StringResources3.GetString(11023);
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtZipFile
            // 
            this.txtZipFile.Location = new System.Drawing.Point(83, 12);
            this.txtZipFile.Name = StringResources3.GetString(11034);
            this.txtZipFile.Size = new System.Drawing.Size(433, 20);
            this.txtZipFile.TabIndex = 3;
            // 
            // lblZipFile
            // 
            this.lblZipFile.AutoSize = true;
            this.lblZipFile.BackColor = System.Drawing.Color.Transparent;
            this.lblZipFile.Location = new System.Drawing.Point(24, 15);
            this.lblZipFile.Name = StringResources3.GetString(9971);
            this.lblZipFile.Size = new System.Drawing.Size(47, 13);
            this.lblZipFile.TabIndex = 4;
            this.lblZipFile.Text = StringResources3.GetString(11055);
            // 
            // btnChooseFile
            // 
            this.btnChooseFile.Location = new System.Drawing.Point(522, 6);
            this.btnChooseFile.Name = StringResources3.GetString(11076);
            this.btnChooseFile.Size = new System.Drawing.Size(123, 30);
            this.btnChooseFile.TabIndex = 7;
            this.btnChooseFile.Text = StringResources3.GetString(11095);
            this.btnChooseFile.UseVisualStyleBackColor = true;
            this.btnChooseFile.Click += new System.EventHandler(this.btnChooseFile_Click);
            // 
            // pbPleaseWait
            // 
            this.pbPleaseWait.Location = new System.Drawing.Point(-2, 170);
            this.pbPleaseWait.Name = StringResources3.GetString(11110);
            this.pbPleaseWait.Size = new System.Drawing.Size(662, 34);
            this.pbPleaseWait.TabIndex = 8;
            this.pbPleaseWait.Visible = false;
            // 
            // bgWorker
            // 
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = true;
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorker_ProgressChanged);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = StringResources3.GetString(11125);
            // 
            // gbRestoreOptions
            // 
            this.gbRestoreOptions.BackColor = System.Drawing.Color.Transparent;
            this.gbRestoreOptions.Controls.Add(this.rbRestoreToChosenDir);
            this.gbRestoreOptions.Controls.Add(this.rbDefaultRestore);
            this.gbRestoreOptions.Location = new System.Drawing.Point(1, 43);
            this.gbRestoreOptions.Name = StringResources3.GetString(11156);
            this.gbRestoreOptions.Size = new System.Drawing.Size(659, 90);
            this.gbRestoreOptions.TabIndex = 9;
            this.gbRestoreOptions.TabStop = false;
            this.gbRestoreOptions.Visible = false;
            // 
            // rbDefaultRestore
            // 
            this.rbDefaultRestore.AutoSize = true;
            this.rbDefaultRestore.Checked = true;
            this.rbDefaultRestore.Location = new System.Drawing.Point(26, 19);
            this.rbDefaultRestore.Name = StringResources3.GetString(11169);
            this.rbDefaultRestore.Size = new System.Drawing.Size(147, 17);
            this.rbDefaultRestore.TabIndex = 0;
            this.rbDefaultRestore.Text = StringResources3.GetString(11200);
            this.rbDefaultRestore.UseVisualStyleBackColor = true;
            // 
            // rbRestoreToChosenDir
            // 
            this.rbRestoreToChosenDir.AutoSize = true;
            this.rbRestoreToChosenDir.Location = new System.Drawing.Point(26, 55);
            this.rbRestoreToChosenDir.Name = StringResources3.GetString(11253);
            this.rbRestoreToChosenDir.Size = new System.Drawing.Size(179, 17);
            this.rbRestoreToChosenDir.TabIndex = 1;
            this.rbRestoreToChosenDir.Text = StringResources3.GetString(11298);
            this.rbRestoreToChosenDir.UseVisualStyleBackColor = true;
            // 
            // frmBackupToZip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(662, 204);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbRestoreOptions);
            this.Controls.Add(this.pbPleaseWait);
            this.Controls.Add(this.btnChooseFile);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtZipFile);
            this.Controls.Add(this.lblZipFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringResources3.GetString(11367);
            this.Text = StringResources3.GetString(11396);
            this.Load += new System.EventHandler(this.frmBackupToZip_Load);
            this.gbRestoreOptions.ResumeLayout(false);
            this.gbRestoreOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        public System.Windows.Forms.TextBox txtZipFile;
        private System.Windows.Forms.Label lblZipFile;
        private System.Windows.Forms.Button btnChooseFile;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ProgressBar pbPleaseWait;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.GroupBox gbRestoreOptions;
        private System.Windows.Forms.RadioButton rbDefaultRestore;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.RadioButton rbRestoreToChosenDir;
    }
}
