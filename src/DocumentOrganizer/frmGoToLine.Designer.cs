using App.Configuration;

namespace DocumentOrganizer
{
    partial class frmGoToLine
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGoToLine));
            this.lblLine = new System.Windows.Forms.Label();
            this.lblTotalNumberOfLinesInfo = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnGoTo = new System.Windows.Forms.Button();
            this.lblColumn = new System.Windows.Forms.Label();
            this.nudColumn = new System.Windows.Forms.NumericUpDown();
            this.nudLine = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLine)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLine
            // 
            resources.ApplyResources(this.lblLine, "lblLine");
            this.lblLine.BackColor = System.Drawing.Color.Transparent;
            this.lblLine.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblLine.Name = "lblLine";
            // 
            // lblTotalNumberOfLinesInfo
            // 
            resources.ApplyResources(this.lblTotalNumberOfLinesInfo, "lblTotalNumberOfLinesInfo");
            this.lblTotalNumberOfLinesInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalNumberOfLinesInfo.Name = "lblTotalNumberOfLinesInfo";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = App.Resources.Resources2.exit;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnGoTo
            // 
            this.btnGoTo.Image = App.Resources.Resources2.check;
            resources.ApplyResources(this.btnGoTo, "btnGoTo");
            this.btnGoTo.Name = "btnGoTo";
            this.btnGoTo.UseVisualStyleBackColor = true;
            this.btnGoTo.Click += new System.EventHandler(this.btnGoTo_Click);
            // 
            // lblColumn
            // 
            resources.ApplyResources(this.lblColumn, "lblColumn");
            this.lblColumn.BackColor = System.Drawing.Color.Transparent;
            this.lblColumn.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblColumn.Name = "lblColumn";
            // 
            // nudColumn
            // 
            resources.ApplyResources(this.nudColumn, "nudColumn");
            this.nudColumn.Maximum = new decimal(new int[] {
            -1981284352,
            -1966660860,
            0,
            0});
            this.nudColumn.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudColumn.Name = "nudColumn";
            this.nudColumn.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudLine
            // 
            resources.ApplyResources(this.nudLine, "nudLine");
            this.nudLine.Maximum = new decimal(new int[] {
            -1981284352,
            -1966660860,
            0,
            0});
            this.nudLine.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLine.Name = "nudLine";
            this.nudLine.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // frmGoToLine
            // 
            this.AcceptButton = this.btnGoTo;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.nudLine);
            this.Controls.Add(this.nudColumn);
            this.Controls.Add(this.lblColumn);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnGoTo);
            this.Controls.Add(this.lblTotalNumberOfLinesInfo);
            this.Controls.Add(this.lblLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGoToLine";
            this.Load += new System.EventHandler(this.frmGoToLine_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblLine;
        private System.Windows.Forms.Label lblTotalNumberOfLinesInfo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnGoTo;
        private System.Windows.Forms.Label lblColumn;
        public System.Windows.Forms.NumericUpDown nudColumn;
        public System.Windows.Forms.NumericUpDown nudLine;
    }
}
