/*
 * Reads and sets the scroll position of the main window's document box: the offset, in pixels,
 * of the view's top left corner from the start of the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DocumentOrganizer;

public class ScrollHelper
{
    public static Point GetScrollPosition()
    {
        Point origin = frmMain.Instance.txtDocument.GetPositionFromCharIndex(0);
        return new Point(-origin.X, -origin.Y);
    }

    // Puts the line at pt at the top of the view and keeps the selection.
    public static void SetScrollPosition(Point pt)
    {
        RichTextBox txt = frmMain.Instance.txtDocument;
        int start = txt.SelectionStart;
        int length = txt.SelectionLength;
        Point origin = txt.GetPositionFromCharIndex(0);
        int index = txt.GetCharIndexFromPosition(new Point(origin.X + pt.X, origin.Y + pt.Y));
        // ScrollToCaret shows a line above the view at the top, so the view goes to the end first.
        txt.Select(txt.TextLength, 0);
        txt.ScrollToCaret();
        txt.Select(index, 0);
        txt.ScrollToCaret();
        txt.Select(start, length);
    }
}
