/*
 * Shows a resizable window with a Close button and a public rich text box for the caller to fill
 * with a list of recorded dates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocumentOrganizer
{
	public class frmDateList : CustomForm
	{
		private System.Windows.Forms.Button btnExit;
		public System.Windows.Forms.RichTextBox txtList;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmDateList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnExit = new System.Windows.Forms.Button();
			this.txtList = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// btnExit
			// 
			this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.Image = global::App.Resources.Resources2.exit;
			this.btnExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnExit.Location = new System.Drawing.Point(316, 473);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(124, 30);
			this.btnExit.TabIndex = 1;
			this.btnExit.Text = "       Close";
			this.btnExit.UseVisualStyleBackColor = true;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// textBox1
			// 
			this.txtList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtList.Location = new System.Drawing.Point(5, 1);
			this.txtList.Name = "textBox1";
			this.txtList.Size = new System.Drawing.Size(760, 459);
			this.txtList.TabIndex = 0;
			this.txtList.Text = "";
			// 
			// frmDateList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(766, 515);
			this.Controls.Add(this.txtList);
			this.Controls.Add(this.btnExit);
			this.Name = "frmDateList";
			this.Text = "View recorded date list";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The button also carries DialogResult.Cancel, so a caller that shows this form modally
		/// gets Cancel back.
		/// </summary>
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
