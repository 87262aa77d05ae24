/*
 * A text box that, while empty, paints a gray localized caption as a placeholder through custom
 * painting. Entering the box or typing text turns custom painting off so normal text rendering
 * returns, and leaving an empty box turns it back on. The first mouse click after entering selects
 * all text, tracked by a flag that the Leave handler resets.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using App.Resources;

namespace DocumentOrganizer
{
    public class CustomTextBoxLabel : TextBox
    {
        private Font HeaderFont = null;
        private string _Caption = "";
        private bool _HasFocus = false;
        private System.ComponentModel.IContainer components = null;

        public CustomTextBoxLabel()
        {
            InitializeComponent();
            // Copies the font as it stands after InitializeComponent; OnEnter and OnTextChanged
            // assign this copy back to Font.
            HeaderFont = new Font(Font.FontFamily, Font.Size, Font.Style, Font.Unit);
            this.SetStyle(ControlStyles.UserPaint, true);
        }
        [Browsable(true)]
        public string Caption
        {
            get
            {
                return _Caption;
            }
            set
            {
                _Caption = value;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only an empty box shows the caption, drawn at the top-left corner after passing
            // Caption through StringResources.GetLocalizedString.
            if (Text == "")
            {
                e.Graphics.DrawString(StringResources.GetLocalizedString(Caption), Font, Brushes.Gray, new PointF(0, 0));
            }
            
        }
        protected override void OnTextChanged(EventArgs e)
        {
            if (Text == "")
            {
                SetStyle(ControlStyles.UserPaint, true);
            }
            else
            {
                SetStyle(ControlStyles.UserPaint, false);
                Font = HeaderFont;
            }
            base.OnTextChanged(e);
        }
        protected override void OnEnter(EventArgs e)
        {
            SetStyle(ControlStyles.UserPaint, false);
            Font = HeaderFont;
            base.OnEnter(e);
        }
        protected override void OnLeave(EventArgs e)
        {
            if (Text == "")
            {
                SetStyle(ControlStyles.UserPaint, true);
            }
            base.OnLeave(e);
        }

        private void CustomTextBoxLabel_MouseDown(object sender, MouseEventArgs e)
        {
            // _HasFocus makes only the first click after entering select everything, so later
            // clicks can place the caret; the Leave handler clears it.
            if (!_HasFocus)
            {
                SelectAll();
                _HasFocus = true;
            }
        }

        private void CustomTextBoxLabel_Leave(object sender, EventArgs e)
        {
            _HasFocus = false;
        }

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
            this.SuspendLayout();
            // 
            // CustomTextBoxLabel
            // 
            this.Leave += new System.EventHandler(this.CustomTextBoxLabel_Leave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomTextBoxLabel_MouseDown);
            this.ResumeLayout(false);

        }
    }
}
