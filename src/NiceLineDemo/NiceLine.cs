/*
 * A horizontal separator line across the control's middle, with its Caption drawn at the left
 * end of the line.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NiceLineDemo
{
    public class NiceLine : Control
    {
        private string caption = "";

        public NiceLine()
        {
            // ResizeRedraw repaints the control on every size change, so the line's middle and
            // length follow the new size.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
        }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Two one-pixel lines, dark over light, form the separator at the vertical middle. With a
        /// caption, the text is centred on that middle and the line starts 2 pixels past the
        /// measured text width. For example, a caption 40 pixels wide starts the line at x 42.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int middle = ClientSize.Height / 2;
            int lineStart = 0;

            if (caption != string.Empty)
            {
                Size textSize = TextRenderer.MeasureText(caption, Font);
                TextRenderer.DrawText(e.Graphics, caption, Font, new Point(0, middle - textSize.Height / 2), ForeColor);
                lineStart = textSize.Width + 2;
            }

            e.Graphics.DrawLine(SystemPens.ControlDark, lineStart, middle, ClientSize.Width, middle);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, lineStart, middle + 1, ClientSize.Width, middle + 1);
            base.OnPaint(e);
        }
    }
}
