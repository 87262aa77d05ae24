using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocumentOrganizer
{
	/// <summary>
	/// Modeless find window for the main window's document box. Find Next searches from the end of
	/// the current selection and wraps to the start once; a text that is not there is reported.
	/// Instance is the open window (null when none), so the main window does not take the focus
	/// away from it.
	/// </summary>
	public class frmFind : CustomForm
	{
		public static frmFind Instance = null;
		private System.Windows.Forms.Label lblFind;
		protected System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.Button btnFindNext;
		private System.Windows.Forms.Button btnClose;

		public frmFind()
		{
			InitializeComponent();
			Instance = this;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblFind = new System.Windows.Forms.Label();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.btnFindNext = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFind
			// 
			this.lblFind.BackColor = System.Drawing.Color.Transparent;
			this.lblFind.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblFind.Location = new System.Drawing.Point(12, 15);
			this.lblFind.Name = "lblFind";
			this.lblFind.Size = new System.Drawing.Size(85, 20);
			this.lblFind.Text = "Find:";
			// 
			// txtFind
			// 
			this.txtFind.Location = new System.Drawing.Point(100, 12);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(220, 20);
			this.txtFind.TabIndex = 0;
			// 
			// btnFindNext
			// 
			this.btnFindNext.Location = new System.Drawing.Point(332, 10);
			this.btnFindNext.Name = "btnFindNext";
			this.btnFindNext.Size = new System.Drawing.Size(110, 26);
			this.btnFindNext.TabIndex = 2;
			this.btnFindNext.Text = "Find Next";
			this.btnFindNext.UseVisualStyleBackColor = true;
			this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Image = global::App.Resources.Resources2.exit;
			this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnClose.Location = new System.Drawing.Point(332, 112);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(110, 30);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "       Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmFind
			// 
			this.AcceptButton = this.btnFindNext;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(454, 154);
			this.Controls.Add(this.lblFind);
			this.Controls.Add(this.txtFind);
			this.Controls.Add(this.btnFindNext);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "frmFind";
			this.Text = "Find";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFind_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Selects the next occurrence after the current selection, wrapping to the start once.
		/// Returns false, after telling the user, when the text is nowhere in the document.
		/// </summary>
		protected bool FindNext()
		{
			RichTextBox doc = frmMain.Instance.txtDocument;
			if (txtFind.Text == string.Empty) return false;
			int start = doc.SelectionStart + doc.SelectionLength;
			int found = start < doc.TextLength ? doc.Find(txtFind.Text, start, RichTextBoxFinds.None) : -1;
			if (found < 0) found = doc.Find(txtFind.Text, 0, RichTextBoxFinds.None);
			if (found < 0)
			{
				ReportNotFound();
				return false;
			}
			// Mono's Find does not select what it finds, so the match is selected here.
			doc.Select(found, txtFind.Text.Length);
			doc.ScrollToCaret();
			return true;
		}

		protected void ReportNotFound()
		{
			MessageBox.Show(this, "\"" + txtFind.Text + "\" not found.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void btnFindNext_Click(object sender, EventArgs e)
		{
			FindNext();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void frmFind_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (Instance == this) Instance = null;
		}
	}
}
