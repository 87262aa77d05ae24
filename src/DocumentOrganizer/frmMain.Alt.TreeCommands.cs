/*
 * Handles the main window's tree commands: deleting items, adding folders, linking existing files
 * and creating new sub-document files under the selected node, then reselecting and refreshing the
 * view through PerformTreeViewNodeClick. It also restores the window from the tray, hides it on
 * minimize when the setting asks, keeps the editor sized to its panel and restores the selected
 * node's caret and scroll once. It runs find, font and menu-state handlers. Drag and drop shares
 * the IsDragging, draggedNode and dragAllowed fields across ItemDrag, DragEnter and DragOver, and
 * the browser's DocumentCompleted handler clears that drag state once a page has fully loaded.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using App.Configuration;

namespace DocumentOrganizer
{
    public partial class frmMain : Form 
    {
        public void ctiFolderDelete_Click(object sender, EventArgs e)
        {
            // The cast assumes every tree node is a DocumentTreeNode; SelectedNode is null when
            // nothing is selected, and then the command does nothing.
            DocumentTreeNode selectednode = (DocumentTreeNode)tvDocuments.SelectedNode;
            if (null != selectednode)
            {
                // The root node (Nodes[0]) can never be deleted; choosing the command on it does
                // nothing.
                if (selectednode != (DocumentTreeNode)tvDocuments.Nodes[0])
                {
                    DialogResult result = MessageBox.Show(StringResources.GetLocalizedString("Are you sure ") + StringResources.GetLocalizedString("you want to delete the current selected item : ") + ".." + selectednode.Text, StringResources.GetLocalizedString("Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // The files are deleted while the node is still attached to the tree,
                        // before Remove detaches it.
                        TreeStorage.DeleteDocumentFiles(selectednode);

                        // The next selection is chosen before Remove, because a removed node no
                        // longer has a Parent. The previous sibling is preferred, then the parent;
                        // since the root is excluded, the parent always exists.
                        DocumentTreeNode NewSelNode = (DocumentTreeNode)selectednode.PrevNode;
                        if (null == NewSelNode)
                            NewSelNode = (DocumentTreeNode)selectednode.Parent;

                        selectednode.Remove();

                        if (null != NewSelNode)
                        {
                            tvDocuments.SelectedNode = NewSelNode;
                            NewSelNode.EnsureVisible();
                            // Simulating a click makes the document pane show the newly selected
                            // node, as a real click would.
                            PerformTreeViewNodeClick();
                        }
                    }
                }
            }
        }

        public void ctiFolderAdd_Click(object sender, EventArgs e)
        {
            DocumentTreeNode selectednode = (DocumentTreeNode)tvDocuments.SelectedNode;
            if (null != selectednode)
            {
                // The node is built before the name dialog runs; if the dialog is cancelled it is
                // discarded and the tree is unchanged.
                DocumentTreeNode node = new DocumentTreeNode();
                node.IsFolder = true;

                frmEditName f = new frmEditName();
                if (DialogResult.OK == f.ShowDialog())
                {
                    node.Title = f.txtName.Text;
                    node.Text = f.txtName.Text;

                    // The folder is always added as a child of the selected node, even when that
                    // node is a document.
                    selectednode.Nodes.Add(node);
                    // Selection stays on the parent rather than moving to the new folder;
                    // re-running the click refreshes the parent's view.
                    tvDocuments.SelectedNode = selectednode; 
                    selectednode.EnsureVisible();
                    PerformTreeViewNodeClick();
                }
            }
        }

        private void OnTrayIconClick(object sender, MouseEventArgs e)
        {
            // Show the window if it is hidden.
            ShowInTaskbar = true;
            Show();
            this.WindowState = FormWindowState.Maximized;

            // documentsLoaded works as a one-time flag here: the first restore expands the
            // tree from the root and sets it, so later restores skip the expansion.
            if (false == documentsLoaded)
            {
                TreeStorage.ExpandNodes((DocumentTreeNode)tvDocuments.Nodes[0]);
                documentsLoaded = true;

                tvDocuments.Nodes[0].EnsureVisible();
            }
        }

        private void OnFormResize(object sender, EventArgs e)
        {
            // With minimize-to-tray on, minimizing hides the form and skips the layout below;
            // OnTrayIconClick shows it again.
            if (Properties.Settings.Default.MinimizeToWindowsTray)
            {
                if (FormWindowState.Minimized == this.WindowState)
                {
                    this.Hide();
                    return;
                }
            }

            // Make the txtDocument match size of form and generally
            // keep things in the right place.
            txtDocument.Height = plDocument.Height - txtDocument.Top 
                                                   - this.StatusBar.Height;
            // The editor keeps a 12 pixel margin inside the panel's width.
            txtDocument.Width = plDocument.Width - 12;

            // selectionRestored is set and never cleared here, so the caret and scroll restore and
            // the reselect below run only on the first resize that reaches this point with a
            // selected node.
            if (false == selectionRestored)
            {
                selectionRestored = true;
                if (null != tvDocuments)
                {
                    if (null != tvDocuments.SelectedNode)
                    {
                        try
                        {
                            DocumentTreeNode node = (DocumentTreeNode)tvDocuments.SelectedNode;
                            // Point.Empty marks a node with no saved scroll position. Otherwise
                            // the caret is restored first, then the scroll; any failure is
                            // swallowed so the resize itself still completes.
                            if (node.ScrollPoint != Point.Empty)
                            {
                                try
                                {
                                    this.txtDocument.SelectionStart = node.SelectionStart;

                                    ScrollHelper.ScrollToPoint(node.ScrollPoint);
                                }
                                catch
                                {
                                }
                            }
                        }
                        catch 
                        {
                        }

                        // The stored node is taken and the field cleared before AfterSelect is
                        // called directly with it and a null sender.
                        DocumentTreeNode n = LastSelectedNode;
                        LastSelectedNode = null;
                        tvDocuments_AfterSelect(null, new TreeViewEventArgs(n));
                    }
                }
            }
        }

        private void OnTreeViewMouseDown(object sender, MouseEventArgs e)
        {
            // To make the TreeView select the item under the cursor on a left click.
            TreeViewHitTestInfo info = tvDocuments.HitTest(e.X, e.Y);
            // Only a left click moves the selection; a click on empty space, where info.Node is
            // null, leaves the current selection alone.
            if (e.Button == MouseButtons.Left)
            {
                if (null != info.Node)
                {
                    tvDocuments.SelectedNode = info.Node;
                }
            }
        }

        public void PerformTreeViewNodeClick()
        {
            // A left single click at (0,0) is built for the current selection, so every tree
            // change in this form runs through the same handler as a real click. When nothing is
            // selected, the event carries a null node.
            OnDocumentTreeNodeClick(tvDocuments, new TreeNodeMouseClickEventArgs(tvDocuments.SelectedNode, MouseButtons.Left, 1, 0, 0));
        }

        private void OnOpenDocumentClick(object sender, EventArgs e)
        {
            openFileDialog.Filter = Dialogs.DocumentFileFilter;
            openFileDialog.FileName = "";
            openFileDialog.InitialDirectory = UserSettings.DataFolder;

            if (DialogResult.OK == openFileDialog.ShowDialog())
            {
                DocumentTreeNode node = new DocumentTreeNode();
                node.IsDocument = true;
                node.Text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
                node.Title = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
                // The chosen file is linked, not copied: its path is stored relative to the data
                // folder.
                node.Filepath = Dialogs.GetRelativeFilepath(UserSettings.DataFolder, openFileDialog.FileName);

                // The type checks run in this order and the first match wins. Plain text sets no
                // extra flag beyond IsDocument, and a file that matches none of them becomes
                // IsGeneric.
                if (Dialogs.IsPlainText(openFileDialog.FileName))
                {

                }
                else if (Dialogs.IsWebpage(openFileDialog.FileName))
                {
                    node.IsWebpage = true;
                }
                else if (Dialogs.IsPortableDocument(openFileDialog.FileName))
                {
                    node.IsPdfDocument = true;
                }
                else if (Dialogs.IsActivityCalendar(openFileDialog.FileName))
                {
                    node.IsActivityCalendar = true;
                }
                else if (Dialogs.IsNoteCalendar(openFileDialog.FileName))
                {
                    node.IsNoteCalendar = true;
                }
                else if (Dialogs.IsMSWordDocument(openFileDialog.FileName))
                {
                    node.IsMicrosoftWordDocument = true;
                }
                else if (Dialogs.IsImageDocument(openFileDialog.FileName))
                {
                    node.IsImage = true;
                }
                else
                {
                    node.IsGeneric = true;
                }
               
                // If the currently selected node is not a folder then 
                // change the node into the selected nodes parent
                DocumentTreeNode parentnode = (DocumentTreeNode)(tvDocuments.SelectedNode ?? tvDocuments.Nodes[0]);
                // When a document is selected, the new node goes under that document's parent, so
                // files always land inside a folder; with no selection it goes under the root.
                if (false == parentnode.IsFolder)
                    parentnode = (DocumentTreeNode)parentnode.Parent;

                parentnode.Nodes.Add(node);
                tvDocuments.SelectedNode = node;
                node.EnsureVisible();
                PerformTreeViewNodeClick();
            }
        }

        // Enables or disables menu items depending on the
        // type of the selected tree node.
        private void UpdateMenuState(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A sub-document disables copy and print, and a document enables them. Any other node,
            // such as a folder, leaves both items as they were last set.
            DocumentTreeNode cursornode = (DocumentTreeNode)tvDocuments.SelectedNode;
            if (null != cursornode)
            {
                if (true == cursornode.IsSubDocument)
                {
                    MenuDocumentCopy.Enabled = false;
                    MenuToolsPrint.Enabled = false;
                }
                else if (true == cursornode.IsDocument)
                {
                    MenuDocumentCopy.Enabled = true;
                    MenuToolsPrint.Enabled = true;
                }
            }
        }

        private void OnNewSubDocumentClick(object sender, EventArgs e)
        {
            SaveFileDialogDocument.Filter = Dialogs.SubDocumentFileFilter;
            SaveFileDialogDocument.FileName = "";
            SaveFileDialogDocument.InitialDirectory = UserSettings.DataFolder;

            if (DialogResult.OK == SaveFileDialogDocument.ShowDialog())
            {
                DocumentTreeNode node = new DocumentTreeNode();
                node.IsSubDocument = true;
                node.Text = Path.GetFileNameWithoutExtension(SaveFileDialogDocument.FileName);
                node.Title = Path.GetFileNameWithoutExtension(SaveFileDialogDocument.FileName);
                // The empty using block creates the file at FullFilepath, or truncates an existing
                // one to zero length, so the node always points at a file that exists.
                node.Filepath = Dialogs.GetRelativeFilepath(UserSettings.DataFolder, SaveFileDialogDocument.FileName);

                // Create
                using (StreamWriter sw = new StreamWriter(node.FullFilepath, false, Encoding.Default))
                {
                }

                // Encrypt all new files by default, if the option
                // to lock all new documents is checked.
                if (true == Properties.Settings.Default.LockAllNewDocuments)
                {
                    // With the lock setting on, the node starts out encrypted with empty rich
                    // text.
                    node.IsEncrypted = true;
                    node.Rtf = "";
                }

                // Unlike the open command, the node goes directly under the selected node,
                // whatever its type (under the root when nothing is selected).
                DocumentTreeNode parentnode = (DocumentTreeNode)(tvDocuments.SelectedNode ?? tvDocuments.Nodes[0]);
                parentnode.Nodes.Add(node);
                tvDocuments.SelectedNode = node;
                node.EnsureVisible();
                PerformTreeViewNodeClick();
            }
        }

        private void OnLoadRichTextClick(object sender, EventArgs e)
        {
            // The relative name resolves against the process's current working directory.
            string page = "print.htm";
            using (FileStream stream = new FileStream(page, FileMode.Open, FileAccess.Read))
                txtDocument.LoadFile(stream, RichTextBoxStreamType.RichText);
        }

        private void OnFindClick(object sender, EventArgs e)
        {
            // The window is modeless and owned by this form, so it stays above the main window
            // while the user keeps editing.
            frmFind f = new frmFind();
            f.Show(this);
            f.BringToFront();
            f.Focus();
        }

        private void OnReplaceClick(object sender, EventArgs e)
        {
            frmReplace f = new frmReplace();
            f.Show(this);
            f.BringToFront();
            f.Focus();
        }

        private void OnSelectionFontClick(object sender, EventArgs e)
        {
            System.Windows.Forms.FontDialog dialog = new FontDialog();
            // SelectionFont is null when the selection mixes fonts, and the dialog then opens
            // without a preset font.
            dialog.Font = txtDocument.SelectionFont;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtDocument.SelectionFont = dialog.Font;
            }
        }

        private void OnDefaultFontClick(object sender, EventArgs e)
        {
            System.Windows.Forms.FontDialog dialog = new FontDialog();
            dialog.Font = UserSettings.DefaultFont;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen font replaces the whole editor's font and is saved as the default for
                // later sessions.
                txtDocument.Font = dialog.Font;
                UserSettings.DefaultFont = dialog.Font;
            }
        }

        private void OnFindKeyPress(object sender, KeyPressEventArgs e)
        {
            txtFind.Focus();
            if (txtFind.Text == string.Empty)
                return;

            // Only Enter runs a search; marking it handled keeps the key from being processed any
            // further.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                RichTextBoxFinds fndWholeWord = RichTextBoxFinds.None;

                // The search starts one past the caret so that repeated Enter presses move to the
                // next match. Example: with 10 characters and the caret at 9, start is 10, which
                // is not less than the length, so the search wraps to 0.
                int start = Instance.txtDocument.SelectionStart + 1;
                if (start < this.txtDocument.Text.Length)
                {
                    int indexOf = Instance.txtDocument.Find(txtFind.Text, start, fndWholeWord);
                    // When nothing is found after the caret, the search wraps once from the
                    // beginning of the text.
                    if (indexOf < 0)
                    {
                        int term = Instance.txtDocument.Find(txtFind.Text, 0, fndWholeWord);
                    }
                }
                else
                {
                    int term = Instance.txtDocument.Find(txtFind.Text, 0, fndWholeWord);
                }
            }
        }

        private void OnBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted can fire once per frame; busy and drag state are cleared only when
            // the whole page reports Complete.
            if (wbrowser.ReadyState == WebBrowserReadyState.Complete)
            {
                WbrowserBusy = false;
                IsDragging = false;
                draggedNode = null;
            }
        }

        #region TreeView Drag'N'Drop event handlers

        private void OnTreeViewDragOver(object sender, DragEventArgs e)
        {
            /*
             * The mouse locations are relative to the screen, so they must be 
             * converted to client coordinates.
             * 
             * Selection is handled in the DragOver event handler because the DragEnter event
             * does not repeatedly fire when the mouse hovers over a node, it only
             * fires when the mouse first moves over the control.
             */
             
            if (dragAllowed == true)
                return;
            
            Point pt = tvDocuments.PointToClient(Control.MousePosition);
            
            // Within 20 pixels of the bottom the tree is sent the same scroll message as below,
            // but with 1 instead of 0, so it scrolls down one line; near the top it scrolls up.
            if (pt.Y + 20 > tvDocuments.Height)
            {
                Dialogs.SendMessage(tvDocuments.Handle, 0x115, 1, 0);
            }
            else
                if (pt.Y < tvDocuments.Top + 20)
                {
                    // WM_VSCROLL - up
                    int scrolling1 = Dialogs.SendMessage(tvDocuments.Handle, 0x115, 0, 0);
                }

            // Hovering over a node selects it as the drop target and offers Copy. Over empty
            // space, Move is offered instead if the source allows it.
            TreeViewHitTestInfo info = tvDocuments.HitTest(pt.X, pt.Y);
            if (null != info.Node)
            {
                tvDocuments.SelectedNode = info.Node;
                IsDragging = true;

                if ((DragDropEffects.Copy & e.AllowedEffect) == DragDropEffects.Copy)
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            else
            {
                IsDragging = true;
                if ((DragDropEffects.Move & e.AllowedEffect) == DragDropEffects.Move)
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
            
        }

        private void OnTreeViewItemDrag(object sender, ItemDragEventArgs e)
        {
            // When dragAllowed is set, this drag is used up: the flag is reset and no drag starts.
            if (dragAllowed == true)
            {
                dragAllowed = false;
                return;
            }


            DocumentTreeNode node;
            try
            {
                IsDragging = true;

                try
                {
                    if (e.Item is DocumentTreeNode)
                    {
                        node = (DocumentTreeNode)(e.Item);
                        // draggedNode records the tree item being dragged so the drop side can
                        // find it.
                        draggedNode = node;
                    }
                }
                catch
                {
                }

                // DoDragDrop blocks until the drop ends and offers Copy only.
                DragDropEffects dropEffect = tvDocuments.DoDragDrop(e.Item, DragDropEffects.Copy);
            }
            catch (Exception ex)
            {
                // If the drag fails, the error is reported and the drag state cleared; otherwise
                // the state stays set until the browser's DocumentCompleted handler clears it.
                Dialogs.DumpErrorMessage(ex);

                IsDragging = false;
                draggedNode = null;
            }
        }

        private void OnTreeViewDragEnter(object sender, DragEventArgs e)
        {
            // When dragAllowed is set, any stale drag state is cleared and no effect is chosen.
            if (dragAllowed == true)
            {
                IsDragging = false;
                draggedNode = null;
                return;
            }


            // Set the copy / all / move 
            if (e.Data.GetDataPresent(typeof(DocumentTreeNode)))
            {
                // A dragged tree node gets Move, dropped files get All and anything else is
                // refused; DragOver then refines the effect as the pointer moves.
                e.Effect = DragDropEffects.Move;
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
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
