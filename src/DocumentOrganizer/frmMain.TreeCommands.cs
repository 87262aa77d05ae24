/*
 * Handles the main window's tree of document nodes. Folder and document commands add or remove
 * DocumentTreeNode children under the selection, then reselect a node and call
 * PerformTreeViewNodeClick, so the usual click handler refreshes the view. Tray restore and resize
 * keep the window and the editor layout in step, and the first restore expands the whole tree
 * once. The drag handlers share IsDragging and dragSourceNode: ItemDrag records the source and
 * starts a copy drag, DragOver selects the node under the cursor and scrolls near the edges, and
 * the browser's completion event clears both. Find, replace and font commands act on txtDocument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using App.Resources;

namespace DocumentOrganizer
{
    public partial class frmMain : Form
    {
        #region Private Methods

        /// <summary>
        /// Deletes the selected node and its files after a Yes/No prompt; the root node (Nodes[0])
        /// is never deleted this way.
        /// </summary>
        public void ctiFolderDelete_Click(object sender, EventArgs e)
        {
            DocumentTreeNode selectedNode = (DocumentTreeNode)tvDocuments.SelectedNode;
            if (selectedNode != null && selectedNode != tvDocuments.Nodes[0])
            {
                DialogResult delete = MessageBox.Show(StringResources.GetLocalizedString(StringResources3.GetString(15211)) + StringResources.GetLocalizedString(StringResources3.GetString(15347)) + StringResources3.GetString(14920) + selectedNode.Text, StringResources.GetLocalizedString(StringResources3.GetString(15360)), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (delete == DialogResult.Yes)
                {
                    // The files are deleted first, while the node and its children are still
                    // attached and readable.
                    TreePersistence.DeleteDocumentFiles(selectedNode);
                    // The neighbour to select is taken before Remove, because afterwards PrevNode
                    // and Parent no longer point into the tree. It falls back to the parent when
                    // the node was a first child; for example, deleting the only child of a folder
                    // selects that folder.
                    DocumentTreeNode prev = (DocumentTreeNode)selectedNode.PrevNode;
                    if (prev == null)
                    {
                        prev = (DocumentTreeNode)selectedNode.Parent;
                    }
                    selectedNode.Remove();
                    // prev is null only when the node had neither a previous sibling nor a parent,
                    // and then the selection is left to the tree.
                    if (prev != null)
                    {
                        tvDocuments.SelectedNode = prev;
                        prev.EnsureVisible();
                        PerformTreeViewNodeClick();
                    }
                }
            }
        }

        /// <summary>
        /// Asks for a name with frmEditName and appends a folder as the last child of the selected
        /// node, whatever kind that node is; cancelling the dialog adds nothing.
        /// </summary>
        public void ctiFolderAdd_Click(object sender, EventArgs e)
        {
            DocumentTreeNode selectedNode = (DocumentTreeNode)tvDocuments.SelectedNode;
            if (selectedNode != null)
            {
                DocumentTreeNode dir = new DocumentTreeNode();
                dir.IsFolder = true;
                frmEditName FrmEditName = new frmEditName();
                if (FrmEditName.ShowDialog() == DialogResult.OK)
                {
                    // Title and Text both get the typed name, and Text is what the tree shows.
                    dir.Title = FrmEditName.txtName.Text;
                    dir.Text = FrmEditName.txtName.Text;
                    selectedNode.Nodes.Add(dir);
                    // The parent stays selected rather than the new folder, and the simulated
                    // click refreshes the view for it.
                    tvDocuments.SelectedNode = selectedNode;
                    selectedNode.EnsureVisible();
                    PerformTreeViewNodeClick();
                }
            }
        }

        /// <summary>
        /// Shows the window maximized again with a taskbar button. Only the first restore expands
        /// the whole tree from the root, because documentsLoaded stops later restores from
        /// repeating it.
        /// </summary>
        private void RestoreFromTray(Object sender, MouseEventArgs e)
        {
            this.ShowInTaskbar = true;
            base.Show();
            this.WindowState = FormWindowState.Maximized;
            if (documentsLoaded == false)
            {
                TreePersistence.ExpandNodes((DocumentTreeNode)tvDocuments.Nodes[0]);
                documentsLoaded = true;
                tvDocuments.Nodes[0].EnsureVisible();
            }
        }

        /// <summary>
        /// When minimize-to-tray is on, minimizing hides the window and returns early, so no layout
        /// is done while it is hidden.
        /// </summary>
        private void HandleFormResize(Object sender, EventArgs e)
        {
            if (Properties.Settings.Default.MinimizeToWindowsTray == true)
            {
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.Hide();
                    return;
                }
            }
            // Stretches the editor from its top down to the status strip; for example, a panel of
            // 600, an editor top of 40 and a strip of 22 give a height of 538.
            this.txtDocument.Height = this.plDocument.Height - this.txtDocument.Top - statusStrip.Height;
            // The flag is set to true before the restore and is not reset in this method, so the
            // restore below runs only if other code has cleared the flag since.
            if (selectionRestored == false)
            {
                selectionRestored = true;
                if (tvDocuments != null && tvDocuments.SelectedNode != null)
                {
                    try
                    {
                        DocumentTreeNode selectedNode = (DocumentTreeNode)tvDocuments.SelectedNode;
                        // A node whose ScrollPoint is still Point.Empty has no saved position.
                        // Otherwise the caret and scroll offset are put back, and any failure is
                        // swallowed so a resize never throws.
                        if (selectedNode.ScrollPoint != Point.Empty)
                        {
                            try
                            {
                                txtDocument.SelectionStart = selectedNode.SelectionStart;
                                ScrollHelper.SetScrollPosition(selectedNode.ScrollPoint);
                            }
                            catch { }
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// A left-button press selects the node under the cursor before any click or drag handling;
        /// a press on empty space leaves the selection as it is.
        /// </summary>
        private void SelectNodeOnMouseDown(object sender, MouseEventArgs e)
        {
            TreeViewHitTestInfo info = tvDocuments.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Left)
            {
                if (info.Node != null) tvDocuments.SelectedNode = info.Node;
            }
        }

        /// <summary>
        /// Raises the node-click handler for the current selection as a single left click at (0,0),
        /// so code that changes the selection reuses the same refresh path as a real click.
        /// </summary>
        public void PerformTreeViewNodeClick()
        {
            OnDocumentNodeClick(tvDocuments, new TreeNodeMouseClickEventArgs(tvDocuments.SelectedNode, MouseButtons.Left, 1, 0, 0));
        }

        /// <summary>
        /// Lets the user pick an existing file and links it into the tree. The file is not copied;
        /// only its path relative to App.Configuration.UserSettings.DataFolder is stored.
        /// </summary>
        private void AddDocument(object sender, EventArgs e)
        {
            openDocumentDialog.Filter = FileHelper.DocumentFileFilter;
            openDocumentDialog.FileName = "";
            openDocumentDialog.InitialDirectory = App.Configuration.UserSettings.DataFolder;
            if (openDocumentDialog.ShowDialog() == DialogResult.OK)
            {
                DocumentTreeNode New = new DocumentTreeNode();
                New.IsDocument = true;
                New.Text = Path.GetFileNameWithoutExtension(openDocumentDialog.FileName);
                New.Title = Path.GetFileNameWithoutExtension(openDocumentDialog.FileName);
                New.Filepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, openDocumentDialog.FileName);
                // The checks run in order and the first match wins, so a file that passes several
                // tests gets only the earliest flag. A plain document match adds nothing beyond
                // IsDocument, and an unmatched file becomes IsGeneric.
                if (FileHelper.IsTextDocument(openDocumentDialog.FileName) == true)
                {
                }
                else if (FileHelper.IsFileWebpage(openDocumentDialog.FileName) == true)
                {
                    New.IsWebpage = true;
                }
                else if (FileHelper.IsFilePdfDocument(openDocumentDialog.FileName) == true)
                {
                    New.IsPdfDocument = true;
                }
                else if (FileHelper.IsFileActivityCalendar(openDocumentDialog.FileName) == true)
                {
                    New.IsActivityCalendar = true;
                }
                else if (FileHelper.IsFileNoteCalendar(openDocumentDialog.FileName) == true)
                {
                    New.IsNoteCalendar = true;
                }
                else if (FileHelper.IsFileMicrosoftWordDocument(openDocumentDialog.FileName) == true)
                {
                    New.IsMicrosoftWordDocument = true;
                }
                else if (FileHelper.IsImageExtension(openDocumentDialog.FileName) == true)
                {
                    New.IsImage = true;
                }
                else
                {
                    New.IsGeneric = true;
                }
                // With no selection the entry goes to the root.
                DocumentTreeNode selectedNode = (DocumentTreeNode)(tvDocuments.SelectedNode ?? tvDocuments.Nodes[0]);
                // A document cannot hold the new entry, so when a document is selected the entry
                // goes to its parent folder.
                if (selectedNode.IsFolder == false) selectedNode = (DocumentTreeNode)selectedNode.Parent;
                selectedNode.Nodes.Add(New);
                // Unlike a folder add, the new node itself becomes selected and is opened through
                // the simulated click.
                tvDocuments.SelectedNode = New;
                New.EnsureVisible();
                PerformTreeViewNodeClick();
            }
        }

        /// <summary>
        /// Runs as the menu opens. Sub-document items are disabled on a sub-document and enabled on
        /// a document; for folders, or with no selection, they keep their previous state.
        /// </summary>
        private void UpdateSubDocumentMenus(object sender, CancelEventArgs e)
        {
            DocumentTreeNode selectedNode = (DocumentTreeNode)tvDocuments.SelectedNode;
            if (selectedNode != null)
            {
                if (selectedNode.IsSubDocument == true)
                {
                    ctiAddNotepad1.Enabled = false;
                    ctiDownloadHTML1.Enabled = false;
                }
                else if (selectedNode.IsDocument == true)
                {
                    ctiAddNotepad1.Enabled = true;
                    ctiDownloadHTML1.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Asks for a new file name, creates the file empty, overwriting any existing file, and
        /// adds it as a sub-document child of the selected node (of the root when none is).
        /// </summary>
        private void AddEmptySubDocument(object sender, EventArgs e)
        {
            saveFileDialog.Filter = FileHelper.DocumentFileFilter;
            saveFileDialog.FileName = "";
            saveFileDialog.InitialDirectory = App.Configuration.UserSettings.DataFolder;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                DocumentTreeNode New = new DocumentTreeNode();
                New.IsSubDocument = true;
                New.Text = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                New.Title = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                New.Filepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, saveFileDialog.FileName);
                // The writer is opened with append set to false and disposed at once, which leaves
                // a zero-length file at FullFilepath.
                StreamWriter writer = new StreamWriter(New.FullFilepath, false, Encoding.Default);
                using (writer) { }
                DocumentTreeNode selectedNode = (DocumentTreeNode)(tvDocuments.SelectedNode ?? tvDocuments.Nodes[0]);
                selectedNode.Nodes.Add(New);
                tvDocuments.SelectedNode = New;
                New.EnsureVisible();
                PerformTreeViewNodeClick();
            }
        }

        /// <summary>
        /// Replaces the editor content with rich text read from the path held in the string
        /// resource.
        /// </summary>
        private void LoadDocumentText(object sender, EventArgs e)
        {
            string rtfPath = StringResources3.GetString(15435);
            using (FileStream stream = new FileStream(rtfPath, FileMode.Open, FileAccess.Read))
                txtDocument.LoadFile(stream, RichTextBoxStreamType.RichText);
        }

        /// <summary>
        /// The find window is modeless and owned by this form, so it stays above the form while the
        /// user keeps editing.
        /// </summary>
        private void ShowFindDialog(object sender, EventArgs e)
        {
            frmFind frm = new frmFind();
            frm.Show(this);
            frm.BringToFront();
            frm.Focus();
        }

        private void ShowReplaceDialog(object sender, EventArgs e)
        {
            frmReplace frm = new frmReplace();
            frm.Show(this);
            frm.BringToFront();
            frm.Focus();
        }

        /// <summary>
        /// The dialog starts with the selection's current font, and Cancel leaves the selection
        /// untouched.
        /// </summary>
        private void ChangeSelectionFont(object sender, EventArgs e)
        {
            FontDialog dialog = new FontDialog();
            dialog.Font = txtDocument.SelectionFont;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtDocument.SelectionFont = dialog.Font;
            }
        }

        /// <summary>
        /// Sets the font for the whole editor and stores it in App.Configuration.UserSettings.DefaultFont, which the
        /// dialog reads next time as its starting value.
        /// </summary>
        private void ChangeDefaultFont(object sender, EventArgs e)
        {
            FontDialog dialog = new FontDialog();
            dialog.Font = App.Configuration.UserSettings.DefaultFont;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtDocument.Font = dialog.Font;
                App.Configuration.UserSettings.DefaultFont = dialog.Font;
            }
        }

        /// <summary>
        /// Enter in the find box searches the document for the box's text, starting one character
        /// past the caret and wrapping to the start; an empty box does nothing.
        /// </summary>
        private void FindNextOnEnter(object sender, KeyPressEventArgs e)
        {
            txtFind.Focus();
            if (txtFind.Text == string.Empty) { } else if (e.KeyChar == (char)13)
            {
                e.Handled = true;//telling form not  to take action
                RichTextBoxFinds findOptions = RichTextBoxFinds.None;
                // Starting after the caret skips a match that is already selected there. For
                // example, with the caret at 10 the search begins at 11, and if the text is 11
                // characters or shorter it searches from 0 instead.
                int StartPosition = Instance.txtDocument.SelectionStart + 1;
                if (StartPosition >= txtDocument.Text.Length)
                {
                    Instance.txtDocument.Find(Instance.txtFind.Text, 0, findOptions);
                }
                else
                {
                    int iFound = Instance.txtDocument.Find(txtFind.Text, StartPosition, findOptions);
                    // When nothing matches after the caret the search retries from the top, so
                    // pressing Enter repeatedly cycles through all matches.
                    if (iFound < 0) iFound = Instance.txtDocument.Find(txtFind.Text, 0, findOptions);
                }
            }
        }

        /// <summary>
        /// Only a fully loaded page clears the busy flag and the drag state; completion events that
        /// arrive before the page is complete are ignored.
        /// </summary>
        private void WebBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs ex)
        {
            if (webBrowser.ReadyState == WebBrowserReadyState.Complete)
            {
                WbrowserBusy = false;
                IsDragging = false;
                dragSourceNode = null;
            }
        }

        /// <summary>
        /// Scrolls when the cursor is within 20 pixels of the bottom or top edge, then selects the
        /// node under the cursor as the drop target.
        /// </summary>
        private void TreeViewDragOver(object sender, DragEventArgs e)
        {
            Point pt = tvDocuments.PointToClient(Cursor.Position);
            if (pt.Y + 20 > tvDocuments.Height)
            {
                // Call the API to scroll down.
                FileHelper.SendMessage(tvDocuments.Handle, 277, 1, 0);
            }
            else if (pt.Y < (tvDocuments.Top + 20))
            {
                // Call the API to scroll up.
                FileHelper.SendMessage(tvDocuments.Handle, 277, 0, 0);
            }
            // Over a node the effect becomes Copy if allowed, and over empty space it becomes Move
            // if allowed; otherwise the effect set earlier is kept.
            TreeViewHitTestInfo info = tvDocuments.HitTest(pt.X, pt.Y);
            if (info.Node != null)
            {
                tvDocuments.SelectedNode = info.Node;
                IsDragging = true;
                if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            else
            {
                IsDragging = true;
                if ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }

        /// <summary>
        /// Records the dragged node in dragSourceNode and starts a copy-only drag; DoDragDrop
        /// blocks until the drop ends. On an exception a warning is shown and the drag state is
        /// reset.
        /// </summary>
        private void TreeViewItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                IsDragging = true;
                try
                {
                    if (e.Item is DocumentTreeNode)
                    {
                        dragSourceNode = (DocumentTreeNode)e.Item;
                    }
                }
                catch { }
                tvDocuments.DoDragDrop(e.Item, DragDropEffects.Copy);
            }
            catch (Exception ex)
            {
                FileHelper.ShowWarning(ex);
                IsDragging = false;
                dragSourceNode = null;
            }
        }

        /// <summary>
        /// Chooses the entry effect from the data format: the type named by the resource gives
        /// Move, dropped files give All and mark a drag, and anything else is refused.
        /// </summary>
        private void TreeViewDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(Type.GetType(StringResources3.GetString(15558))))
            {
                e.Effect = DragDropEffects.Move;
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                IsDragging = true;
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        #endregion
    }

}
