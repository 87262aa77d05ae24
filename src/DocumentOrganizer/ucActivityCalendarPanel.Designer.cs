namespace DocumentOrganizer
{
	partial class ucActivityCalendarPanel
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			this.panel1 = new System.Windows.Forms.Panel ();
			this.lblTitle = new System.Windows.Forms.Label ();
			this.groupBox1 = new System.Windows.Forms.GroupBox ();
			this.lblMonthsUnit = new System.Windows.Forms.Label ();
			this.lblMissedCaption = new System.Windows.Forms.Label ();
			this.lblDaysUnit = new System.Windows.Forms.Label ();
			this.lblSinceLastCaption = new System.Windows.Forms.Label ();
			this.txtNotes = new System.Windows.Forms.RichTextBox ();
			this.lblCalendarYearAverageCaption = new System.Windows.Forms.Label ();
			this.lblCalendarYearTotalCaption = new System.Windows.Forms.Label ();
			this.lblYearAverageCaption = new System.Windows.Forms.Label ();
			this.lblYearTotalCaption = new System.Windows.Forms.Label ();
			this.AverageMonthCaption = new System.Windows.Forms.Label ();
			this.TotalMonthCaption = new System.Windows.Forms.Label ();
			this.button7 = new System.Windows.Forms.Button ();
			this.button5 = new System.Windows.Forms.Button ();
			this.button1 = new System.Windows.Forms.Button ();
			this.btnClear = new System.Windows.Forms.Button ();
			this.calMonth4 = new ucActivityCalendar ();
			this.calMonth1 = new ucActivityCalendar ();
			this.calMonth6 = new ucActivityCalendar ();
			this.calMonth5 = new ucActivityCalendar ();
			this.calMonth3 = new ucActivityCalendar ();
			this.calMonth2 = new ucActivityCalendar ();
			this.label13 = new ActivityLabelTotals ();
			this.label12 = new ActivityLabelTotals ();
			this.niceLine2 = new NiceLineDemo.NiceLine ();
			this.label11 = new ActivityLabelTotals ();
			this.label9 = new ActivityLabelTotals ();
			this.label7 = new ActivityLabelTotals ();
			this.label3 = new ActivityLabelTotals ();
			this.niceLine1 = new NiceLineDemo.NiceLine ();
			this.label10 = new ActivityLabelTotals ();
			this.label5 = new ActivityLabelTotals ();
			this.panel1.SuspendLayout ();
			this.groupBox1.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = System.Drawing.Color.FromArgb (255, 253, 240);
			this.panel1.Controls.Add (this.btnClear);
			this.panel1.Controls.Add (this.button1);
			this.panel1.Controls.Add (this.lblTitle);
			this.panel1.Controls.Add (this.groupBox1);
			this.panel1.Controls.Add (this.lblMonthsUnit);
			this.panel1.Controls.Add (this.lblMissedCaption);
			this.panel1.Controls.Add (this.label13);
			this.panel1.Controls.Add (this.lblDaysUnit);
			this.panel1.Controls.Add (this.lblSinceLastCaption);
			this.panel1.Controls.Add (this.label12);
			this.panel1.Controls.Add (this.txtNotes);
			this.panel1.Controls.Add (this.niceLine2);
			this.panel1.Controls.Add (this.lblCalendarYearAverageCaption);
			this.panel1.Controls.Add (this.label11);
			this.panel1.Controls.Add (this.lblCalendarYearTotalCaption);
			this.panel1.Controls.Add (this.label9);
			this.panel1.Controls.Add (this.lblYearAverageCaption);
			this.panel1.Controls.Add (this.label7);
			this.panel1.Controls.Add (this.lblYearTotalCaption);
			this.panel1.Controls.Add (this.label3);
			this.panel1.Controls.Add (this.niceLine1);
			this.panel1.Controls.Add (this.AverageMonthCaption);
			this.panel1.Controls.Add (this.label10);
			this.panel1.Controls.Add (this.TotalMonthCaption);
			this.panel1.Controls.Add (this.label5);
			this.panel1.Controls.Add (this.button7);
			this.panel1.Controls.Add (this.button5);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point (0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size (820, 643);
			this.panel1.TabIndex = 0;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler (this.ucActivityCalendarPanel_Paint);
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font (App.Resources.StringResources3.GetString (25339), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.lblTitle.Location = new System.Drawing.Point (286, 11);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size (147, 20);
			this.lblTitle.TabIndex = 39;
			this.lblTitle.Text = App.Resources.StringResources3.GetString (52341);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add (this.calMonth4);
			this.groupBox1.Controls.Add (this.calMonth1);
			this.groupBox1.Controls.Add (this.calMonth6);
			this.groupBox1.Controls.Add (this.calMonth5);
			this.groupBox1.Controls.Add (this.calMonth3);
			this.groupBox1.Controls.Add (this.calMonth2);
			this.groupBox1.Location = new System.Drawing.Point (53, 34);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size (632, 461);
			this.groupBox1.TabIndex = 38;
			this.groupBox1.TabStop = false;
			// 
			// lblMonthsUnit
			// 
			this.lblMonthsUnit.AutoSize = true;
			this.lblMonthsUnit.Location = new System.Drawing.Point (668, 538);
			this.lblMonthsUnit.Name = "lblMonthsUnit";
			this.lblMonthsUnit.Size = new System.Drawing.Size (42, 13);
			this.lblMonthsUnit.TabIndex = 37;
			this.lblMonthsUnit.Text = App.Resources.StringResources3.GetString (52376);
			// 
			// lblMissedCaption
			// 
			this.lblMissedCaption.AutoSize = true;
			this.lblMissedCaption.Location = new System.Drawing.Point (535, 538);
			this.lblMissedCaption.Name = "lblMissedCaption";
			this.lblMissedCaption.Size = new System.Drawing.Size (96, 13);
			this.lblMissedCaption.TabIndex = 36;
			this.lblMissedCaption.Text = App.Resources.StringResources3.GetString (52389);
			// 
			// lblDaysUnit
			// 
			this.lblDaysUnit.AutoSize = true;
			this.lblDaysUnit.Location = new System.Drawing.Point (668, 517);
			this.lblDaysUnit.Name = "lblDaysUnit";
			this.lblDaysUnit.Size = new System.Drawing.Size (31, 13);
			this.lblDaysUnit.TabIndex = 34;
			this.lblDaysUnit.Text = App.Resources.StringResources3.GetString (52428);
			// 
			// lblSinceLastCaption
			// 
			this.lblSinceLastCaption.AutoSize = true;
			this.lblSinceLastCaption.Location = new System.Drawing.Point (535, 517);
			this.lblSinceLastCaption.Name = "lblSinceLastCaption";
			this.lblSinceLastCaption.Size = new System.Drawing.Size (96, 13);
			this.lblSinceLastCaption.TabIndex = 33;
			this.lblSinceLastCaption.Text = App.Resources.StringResources3.GetString (52389);
			// 
			// txtNotes
			// 
			this.txtNotes.Location = new System.Drawing.Point (14, 575);
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.Size = new System.Drawing.Size (789, 54);
			this.txtNotes.TabIndex = 31;
			this.txtNotes.Text = "";
			this.txtNotes.TextChanged += new System.EventHandler (this.txtNotes_TextChanged);
			// 
			// lblCalendarYearAverageCaption
			// 
			this.lblCalendarYearAverageCaption.AutoSize = true;
			this.lblCalendarYearAverageCaption.Location = new System.Drawing.Point (360, 535);
			this.lblCalendarYearAverageCaption.Name = "lblCalendarYearAverageCaption";
			this.lblCalendarYearAverageCaption.Size = new System.Drawing.Size (105, 13);
			this.lblCalendarYearAverageCaption.TabIndex = 29;
			this.lblCalendarYearAverageCaption.Text = App.Resources.StringResources3.GetString (52454);
			// 
			// lblCalendarYearTotalCaption
			// 
			this.lblCalendarYearTotalCaption.AutoSize = true;
			this.lblCalendarYearTotalCaption.Location = new System.Drawing.Point (360, 515);
			this.lblCalendarYearTotalCaption.Name = "lblCalendarYearTotalCaption";
			this.lblCalendarYearTotalCaption.Size = new System.Drawing.Size (89, 13);
			this.lblCalendarYearTotalCaption.TabIndex = 27;
			this.lblCalendarYearTotalCaption.Text = App.Resources.StringResources3.GetString (52341);
			// 
			// lblYearAverageCaption
			// 
			this.lblYearAverageCaption.AutoSize = true;
			this.lblYearAverageCaption.Location = new System.Drawing.Point (182, 535);
			this.lblYearAverageCaption.Name = "lblYearAverageCaption";
			this.lblYearAverageCaption.Size = new System.Drawing.Size (102, 13);
			this.lblYearAverageCaption.TabIndex = 25;
			this.lblYearAverageCaption.Text = App.Resources.StringResources3.GetString (52493);
			// 
			// lblYearTotalCaption
			// 
			this.lblYearTotalCaption.AutoSize = true;
			this.lblYearTotalCaption.Location = new System.Drawing.Point (182, 515);
			this.lblYearTotalCaption.Name = "lblYearTotalCaption";
			this.lblYearTotalCaption.Size = new System.Drawing.Size (86, 13);
			this.lblYearTotalCaption.TabIndex = 23;
			this.lblYearTotalCaption.Text = App.Resources.StringResources3.GetString (52532);
			// 
			// AverageMonthCaption
			// 
			this.AverageMonthCaption.AutoSize = true;
			this.AverageMonthCaption.Location = new System.Drawing.Point (11, 535);
			this.AverageMonthCaption.Name = "AverageMonthCaption";
			this.AverageMonthCaption.Size = new System.Drawing.Size (124, 13);
			this.AverageMonthCaption.TabIndex = 20;
			this.AverageMonthCaption.Text = App.Resources.StringResources3.GetString (52567);
			// 
			// TotalMonthCaption
			// 
			this.TotalMonthCaption.AutoSize = true;
			this.TotalMonthCaption.Location = new System.Drawing.Point (11, 515);
			this.TotalMonthCaption.Name = "TotalMonthCaption";
			this.TotalMonthCaption.Size = new System.Drawing.Size (108, 13);
			this.TotalMonthCaption.TabIndex = 18;
			this.TotalMonthCaption.Text = App.Resources.StringResources3.GetString (52614);
			// 
			// button7
			// 
			this.button7.Image = App.Resources.Resources2.nav_right_blue;
			this.button7.Location = new System.Drawing.Point (692, 0);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size (46, 46);
			this.button7.TabIndex = 5;
			this.button7.UseVisualStyleBackColor = true;
			this.button7.Click += new System.EventHandler (this.button7_Click);
			// 
			// button5
			// 
			this.button5.Image = App.Resources.Resources2.nav_left_blue;
			this.button5.Location = new System.Drawing.Point (0, 0);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size (46, 46);
			this.button5.TabIndex = 4;
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler (this.button5_Click);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button1.Location = new System.Drawing.Point (691, 344);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size (124, 30);
			this.button1.TabIndex = 40;
			this.button1.Text = App.Resources.StringResources3.GetString (52722);
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler (this.button1_Click);
			// 
			// btnClear
			// 
			this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnClear.Location = new System.Drawing.Point (691, 380);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size (124, 30);
			this.btnClear.TabIndex = 41;
			this.btnClear.Text = App.Resources.StringResources3.GetString (52756);
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler (this.btnClear_Click);
			// 
			// calMonth4
			// 
			this.calMonth4.AutoSize = true;
			this.calMonth4.BackColor = System.Drawing.Color.FromArgb (255, 253, 240);
			this.calMonth4.Location = new System.Drawing.Point (6, 237);
			this.calMonth4.Name = "calMonth4";
			this.calMonth4.Size = new System.Drawing.Size (196, 209);
			this.calMonth4.TabIndex = 9;
			// 
			// calMonth1
			// 
			this.calMonth1.AutoSize = true;
			this.calMonth1.BackColor = System.Drawing.Color.FromArgb (255, 253, 240);
			this.calMonth1.Location = new System.Drawing.Point (6, 11);
			this.calMonth1.Name = "calMonth1";
			this.calMonth1.Size = new System.Drawing.Size (196, 209);
			this.calMonth1.TabIndex = 8;
			// 
			// calMonth6
			// 
			this.calMonth6.AutoSize = true;
			this.calMonth6.BackColor = System.Drawing.Color.FromArgb (255, 253, 240);
			this.calMonth6.Location = new System.Drawing.Point (401, 237);
			this.calMonth6.Name = "calMonth6";
			this.calMonth6.Size = new System.Drawing.Size (196, 209);
			this.calMonth6.TabIndex = 7;
			// 
			// calMonth5
			// 
			this.calMonth5.AutoSize = true;
			this.calMonth5.BackColor = System.Drawing.Color.FromArgb (255, 253, 240);
			this.calMonth5.Location = new System.Drawing.Point (201, 237);
			this.calMonth5.Name = "calMonth5";
			this.calMonth5.Size = new System.Drawing.Size (196, 209);
			this.calMonth5.TabIndex = 6;
			// 
			// calMonth3
			// 
			this.calMonth3.AutoSize = true;
			this.calMonth3.BackColor = System.Drawing.Color.FromArgb (255, 253, 240);
			this.calMonth3.Location = new System.Drawing.Point (401, 11);
			this.calMonth3.Name = "calMonth3";
			this.calMonth3.Size = new System.Drawing.Size (196, 209);
			this.calMonth3.TabIndex = 2;
			// 
			// calMonth2
			// 
			this.calMonth2.AutoSize = true;
			this.calMonth2.BackColor = System.Drawing.Color.FromArgb (255, 253, 240);
			this.calMonth2.Location = new System.Drawing.Point (201, 11);
			this.calMonth2.Name = "calMonth2";
			this.calMonth2.Size = new System.Drawing.Size (196, 209);
			this.calMonth2.TabIndex = 1;
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Font = new System.Drawing.Font (App.Resources.StringResources3.GetString (25339), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.label13.Location = new System.Drawing.Point (637, 536);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size (25, 17);
			this.label13.TabIndex = 35;
			this.label13.Text = App.Resources.StringResources3.GetString (53042);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Font = new System.Drawing.Font (App.Resources.StringResources3.GetString (25339), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.label12.Location = new System.Drawing.Point (637, 515);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size (25, 17);
			this.label12.TabIndex = 32;
			this.label12.Text = App.Resources.StringResources3.GetString (53042);
			// 
			// niceLine2
			// 
			this.niceLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.niceLine2.Caption = App.Resources.StringResources3.GetString (53076);
			this.niceLine2.Location = new System.Drawing.Point (3, 554);
			this.niceLine2.Name = "niceLine2";
			this.niceLine2.Size = new System.Drawing.Size (817, 15);
			this.niceLine2.TabIndex = 30;
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Font = new System.Drawing.Font (App.Resources.StringResources3.GetString (25339), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.label11.Location = new System.Drawing.Point (469, 534);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size (25, 17);
			this.label11.TabIndex = 28;
			this.label11.Text = App.Resources.StringResources3.GetString (53042);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Font = new System.Drawing.Font (App.Resources.StringResources3.GetString (25339), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.label9.Location = new System.Drawing.Point (469, 514);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size (25, 17);
			this.label9.TabIndex = 26;
			this.label9.Text = App.Resources.StringResources3.GetString (53042);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Font = new System.Drawing.Font (App.Resources.StringResources3.GetString (25339), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.label7.Location = new System.Drawing.Point (285, 535);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size (25, 17);
			this.label7.TabIndex = 24;
			this.label7.Text = App.Resources.StringResources3.GetString (53042);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font (App.Resources.StringResources3.GetString (25339), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.label3.Location = new System.Drawing.Point (285, 516);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size (25, 17);
			this.label3.TabIndex = 22;
			this.label3.Text = App.Resources.StringResources3.GetString (53042);
			// 
			// niceLine1
			// 
			this.niceLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.niceLine1.Location = new System.Drawing.Point (3, 497);
			this.niceLine1.Name = "niceLine1";
			this.niceLine1.Size = new System.Drawing.Size (817, 15);
			this.niceLine1.TabIndex = 21;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Font = new System.Drawing.Font (App.Resources.StringResources3.GetString (25339), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.label10.Location = new System.Drawing.Point (136, 534);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size (25, 17);
			this.label10.TabIndex = 19;
			this.label10.Text = App.Resources.StringResources3.GetString (53042);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Font = new System.Drawing.Font (App.Resources.StringResources3.GetString (25339), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.label5.Location = new System.Drawing.Point (136, 515);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size (25, 17);
			this.label5.TabIndex = 17;
			this.label5.Text = App.Resources.StringResources3.GetString (53042);
			// 
			// ucActivityCalendarPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.panel1);
			this.Name = "ucActivityCalendarPanel";
			this.Size = new System.Drawing.Size (820, 643);
			this.Load += new System.EventHandler (this.ucActivityCalendarPanel_Load);
			this.Resize += new System.EventHandler (this.Panel_Resize);
			this.panel1.ResumeLayout (false);
			this.panel1.PerformLayout ();
			this.groupBox1.ResumeLayout (false);
			this.groupBox1.PerformLayout ();
			this.ResumeLayout (false);
		}

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button5;
		private ucActivityCalendar calMonth3;
		private ucActivityCalendar calMonth2;
		private System.Windows.Forms.Button button7;
		private ucActivityCalendar calMonth6;
		private ucActivityCalendar calMonth5;
		private System.Windows.Forms.Label AverageMonthCaption;
		private ActivityLabelTotals label10;
		private System.Windows.Forms.Label TotalMonthCaption;
		private ActivityLabelTotals label5;
		private System.Windows.Forms.Label lblCalendarYearAverageCaption;
		private ActivityLabelTotals label11;
		private System.Windows.Forms.Label lblCalendarYearTotalCaption;
		private ActivityLabelTotals label9;
		private System.Windows.Forms.Label lblYearAverageCaption;
		private ActivityLabelTotals label7;
		private System.Windows.Forms.Label lblYearTotalCaption;
		private ActivityLabelTotals label3;
		private NiceLineDemo.NiceLine niceLine1;
		private System.Windows.Forms.RichTextBox txtNotes;
		private NiceLineDemo.NiceLine niceLine2;
		private System.Windows.Forms.Label lblDaysUnit;
		private System.Windows.Forms.Label lblSinceLastCaption;
		private ActivityLabelTotals label12;
		private System.Windows.Forms.Label lblMonthsUnit;
		private System.Windows.Forms.Label lblMissedCaption;
		private ActivityLabelTotals label13;
		private System.Windows.Forms.GroupBox groupBox1;
		private ucActivityCalendar calMonth4;
		private ucActivityCalendar calMonth1;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button button1;
	}
}
