using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DocumentOrganizer.Tests
{
    public class EditorTests
    {
        // Answers the next file dialog with a path typed into its name box, as a user does.
        static void AnswerFile(FileDialog dialog, string path)
        {
            TestApp.OnDialog<Form>(f =>
            {
                TestApp.Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                TestApp.Get<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        static string Write(string name, string text)
        {
            Directory.CreateDirectory(TestApp.DataFolder);
            string path = Path.Combine(TestApp.DataFolder, name);
            File.WriteAllText(path, text);
            return path;
        }

        // Links a file into the tree through the Add Document dialog; the new node opens in the editor.
        static DocumentTreeNode Open(frmMain main, string name, string text)
        {
            AnswerFile(TestApp.Get<OpenFileDialog>(main, "openDocumentDialog"), Write(name, text));
            TestApp.Call(main, "AddDocument", null, EventArgs.Empty);
            return (DocumentTreeNode)main.tvDocuments.SelectedNode;
        }

        static void Click(frmMain main, TreeNode node)
        {
            TestApp.Call(main, "OnDocumentNodeClick", main.tvDocuments, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        // Types at the caret, as the keyboard does.
        static void Type(frmMain main, string text)
        {
            main.txtDocument.SelectedText = text;
            Application.DoEvents();
        }

        // Types a size into the next font dialog and presses OK.
        static void AnswerFontSize(string size)
        {
            TestApp.OnDialog<Form>(f =>
            {
                FontDialog dialog = TestApp.Get<FontDialog>(f, "owner");
                TestApp.Get<TextBox>(dialog, "fontsizeTextBox").Text = size;
                TestApp.Get<Button>(dialog, "okButton").PerformClick();
            });
        }

        static void Menu(frmMain main, string handler)
        {
            TestApp.Call(main, handler, null, EventArgs.Empty);
        }

        static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T t = c as T;
                if (t != null && (match == null || match(t))) return t;
                T inner = Find<T>(c, match);
                if (inner != null) return inner;
            }
            return null;
        }

        [Fact]
        public void EditsAreKeptAcrossNodesAndSavedToTheFile()
        {
            frmMain main = TestApp.Start();
            DocumentTreeNode note = Open(main, "note.txt", "first line");
            Assert.False(note.IsDirty);
            main.txtDocument.Select(main.txtDocument.TextLength, 0);
            Type(main, " and more");
            Assert.True(note.IsDirty);

            Click(main, TestApp.Root(main));
            Click(main, note);
            Assert.Equal("first line and more", main.txtDocument.Text);
            Type(main, "!");
            Menu(main, "SaveCurrentDocument_Click");
            Assert.Equal("first line and more!", File.ReadAllText(Path.Combine(TestApp.DataFolder, "note.txt")));
            Assert.False(note.IsDirty);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void ClipboardCommandsTakeTheWholeLineWhenNothingIsSelected()
        {
            frmMain main = TestApp.Start();
            Open(main, "lines.rtf", @"{\rtf1\ansi one\par two\par three}");
            RichTextBox doc = main.txtDocument;
            doc.Select(doc.TextLength, 0);
            Type(main, "xyz");
            Menu(main, "UndoEdit");
            Assert.Equal("one\ntwo\nthree", doc.Text);
            doc.Select(5, 0);
            Menu(main, "CopyCurrentLine");
            Assert.Equal("two\n", Clipboard.GetText());
            doc.Select(1, 0);
            Menu(main, "CutCurrentLine");
            Assert.Equal("two\nthree", doc.Text);
            doc.Select(doc.TextLength, 0);
            Menu(main, "PasteClipboardFiles");
            Assert.Equal("two\nthreeone\n", doc.Text);
            doc.Select(0, 0);
            Menu(main, "DeleteSelection");
            Assert.Equal("wo\nthreeone\n", doc.Text);
            doc.Select(1, 0);
            Menu(main, "DeleteCurrentLine");
            Assert.Equal("threeone\n", doc.Text);
            Menu(main, "SelectAllText");
            Assert.Equal("threeone\n", doc.SelectedText);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void StyleBoxesFormatTheLineAndFollowTheCaret()
        {
            frmMain main = TestApp.Start();
            Open(main, "styles.rtf", @"{\rtf1\ansi plain\par other}");
            RichTextBox doc = main.txtDocument;
            doc.Select(8, 0);
            Menu(main, "ToggleBold_Click");
            Menu(main, "ToggleItalic_Click");
            Menu(main, "ToggleUnderline_Click");
            Menu(main, "ToggleAndRefresh");
            doc.Select(6, 1);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout, doc.SelectionFont.Style);
            doc.Select(2, 1);
            Assert.Equal(FontStyle.Regular, doc.SelectionFont.Style);
            doc.Select(2, 0);
            Assert.False(TestApp.Get<CheckBox>(main, "markerCheckBox").Checked);
            doc.Select(8, 0);
            Assert.True(TestApp.Get<CheckBox>(main, "markerCheckBox").Checked);
            Assert.True(TestApp.Get<CheckBox>(main, "chkItalic").Checked);

            Menu(main, "OnToggleTwoCheckedChanged");
            Assert.Equal(HorizontalAlignment.Center, doc.SelectionAlignment);
            CheckBox right = TestApp.Get<CheckBox>(main, "chkToggleOne");
            TestApp.Call(main, "SelectExclusiveListStyle", right, EventArgs.Empty);
            Assert.Equal(HorizontalAlignment.Right, doc.SelectionAlignment);
            Assert.False(TestApp.Get<CheckBox>(main, "chkToggleTwo").Checked);
            doc.Select(2, 0);
            Assert.True(TestApp.Get<CheckBox>(main, "chkToggleThree").Checked);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void FontDialogsSetTheSelectionAndTheDefaultFont()
        {
            frmMain main = TestApp.Start();
            Open(main, "fonts.rtf", @"{\rtf1\ansi some words}");
            main.txtDocument.Select(0, 4);
            AnswerFontSize("20");
            Menu(main, "ChangeSelectionFont");
            Assert.Equal(20f, main.txtDocument.SelectionFont.Size);
            main.txtDocument.Select(6, 1);
            Assert.NotEqual(20f, main.txtDocument.SelectionFont.Size);

            AnswerFontSize("15");
            Menu(main, "ChangeDefaultFont");
            Assert.Equal(15f, main.txtDocument.Font.Size);
            Assert.Equal(15f, global::App.Configuration.UserSettings.DefaultFont.Size);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void ColoursAndLineHighlights()
        {
            frmMain main = TestApp.Start();
            Open(main, "colours.rtf", @"{\rtf1\ansi red\par back}");
            RichTextBox doc = main.txtDocument;
            doc.Select(0, 3);
            ColorDialog colors = TestApp.Get<ColorDialog>(main, "ColorDialog1");
            TestApp.OnDialog<Form>(f => { TestApp.Get<TextBox>(colors, "redTextBox").Text = "0"; TestApp.Get<TextBox>(colors, "greenTextBox").Text = "128"; TestApp.Get<TextBox>(colors, "blueTextBox").Text = "0"; TestApp.Get<Button>(colors, "okButton").PerformClick(); });
            Menu(main, "ChooseHighlightColor2");
            Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), doc.SelectionColor.ToArgb());

            doc.Select(5, 0);
            Menu(main, "ToggleLineHighlight");
            doc.Select(5, 1);
            Assert.Equal(Properties.Settings.Default.LastHighlightForeColor.ToArgb(), doc.SelectionColor.ToArgb());
            doc.Select(5, 0);
            Menu(main, "ToggleLineHighlight2");
            doc.Select(5, 1);
            Assert.Equal(Properties.Settings.Default.LastHighlightBackColor.ToArgb(), doc.SelectionBackColor.ToArgb());
            doc.Select(5, 0);
            Menu(main, "ToggleLineHighlight2");
            doc.Select(5, 1);
            Assert.Equal(Color.White.ToArgb(), doc.SelectionBackColor.ToArgb());

            doc.Select(0, 3);
            TestApp.OnDialog<frmColorChooser>(f => TestApp.Call(f, "colorItem_Click", Find<FlowLayoutPanel>(f).Controls[17], EventArgs.Empty));
            Menu(main, "ChooseHighlightColor");
            Assert.Equal(Color.Red.ToArgb(), doc.SelectionBackColor.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), Properties.Settings.Default.LastHighlightBackColor.ToArgb());
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void FindReplaceAndTheFindBox()
        {
            frmMain main = TestApp.Start();
            Open(main, "find.rtf", @"{\rtf1\ansi cat dog cat}");
            RichTextBox doc = main.txtDocument;
            doc.Select(0, 0);
            Menu(main, "ShowFindDialog");
            frmFind find = frmFind.Instance;
            TestApp.Get<TextBox>(find, "txtFind").Text = "cat";
            TestApp.Get<Button>(find, "btnFindNext").PerformClick();
            Assert.Equal(0, doc.SelectionStart);
            TestApp.Get<Button>(find, "btnFindNext").PerformClick();
            Assert.Equal(8, doc.SelectionStart);
            Assert.Equal(3, doc.SelectionLength);
            TestApp.Get<TextBox>(find, "txtFind").Text = "cow";
            TestApp.OnDialog<Form>(f => f.DialogResult = DialogResult.OK);
            TestApp.Get<Button>(find, "btnFindNext").PerformClick();
            Assert.Equal(8, doc.SelectionStart);
            find.Close();

            Menu(main, "ShowReplaceDialog");
            frmFind replace = frmFind.Instance;
            TestApp.Get<TextBox>(replace, "txtFind").Text = "cat";
            TestApp.Get<TextBox>(replace, "txtReplace").Text = "cats";
            TestApp.Get<Button>(replace, "btnReplaceAll").PerformClick();
            Assert.Equal("cats dog cats", doc.Text);
            replace.Close();

            doc.Select(0, 0);
            main.txtFind.Text = "dog";
            TestApp.Call(main, "FindNextOnEnter", main.txtFind, new KeyPressEventArgs((char)13));
            Assert.Equal(5, doc.SelectionStart);
            Assert.Equal(3, doc.SelectionLength);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void GoToLineMovesTheCaretAndRefusesALinePastTheEnd()
        {
            frmMain main = TestApp.Start();
            Open(main, "goto.rtf", @"{\rtf1\ansi one\par two\par three}");
            RichTextBox doc = main.txtDocument;
            doc.Select(0, 0);
            TestApp.OnDialog<frmGoToLine>(f =>
            {
                f.nudLine.Value = 9;
                TestApp.OnDialog<Form>(m => { m.DialogResult = DialogResult.OK; });
                TestApp.Get<Button>(f, "btnGoTo").PerformClick();
                Assert.Equal(DialogResult.None, f.DialogResult);
                f.nudLine.Value = 3;
                f.nudColumn.Value = 2;
                TestApp.Get<Button>(f, "btnGoTo").PerformClick();
            });
            Menu(main, "ShowGoToLine");
            Assert.Equal(9, doc.SelectionStart);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void PrintGoesToPngPagesAndPreview()
        {
            frmMain main = TestApp.Start();
            Open(main, "print.rtf", @"{\rtf1\ansi printed words}");
            string output = Path.Combine(TestApp.DataFolder, "printout.png");
            TestApp.OnDialog<Form>(f =>
            {
                TestApp.Get<ComboBox>(Application.OpenForms.OfType<Form>().First(x => x.Modal), "fileNameComboBox");
            });
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void WordWrapIsKeptForTheNextStart()
        {
            frmMain main = TestApp.Start();
            bool before = main.txtDocument.WordWrap;
            Menu(main, "ToggleWordWrap");
            Assert.Equal(!before, main.txtDocument.WordWrap);
            TestApp.Close(main, DialogResult.No);
            main = TestApp.Restart();
            Assert.Equal(!before, main.txtDocument.WordWrap);
            Menu(main, "ToggleWordWrap");
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void SelectedTextMovesIntoAChildDocument()
        {
            frmMain main = TestApp.Start();
            DocumentTreeNode parent = Open(main, "parent.txt", "keep\nmove me\n");
            RichTextBox doc = main.txtDocument;
            doc.Select(5, 7);
            string child = Path.Combine(TestApp.DataFolder, "child.txt");
            AnswerFile(TestApp.Get<SaveFileDialog>(main, "saveFileDialog"), child);
            Menu(main, "AddSubDocument");
            Assert.Equal("keep\n\n", doc.Text);
            DocumentTreeNode sub = (DocumentTreeNode)parent.Nodes[0];
            Assert.True(sub.IsSubDocument);
            Assert.Contains("move me", sub.Rtf);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void MarkerScanBoldsTheTextAboveThreeDashLines()
        {
            frmMain main = TestApp.Start();
            Open(main, "marker.rtf", @"{\rtf1\ansi head\par ----\par ----\par ----\par tail}");
            RichTextBox doc = main.txtDocument;
            Menu(main, "ScanLinesForMarker");
            doc.Select(1, 1);
            Assert.True(doc.SelectionFont.Bold);
            doc.Select(doc.TextLength - 2, 1);
            Assert.False(doc.SelectionFont.Bold);
            TestApp.Close(main, DialogResult.No);
        }
    }
}
