/*
 * Base form that paints a diagonal gradient from white to light gray behind its controls once
 * loading has finished. OnLoad turns the gradient on in a finally block, so it happens even when a
 * load handler throws, and reports such failures through FileHelper.ShowWarning instead of letting
 * them propagate.
 */
namespace DocumentOrganizer {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;

    public class CustomForm : Form
    {
        System.ComponentModel.Container components = null;
        private bool gotInitialShow = false;

        public CustomForm()
        {
            InitializeComponent();
            // Redrawing on every resize keeps the gradient stretched to the new size.
            SetStyle(ControlStyles.ResizeRedraw, true);
            ResizeRedraw = true;

            Icon = App.Resources.Resources2.document_check1;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Until OnLoad sets gotInitialShow, no background is painted at all, not even the
            // default one.
            if (!gotInitialShow) return;
            try
            {
                Graphics g = e.Graphics;
                int width = this.Width;
                int height = this.Height;

                // The gradient spans the full window size from Width and Height, not just the
                // client area; if drawing fails, the catch paints the default background instead.
                LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(width, height), Color.White, Color.FromArgb(190, 190, 190));
                brush.GammaCorrection = true;
                g.FillRectangle(brush, 0, 0, width, height);
                brush.Dispose();
            }
            catch
            {
                base.OnPaintBackground(e);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
            }
            catch (Exception ex)
            {
                App.Resources.FileHelper.ShowWarning(ex);
            }
            finally
            {
                // Clears any wait cursor left over from startup, whether or not loading succeeded.
                Cursor.Current = null;
                Application.UseWaitCursor = false;

                //gradient background
                gotInitialShow = true;
                this.Invalidate();
            }
        }

        private void CustomForm_Activated(object sender, System.EventArgs e)
        {
            //gradient background
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.SuspendLayout();
            // 
            // CustomForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Name = "CustomForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CustomForm";
            this.Activated += new System.EventHandler(this.CustomForm_Activated);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
