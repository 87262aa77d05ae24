/*
 * Prefills line and column with the caret's one-based position in the main window's document box
 * and shows the total line count. Go To checks the line against that count and the column against
 * that line's width. On failure it shows an error and keeps the dialog open. Only a valid pair
 * sets OK, after which the caller can read the public spinner values.
 */
using System;
using System.Windows.Forms;
using App.Configuration;

namespace DocumentOrganizer
{
    public partial class frmGoToLine : CustomForm
    {
        public frmGoToLine()
        {
            InitializeComponent();
        }

        private void frmGoToLine_Load(object sender, EventArgs e)
        {
            // The line holding the index just past the last character is the last line, so adding
            // one gives the count.
            lblTotalNumberOfLinesInfo.Text = Strings.TheDocumentHas +
            (frmMain.Instance.txtDocument.GetLineFromCharIndex(frmMain.Instance.txtDocument.Text.Length) + 1)
            + Strings.LinesLower;

            int line = frmMain.Instance.txtDocument.GetLineFromCharIndex(frmMain.Instance.txtDocument.SelectionStart) + 1;
            nudLine.Value = line;

            int charInd = frmMain.Instance.txtDocument.GetFirstCharIndexOfCurrentLine();
            int selectIndex = frmMain.Instance.txtDocument.SelectionStart;
            // For a caret at index 5 on a line starting at index 3, this gives column 3.
            int column = selectIndex - charInd + 1;
            nudColumn.Value = column;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnGoTo_Click(object sender, EventArgs e)
        {
            int lineNumber = (int)nudLine.Value;

            if (lineNumber < 1 || lineNumber > (1 + frmMain.Instance.txtDocument.GetLineFromCharIndex(frmMain.Instance.txtDocument.Text.Length)))
            {
                App.Resources.FileHelper.ShowError(Strings.LineNumberMustBeGreaterThanZero);
                return;
            }

            int lineStart = frmMain.Instance.txtDocument.GetFirstCharIndexFromLine(lineNumber - 1);
            int nextLineStart = frmMain.Instance.txtDocument.Lines.Length > lineNumber ?
                frmMain.Instance.txtDocument.GetFirstCharIndexFromLine(lineNumber)
                : (frmMain.Instance.txtDocument.TextLength + 1);
            int columnsInLine = nextLineStart - lineStart;

            int columnNumber = (int)nudColumn.Value;
            if (columnNumber > columnsInLine)
            {
                App.Resources.FileHelper.ShowError(StringResources.GetLocalizedString(Strings.TheNumberOfColumnsInLinePluric) +
                    Strings.TheMaximumNumberOfColumnsIs + columnsInLine);
                // Resets the column to the widest allowed value before the dialog stays open.
                nudColumn.Value = columnsInLine;
                return;
            }

            this.DialogResult = DialogResult.OK;
        }
    }
}
