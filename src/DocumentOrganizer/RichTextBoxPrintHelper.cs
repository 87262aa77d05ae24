/*
 * Prints the main window's document box: page setup, print preview and print. The text is laid
 * out page by page in the box's font within the page margins. Where no printer is installed, the
 * preview and the print go through PrinterStandIn.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DocumentOrganizer
{
    public class RichTextBoxPrintHelper
    {
        public static RichTextBoxPrintHelper Instance = new RichTextBoxPrintHelper();

        private PrintDocument printDocument = new PrintDocument();

        // Index in the text of the first character that is not printed yet.
        private int printPosition;

        public RichTextBoxPrintHelper()
        {
            printDocument.BeginPrint += new PrintEventHandler(OnBeginPrint);
            printDocument.PrintPage += new PrintPageEventHandler(OnPrintPage);
        }

        public void PrintRTFSetup()
        {
            if (!printDocument.PrinterSettings.IsValid)
            {
                PrinterStandIn.PageSetup(printDocument);
                return;
            }
            PageSetupDialog dlg = new PageSetupDialog();
            dlg.Document = printDocument;
            dlg.ShowDialog();
        }

        public void PrintPreviewRTF()
        {
            if (!printDocument.PrinterSettings.IsValid)
            {
                PrinterStandIn.Preview(printDocument);
                return;
            }
            PrintPreviewDialog dlg = new PrintPreviewDialog();
            dlg.Document = printDocument;
            dlg.ShowDialog();
        }

        public void PrintRTF()
        {
            if (!printDocument.PrinterSettings.IsValid)
            {
                PrinterStandIn.Print(printDocument);
                return;
            }
            PrintDialog dlg = new PrintDialog();
            dlg.Document = printDocument;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                printDocument.Print();
            }
        }

        private void OnBeginPrint(object sender, PrintEventArgs e)
        {
            printPosition = 0;
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            RichTextBox txt = frmMain.Instance.txtDocument;
            string text = txt.Text.Substring(printPosition);
            int chars;
            int lines;

            // The characters that fit in the margins, cut at a line end.
            e.Graphics.MeasureString(text, txt.Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
            e.Graphics.DrawString(text.Substring(0, chars), txt.Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);

            printPosition += chars;
            e.HasMorePages = printPosition < txt.Text.Length;
        }
    }
}
