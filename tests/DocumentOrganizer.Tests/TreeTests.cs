/*
 * Drives the main window through the tree's commands the way a user would, then checks the nodes,
 * files and panels that result. Each test begins with Start, which empties and selects the root,
 * and keeps its files in a folder of its own under the data folder. A modal dialog blocks the
 * click that opens it, so every answer is queued through TestApp.OnDialog before that click.
 * Answerers that match any Form must be queued only when the next dialog is the one they are meant
 * for. Link wraps answering a file dialog, clicking an item and returning the one node the click
 * added.
 */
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
    /// <summary>
    /// All tests share one profile and data folder and run one at a time, as TestApp turns off
    /// parallel runs; xUnit makes a new instance for each test, so each test gets a fresh dir.
    /// </summary>
    public class TreeTests
    {
        // Answers the next file dialog with a path typed into its name box, as a user does. Mono's
        // dialog fills its file view on a thread of its own; closing it before that is done hangs.
        static void AnswerFile(FileDialog dialog, string path, Action then = null)
        {
            // OnDialog<Form> takes the first modal form other than frmMain, whatever its type,
            // while the dialog's controls are read from the FileDialog object itself by field
            // name.
            TestApp.OnDialog<Form>(f =>
            {
                // This is a fixed wait, not a signal from the dialog; DoEvents then runs the
                // messages queued during the pause before the name box is touched.
                System.Threading.Thread.Sleep(300);
                Application.DoEvents();
                // Typing the full path and pressing the open or save button lets the dialog set
                // its file name as it does for a user, instead of the test writing the property.
                TestApp.Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                TestApp.Get<Button>(dialog, "openSaveButton").PerformClick();
                // then runs in the same tick, right after the press, so it can queue the answer to
                // a dialog that only opens once this one has closed.
                if (then != null) then();
            });
        }

        static void AnswerFolder(FolderBrowserDialog dialog, string path)
        {
            TestApp.OnDialog<Form>(f =>
            {
                // The folder dialog gets no typed answer here: its private selectedPath field is
                // set by reflection and the form is closed with OK, and the window reads that
                // path.
                typeof(FolderBrowserDialog).GetField("selectedPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, path);
                f.DialogResult = DialogResult.OK;
            });
        }

        static void AnswerName(string name, DialogResult result = DialogResult.OK)
        {
            // Only frmEditName is matched, so a message box that opens first is not taken for the
            // name dialog; a Cancel result lets tests check that nothing was added or renamed.
            TestApp.OnDialog<frmEditName>(f => { f.txtName.Text = name; f.DialogResult = result; });
        }

        static void AnswerMessage(DialogResult result)
        {
            // This matches any modal form except frmMain, so it must be queued only when the next
            // dialog to open is the message box; queued earlier, it would answer a file or name
            // dialog instead.
            TestApp.OnDialog<Form>(f => f.DialogResult = result);
        }

        // Mono's WebBrowser never completes a page here, so the window waits in its loop until
        // another node is selected; this selects the root once the browser shows.
        static void LeaveWebView(frmMain main)
        {
            // A Windows Forms timer ticks on the UI thread only while messages are pumped, so it
            // can act from inside the window's wait for the page.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Nothing is done until the browser shows, so a call made before the web node is
                // opened waits for it rather than selecting the root too early.
                if (!TestApp.Get<Control>(main, "webBrowser").Visible) return;
                timer.Stop();
                timer.Dispose();
                // Selecting another node ends the wait and leaves the root selected, which is why
                // a test that clicks a web page afterwards finds the root as the selection.
                main.tvDocuments.SelectedNode = TestApp.Root(main);
            };
            timer.Start();
        }

        // The data folder outlives a test, so each test keeps its files in a folder of its own.
        string dir;

        /// <summary>
        /// Created on first use as tree- plus a GUID in N format (32 hex digits without dashes), so
        /// two tests never write to the same folder.
        /// </summary>
        string Dir
        {
            get
            {
                if (dir == null) dir = Directory.CreateDirectory(Path.Combine(TestApp.DataFolder, "tree-" + Guid.NewGuid().ToString("N"))).FullName;
                return dir;
            }
        }

        string Write(string name, string text)
        {
            string path = Path.Combine(Dir, name);
            // Any subfolder in the name is created first: Write("sub/linked.bin", ...) makes
            // Dir/sub before writing. The full path is returned so it can be handed to a dialog.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        // Under Mono the settings folder stays the same from one start to the next, so a start
        // may show the tree an earlier test saved: each test begins with an empty root.
        static frmMain Start()
        {
            frmMain main = TestApp.Start();
            // Only the root's children are cleared; the root itself stays at index 0, where
            // TestApp.Root looks for it.
            TestApp.Root(main).Nodes.Clear();
            // With the root selected, the add commands place new nodes directly under it.
            main.tvDocuments.SelectedNode = TestApp.Root(main);
            // DoEvents lets the selection handlers run before the test acts.
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// These are the dialog objects the window itself shows, so AnswerFile and AnswerFolder
        /// reach the same instance the window waits on.
        /// </summary>
        static OpenFileDialog OpenDialog(frmMain main) { return TestApp.Get<OpenFileDialog>(main, "openDocumentDialog"); }
        static SaveFileDialog SaveDialog(frmMain main) { return TestApp.Get<SaveFileDialog>(main, "saveFileDialog"); }
        static FolderBrowserDialog FolderDialog(frmMain main) { return TestApp.Get<FolderBrowserDialog>(main, "openFolderDialog"); }

        static DocumentTreeNode Node(frmMain main, params int[] path)
        {
            TreeNode node = TestApp.Root(main);
            // Each index picks a child of the node reached so far: Node(main, 0, 1) is the second
            // child of the root's first child, and no index gives the root.
            foreach (int i in path) node = node.Nodes[i];
            return (DocumentTreeNode)node;
        }

        // Closes the window and answers No to the save question when it comes; with nothing
        // unsaved no question comes, and no answer is left waiting for the next test's dialog.
        static void Close(frmMain main)
        {
            if (global::App.Resources.TreePersistence.HasUnsavedChanges()) TestApp.Close(main, DialogResult.No);
            else main.Close();
            // DoEvents lets the closing handlers finish before the next test's Restart disposes
            // every open form.
            Application.DoEvents();
        }

        static string WordFile(string path)
        {
            // The smallest .docx package the OpenXml library builds: a main document part holding
            // an empty body, a real file of that kind for the extension check.
            using (var doc = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                doc.AddMainDocumentPart().Document = new DocumentFormat.OpenXml.Wordprocessing.Document(new DocumentFormat.OpenXml.Wordprocessing.Body());
            }
            return path;
        }

        static void Click(frmMain main, TreeNode node)
        {
            // The window's node-click handler is called by name with a left-button single click at
            // 0,0; the node travels in the event args and is not looked up by position.
            TestApp.Call(main, "OnDocumentNodeClick", main.tvDocuments, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        static DocumentTreeNode Link(frmMain main, string item, FileDialog dialog, string path)
        {
            // Every node is captured before the click; the single node present afterwards but not
            // before is the one added, and Single fails the test if the click added none or more
            // than one.
            TreeNode[] before = All(TestApp.Root(main)).ToArray();
            AnswerFile(dialog, path);
            TestApp.Click(main, item);
            return (DocumentTreeNode)All(TestApp.Root(main)).Except(before).Single();
        }

        static System.Collections.Generic.IEnumerable<TreeNode> All(TreeNode node)
        {
            // Depth first, each node before its children in tree order, starting with the node
            // passed in.
            return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(All));
        }

        [Fact]
        public void ClickingANodeOpensItInItsPanel()
        {
            frmMain main = Start();
            DocumentTreeNode text = Link(main, "ctiAddFile", OpenDialog(main), Write("note.txt", "plain words"));
            DocumentTreeNode rich = Link(main, "ctiAddFile", OpenDialog(main), Write("letter.rtf", @"{\rtf1\ansi rich words}"));
            string picture = Path.Combine(Dir, "photo.png");
            using (Bitmap bitmap = new Bitmap(8, 8)) bitmap.Save(picture);
            // ctiLink is the item used here to add a picture; a file that is not an image picked
            // the same way is reported and kept as a generic node.
            DocumentTreeNode image = Link(main, "ctiLink", OpenDialog(main), picture);
            // An empty file with the .acal.xml ending is enough for the window to open it in
            // ActivityCalendarPanel, as checked below.
            DocumentTreeNode calendar = Link(main, "ctiAddFile", OpenDialog(main), Write("plan.acal.xml", ""));
            // Queued before page.html is added, because the page is opened when it is added and
            // the window then waits on the browser; without the timer Link would not return.
            LeaveWebView(main);
            DocumentTreeNode page = Link(main, "ctiAddFile", OpenDialog(main), Write("page.html", "<html></html>"));

            Click(main, text);
            Assert.True(main.txtDocument.Visible);
            Assert.Equal("plain words", main.txtDocument.Text.TrimEnd());
            Click(main, rich);
            // The RTF control words are read as formatting, so only the plain words are left in
            // the text box.
            Assert.Equal("rich words", main.txtDocument.Text.Trim());
            Click(main, TestApp.Root(main));
            // The root, a folder, shows its notes in the same text box that shows text documents.
            Assert.True(main.txtDocument.Visible);
            Click(main, image);
            Assert.True(main.PicBox.Visible);
            Click(main, calendar);
            Assert.True(main.ActivityCalendarPanel.Visible);
            // Clicking the page starts the browser wait again; LeaveWebView ends it by selecting
            // the root, so the selection checked afterwards is the root, not the page.
            LeaveWebView(main);
            Click(main, page);
            Assert.True(page.IsWebpage);
            Assert.Same(TestApp.Root(main), main.tvDocuments.SelectedNode);
            Close(main);
        }

        [Fact]
        public void NewDocumentIsAnEmptyFileUnderTheSelection()
        {
            frmMain main = Start();
            AnswerName("Letters");
            // ctiImportText asks a name and adds a folder with it under the selection.
            TestApp.Click(main, "ctiImportText");
            main.tvDocuments.SelectedNode = Node(main, 0);
            string first = Path.Combine(Dir, "first.rtf");
            AnswerFile(SaveDialog(main), first);
            // ctiAddDocument asks where to save through the save dialog and creates that file
            // empty, as the ReadAllText check below shows.
            TestApp.Click(main, "ctiAddDocument");
            // with a document selected, the next one becomes its sibling
            string second = Path.Combine(Dir, "second.rtf");
            AnswerFile(SaveDialog(main), second);
            TestApp.Click(main, "ctiAddDocument");

            // Node text is the file name without its extension.
            Assert.Equal(new[] { "first", "second" }, Node(main, 0).Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("", File.ReadAllText(first));
            Assert.True(File.Exists(second));
            // Filepath is kept relative to the data folder: the test folder's name joined with the
            // file name, for example tree-<32 hex digits>/second.rtf.
            Assert.Equal(Path.Combine(Path.GetFileName(Dir), "second.rtf"), Node(main, 0, 1).Filepath);
            // The new document becomes the selection and opens in the text box.
            Assert.Same(Node(main, 0, 1), main.tvDocuments.SelectedNode);
            Assert.True(main.txtDocument.Visible);
            Close(main);
        }

        [Fact]
        public void LinkedFilesTakeTheirKindFromTheExtension()
        {
            frmMain main = Start();
            DocumentTreeNode text = Link(main, "ctiAddFile", OpenDialog(main), Write("a.txt", "a"));
            DocumentTreeNode word = Link(main, "ctiAddFile", OpenDialog(main), WordFile(Path.Combine(Dir, "b.docx")));
            // An empty file ending in .ncal.xml is taken as a note calendar.
            DocumentTreeNode notes = Link(main, "ctiAddFile", OpenDialog(main), Write("c.ncal.xml", ""));
            LeaveWebView(main);
            // The pdf node is opened in the browser as well, so a second LeaveWebView is queued
            // before it is added.
            DocumentTreeNode pdf = Link(main, "ctiAddFile", OpenDialog(main), Write("d.pdf", ""));
            LeaveWebView(main);
            DocumentTreeNode other = Link(main, "ctiAddFile", OpenDialog(main), Write("e.zip", ""));
            main.tvDocuments.SelectedNode = text;
            // Although text is selected, both links land beside it under the root, as the count of
            // 7 shows: five linked files plus these two.
            DocumentTreeNode wordLink = Link(main, "ctiAddPicture", OpenDialog(main), Path.Combine(Dir, "b.docx"));
            DocumentTreeNode textLink = Link(main, "ctiAddPicture", OpenDialog(main), Path.Combine(Dir, "a.txt"));

            Assert.Equal(7, TestApp.Root(main).Nodes.Count);
            Assert.True(text.IsDocument && !text.IsWebpage && !text.IsGeneric);
            Assert.True(word.IsMicrosoftWordDocument);
            Assert.True(notes.IsNoteCalendar);
            Assert.True(pdf.IsPdfDocument);
            Assert.True(other.IsGeneric);
            Assert.True(wordLink.IsMicrosoftWordDocument);
            // The link holds the same relative path as a.txt, the existing file, rather than a
            // path of its own.
            Assert.Equal(Path.Combine(Path.GetFileName(Dir), "a.txt"), textLink.Filepath);
            Assert.False(textLink.IsMicrosoftWordDocument);
            Close(main);
        }

        [Fact]
        public void SubDocumentsGoUnderTheSelectedDocument()
        {
            frmMain main = Start();
            DocumentTreeNode parent = Link(main, "ctiAddFile", OpenDialog(main), Write("parent.txt", "p"));
            string fresh = Path.Combine(Dir, "part.rtf");
            AnswerFile(SaveDialog(main), fresh);
            // The node Link just added is still selected, so ctiAddNotepad creates part.rtf
            // through the save dialog as a sub-document of it.
            TestApp.Click(main, "ctiAddNotepad");
            // Adding the sub-document moved the selection to it, so the parent is selected again
            // before the next item.
            main.tvDocuments.SelectedNode = parent;
            AnswerFile(OpenDialog(main), Write("old.txt", "old words"));
            // ctiDownloadHTML attaches old.txt, picked in the open dialog, as a second
            // sub-document and opens it, so the text box shows its words.
            TestApp.Click(main, "ctiDownloadHTML");

            Assert.Equal(new[] { "part", "old" }, parent.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.True(File.Exists(fresh));
            Assert.True(((DocumentTreeNode)parent.Nodes[0]).IsSubDocument);
            Assert.True(((DocumentTreeNode)parent.Nodes[1]).IsSubDocument);
            Assert.Equal("old words", main.txtDocument.Text.TrimEnd());
            // the sub-document items of the document menu are off on a sub-document
            TestApp.Get<ContextMenuStrip>(main, "cmDocument").Show(Point.Empty);
            Assert.False(TestApp.Get<ToolStripMenuItem>(main, "ctiAddNotepad1").Enabled);
            TestApp.Get<ContextMenuStrip>(main, "cmDocument").Close();
            Close(main);
        }

        [Fact]
        public void AddFolderAsksItsNameAndACancelAddsNothing()
        {
            frmMain main = Start();
            AnswerName("Work");
            TestApp.Click(main, "ctiImportText");
            AnswerName("Home");
            // The tree panel's own add-folder button, reached inside the documentTree control,
            // asks a name just as ctiImportText does.
            TestApp.Get<Button>(TestApp.Get<ucZendaTraView>(main, "documentTree"), "btnFolderAdd").PerformClick();
            Application.DoEvents();
            AnswerName("Never", DialogResult.Cancel);
            // Cancel in the name dialog adds nothing, as the list of two names below shows.
            TestApp.Click(main, "ctiImportText");

            Assert.Equal(new[] { "Work", "Home" }, TestApp.Root(main).Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.True(Node(main, 1).IsFolder);
            // Adding folders leaves the root selected, so each new one lands under it.
            Assert.Same(TestApp.Root(main), main.tvDocuments.SelectedNode);
            Close(main);
        }

        [Fact]
        public void LinksImagesAndWebPagesAreAdded()
        {
            frmMain main = Start();
            // ctiFolderAdd adds a link to a file; its node keeps the whole file name, extension
            // included, unlike documents.
            DocumentTreeNode fileLink = Link(main, "ctiFolderAdd", OpenDialog(main), Write("sub/linked.bin", "data"));
            main.tvDocuments.SelectedNode = TestApp.Root(main);
            AnswerFolder(FolderDialog(main), Path.Combine(Dir, "sub"));
            TestApp.Click(main, "ctiFolderFolderLink");
            // ctiFolderFolderLink links the folder picked in the folder dialog and selects the new
            // node, which is read back here.
            DocumentTreeNode folderLink = (DocumentTreeNode)main.tvDocuments.SelectedNode;
            string picture = Path.Combine(Dir, "photo.png");
            using (Bitmap bitmap = new Bitmap(8, 8)) bitmap.Save(picture);
            DocumentTreeNode image = Link(main, "ctiLink", OpenDialog(main), picture);
            LeaveWebView(main);
            TestApp.OnDialog<frmWebsite>(f => { f.txtName.Text = "http://example.org/"; f.DialogResult = DialogResult.OK; });
            // ctiLink1 asks an address in frmWebsite; the node keeps the address as its full path.
            TestApp.Click(main, "ctiLink1");
            // a picked file that is no image is told and kept as another file
            AnswerFile(OpenDialog(main), Write("list.csv", "1,2"), () => AnswerMessage(DialogResult.OK));
            // The generic file is also opened in the browser, so that wait is ended the same way.
            LeaveWebView(main);
            TestApp.Click(main, "ctiLink");

            Assert.True(fileLink.IsFileLink);
            Assert.Equal("linked.bin", fileLink.Text);
            Assert.Equal(Path.Combine(Path.GetFileName(Dir), "sub", "linked.bin"), fileLink.LinkFilepath);
            Assert.True(folderLink.IsFolderLink);
            Assert.Equal("sub", folderLink.Text);
            Assert.True(image.IsImage);
            // Root children by now are fileLink, folderLink, image, the web page and the csv file,
            // so index 3 is the page and index 4 the csv.
            DocumentTreeNode page = Node(main, 3);
            Assert.True(page.IsWebpage);
            Assert.Equal("http://example.org/", page.FullFilepath);
            Assert.True(Node(main, 4).IsGeneric);
            // notes typed on a link are saved in a file of their own, not into the linked file
            main.tvDocuments.SelectedNode = fileLink;
            main.txtDocument.Text = "notes";
            // Text typed while a file link is selected is saved by ctiSaveAll to the node's
            // FullFilepath, not to the linked file, whose data stays as written.
            TestApp.Click(main, "ctiSaveAll");
            Assert.Equal("data", File.ReadAllText(Path.Combine(Dir, "sub", "linked.bin")));
            Assert.Contains("notes", File.ReadAllText(fileLink.FullFilepath));
            Close(main);
        }

        [Fact]
        public void ImportingAFolderMirrorsItsDocuments()
        {
            frmMain main = Start();
            // The source folder lives in the profile, outside the data folder, as a folder a user
            // would pick.
            string source = Path.Combine(TestApp.Profile, "source");
            Directory.CreateDirectory(Path.Combine(source, "empty"));
            Directory.CreateDirectory(Path.Combine(source, "deep", "deeper"));
            File.WriteAllText(Path.Combine(source, "top.txt"), "t");
            File.WriteAllText(Path.Combine(source, "deep", "deeper", "low.rtf"), "l");
            File.WriteAllText(Path.Combine(source, "deep", "skip.exe"), "x");
            File.WriteAllText(Path.Combine(source, "deep", "plain"), "x");
            // The mix tests the filter: an empty folder, a chain of folders leading to low.rtf,
            // and .exe, extensionless and .tx files that are left out.
            File.WriteAllText(Path.Combine(source, "deep", "half.tx"), "x");
            AnswerFolder(FolderDialog(main), source);
            AnswerName("Imported");
            // AnswerFolder matches any modal form, so this only works if the folder dialog opens
            // before the name dialog; the frmEditName answer waits for its own type.
            TestApp.Click(main, "ctiFileAction2");

            DocumentTreeNode imported = Node(main, 0);
            Assert.Equal("Imported", imported.Text);
            // deep stays because deeper holds low.rtf, although all of deep's own files are left
            // out; empty is gone; names are sorted so the order of import does not matter.
            Assert.Equal(new[] { "deep", "top" }, imported.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
            DocumentTreeNode deep = (DocumentTreeNode)imported.Nodes.Cast<TreeNode>().First(n => n.Text == "deep");
            Assert.Equal("deeper", deep.Nodes.Cast<TreeNode>().Single().Text);
            Assert.Equal("low", deep.Nodes[0].Nodes[0].Text);
            Close(main);
        }

        [Fact]
        public void DroppedFilesAreImportedAndDraggedNodesMove()
        {
            frmMain main = Start();
            AnswerName("Target");
            TestApp.Click(main, "ctiImportText");
            AnswerName("Other");
            TestApp.Click(main, "ctiImportText");
            // The drop target is found from the cursor, so the window is activated and the cursor
            // placed 2 pixels inside target, converted to screen coordinates; the event args carry
            // 0,0.
            main.Activate();
            DocumentTreeNode target = Node(main, 0);
            Cursor.Position = main.tvDocuments.PointToScreen(new Point(target.Bounds.X + 2, target.Bounds.Y + 2));
            DataObject files = new DataObject(DataFormats.FileDrop, new[] { Write("dropped.txt", "d") });
            // A file drop of one text file onto a folder imports it as a document in that folder.
            TestApp.Call(main, "OnTreeViewDragDrop", main.tvDocuments, new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy));

            Assert.Equal("dropped", target.Nodes.Cast<TreeNode>().Single().Text);
            // a node dragged onto a folder moves to its top
            typeof(frmMain).GetField("dragSourceNode", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, Node(main, 1));
            DataObject own = new DataObject(Node(main, 1));
            TestApp.Call(main, "OnTreeViewDragDrop", main.tvDocuments, new DragEventArgs(own, 0, 0, 0, DragDropEffects.All, DragDropEffects.Move));

            // Other is moved to the top of target, before dropped, leaving target as the root's
            // only child.
            Assert.Equal(new[] { "Other", "dropped" }, target.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Single(TestApp.Root(main).Nodes);

            // a folder dropped onto its own sub-folder stays where it is
            target.Expand();
            Drag(main, target, Node(main, 0, 0));
            Assert.Same(target, Node(main, 0));
            // Dropping target onto its own child changes nothing: target stays at index 0 with the
            // same children.
            Assert.Equal(new[] { "Other", "dropped" }, target.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // a node dropped onto a file link goes before it
            main.tvDocuments.SelectedNode = TestApp.Root(main);
            DocumentTreeNode link = Link(main, "ctiFolderAdd", OpenDialog(main), Write("linked.bin", "l"));
            // Node(main, 0, 1) is dropped; let fall onto the link, it moves to root level just
            // before the link.
            Drag(main, Node(main, 0, 1), link);
            Assert.Equal(new[] { "Target", "dropped", "linked.bin" }, TestApp.Root(main).Nodes.Cast<TreeNode>().Select(n => n.Text));
            // a dropped folder brings only the files of the kinds the program takes
            Write("box/kept.txt", "k");
            Write("box/plain", "p");
            // The same filter as folder import: only kept.txt should come through.
            Write("box/half.tx", "h");
            // Dropping a folder asks the name of the new folder node, answered Box.
            AnswerName("Box");
            Cursor.Position = main.tvDocuments.PointToScreen(new Point(target.Bounds.X + 2, target.Bounds.Y + 2));
            files = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(Dir, "box") });
            TestApp.Call(main, "OnTreeViewDragDrop", main.tvDocuments, new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy));
            Assert.Equal(new[] { "kept" }, target.Nodes.Cast<TreeNode>().Single(n => n.Text == "Box").Nodes.Cast<TreeNode>().Select(n => n.Text));
            Close(main);
        }

        static void Drag(frmMain main, DocumentTreeNode node, DocumentTreeNode onto)
        {
            // Two pixels inside the node's bounds puts the point within its row rather than on an
            // edge; PointToScreen turns the tree's coordinates into screen ones.
            Cursor.Position = main.tvDocuments.PointToScreen(new Point(onto.Bounds.X + 2, onto.Bounds.Y + 2));
            typeof(frmMain).GetField("dragSourceNode", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, node);
            // The same node goes into dragSourceNode and into the DataObject, with Move as the
            // effect.
            TestApp.Call(main, "OnTreeViewDragDrop", main.tvDocuments, new DragEventArgs(new DataObject(node), 0, 0, 0, DragDropEffects.All, DragDropEffects.Move));
        }

        [Fact]
        public void RenameRemoveAndDeleteTakeNodesAndFilesAsAsked()
        {
            frmMain main = Start();
            DocumentTreeNode kept = Link(main, "ctiAddFile", OpenDialog(main), Write("kept.txt", "k"));
            DocumentTreeNode gone = Link(main, "ctiAddFile", OpenDialog(main), Write("gone.txt", "g"));
            main.tvDocuments.SelectedNode = kept;
            AnswerName("Renamed");
            TestApp.Click(main, "ctiFileAction1");
            AnswerName("Never", DialogResult.Cancel);
            // ctiFileAction1 renames the node; a Cancel on the second try keeps Renamed, and the
            // file on disk keeps its name.
            TestApp.Click(main, "ctiFileAction1");
            Assert.Equal("Renamed", kept.Text);
            Assert.True(File.Exists(Path.Combine(Dir, "kept.txt")));

            AnswerMessage(DialogResult.No);
            TestApp.Click(main, "ctiDocRemove");
            // Removal asks first; No keeps the node under the root.
            Assert.Same(TestApp.Root(main), kept.Parent);
            AnswerMessage(DialogResult.Yes);
            TestApp.Click(main, "ctiDocRemove");
            Assert.Null(kept.Parent);
            // Yes takes the node out of the tree only: Parent becomes null, the file stays, and
            // the selection falls back to the root.
            Assert.True(File.Exists(Path.Combine(Dir, "kept.txt")));
            Assert.Same(TestApp.Root(main), main.tvDocuments.SelectedNode);

            main.tvDocuments.SelectedNode = gone;
            AnswerMessage(DialogResult.Yes);
            TestApp.Click(main, "ctiDocDelete");
            Assert.Null(gone.Parent);
            // Delete, once confirmed, removes the node and its file.
            Assert.False(File.Exists(Path.Combine(Dir, "gone.txt")));

            // a folder removed keeps its files; a folder deleted takes them along
            AnswerName("Loose");
            TestApp.Click(main, "ctiImportText");
            main.tvDocuments.SelectedNode = Node(main, 0);
            Link(main, "ctiAddFile", OpenDialog(main), Write("loose.txt", "l"));
            main.tvDocuments.SelectedNode = Node(main, 0);
            AnswerMessage(DialogResult.Yes);
            // A removed folder leaves loose.txt on disk.
            TestApp.Click(main, "ctiFolderRemove");
            Assert.True(File.Exists(Path.Combine(Dir, "loose.txt")));
            AnswerName("Bound");
            TestApp.Click(main, "ctiImportText");
            // Loose is gone, so index 0 is now Bound.
            main.tvDocuments.SelectedNode = Node(main, 0);
            Link(main, "ctiAddFile", OpenDialog(main), Write("bound.txt", "b"));
            main.tvDocuments.SelectedNode = Node(main, 0);
            AnswerMessage(DialogResult.Yes);
            TestApp.Click(main, "ctiFolderDelete");
            Assert.Empty(TestApp.Root(main).Nodes);
            // A deleted folder takes bound.txt with it.
            Assert.False(File.Exists(Path.Combine(Dir, "bound.txt")));

            // the root is never removed, and clearing all empties it
            TestApp.Click(main, "ctiFolderRemove");
            Assert.Single(main.tvDocuments.Nodes);
            AnswerName("Last");
            TestApp.Click(main, "ctiImportText");
            AnswerMessage(DialogResult.Yes);
            // Once confirmed, clearing the documents empties the root but keeps it.
            TestApp.Click(main, "ctiClearDocuments");
            Assert.Empty(TestApp.Root(main).Nodes);
            Close(main);
        }

        [Fact]
        public void NodeColoursArePickedInTheColourChooser()
        {
            frmMain main = Start();
            DocumentTreeNode node = Link(main, "ctiAddFile", OpenDialog(main), Write("red.txt", "r"));
            TestApp.OnDialog<frmColorChooser>(f => TestApp.Call(ColourLabel(f, 17), "OnClick", EventArgs.Empty));
            // ctiOpenFile colours the node's background and ctiNodeTextColor1 its text, each
            // through a modal chooser answered by clicking one colour label.
            TestApp.Click(main, "ctiOpenFile");
            TestApp.OnDialog<frmColorChooser>(f => TestApp.Call(ColourLabel(f, 22), "OnClick", EventArgs.Empty));
            TestApp.Click(main, "ctiNodeTextColor1");

            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), node.BackColor.ToArgb());
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), node.ForeColor.ToArgb());

            // The colour button leaves the text chooser open; pressed again with the tree focused,
            // and the node colour commands, colour the node in the chooser shown modal.
            main.txtDocument.Focus();
            // With the text box focused, btnColor shows the chooser without making it modal, so no
            // answerer takes it, since OnDialog only matches modal forms.
            TestApp.Click(main, "btnColor");
            Assert.True(frmColorChooser.Instance.Visible);
            main.tvDocuments.Focus();
            TestApp.OnDialog<frmColorChooser>(f => TestApp.Call(ColourLabel(f, 20), "OnClick", EventArgs.Empty));
            // With the tree focused, btnColor opens the chooser modal and colours the node's
            // background; the non-modal chooser is still visible afterwards.
            TestApp.Click(main, "btnColor");
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), node.BackColor.ToArgb());
            Assert.True(frmColorChooser.Instance.Visible);
            TestApp.OnDialog<frmColorChooser>(f => TestApp.Call(ColourLabel(f, 23), "OnClick", EventArgs.Empty));
            TestApp.Click(main, "ctiOpenFile");
            Assert.Equal(Color.FromArgb(255, 0, 255).ToArgb(), node.BackColor.ToArgb());
            main.txtDocument.Focus();
            TestApp.Click(main, "btnColor");
            Assert.True(frmColorChooser.Instance.Visible);
            TestApp.OnDialog<frmColorChooser>(f => TestApp.Call(ColourLabel(f, 18), "OnClick", EventArgs.Empty));
            // The node text colour command answers its modal chooser, and afterwards the shared
            // chooser instance is hidden.
            TestApp.Click(main, "ctiNodeTextColor1");
            Assert.Equal(Color.FromArgb(255, 128, 0).ToArgb(), node.ForeColor.ToArgb());
            Assert.False(frmColorChooser.Instance.Visible);
            Close(main);
        }

        static Label ColourLabel(frmColorChooser chooser, int index)
        {
            // Labels are taken by their position among flowLayoutPanel1's child controls.
            return (Label)TestApp.Get<FlowLayoutPanel>(chooser, "flowLayoutPanel1").Controls[index];
        }

        [Fact]
        public void SearchPicksANodeAndTheTreePanelHidesAndReloads()
        {
            frmMain main = Start();
            Link(main, "ctiAddFile", OpenDialog(main), Write("apple.txt", "a"));
            DocumentTreeNode pear = Link(main, "ctiAddFile", OpenDialog(main), Write("pear.txt", "old"));
            // Subject is set directly on the node; only pear matches, since the search text is
            // looked for in the subject.
            pear.Subject = "fruit basket";
            main.tvDocuments.SelectedNode = TestApp.Root(main);
            ucZendaTraView view = TestApp.Get<ucZendaTraView>(main, "documentTree");
            // Setting Text starts the search with no key press, and matching ignores case: BASKET
            // finds fruit basket.
            TestApp.Get<TextBox>(view, "tbSearch").Text = "BASKET";
            ListView results = TestApp.Get<ListView>(view, "lvwSearchResult");
            Assert.Equal(new[] { "Subject: pear" }, results.Items.Cast<ListViewItem>().Select(i => i.Text));
            // Selecting a result selects its node and opens it in the text box.
            results.Items[0].Selected = true;
            Application.DoEvents();
            Assert.Same(pear, main.tvDocuments.SelectedNode);
            Assert.Equal("old", main.txtDocument.Text.TrimEnd());

            // the reload button reads the file again
            File.WriteAllText(Path.Combine(Dir, "pear.txt"), "new");
            // btnRefresh reads the file again, so the new text written on disk shows.
            TestApp.Click(main, "btnRefresh");
            Assert.Equal("new", main.txtDocument.Text.TrimEnd());

            int width = view.Width;
            // btnToggleTree collapses the tree panel to width 0, and a second click brings back
            // the width it had before.
            TestApp.Click(main, "btnToggleTree");
            Assert.Equal(0, view.Width);
            TestApp.Click(main, "btnToggleTree");
            Assert.Equal(width, view.Width);
            Close(main);
        }

        [Fact]
        public void HistoryGoesBackAndForwardThroughViewedDocuments()
        {
            frmMain main = Start();
            DocumentTreeNode one = Link(main, "ctiAddFile", OpenDialog(main), Write("one.txt", "1"));
            DocumentTreeNode two = Link(main, "ctiAddFile", OpenDialog(main), Write("two.txt", "2"));
            DocumentTreeNode three = Link(main, "ctiAddFile", OpenDialog(main), Write("three.txt", "3"));

            // Each Link selected its new node, so the history ends with one, two, three, three
            // being current; ctiBack and btnBack each step one back.
            TestApp.Click(main, "ctiBack");
            Assert.Same(two, main.tvDocuments.SelectedNode);
            TestApp.Click(main, "btnBack");
            Assert.Same(one, main.tvDocuments.SelectedNode);
            Assert.Equal("1", main.txtDocument.Text.TrimEnd());
            TestApp.Click(main, "btnForward");
            // Two steps forward lead back to three.
            TestApp.Click(main, "ctiForward");
            Assert.Same(three, main.tvDocuments.SelectedNode);

            ContextMenuStrip menu = TestApp.Get<ContextMenuStrip>(main, "viewedDocumentsMenu");
            menu.Show(Point.Empty);
            // The root was viewed first, at Start, so its entry is left out before the comparison.
            Assert.Equal(new[] { "one", "two", "three" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text).Where(t => t != TestApp.Root(main).Text));
            // Clicking an entry of the viewed-documents menu selects that node again.
            menu.Items.Cast<ToolStripItem>().First(i => i.Text == "two").PerformClick();
            Assert.Same(two, main.tvDocuments.SelectedNode);
            Close(main);
        }

        [Fact]
        public void SaveAllBringsTheTreeBackAtTheNextStart()
        {
            frmMain main = Start();
            AnswerName("Box");
            TestApp.Click(main, "ctiImportText");
            main.tvDocuments.SelectedNode = Node(main, 0);
            LeaveWebView(main);
            TestApp.OnDialog<frmWebsite>(f => { f.txtName.Text = "http://example.org/"; f.DialogResult = DialogResult.OK; });
            TestApp.Click(main, "ctiLink1");
            main.tvDocuments.SelectedNode = Node(main, 0);
            DocumentTreeNode note = Link(main, "ctiAddFile", OpenDialog(main), Write("note.txt", "before"));
            note.BackColor = Color.FromArgb(255, 128, 0);
            note.ForeColor = Color.FromArgb(0, 0, 255);
            // The colours and the typed text are unsaved edits; note.txt holds after only once it
            // has been saved.
            main.txtDocument.Text = "after";
            DocumentTreeNode shelf = new DocumentTreeNode();
            shelf.IsFolder = true;
            shelf.Text = shelf.Title = "Shelf";
            // A second top-level folder built by hand and added beside the root, to check that
            // top-level nodes other than the root are saved too.
            main.tvDocuments.Nodes.Add(shelf);
            TestApp.Click(main, "ctiSaveAll");
            TestApp.Click(main, "ctiSaveAll");
            // Three saves in a row must still give the tree that the restart reads back below.
            TestApp.Click(main, "ctiSaveAll");
            Close(main);

            Assert.Equal("after", File.ReadAllText(Path.Combine(Dir, "note.txt")));
            string settings = global::App.Configuration.UserSettings.SettingsFolder;
            // Both settings files must exist after the saves; their names are checked as written.
            Assert.True(File.Exists(settings + "/s50729"));
            Assert.True(File.Exists(settings + "/s50764"));
            main = TestApp.Restart();
            DocumentTreeNode box = Node(main, 0);
            Assert.True(box.IsFolder);
            Assert.Equal(new[] { "http://example.org/", "note" }, box.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.True(Node(main, 0, 0).IsWebpage);
            note = Node(main, 0, 1);
            Assert.True(note.IsDocument && !note.IsWebpage);
            Assert.Equal(Color.FromArgb(255, 128, 0).ToArgb(), note.BackColor.ToArgb());
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), note.ForeColor.ToArgb());
            // The selection and the text of the last viewed node come back after the restart.
            Assert.Same(note, main.tvDocuments.SelectedNode);
            Assert.Equal("after", main.txtDocument.Text.TrimEnd());
            // Shelf comes back as the last top-level node.
            Assert.Equal("Shelf", main.tvDocuments.Nodes.Cast<TreeNode>().Last().Text);
            Close(main);
        }

        [Fact]
        public void OpenWithHandsTheFileToTheChosenProgram()
        {
            frmMain main = Start();
            DocumentTreeNode node = Link(main, "ctiAddFile", OpenDialog(main), Write("out.txt", "o"));
            // a program under the name the code starts, which writes down what it was given
            string bin = Directory.CreateDirectory(Path.Combine(TestApp.Profile, "bin")).FullName;
            string record = Path.Combine(TestApp.Profile, "started.txt");
            File.WriteAllText(Path.Combine(bin, global::App.Resources.StringResources3.GetString(16760)), "#!/bin/sh\necho \"$@\" > " + record + "\n");
            // chmod is waited for, so the script is executable before any click starts it.
            Process.Start("chmod", "+x " + Path.Combine(bin, global::App.Resources.StringResources3.GetString(16760))).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // bin goes first on PATH so this script is found before any installed program of that
            // name; the finally block restores PATH even if an assertion fails.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                foreach (string item in new[] { "ctiOpenWith", "ctiOpenWith1" })
                {
                    File.Delete(record);
                    TestApp.Click(main, item);
                    // The script runs apart from the test, so its record file is polled every 100
                    // ms, up to 50 times, about 5 seconds in all.
                    for (int i = 0; i < 50 && !File.Exists(record); i++) System.Threading.Thread.Sleep(100);
                    // The recorded arguments are a fixed text from the string resources followed
                    // by the node's full path.
                    Assert.Equal(global::App.Resources.StringResources3.GetString(16741) + node.FullFilepath, File.ReadAllText(record).Trim());
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            // opening externally goes to the system's opener, which this machine lacks
            Assert.Throws<System.ComponentModel.Win32Exception>(() => TestApp.Click(main, "ctiOpenExternally1"));
            Close(main);
        }

        [Fact]
        public void LinksShowTheirTargetAndOpenExternallyStartsIt()
        {
            frmMain main = Start();
            string marker = Path.Combine(Dir, "started");
            string script = Write("sub/run.sh", "#!/bin/sh\ntouch " + marker + "\n");
            // The script is made executable so that starting the linked file runs it and touches
            // the marker.
            Process.Start("chmod", "+x " + script).WaitForExit();
            ToolStripStatusLabel status = TestApp.Get<ToolStripStatusLabel>(main, "Panel1");
            AnswerFile(OpenDialog(main), script);
            TestApp.Click(main, "ctiFolderAdd");
            DocumentTreeNode fileLink = (DocumentTreeNode)main.tvDocuments.SelectedNode;
            // The status bar's Panel1 shows the full target path of the selected link, for a file
            // and then for a folder.
            Assert.EndsWith(script, status.Text);
            main.tvDocuments.SelectedNode = TestApp.Root(main);
            AnswerFolder(FolderDialog(main), Path.Combine(Dir, "sub"));
            TestApp.Click(main, "ctiFolderFolderLink");
            Assert.EndsWith(Path.Combine(Dir, "sub"), status.Text);

            main.tvDocuments.SelectedNode = fileLink;
            foreach (string item in new[] { "ctiOpenExternally", "ctiOpenExternally1" })
            {
                File.Delete(marker);
                TestApp.Click(main, item);
                for (int i = 0; i < 50 && !File.Exists(marker); i++) System.Threading.Thread.Sleep(100);
                // Each open-externally item starts the linked script itself; the marker is deleted
                // first so each item must create it again.
                Assert.True(File.Exists(marker), item);
            }
            Close(main);
        }

        [Fact]
        public void FileSaveWritesTheNotesOfAFolderForTheNextStart()
        {
            frmMain main = Start();
            AnswerName("Box");
            TestApp.Click(main, "ctiImportText");
            main.tvDocuments.SelectedNode = Node(main, 0);
            main.txtDocument.Focus();
            // SelectedText inserts at the caret in the focused box, as typing would, so the
            // folder's notes count as edited.
            main.txtDocument.SelectedText = "folder notes";
            TestApp.Click(main, "ctiDocSave");
            Assert.False(Node(main, 0).IsDirty);
            // Saving clears IsDirty and writes the notes to the folder's own file at FullFilepath.
            Assert.Contains("folder notes", File.ReadAllText(Node(main, 0).FullFilepath));
            Close(main);

            main = TestApp.Restart();
            main.tvDocuments.SelectedNode = Node(main, 0);
            Application.DoEvents();
            // After the restart, selecting the folder reads its notes back into the text box.
            Assert.Equal("folder notes", main.txtDocument.Text.TrimEnd());
            Close(main);
        }
    }
}
