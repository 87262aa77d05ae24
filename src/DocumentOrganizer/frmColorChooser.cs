/*
 * Shows a borderless palette of preset color swatches plus a "My Color" button, and applies the
 * picked color on the main form to the selected tree node's text color, to its background, or to
 * the document's selection highlight. Callers share the static Instance and steer it through the
 * static ForNodeTextColor and ForTreeviewNode flags, which both pick handlers clear after use. The
 * chosen color is also kept in SelectedColor, and DialogResult is set to OK. Focus entering the
 * form arms _showColorChooser, so that losing focus hides the form again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocumentOrganizer
{
	public class frmColorChooser : CustomForm
	{
		/// <summary>
		/// Single shared instance created when the class is first used; the pick handlers hide it
		/// instead of closing it, so it can be shown again.
		/// </summary>
		public static frmColorChooser Instance = new frmColorChooser();
		/// <summary>
		/// Last color picked from the palette or the color dialog; its starting value is one of the
		/// palette entries.
		/// </summary>
		public static System.Drawing.Color SelectedColor = System.Drawing.Color.FromArgb(255, 255, 128);
		/// <summary>
		/// When set, a pick goes to the selected tree node's background, unless ForNodeTextColor is
		/// also set.
		/// </summary>
		public static bool ForTreeviewNode = false;
		/// <summary>
		/// When set, a pick goes to the selected tree node's text color and takes priority over
		/// ForTreeviewNode.
		/// </summary>
		public static bool ForNodeTextColor = false;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Button btnMyColor;
		private System.Windows.Forms.ColorDialog colorDialog1;
		/// <summary>
		/// Set when focus enters the form or one of its controls; frmColorChooser_Leave hides the
		/// form only while this is true, then clears it.
		/// </summary>
		private bool _showColorChooser = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmColorChooser()
		{
			InitializeComponent();

			System.Collections.Generic.List<Color> colors = new System.Collections.Generic.List<Color>();
			colors.Add(Color.FromArgb(255, 255, 255));
			colors.Add(Color.FromArgb(255, 192, 192));
			colors.Add(Color.FromArgb(255, 224, 192));
			colors.Add(Color.FromArgb(255, 255, 192));
			colors.Add(Color.FromArgb(192, 255, 192));
			colors.Add(Color.FromArgb(192, 255, 255));
			colors.Add(Color.FromArgb(192, 192, 255));
			colors.Add(Color.FromArgb(255, 192, 255));
			colors.Add(Color.FromArgb(224, 224, 224));

			colors.Add(Color.FromArgb(255, 128, 128));
			colors.Add(Color.FromArgb(255, 192, 128));
			colors.Add(Color.FromArgb(255, 255, 128));
			colors.Add(Color.FromArgb(128, 255, 128));
			colors.Add(Color.FromArgb(128, 255, 255));
			colors.Add(Color.FromArgb(128, 128, 255));
			colors.Add(Color.FromArgb(255, 128, 255));
			colors.Add(Color.FromArgb(192, 192, 192));

			colors.Add(Color.FromArgb(255, 0, 0));
			colors.Add(Color.FromArgb(255, 128, 0));
			colors.Add(Color.FromArgb(255, 255, 0));
			colors.Add(Color.FromArgb(0, 255, 0));
			colors.Add(Color.FromArgb(0, 255, 255));
			colors.Add(Color.FromArgb(0, 0, 255));
			colors.Add(Color.FromArgb(255, 0, 255));
			colors.Add(Color.FromArgb(128, 128, 128));

			colors.Add(Color.FromArgb(192, 0, 0));
			colors.Add(Color.FromArgb(192, 64, 0));
			colors.Add(Color.FromArgb(192, 192, 0));
			colors.Add(Color.FromArgb(0, 192, 0));
			colors.Add(Color.FromArgb(0, 192, 192));
			colors.Add(Color.FromArgb(0, 0, 192));
			colors.Add(Color.FromArgb(192, 0, 192));
			colors.Add(Color.FromArgb(64, 64, 64));

			colors.Add(Color.FromArgb(128, 0, 0));
			colors.Add(Color.FromArgb(128, 64, 0));
			colors.Add(Color.FromArgb(128, 128, 0));
			colors.Add(Color.FromArgb(0, 128, 0));
			colors.Add(Color.FromArgb(0, 128, 128));
			colors.Add(Color.FromArgb(0, 0, 128));
			colors.Add(Color.FromArgb(128, 0, 128));
			colors.Add(Color.FromArgb(0, 0, 0));

			colors.Add(Color.FromArgb(64, 0, 0));
			colors.Add(Color.FromArgb(128, 64, 64));
			colors.Add(Color.FromArgb(64, 64, 0));
			colors.Add(Color.FromArgb(0, 64, 0));
			colors.Add(Color.FromArgb(0, 64, 64));
			colors.Add(Color.FromArgb(0, 0, 64));
			colors.Add(Color.FromArgb(64, 0, 64));


			// Each swatch is an 18x18 label whose BackColor is its color, so the click handler
			// reads the color straight from the label. A flow break after every eighth label
			// starts a new row: for i = 7, (7 + 1) % 8 == 0, so the eighth swatch ends the first
			// row, and the 48 colors make six rows of eight.
			for (int i = 0; i < colors.Count; i++)
			{
				Label lbl = new Label();
				lbl.AutoSize = false;
				lbl.Width = 18;
				lbl.Height = 18;
				lbl.BackColor = colors[i];
				lbl.BorderStyle = BorderStyle.FixedSingle;
				lbl.Click += new EventHandler(colorItem_Click);
				lbl.MouseEnter += new EventHandler(colorItem_MouseEnter);
				lbl.MouseLeave += new EventHandler(colorItem_MouseLeave);
				flowLayoutPanel1.Controls.Add(lbl);
				if ((i + 1) % 8 == 0)
				{
					flowLayoutPanel1.SetFlowBreak(lbl, true);
				}
			}
		}

		private void colorItem_MouseLeave(object sender, EventArgs e)
		{
			Label lbl = (Label)sender;
			lbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		}

		/// <summary>
		/// Raises the swatch border while the pointer is over it; colorItem_MouseLeave puts the
		/// flat border back.
		/// </summary>
		private void colorItem_MouseEnter(object sender, EventArgs e)
		{
			Label lbl = (Label)sender;
			lbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		}

		private void frmColorChooser_Leave(object sender, EventArgs e)
		{
			if (_showColorChooser)
			{
				Hide();
				_showColorChooser = false;
				return;
			}
		}

		private void frmColorChooser_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Targets are checked in order: ForNodeTextColor, then ForTreeviewNode, then the document
		/// highlight. Only the highlight case is also stored in the LastHighlightBackColor setting.
		/// The node cases need a node to be selected in tvDocuments.
		/// </summary>
		private void colorItem_Click(object sender, EventArgs e)
		{
			Label lbl = (Label)sender;
			SelectedColor = lbl.BackColor;
			_showColorChooser = false;
			DialogResult = DialogResult.OK;
			Hide();
			if (ForNodeTextColor)
			{
				frmMain.Instance.tvDocuments.SelectedNode.ForeColor = lbl.BackColor;
			}
			else
				if (ForTreeviewNode)
				{
					frmMain.Instance.tvDocuments.SelectedNode.BackColor = lbl.BackColor;
				}
				else
				{
					frmMain.Instance.txtDocument.SelectionBackColor = lbl.BackColor;
					DocumentOrganizer.Properties.Settings.Default.LastHighlightBackColor = lbl.BackColor;
				}

			// Clearing both flags makes the next pick go to the document highlight unless the
			// caller sets a flag again.
			ForTreeviewNode = false;
			ForNodeTextColor = false;
		}

		/// <summary>
		/// Only an OK from the color dialog applies the color, using the same target order as
		/// colorItem_Click. On cancel the chooser stays shown and both flags keep their values.
		/// </summary>
		private void btnMyColor_Click(object sender, EventArgs e)
		{
			if (colorDialog1.ShowDialog() == DialogResult.OK)
			{
				if (ForNodeTextColor)
				{
					frmMain.Instance.tvDocuments.SelectedNode.ForeColor = colorDialog1.Color;
				}
				else
					if (ForTreeviewNode)
				{
					frmMain.Instance.tvDocuments.SelectedNode.BackColor = colorDialog1.Color;
				}
				else
				{
					frmMain.Instance.txtDocument.SelectionBackColor = colorDialog1.Color;
					DocumentOrganizer.Properties.Settings.Default.LastHighlightBackColor = colorDialog1.Color;
				}
				SelectedColor = colorDialog1.Color;
				DialogResult = DialogResult.OK;
				Hide();
				_showColorChooser = false;
				ForTreeviewNode = false;
				ForNodeTextColor = false;
			}
		}

		private void frmColorChooser_Enter(object sender, EventArgs e)
		{
			_showColorChooser = true;
		}

		private void frmColorChooser_MouseEnter(object sender, EventArgs e)
		{
			_showColorChooser = true;
		}

		protected override void Dispose(bool disposing)
		{
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.btnMyColor = new System.Windows.Forms.Button();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.SuspendLayout();
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Location = new System.Drawing.Point(2, 2);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(195, 127);
			this.flowLayoutPanel1.TabIndex = 0;
			this.flowLayoutPanel1.Enter += new System.EventHandler(this.frmColorChooser_Enter);
			// 
			// btnMyColor
			// 
			this.btnMyColor.Location = new System.Drawing.Point(141, 135);
			this.btnMyColor.Name = "btnMyColor";
			this.btnMyColor.Size = new System.Drawing.Size(56, 25);
			this.btnMyColor.TabIndex = 1;
			this.btnMyColor.Text = "My Color";
			this.btnMyColor.UseVisualStyleBackColor = true;
			this.btnMyColor.Click += new System.EventHandler(this.btnMyColor_Click);
			this.btnMyColor.Enter += new System.EventHandler(this.frmColorChooser_Enter);
			// 
			// frmColorChooser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(202, 167);
			this.Controls.Add(this.btnMyColor);
			this.Controls.Add(this.flowLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmColorChooser";
			this.Load += new System.EventHandler(this.frmColorChooser_Load);
			this.Enter += new System.EventHandler(this.frmColorChooser_Enter);
			this.Leave += new System.EventHandler(this.frmColorChooser_Leave);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
