/*
 * Tests of the main form's RichTextBox editor: editing and saving, clipboard and line commands,
 * formatting and the boxes that follow the caret, fonts, colours, find and replace, go-to-line,
 * printing, word wrap, moving text into a child document and the marker scan. Each test starts the
 * program, links a file into the tree through the Add Document dialog, and then clicks menu items
 * and checkboxes through TestApp. Dialogs are answered from outside, either with TestApp.OnDialog
 * handlers registered before the click that opens them, which reach the dialogs' private controls,
 * or with a timer for message boxes. Most tests end by passing DialogResult.No to TestApp.Close.
 */
using System;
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
            // The handler must be registered before the click that shows the dialog, since that
            // click returns only after the dialog closes.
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
            // The file is written first and the dialog answered before the click; after it, the
            // selected node is the one just added.
            AnswerFile(TestApp.Get<OpenFileDialog>(main, "openDocumentDialog"), Write(name, text));
            TestApp.Click(main, "ctiAddFile");
            return (DocumentTreeNode)main.tvDocuments.SelectedNode;
        }

        static void Click(frmMain main, TreeNode node)
        {
            // The form's node click handler is called directly with a single left click on the
            // node.
            TestApp.Call(main, "OnDocumentNodeClick", main.tvDocuments, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        // Types at the caret, as the keyboard does.
        static void Type(frmMain main, string text)
        {
            main.txtDocument.Focus();
            // SelectedText replaces the selection, or inserts at the caret when nothing is
            // selected.
            main.txtDocument.SelectedText = text;
            // DoEvents lets the editor's handlers run before the test checks state such as
            // IsDirty.
            Application.DoEvents();
        }

        // Picks a size in the next font dialog's size list and presses OK.
        static void AnswerFontSize(string size)
        {
            TestApp.OnDialog<Form>(f =>
            {
                // The dialog's form keeps its FontDialog in a field named owner. First throws if
                // the list has no such size.
                FontDialog dialog = TestApp.Get<FontDialog>(f, "owner");
                ListBox sizes = TestApp.Get<ListBox>(dialog, "fontsizeListBox");
                sizes.SelectedItem = sizes.Items.Cast<object>().First(i => i.ToString() == size);
                TestApp.Get<Button>(dialog, "okButton").PerformClick();
            });
        }

        // Picks a colour in the next colour dialog and presses OK.
        static void AnswerColor(Color color)
        {
            TestApp.OnDialog<Form>(f =>
            {
                ColorDialog dialog = TestApp.Get<ColorDialog>(f, "owner");
                // Setting the panel's colour chooses it, as a pick in the grid would before OK.
                TestApp.Get<Panel>(dialog, "selectedColorPanel").BackColor = color;
                TestApp.Get<Button>(dialog, "okButton").PerformClick();
            });
        }

        // Answers the next message box (and no other modal window) with OK.
        static void AnswerMessageBox()
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Only a modal form of type MessageBoxForm matches, so the other dialogs the tests
                // open are left alone.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                // The timer is stopped before the answer, so only one box is answered and a later
                // tick cannot reach it again.
                timer.Stop();
                timer.Dispose();
                box.DialogResult = DialogResult.OK;
            };
            timer.Start();
        }

        /// <summary>
        /// The search is depth first in Controls order, testing each control before its children,
        /// and returns null when nothing matches.
        /// </summary>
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
            // A file that has just been opened is not dirty.
            Assert.False(note.IsDirty);
            main.txtDocument.Select(main.txtDocument.TextLength, 0);
            Type(main, " and more");
            Assert.True(note.IsDirty);

            Click(main, TestApp.Root(main));
            // Moving to the root and back must keep the unsaved edit in the editor.
            Click(main, note);
            Assert.Equal("first line and more", main.txtDocument.Text);
            Type(main, "!");
            TestApp.Click(main, "ctiDocSave");
            // ctiDocSave writes the editor's plain text into the .txt file and clears the dirty
            // mark.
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
            TestApp.Click(main, "ctiUndo");
            // The undo removes only the typed text; the RTF paragraphs read as lines split by \n.
            Assert.Equal("one\ntwo\nthree", doc.Text);
            // Offset 5 is inside "two", since "one\n" takes 0 to 3; with nothing selected, copy
            // takes the whole line with its newline.
            doc.Select(5, 0);
            TestApp.Click(main, "ctiCopy");
            Assert.Equal("two\n", Clipboard.GetText());
            // Offset 1 is inside "one", so cut takes "one\n".
            doc.Select(1, 0);
            TestApp.Click(main, "ctiCut");
            Assert.Equal("two\nthree", doc.Text);
            doc.Select(doc.TextLength, 0);
            TestApp.Click(main, "ctiPaste");
            // Paste at the end appends "one\n" straight after "three", with no newline between
            // them.
            Assert.Equal("two\nthreeone\n", doc.Text);
            doc.Select(0, 0);
            // Delete with nothing selected removes one character, the t at offset 0.
            TestApp.Click(main, "ctiDelete");
            Assert.Equal("wo\nthreeone\n", doc.Text);
            doc.Select(1, 0);
            // Offset 1 is inside "wo\n", so the whole first line goes.
            TestApp.Click(main, "ctiDeleteLine");
            Assert.Equal("threeone\n", doc.Text);
            TestApp.Click(main, "ctiSelectAll");
            Assert.Equal("threeone\n", doc.SelectedText);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void StyleBoxesFormatTheLineAndFollowTheCaret()
        {
            frmMain main = TestApp.Start();
            Open(main, "styles.rtf", @"{\rtf1\ansi plain\par other}");
            RichTextBox doc = main.txtDocument;
            // Offset 8 is inside "other", which starts at 6, so the formats below apply to that
            // whole line.
            doc.Select(8, 0);
            TestApp.Click(main, "ctiBold");
            TestApp.Click(main, "ctiItalic");
            TestApp.Click(main, "ctiUnderline");
            TestApp.Click(main, "ctiStrikethrough");
            doc.Select(6, 1);
            // The line's first character carries all four styles although the caret was at 8 with
            // nothing selected.
            Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout, doc.SelectionFont.Style);
            doc.Select(2, 1);
            Assert.Equal(FontStyle.Regular, doc.SelectionFont.Style);
            doc.Select(2, 0);
            // The bold box follows the caret: clear on the first line, checked on the second.
            Assert.False(TestApp.Get<CheckBox>(main, "chkBold").Checked);
            doc.Select(8, 0);
            Assert.True(TestApp.Get<CheckBox>(main, "chkBold").Checked);
            Assert.True(TestApp.Get<CheckBox>(main, "chkItalic").Checked);

            TestApp.Click(main, "ctiAlignCenter");
            Assert.Equal(HorizontalAlignment.Center, doc.SelectionAlignment);
            // Choosing right alignment clears the centre box, so only one alignment box is checked
            // at a time.
            TestApp.Click(main, "chkAlignRight");
            Assert.Equal(HorizontalAlignment.Right, doc.SelectionAlignment);
            Assert.False(TestApp.Get<CheckBox>(main, "chkAlignCenter").Checked);
            doc.Select(2, 0);
            Assert.True(TestApp.Get<CheckBox>(main, "chkAlignLeft").Checked);
            // the strikethrough box follows the caret too: bold on the plain line is bold only
            TestApp.Click(main, "ctiBold");
            doc.Select(2, 1);
            Assert.Equal(FontStyle.Bold, doc.SelectionFont.Style);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void FontDialogsSetTheSelectionAndTheDefaultFont()
        {
            frmMain main = TestApp.Start();
            Open(main, "fonts.rtf", @"{\rtf1\ansi some words}");
            main.txtDocument.Select(0, 4);
            // The size applies to the selected "some" only; offset 6, inside "words", keeps its
            // size.
            AnswerFontSize("20");
            TestApp.Click(main, "ctiFont");
            Assert.Equal(20f, main.txtDocument.SelectionFont.Size);
            main.txtDocument.Select(6, 1);
            Assert.NotEqual(20f, main.txtDocument.SelectionFont.Size);

            AnswerFontSize("16");
            // ctiReferencedDocuments sets the editor's own Font, and that size stays after moving
            // to another node.
            TestApp.Click(main, "ctiReferencedDocuments");
            Assert.Equal(16f, main.txtDocument.Font.Size);
            Click(main, TestApp.Root(main));
            Assert.Equal(16f, main.txtDocument.Font.Size);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void ColoursAndLineHighlights()
        {
            frmMain main = TestApp.Start();
            Open(main, "colours.rtf", @"{\rtf1\ansi red\par back}");
            RichTextBox doc = main.txtDocument;
            doc.Select(0, 3);
            AnswerColor(Color.FromArgb(0, 128, 0));
            TestApp.Click(main, "ctiColor");
            // Colours are compared by ToArgb because Color equality also compares how the colour
            // was made, not just its value.
            Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), doc.SelectionColor.ToArgb());

            doc.Select(5, 0);
            // With nothing selected, ctiHighlight gives the caret's line the last chosen text
            // colour, so "back" turns green.
            TestApp.Click(main, "ctiHighlight");
            doc.Select(5, 1);
            Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), doc.SelectionColor.ToArgb());
            doc.Select(5, 0);
            TestApp.Click(main, "ctiHighlightLine");
            doc.Select(5, 1);
            Assert.Equal(Properties.Settings.Default.LastHighlightBackColor.ToArgb(), doc.SelectionBackColor.ToArgb());
            doc.Select(5, 0);
            // A second ctiHighlightLine on the same line sets its background back to white.
            TestApp.Click(main, "ctiHighlightLine");
            doc.Select(5, 1);
            Assert.Equal(Color.White.ToArgb(), doc.SelectionBackColor.ToArgb());

            doc.Select(0, 3);
            // The swatch at index 17 of the chooser's panel is clicked, which the asserts expect
            // to give red.
            TestApp.OnDialog<frmColorChooser>(f => TestApp.Call(Find<FlowLayoutPanel>(f).Controls[17], "OnClick", EventArgs.Empty));
            TestApp.Click(main, "ctiHighlightColor");
            Assert.Equal(Color.Red.ToArgb(), doc.SelectionBackColor.ToArgb());
            // The chosen colour is also kept in LastHighlightBackColor.
            Assert.Equal(Color.Red.ToArgb(), Properties.Settings.Default.LastHighlightBackColor.ToArgb());

            // With the chooser left open by the colour button, the menu shows it modal.
            doc.Focus();
            TestApp.Click(main, "btnColor");
            // btnColor shows the chooser without blocking, so it is still open when the menu item
            // runs.
            Assert.True(frmColorChooser.Instance.Visible);
            doc.Select(4, 4);
            TestApp.OnDialog<frmColorChooser>(f => TestApp.Call(Find<FlowLayoutPanel>(f).Controls[17], "OnClick", EventArgs.Empty));
            TestApp.Click(main, "ctiHighlightColor");
            Assert.Equal(Color.Red.ToArgb(), doc.SelectionBackColor.ToArgb());
            // After the pick from the menu, the chooser is hidden.
            Assert.False(frmColorChooser.Instance.Visible);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void FindReplaceAndTheFindBox()
        {
            frmMain main = TestApp.Start();
            Open(main, "find.rtf", @"{\rtf1\ansi cat dog cat}");
            RichTextBox doc = main.txtDocument;
            doc.Select(0, 0);
            TestApp.Click(main, "ctiFind");
            frmFind find = frmFind.Instance;
            TestApp.Get<TextBox>(find, "txtFind").Text = "cat";
            TestApp.Get<Button>(find, "btnFindNext").PerformClick();
            // The search starts at the caret, so the first "cat" is found at 0 and the next one at
            // 8.
            Assert.Equal(0, doc.SelectionStart);
            TestApp.Get<Button>(find, "btnFindNext").PerformClick();
            Assert.Equal(8, doc.SelectionStart);
            Assert.Equal(3, doc.SelectionLength);
            TestApp.Get<TextBox>(find, "txtFind").Text = "cow";
            AnswerMessageBox();
            TestApp.Get<Button>(find, "btnFindNext").PerformClick();
            // When "cow" is not found, the message box is answered and the selection stays on the
            // last match.
            Assert.Equal(8, doc.SelectionStart);
            find.Close();

            TestApp.Click(main, "ctiReplace");
            frmFind replace = frmFind.Instance;
            TestApp.Get<TextBox>(replace, "txtFind").Text = "cat";
            TestApp.Get<TextBox>(replace, "txtReplace").Text = "cats";
            TestApp.Get<Button>(replace, "btnReplaceAll").PerformClick();
            Assert.Equal("cats dog cats", doc.Text);
            replace.Close();

            doc.Select(0, 0);
            main.txtFind.Text = "dog";
            // Character 13 is Enter, which searches for the find box's text from the caret: "dog"
            // at 5.
            TestApp.Call(main.txtFind, "OnKeyPress", new KeyPressEventArgs((char)13));
            Assert.Equal(5, doc.SelectionStart);
            Assert.Equal(3, doc.SelectionLength);
            // a click into the find box selects what it holds
            main.txtFind.Select(0, 0);
            TestApp.Call(main.txtFind, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            // A click at 2,2 selects all three characters of "dog".
            Assert.Equal(3, main.txtFind.SelectionLength);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void GoToLineMovesTheCaretAndRefusesALinePastTheEnd()
        {
            frmMain main = TestApp.Start();
            Open(main, "goto.rtf", @"{\rtf1\ansi one\par two\par three}");
            RichTextBox doc = main.txtDocument;
            doc.Select(0, 0);
            bool refused = false;
            TestApp.OnDialog<frmGoToLine>(f =>
            {
                f.nudLine.Value = 9;
                AnswerMessageBox();
                TestApp.Get<Button>(f, "btnGoTo").PerformClick();
                // A line past the end shows a message and leaves DialogResult None, so the dialog
                // stays open.
                refused = f.DialogResult == DialogResult.None;
                f.nudLine.Value = 3;
                f.nudColumn.Value = 2;
                TestApp.Get<Button>(f, "btnGoTo").PerformClick();
                // If the dialog did not close itself, Cancel closes it so the ctiGoTo click
                // returns.
                if (f.DialogResult == DialogResult.None) f.DialogResult = DialogResult.Cancel;
            });
            TestApp.Click(main, "ctiGoTo");
            Assert.True(refused);
            Assert.Equal(9, doc.SelectionStart);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void PrintWritesThePagesAndPreviewShowsThem()
        {
            frmMain main = TestApp.Start();
            Open(main, "print.rtf", @"{\rtf1\ansi printed words}");
            string output = Path.Combine(TestApp.DataFolder, "printout");
            TestApp.OnDialog<Form>(f =>
            {
                FileDialog dialog = TestApp.Get<FileDialog>(f, "owner");
                // The print goes to a file; the .png name makes a page image named from output.
                TestApp.Get<ComboBox>(dialog, "fileNameComboBox").Text = output + ".png";
                TestApp.Get<Button>(dialog, "openSaveButton").PerformClick();
            });
            TestApp.Click(main, "ctiPrint");
            using (Bitmap page = new Bitmap(output + ".png"))
            {
                // Some pixel in rows 100 to 119 and columns 100 to 399 is not white, so the
                // printed text was drawn.
                Assert.Contains(Enumerable.Range(100, 20), y => Enumerable.Range(100, 300).Any(x => page.GetPixel(x, y).ToArgb() != Color.White.ToArgb()));
            }
            // A second page would be written as output-2.png; this short text gives one page.
            Assert.False(File.Exists(output + "-2.png"));

            main.txtDocument.Text = string.Concat(Enumerable.Repeat("line\n", 120));
            int pages = 0;
            // The preview counts the children of its first control as its pages and is then
            // closed.
            TestApp.OnDialog<Form>(f => { pages = f.Controls[0].Controls.Count; f.Close(); });
            TestApp.Click(main, "ctiPrint1");
            Assert.True(pages > 1);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void WordWrapIsKeptForTheNextStart()
        {
            frmMain main = TestApp.Start();
            bool before = main.txtDocument.WordWrap;
            TestApp.Click(main, "wordWrapMenuItem");
            Assert.Equal(!before, main.txtDocument.WordWrap);
            TestApp.Close(main, DialogResult.No);
            main = TestApp.Restart();
            Assert.Equal(!before, main.txtDocument.WordWrap);
            // The toggle is undone so that later tests start with the same word wrap.
            TestApp.Click(main, "wordWrapMenuItem");
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void SelectedTextMovesIntoAChildDocument()
        {
            frmMain main = TestApp.Start();
            DocumentTreeNode parent = Open(main, "parent.txt", "keep\nmove me\nstamp me\n");
            RichTextBox doc = main.txtDocument;
            // Offset 5 starts the second line, and 7 characters take "move me".
            doc.Select(5, 7);
            AnswerFile(TestApp.Get<SaveFileDialog>(main, "saveFileDialog"), Path.Combine(TestApp.DataFolder, "child.txt"));
            TestApp.Click(main, "ctiNewSubDocument");
            DocumentTreeNode child = (DocumentTreeNode)parent.Nodes[0];
            Assert.True(child.IsSubDocument);
            Assert.Contains("move me", child.Rtf);
            Assert.DoesNotContain("move me", doc.Text);

            ContextMenuStrip menu = TestApp.Get<ContextMenuStrip>(main, "cmText");
            // The context menu is shown so that its append submenu is filled before its items are
            // counted.
            menu.Show(Point.Empty);
            ToolStripMenuItem append = TestApp.Get<ToolStripMenuItem>(main, "ctiAppendSubDocument");
            Assert.Equal(3, append.DropDownItems.Count);
            doc.Select(doc.Text.IndexOf("stamp me"), 8);
            // The third item appends the selection to the child, whose RTF then also holds s16480.
            append.DropDownItems[2].PerformClick();
            menu.Close();
            Assert.Contains("stamp me", child.Rtf);
            Assert.Contains("s16480", child.Rtf);
            // Each moved text leaves its newline, so three newlines remain after "keep".
            Assert.Equal("keep\n\n\n", doc.Text);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void BundledPageLoadsAndTheMarkerScanBoldsTheTextAboveThreeDashLines()
        {
            frmMain main = TestApp.Start();
            Open(main, "marker.rtf", "");
            // the button is hidden, so its click is raised
            TestApp.Call(TestApp.Get<Button>(main, "BtnTxtRead"), "OnClick", EventArgs.Empty);
            // BtnTxtRead loads the page into the editor, and its text is s15435.
            Assert.Equal("s15435", main.txtDocument.Text.Trim());
            main.txtDocument.Rtf = @"{\rtf1\ansi head\par ----\par ----\par ----\par tail}";
            RichTextBox doc = main.txtDocument;
            TestApp.Click(main, "ctiResetProperties");
            doc.Select(1, 1);
            Assert.True(doc.SelectionFont.Bold);
            // Offset TextLength − 2 is inside "tail", below the dash lines, which stays regular.
            doc.Select(doc.TextLength - 2, 1);
            Assert.False(doc.SelectionFont.Bold);
            TestApp.Close(main, DialogResult.No);
        }
    }
}
