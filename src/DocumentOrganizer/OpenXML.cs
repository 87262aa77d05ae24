/*
 * Reads a Word document (.docx) with DocumentFormat.OpenXml and turns its paragraphs and runs
 * into the RTF the editor shows: the text of each run with its bold, italic and underline, one
 * \par between paragraphs. A file that is not a Word document throws from Open.
 */
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocumentOrganizer
{
    public static class OpenXML
    {
        public static string ConvertWordDocumentToRtf(string path)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi");
            using (WordprocessingDocument document = WordprocessingDocument.Open(path, false))
            {
                string separator = "";
                foreach (Paragraph paragraph in document.MainDocumentPart.Document.Body.Descendants<Paragraph>())
                {
                    rtf.Append(separator);
                    separator = @"\par";
                    foreach (Run run in paragraph.Descendants<Run>())
                    {
                        RunProperties properties = run.RunProperties ?? new RunProperties();
                        rtf.Append(IsOn(properties.Bold) ? @"\b" : @"\b0");
                        rtf.Append(IsOn(properties.Italic) ? @"\i" : @"\i0");
                        rtf.Append(properties.Underline?.Val != null && properties.Underline.Val.Value != UnderlineValues.None ? @"\ul " : @"\ulnone ");
                        foreach (Text text in run.Elements<Text>())
                        {
                            foreach (char c in text.Text)
                            {
                                if (c == '\\' || c == '{' || c == '}')
                                    rtf.Append('\\').Append(c);
                                else if (c > 127)
                                    rtf.Append(@"\u").Append((short)c).Append('?');
                                else
                                    rtf.Append(c);
                            }
                        }
                    }
                }
            }
            return rtf.Append('}').ToString();
        }

        private static bool IsOn(OnOffType value)
        {
            return value != null && (value.Val == null || value.Val.Value);
        }
    }
}
