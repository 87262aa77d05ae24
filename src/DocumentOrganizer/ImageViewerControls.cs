/*
 * Links a main-menu item and a context-menu item so the context item follows the main item's
 * Enabled state and passes its clicks on to it. Also supplies a picture box that recovers when
 * painting its image throws.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;

#endregion

namespace DocumentOrganizer
{
    public class CustomMainMenuItem : ToolStripMenuItem
    {
        public ToolStripMenuItem ContextMenuToolStripMenuItem = null;

        public CustomMainMenuItem() : base() { }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            if (ContextMenuToolStripMenuItem != null)
            {
                ContextMenuToolStripMenuItem.Enabled = this.Enabled;
            }
        }
    }

    public class CustomContextMenuItem : ToolStripMenuItem
    {
        public ToolStripMenuItem MainMenuToolStripMenuItem = null;

        public CustomContextMenuItem() : base() { }

        /// <summary>
        /// Base OnClick is not called, so Click handlers attached to this item never run; only the
        /// linked main item's handlers fire.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (MainMenuToolStripMenuItem != null)
            {
                MainMenuToolStripMenuItem.PerformClick();
            }
        }
    }

    public class ErrorFreePictureBox : PictureBox
    {
        public ErrorFreePictureBox()
            : base()
        {
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);
            }
            catch
            {
                // Dropping the image and repainting keeps the same exception from recurring on
                // every later paint.
                this.Image = null;
                this.Invalidate();
            }
        }
    }
}
