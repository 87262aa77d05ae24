/*
 * Stand-in for the word processor's automation object that RtfComBridge finds by ProgID
 * (StringResources3 id 56872) and drives through late-bound InvokeMember calls. There is no COM
 * here, so GetTypeFromProgID resolves the ProgID to this class when the system cannot. Only the
 * members that the bridge's save path (SaveWordDocument, EnsureComInstance) invokes are here, under
 * the names the hidden-string stand-in gives them: the document collection (14547), opening a
 * file (56771), saving it (56844), closing it (11503) and the visibility probe (56857). A document
 * holds the RTF of the file it was opened from and saves it as a Word document (.docx) through
 * DocumentFormat.OpenXml, keeping paragraphs and the bold, italic and underline of the text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace App.Resources
{
    public class WordProcessor
    {
        /// <summary>
        /// Resolves the ProgID through the system, or to this class where the system has no such
        /// object (Mono throws for every ProgID).
        /// </summary>
        public static Type GetTypeFromProgID(string progID)
        {
            try
            {
                return Type.GetTypeFromProgID(progID) ?? typeof(WordProcessor);
            }
            catch (NotImplementedException)
            {
                return typeof(WordProcessor);
            }
        }

        /// <summary>
        /// Visibility; set to false by EnsureComInstance to probe that the instance still answers.
        /// </summary>
        public static bool s56857 { get; set; }

        /// <summary>
        /// The document collection; the application serves as its own collection.
        /// </summary>
        public object s14547
        {
            get { return this; }
        }

        /// <summary>
        /// Opens an RTF (or plain text) file as a document.
        /// </summary>
        public WordProcessorDocument s56771(string fileName)
        {
            return new WordProcessorDocument(File.ReadAllText(fileName, Encoding.Default));
        }
    }

    public class WordProcessorDocument
    {
        private string rtf;

        public WordProcessorDocument(string rtf)
        {
            this.rtf = rtf;
        }

        /// <summary>
        /// Saves the document to path as a Word document: each \par ends a paragraph, and each piece
        /// of text becomes a run with the bold, italic and underline in force; groups of fonts,
        /// colours, styles, information and \* destinations are skipped.
        /// </summary>
        public void s56844(string path, object format)
        {
            using (WordprocessingDocument document = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
            {
                Body body = new Body();
                document.AddMainDocumentPart().Document = new Document(body);
                Paragraph paragraph = new Paragraph();
                Stack<bool[]> groups = new Stack<bool[]>();
                bool[] state = new bool[4]; // bold, italic, underline, skipped group
                foreach (Match token in Regex.Matches(rtf, @"\\([a-z]+)(-?\d+)? ?|\\'([0-9a-fA-F]{2})|\\([^a-z])|[{}]|[\r\n]+|[^\\{}\r\n]+"))
                {
                    string word = token.Groups[1].Value;
                    bool on = token.Groups[2].Value != "0";
                    string text = null;
                    if (token.Value == "{")
                        groups.Push((bool[])state.Clone());
                    else if (token.Value == "}")
                        state = groups.Pop();
                    else if (state[3])
                        continue;
                    else if (word == "b")
                        state[0] = on;
                    else if (word == "i")
                        state[1] = on;
                    else if (word == "ul")
                        state[2] = on;
                    else if (word == "ulnone")
                        state[2] = false;
                    else if (word == "plain")
                        state[0] = state[1] = state[2] = false;
                    else if (word == "par")
                    {
                        body.Append(paragraph);
                        paragraph = new Paragraph();
                    }
                    else if (word == "tab")
                        text = "\t";
                    else if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info" || token.Value == @"\*")
                        state[3] = true;
                    else if (token.Groups[3].Success)
                        text = Encoding.GetEncoding(1252).GetString(new byte[] { Convert.ToByte(token.Groups[3].Value, 16) });
                    else if (token.Groups[4].Success)
                        text = @"\{}".Contains(token.Groups[4].Value) ? token.Groups[4].Value : null;
                    else if (word == "" && token.Value[0] != '\r' && token.Value[0] != '\n')
                        text = token.Value;

                    if (text != null)
                    {
                        RunProperties properties = new RunProperties();
                        if (state[0]) properties.Append(new Bold());
                        if (state[1]) properties.Append(new Italic());
                        if (state[2]) properties.Append(new Underline { Val = UnderlineValues.Single });
                        paragraph.Append(new Run(properties, new Text(text) { Space = SpaceProcessingModeValues.Preserve }));
                    }
                }
                if (paragraph.HasChildren)
                    body.Append(paragraph);
            }
        }

        /// <summary>
        /// Closes the document; nothing is held open between calls.
        /// </summary>
        public void s11503()
        {
        }
    }
}
