/*
 * Adjusts an image's brightness, contrast and gamma with three trackbars and previews the result
 * through the caller's ImageArgs. The constructor resets the values and sets
 * InSetBrightnessContrastGamma, and each scroll updates the values and repaints. OK bakes the
 * values into a new bitmap through owner.PaintImage, and every close clears the flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocumentOrganizer
{
	public class frmImageBrightnessContrast : CustomForm
	{
		private ImageArgs imageArgs;
		private ucCustomPictureBox owner;
		private System.Windows.Forms.Label lblBrightness;
		private System.Windows.Forms.Label lblContrast;
		private System.Windows.Forms.Label lblGamma;
		private System.Windows.Forms.TrackBar tbBrightness;
		private System.Windows.Forms.TrackBar tbContrast;
		private System.Windows.Forms.TrackBar tbGamma;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmImageBrightnessContrast(ImageArgs args, ucCustomPictureBox ucOwner)
		{
			InitializeComponent();
			imageArgs = args;
			owner = ucOwner;
			// the preview paints the picture box's image with the chosen values
			imageArgs.PictureBox.Image = imageArgs.bmp;
			// Neutral values that match the trackbars' starting positions.
			imageArgs.Brightness = 0f;
			imageArgs.Contrast = 1f;
			imageArgs.Gamma = 1f;
			imageArgs.InSetBrightnessContrastGamma = true;
			imageArgs.PictureBox.Invalidate();
		}

		private void tbValues_Scroll(object sender, EventArgs e)
		{
			// Trackbars hold hundredths, so a contrast of 150 gives 1.5 and the gamma range
			// 10..500 gives 0.1..5.
			imageArgs.Brightness = tbBrightness.Value / 100f;
			imageArgs.Contrast = tbContrast.Value / 100f;
			imageArgs.Gamma = tbGamma.Value / 100f;
			imageArgs.PictureBox.Invalidate();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Same size as the source; the previous bitmap is kept as UndoBmp, not disposed.
			Bitmap bitmap = new Bitmap(imageArgs.bmp.Width, imageArgs.bmp.Height);
			Graphics graphics = Graphics.FromImage(bitmap);
			owner.PaintImage(graphics, imageArgs);
			graphics.Dispose();
			imageArgs.UndoBmp = imageArgs.bmp;
			imageArgs.bmp = bitmap;
			imageArgs.PictureBox.Image = bitmap;
			Close();
		}

		/// <summary>
		/// Runs on OK, Cancel or the close box; on Cancel bmp is unchanged, so the repaint shows
		/// the original.
		/// </summary>
		private void frmImageBrightnessContrast_FormClosed(object sender, FormClosedEventArgs e)
		{
			imageArgs.InSetBrightnessContrastGamma = false;
			imageArgs.PictureBox.Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblBrightness = new System.Windows.Forms.Label();
			this.lblContrast = new System.Windows.Forms.Label();
			this.lblGamma = new System.Windows.Forms.Label();
			this.tbBrightness = new System.Windows.Forms.TrackBar();
			this.tbContrast = new System.Windows.Forms.TrackBar();
			this.tbGamma = new System.Windows.Forms.TrackBar();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbGamma)).BeginInit();
			this.SuspendLayout();
			// 
			// lblBrightness
			// 
			this.lblBrightness.BackColor = System.Drawing.Color.Transparent;
			this.lblBrightness.Location = new System.Drawing.Point(12, 15);
			this.lblBrightness.Name = "lblBrightness";
			this.lblBrightness.Size = new System.Drawing.Size(80, 20);
			this.lblBrightness.Text = "Brightness";
			// 
			// tbBrightness
			// 
			this.tbBrightness.Location = new System.Drawing.Point(95, 12);
			this.tbBrightness.Maximum = 100;
			this.tbBrightness.Minimum = -100;
			this.tbBrightness.Name = "tbBrightness";
			this.tbBrightness.Size = new System.Drawing.Size(250, 45);
			this.tbBrightness.TabIndex = 0;
			this.tbBrightness.TickFrequency = 10;
			this.tbBrightness.Value = 0;
			this.tbBrightness.Scroll += new System.EventHandler(this.tbValues_Scroll);
			// 
			// lblContrast
			// 
			this.lblContrast.BackColor = System.Drawing.Color.Transparent;
			this.lblContrast.Location = new System.Drawing.Point(12, 65);
			this.lblContrast.Name = "lblContrast";
			this.lblContrast.Size = new System.Drawing.Size(80, 20);
			this.lblContrast.Text = "Contrast";
			// 
			// tbContrast
			// 
			this.tbContrast.Location = new System.Drawing.Point(95, 62);
			this.tbContrast.Maximum = 300;
			this.tbContrast.Minimum = 0;
			this.tbContrast.Name = "tbContrast";
			this.tbContrast.Size = new System.Drawing.Size(250, 45);
			this.tbContrast.TabIndex = 1;
			this.tbContrast.TickFrequency = 25;
			this.tbContrast.Value = 100;
			this.tbContrast.Scroll += new System.EventHandler(this.tbValues_Scroll);
			// 
			// lblGamma
			// 
			this.lblGamma.BackColor = System.Drawing.Color.Transparent;
			this.lblGamma.Location = new System.Drawing.Point(12, 115);
			this.lblGamma.Name = "lblGamma";
			this.lblGamma.Size = new System.Drawing.Size(80, 20);
			this.lblGamma.Text = "Gamma";
			// 
			// tbGamma
			// 
			this.tbGamma.Location = new System.Drawing.Point(95, 112);
			this.tbGamma.Maximum = 500;
			this.tbGamma.Minimum = 10;
			this.tbGamma.Name = "tbGamma";
			this.tbGamma.Size = new System.Drawing.Size(250, 45);
			this.tbGamma.TabIndex = 2;
			this.tbGamma.TickFrequency = 50;
			this.tbGamma.Value = 100;
			this.tbGamma.Scroll += new System.EventHandler(this.tbValues_Scroll);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(140, 165);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 27);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(245, 165);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 27);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmImageBrightnessContrast
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 204);
			this.Controls.Add(this.lblBrightness);
			this.Controls.Add(this.tbBrightness);
			this.Controls.Add(this.lblContrast);
			this.Controls.Add(this.tbContrast);
			this.Controls.Add(this.lblGamma);
			this.Controls.Add(this.tbGamma);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImageBrightnessContrast";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Brightness && Contrast";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImageBrightnessContrast_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbGamma)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
