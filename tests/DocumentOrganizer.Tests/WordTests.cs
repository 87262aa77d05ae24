/*
 * Tests that drive the main form through the TestApp helpers to link a Word document. They check
 * that the document's runs appear in the rich text box with their bold and italic styles, that
 * edits are saved back to the .docx, and how a file that is not a package is handled. Each test
 * starts the form, writes its input file into TestApp.DataFolder, and closes the form at the end;
 * the save test also restarts the app to read back what was written. Linking arms AnswerFile
 * before clicking the toolbar item, so the dialog that the click opens is answered without a user.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace DocumentOrganizer.Tests
{
    public class WordTests
    {
        /// <summary>
        /// Answers the next file dialog with path, as a user typing it and pressing Open, once the
        /// dialog has listed its folder (Mono's dialog lists it on a thread of its own).
        /// </summary>
        internal static void AnswerFile(FileDialog dialog, string path)
        {
            TestApp.OnDialog<Form>(f =>
            {
                // The dialog is only answered after this timer fires, 300 ms after the dialog form
                // is reported, so that its folder listing has had time to finish.
                Timer later = new Timer();
                later.Interval = 300;
                later.Tick += delegate
                {
                    // Disposing first stops the timer, so the name is typed and Open is pressed
                    // only once.
                    later.Dispose();
                    TestApp.Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                    TestApp.Get<Button>(dialog, "openSaveButton").PerformClick();
                };
                later.Start();
            });
        }

        /// <summary>Writes a .docx whose one paragraph holds a plain, a bold and an italic run.</summary>
        static string MakeDocx(string name)
        {
            Directory.CreateDirectory(TestApp.DataFolder);
            string path = Path.Combine(TestApp.DataFolder, name);
            using (WordprocessingDocument document = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                // The first Text sets Space to Preserve so its trailing space is kept; without it
                // the expected "Plain StrongSlanted" in the first test would not match.
                document.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(
                    new Run(new Text("Plain ") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve }),
                    new Run(new RunProperties(new Bold()), new Text("Strong")),
                    new Run(new RunProperties(new Italic()), new Text("Slanted")))));
            }
            return path;
        }

        static void LinkWordDocument(frmMain main, string path)
        {
            // The answer must be armed before the click, because the click opens the dialog and
            // waits until it closes.
            AnswerFile(TestApp.Get<OpenFileDialog>(main, "openDocumentDialog"), path);
            TestApp.Click(main, "ctiAddPicture");
        }

        static bool IsFormatted(RichTextBox box, string word, FontStyle style)
        {
            // Only the first occurrence of word is checked, and SelectionFont reports the font of
            // that whole selection.
            box.Select(box.Text.IndexOf(word), word.Length);
            return box.SelectionFont.Style.HasFlag(style);
        }

        [Fact]
        public void ClickingAWordDocumentShowsItsTextWithBoldAndItalic()
        {
            frmMain main = TestApp.Start();
            string path = MakeDocx("letter.docx");
            LinkWordDocument(main, path);

            DocumentTreeNode node = (DocumentTreeNode)main.tvDocuments.SelectedNode;
            Assert.True(node.IsMicrosoftWordDocument);
            // TrimEnd drops any line break the box keeps after the single paragraph.
            Assert.Equal("Plain StrongSlanted", main.txtDocument.Text.TrimEnd());
            Assert.True(IsFormatted(main.txtDocument, "Strong", FontStyle.Bold));
            Assert.True(IsFormatted(main.txtDocument, "Slanted", FontStyle.Italic));
            Assert.False(IsFormatted(main.txtDocument, "Plain", FontStyle.Bold));
            TestApp.Close(main);
        }

        [Fact]
        public void SavingAnEditedWordDocumentWritesTheDocxForTheNextStart()
        {
            frmMain main = TestApp.Start();
            string path = MakeDocx("letter.docx");
            LinkWordDocument(main, path);
            main.txtDocument.Focus();
            // Putting the caret at the end makes " Added" follow "Slanted" rather than replace any
            // text.
            main.txtDocument.Select(main.txtDocument.TextLength, 0);
            main.txtDocument.SelectedText = " Added";
            TestApp.Click(main, "ctiDocSave");

            // Opening the saved file read-only checks what is on disk, not what the form still
            // holds.
            using (WordprocessingDocument document = WordprocessingDocument.Open(path, false))
            {
                Body body = document.MainDocumentPart.Document.Body;
                Assert.Contains("Added", body.InnerText);
                // The run holding "Strong" must still carry Bold, so saving writes formatting back
                // and not plain text alone.
                Assert.NotNull(body.Descendants<Run>().First(r => r.InnerText.Contains("Strong")).RunProperties.Bold);
            }
            TestApp.Close(main);

            main = TestApp.Restart();
            // After the restart, the linked document is the first child of the root; selecting it
            // triggers its load, and DoEvents lets that run before the asserts.
            main.tvDocuments.SelectedNode = TestApp.Root(main).Nodes[0];
            Application.DoEvents();
            Assert.Contains("Added", main.txtDocument.Text);
            Assert.True(IsFormatted(main.txtDocument, "Strong", FontStyle.Bold));
            TestApp.Close(main);
        }

        [Fact]
        public void AFileThatIsNotAWordDocumentFailsToTheExceptionHandlerAndStaysUnloaded()
        {
            frmMain main = TestApp.Start();
            Directory.CreateDirectory(TestApp.DataFolder);
            string path = Path.Combine(TestApp.DataFolder, "notes.docx");
            File.WriteAllText(path, "plain text, not a package");

            // The failure from opening the bad package comes out of the click. The node is still
            // selected and marked as a Word document, but it has no Rtf and LoadedSuccessfully is
            // false.
            Exception error = Record.Exception(() => LinkWordDocument(main, path));
            Assert.Equal("FileFormatException", error.GetType().Name);
            DocumentTreeNode node = (DocumentTreeNode)main.tvDocuments.SelectedNode;
            Assert.True(node.IsMicrosoftWordDocument);
            Assert.Null(node.Rtf);
            Assert.False(node.LoadedSuccessfully);
            TestApp.Close(main);
        }
    }
}
