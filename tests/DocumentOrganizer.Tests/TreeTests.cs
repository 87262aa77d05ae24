using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DocumentOrganizer.Tests
{
    public class TreeTests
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

        static void AnswerFolder(FolderBrowserDialog dialog, string path)
        {
            TestApp.OnDialog<Form>(f =>
            {
                typeof(FolderBrowserDialog).GetField("selectedPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, path);
                f.DialogResult = DialogResult.OK;
            });
        }

        static void AnswerName(string name, DialogResult result = DialogResult.OK)
        {
            TestApp.OnDialog<frmEditName>(f => { f.txtName.Text = name; f.DialogResult = result; });
        }

        static void AnswerMessage(DialogResult result)
        {
            TestApp.OnDialog<Form>(f => f.DialogResult = result);
        }

        // Mono's WebBrowser never completes a page here, so the window waits in its loop until
        // another node is selected; this selects the root once the browser shows.
        static void LeaveWebView(frmMain main)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                if (!TestApp.Get<Control>(main, "webBrowser").Visible) return;
                timer.Stop();
                timer.Dispose();
                main.tvDocuments.SelectedNode = TestApp.Root(main);
            };
            timer.Start();
        }

        static string Write(string name, string text)
        {
            Directory.CreateDirectory(TestApp.DataFolder);
            string path = Path.Combine(TestApp.DataFolder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        static OpenFileDialog OpenDialog(frmMain main) { return TestApp.Get<OpenFileDialog>(main, "openDocumentDialog"); }
        static SaveFileDialog SaveDialog(frmMain main) { return TestApp.Get<SaveFileDialog>(main, "saveFileDialog"); }
        static FolderBrowserDialog FolderDialog(frmMain main) { return TestApp.Get<FolderBrowserDialog>(main, "openFolderDialog"); }

        static DocumentTreeNode Node(frmMain main, params int[] path)
        {
            TreeNode node = TestApp.Root(main);
            foreach (int i in path) node = node.Nodes[i];
            return (DocumentTreeNode)node;
        }

        static void Click(frmMain main, TreeNode node)
        {
            TestApp.Call(main, "OnDocumentNodeClick", main.tvDocuments, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        static DocumentTreeNode Link(frmMain main, string handler, FileDialog dialog, string path)
        {
            AnswerFile(dialog, path);
            TestApp.Call(main, handler, null, EventArgs.Empty);
            return (DocumentTreeNode)main.tvDocuments.SelectedNode;
        }

        [Fact]
        public void ClickingANodeOpensItInItsPanel()
        {
            frmMain main = TestApp.Start();
            DocumentTreeNode text = Link(main, "AddDocument", OpenDialog(main), Write("note.txt", "plain words"));
            DocumentTreeNode rich = Link(main, "AddDocument", OpenDialog(main), Write("letter.rtf", @"{\rtf1\ansi rich words}"));
            string picture = Path.Combine(TestApp.DataFolder, "photo.png");
            using (Bitmap bitmap = new Bitmap(8, 8)) bitmap.Save(picture);
            DocumentTreeNode image = Link(main, "AddFileNodeFromDialog", OpenDialog(main), picture);
            DocumentTreeNode calendar = Link(main, "AddDocument", OpenDialog(main), Write("plan.acal.xml", ""));
            LeaveWebView(main);
            DocumentTreeNode page = Link(main, "AddDocument", OpenDialog(main), Write("page.html", "<html></html>"));

            Click(main, text);
            Assert.True(main.txtDocument.Visible);
            Assert.Equal("plain words", main.txtDocument.Text);
            Click(main, rich);
            Assert.Equal("rich words", main.txtDocument.Text.Trim());
            Click(main, TestApp.Root(main));
            Assert.True(main.txtDocument.Visible);
            Click(main, image);
            Assert.True(main.PicBox.Visible);
            Assert.False(main.txtDocument.Visible);
            Click(main, calendar);
            Assert.True(main.ActivityCalendarPanel.Visible);
            LeaveWebView(main);
            Click(main, page);
            Assert.True(page.IsWebpage);
            Assert.Same(TestApp.Root(main), main.tvDocuments.SelectedNode);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void NewDocumentIsAnEmptyFileUnderTheSelection()
        {
            frmMain main = TestApp.Start();
            AnswerName("Letters");
            main.ctiFolderAdd_Click(null, null);
            main.tvDocuments.SelectedNode = Node(main, 0);
            string first = Path.Combine(TestApp.DataFolder, "first.rtf");
            AnswerFile(SaveDialog(main), first);
            main.ctiAddDocument_Click(null, null);
            // with a document selected, the next one becomes its sibling
            string second = Path.Combine(TestApp.DataFolder, "second.rtf");
            AnswerFile(SaveDialog(main), second);
            main.ctiAddDocument_Click(null, null);

            Assert.Equal(new[] { "first", "second" }, Node(main, 0).Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(0, new FileInfo(first).Length);
            Assert.True(File.Exists(second));
            Assert.Equal("second.rtf", Node(main, 0, 1).Filepath);
            Assert.Same(Node(main, 0, 1), main.tvDocuments.SelectedNode);
            Assert.True(main.txtDocument.Visible);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void LinkedFilesTakeTheirKindFromTheExtension()
        {
            frmMain main = TestApp.Start();
            DocumentTreeNode text = Link(main, "AddDocument", OpenDialog(main), Write("a.txt", "a"));
            DocumentTreeNode word = Link(main, "AddDocument", OpenDialog(main), Write("b.docx", ""));
            DocumentTreeNode notes = Link(main, "AddDocument", OpenDialog(main), Write("c.ncal.xml", ""));
            LeaveWebView(main);
            DocumentTreeNode pdf = Link(main, "AddDocument", OpenDialog(main), Write("d.pdf", ""));
            LeaveWebView(main);
            DocumentTreeNode other = Link(main, "AddDocument", OpenDialog(main), Write("e.zip", ""));
            main.tvDocuments.SelectedNode = text;
            DocumentTreeNode wordLink = Link(main, "OpenDocumentClick", OpenDialog(main), Path.Combine(TestApp.DataFolder, "b.docx"));
            DocumentTreeNode textLink = Link(main, "OpenDocumentClick", OpenDialog(main), Path.Combine(TestApp.DataFolder, "a.txt"));

            Assert.Equal(7, TestApp.Root(main).Nodes.Count);
            Assert.True(text.IsDocument && !text.IsWebpage && !text.IsGeneric);
            Assert.True(word.IsMicrosoftWordDocument);
            Assert.True(notes.IsNoteCalendar);
            Assert.True(pdf.IsPdfDocument);
            Assert.True(other.IsGeneric);
            Assert.True(wordLink.IsMicrosoftWordDocument);
            Assert.Equal("a.txt", textLink.Filepath);
            Assert.False(textLink.IsMicrosoftWordDocument);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void SubDocumentsGoUnderTheSelectedDocument()
        {
            frmMain main = TestApp.Start();
            DocumentTreeNode parent = Link(main, "AddDocument", OpenDialog(main), Write("parent.txt", "p"));
            string fresh = Path.Combine(TestApp.DataFolder, "part.rtf");
            AnswerFile(SaveDialog(main), fresh);
            TestApp.Call(main, "AddSubDocument2", null, EventArgs.Empty);
            main.tvDocuments.SelectedNode = parent;
            AnswerFile(OpenDialog(main), Write("old.txt", "old words"));
            TestApp.Call(main, "OnAddSubDocumentClick", null, EventArgs.Empty);

            Assert.Equal(new[] { "part", "old" }, parent.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.True(File.Exists(fresh));
            Assert.True(((DocumentTreeNode)parent.Nodes[0]).IsSubDocument);
            Assert.True(((DocumentTreeNode)parent.Nodes[1]).IsSubDocument);
            Assert.Equal("old words", main.txtDocument.Text);
            // the sub-document items of the document menu are off on a sub-document
            TestApp.Call(main, "UpdateSubDocumentMenus", null, new System.ComponentModel.CancelEventArgs());
            Assert.False(TestApp.Get<ToolStripMenuItem>(main, "ctiAddNotepad1").Enabled);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void AddFolderAsksItsNameAndACancelAddsNothing()
        {
            frmMain main = TestApp.Start();
            AnswerName("Work");
            TestApp.Call(main, "ctiFolderAdd_Click", null, EventArgs.Empty);
            AnswerName("Home");
            TestApp.Get<Button>(TestApp.Get<ucZendaTraView>(main, "documentTree"), "btnFolderAdd").PerformClick();
            Application.DoEvents();
            AnswerName("Never", DialogResult.Cancel);
            TestApp.Call(main, "ctiFolderAdd_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "Work", "Home" }, TestApp.Root(main).Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.True(Node(main, 1).IsFolder);
            Assert.Same(TestApp.Root(main), main.tvDocuments.SelectedNode);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void LinksImagesAndWebPagesAreAdded()
        {
            frmMain main = TestApp.Start();
            DocumentTreeNode fileLink = Link(main, "AddFileLink", OpenDialog(main), Write("sub/linked.bin", "data"));
            main.tvDocuments.SelectedNode = TestApp.Root(main);
            AnswerFolder(FolderDialog(main), Path.Combine(TestApp.DataFolder, "sub"));
            TestApp.Call(main, "AddFolderLink", null, EventArgs.Empty);
            DocumentTreeNode folderLink = (DocumentTreeNode)main.tvDocuments.SelectedNode;
            string picture = Path.Combine(TestApp.DataFolder, "photo.png");
            using (Bitmap bitmap = new Bitmap(8, 8)) bitmap.Save(picture);
            DocumentTreeNode image = Link(main, "AddFileNodeFromDialog", OpenDialog(main), picture);
            LeaveWebView(main);
            TestApp.OnDialog<frmWebsite>(f => { f.txtName.Text = "http://example.org/"; f.DialogResult = DialogResult.OK; });
            TestApp.Call(main, "OnNewWebpageClick", null, EventArgs.Empty);
            // a picked file that is no image is told and kept as another file
            AnswerFile(OpenDialog(main), Write("list.csv", "1,2"));
            AnswerMessage(DialogResult.OK);
            TestApp.Call(main, "AddFileNodeFromDialog", null, EventArgs.Empty);

            Assert.True(fileLink.IsFileLink);
            Assert.Equal("linked.bin", fileLink.Text);
            Assert.Equal(Path.Combine("sub", "linked.bin"), fileLink.Filepath);
            Assert.True(folderLink.IsFolderLink);
            Assert.Equal("sub", folderLink.Text);
            Assert.True(image.IsImage);
            DocumentTreeNode page = Node(main, 3);
            Assert.True(page.IsWebpage);
            Assert.Equal("http://example.org/", page.FullFilepath);
            Assert.True(Node(main, 4).IsGeneric);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void ImportingAFolderMirrorsItsDocuments()
        {
            frmMain main = TestApp.Start();
            string source = Path.Combine(TestApp.Profile, "source");
            Directory.CreateDirectory(Path.Combine(source, "empty"));
            Directory.CreateDirectory(Path.Combine(source, "deep", "deeper"));
            File.WriteAllText(Path.Combine(source, "top.txt"), "t");
            File.WriteAllText(Path.Combine(source, "deep", "deeper", "low.rtf"), "l");
            File.WriteAllText(Path.Combine(source, "deep", "skip.exe"), "x");
            AnswerFolder(FolderDialog(main), source);
            AnswerName("Imported");
            TestApp.Call(main, "OnImportFolderClick", null, EventArgs.Empty);

            DocumentTreeNode imported = Node(main, 0);
            Assert.Equal("Imported", imported.Text);
            Assert.Equal(new[] { "deep", "top" }, imported.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
            DocumentTreeNode deep = (DocumentTreeNode)imported.Nodes.Cast<TreeNode>().First(n => n.Text == "deep");
            Assert.Equal("deeper", deep.Nodes.Cast<TreeNode>().Single().Text);
            Assert.Equal("low", deep.Nodes[0].Nodes[0].Text);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void DroppedFilesAreImportedAndDraggedNodesMove()
        {
            frmMain main = TestApp.Start();
            AnswerName("Target");
            main.ctiFolderAdd_Click(null, null);
            AnswerName("Other");
            main.ctiFolderAdd_Click(null, null);
            main.Activate();
            DocumentTreeNode target = Node(main, 0);
            Cursor.Position = main.tvDocuments.PointToScreen(new Point(target.Bounds.X + 2, target.Bounds.Y + 2));
            DataObject files = new DataObject(DataFormats.FileDrop, new[] { Write("dropped.txt", "d") });
            TestApp.Call(main, "OnTreeViewDragDrop", main.tvDocuments, new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy));

            Assert.Equal("dropped", target.Nodes.Cast<TreeNode>().Single().Text);
            // a node dragged onto a folder moves to its top
            typeof(frmMain).GetField("dragSourceNode", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, Node(main, 1));
            DataObject own = new DataObject(Node(main, 1));
            TestApp.Call(main, "OnTreeViewDragDrop", main.tvDocuments, new DragEventArgs(own, 0, 0, 0, DragDropEffects.All, DragDropEffects.Move));

            Assert.Equal(new[] { "Other", "dropped" }, target.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Single(TestApp.Root(main).Nodes);
            TestApp.Close(main, DialogResult.No);
        }
    }
}
