using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocumentOrganizer
{
	/// <summary>
	/// The find window with a replacement text. Replace swaps the selected occurrence (if the
	/// selection is one) and finds the next; Replace All swaps every occurrence from the start of
	/// the document. Matching ignores case, like Find Next. Instance is shared with frmFind.
	/// </summary>
	public class frmReplace : frmFind
	{
		private System.Windows.Forms.Label lblReplace;
		private System.Windows.Forms.TextBox txtReplace;
		private System.Windows.Forms.Button btnReplace;
		private System.Windows.Forms.Button btnReplaceAll;

		public frmReplace()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblReplace = new System.Windows.Forms.Label();
			this.txtReplace = new System.Windows.Forms.TextBox();
			this.btnReplace = new System.Windows.Forms.Button();
			this.btnReplaceAll = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblReplace
			// 
			this.lblReplace.BackColor = System.Drawing.Color.Transparent;
			this.lblReplace.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblReplace.Location = new System.Drawing.Point(12, 47);
			this.lblReplace.Name = "lblReplace";
			this.lblReplace.Size = new System.Drawing.Size(85, 20);
			this.lblReplace.Text = "Replace with:";
			// 
			// txtReplace
			// 
			this.txtReplace.Location = new System.Drawing.Point(100, 44);
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.Size = new System.Drawing.Size(220, 20);
			this.txtReplace.TabIndex = 1;
			// 
			// btnReplace
			// 
			this.btnReplace.Location = new System.Drawing.Point(332, 42);
			this.btnReplace.Name = "btnReplace";
			this.btnReplace.Size = new System.Drawing.Size(110, 26);
			this.btnReplace.TabIndex = 3;
			this.btnReplace.Text = "Replace";
			this.btnReplace.UseVisualStyleBackColor = true;
			this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
			// 
			// btnReplaceAll
			// 
			this.btnReplaceAll.Location = new System.Drawing.Point(332, 74);
			this.btnReplaceAll.Name = "btnReplaceAll";
			this.btnReplaceAll.Size = new System.Drawing.Size(110, 26);
			this.btnReplaceAll.TabIndex = 4;
			this.btnReplaceAll.Text = "Replace All";
			this.btnReplaceAll.UseVisualStyleBackColor = true;
			this.btnReplaceAll.Click += new System.EventHandler(this.btnReplaceAll_Click);
			// 
			// frmReplace
			// 
			this.Controls.Add(this.lblReplace);
			this.Controls.Add(this.txtReplace);
			this.Controls.Add(this.btnReplace);
			this.Controls.Add(this.btnReplaceAll);
			this.Name = "frmReplace";
			this.Text = "Replace";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void btnReplace_Click(object sender, EventArgs e)
		{
			RichTextBox doc = frmMain.Instance.txtDocument;
			if (txtFind.Text != string.Empty && string.Compare(doc.SelectedText, txtFind.Text, true) == 0)
			{
				doc.SelectedText = txtReplace.Text;
			}
			FindNext();
		}

		private void btnReplaceAll_Click(object sender, EventArgs e)
		{
			RichTextBox doc = frmMain.Instance.txtDocument;
			if (txtFind.Text == string.Empty) return;
			int count = 0;
			int found = doc.Find(txtFind.Text, 0, RichTextBoxFinds.None);
			while (found >= 0)
			{
				doc.Select(found, txtFind.Text.Length);
				doc.SelectedText = txtReplace.Text;
				count++;
				// The search goes on after the inserted text, so a replacement that holds the
				// searched text is not replaced again.
				int next = found + txtReplace.Text.Length;
				found = next < doc.TextLength ? doc.Find(txtFind.Text, next, RichTextBoxFinds.None) : -1;
			}
			if (count == 0) ReportNotFound();
		}
	}
}
