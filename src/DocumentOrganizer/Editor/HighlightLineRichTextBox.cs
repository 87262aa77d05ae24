/*
 * The document box: a RichTextBox that marks the line holding the caret.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocumentOrganizer.Editor
{
    public class HighlightLineRichTextBox : RichTextBox
    {
    }
}
