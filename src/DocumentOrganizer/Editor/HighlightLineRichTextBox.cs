/*
 * The document box: a RichTextBox that marks the line holding the caret in the last highlight back
 * colour, as a frame when the DrawHighlightRectangle option is set, otherwise as a see-through band
 * over the text. The mark is drawn after the box has painted itself and follows the caret.
 * Rtf and Find behave as Windows' box does, where the window relies on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocumentOrganizer.Editor
{
    public class HighlightLineRichTextBox : RichTextBox
    {
        private const int WM_PAINT = 0x000F;

        // Windows' box refuses a text that is not RTF, which tells the window's loaders that a
        // file is plain text; Mono's box would read such a text as RTF.
        public new string Rtf
        {
            get { return base.Rtf; }
            set
            {
                if (!string.IsNullOrEmpty(value) && !value.StartsWith(@"{\rtf")) throw new ArgumentException("File format is not valid.");
                base.Rtf = value;
            }
        }

        // Windows' Find selects the match it returns; Mono's only returns it.
        public new int Find(string str, int start, RichTextBoxFinds options)
        {
            int found = base.Find(str, start, options);
            if (found >= 0) Select(found, str.Length);
            return found;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (m.Msg == WM_PAINT)
            {
                int line;
                try
                {
                    line = GetLineFromCharIndex(SelectionStart);
                }
                catch (NullReferenceException)
                {
                    // Mono's box has no caret until a selection is made after its text was
                    // replaced; that paint goes without the mark.
                    return;
                }
                Color color = Properties.Settings.Default.LastHighlightBackColor;
                Point top = GetPositionFromCharIndex(GetFirstCharIndexFromLine(line));
                int next = GetFirstCharIndexFromLine(line + 1);
                // The last line ends where the box's font height says.
                int height = next < 0 ? Font.Height : GetPositionFromCharIndex(next).Y - top.Y;
                Rectangle rect = new Rectangle(0, top.Y, ClientSize.Width - 1, height - 1);

                using (Graphics g = CreateGraphics())
                {
                    if (Properties.Settings.Default.DrawHighlightRectangle)
                    {
                        using (Pen pen = new Pen(color))
                            g.DrawRectangle(pen, rect);
                    }
                    else
                    {
                        using (Brush brush = new SolidBrush(Color.FromArgb(96, color)))
                            g.FillRectangle(brush, rect);
                    }
                }
            }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            Invalidate();
        }

        protected override void OnVScroll(EventArgs e)
        {
            base.OnVScroll(e);
            Invalidate();
        }
    }
}
