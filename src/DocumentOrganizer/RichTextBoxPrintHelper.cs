/*
 * Prints the main window's document box: page setup, print preview and print.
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

        public void PrintRTFSetup()
        {
        }

        public void PrintPreviewRTF()
        {
        }

        public void PrintRTF()
        {
        }
    }
}
