/*
 * Handles dropping onto the document tree, click focus and the return to the text view. A drop
 * that carries a file list imports outside files and folders. Any other drop moves the node held
 * in draggedNode within the tree. Both paths share the IsDragging flag, which is cleared at the
 * end, and both finish with PerformTreeViewNodeClick so the viewer matches the selection. An
 * imported folder is rebuilt in the tree by pairing each disk path with its new node in two
 * parallel lists. ShowTextDocumentView hides every other viewer and stops any running video
 * player, so only txtDocument stays visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using App.Configuration;


namespace DocumentOrganizer
{
    public partial class frmMain : Form
    {
        // ******************************************************************
        private void HandleDragDrop(object sender, DragEventArgs e)
        {
            // The outer try makes sure IsDragging is cleared however the drop ends, including when
            // the cursor is over no node.
            try
            {
                // The drop point comes from the current cursor position, not from the event
                // arguments, and is converted from screen to tree client coordinates before
                // hit-testing.
                System.Drawing.Point pt = tvDocuments.PointToClient(Cursor.Position);
                TreeViewHitTestInfo info = tvDocuments.HitTest(pt.X, pt.Y);
                // Dropping on empty space in the tree finds no node, so nothing is added or moved.
                if (info.Node != null)
                {                    
                    // The cast assumes every node in tvDocuments is a DocumentTreeNode.
                    DocumentTreeNode node = (DocumentTreeNode)info.Node;

                    // A file list from outside means an import; any other data is treated as an
                    // internal move of draggedNode.
                    if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
                    {
                        try
                        {
                            string[] getNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                            // Climbs from the hit node to the nearest folder, so dropping on a
                            // document adds the new items to the folder that holds it.
                            while (node.IsFolder == false)
                            {
                                node = (DocumentTreeNode)node.Parent;
                            }
                            // -------------------------------------------------------------
                            DocumentTreeNode selectedNode = null;
                            // Each dropped path is handled on its own; a path that is neither an
                            // existing file nor an existing directory is skipped.
                            for (int i = 0; i < getNames.Length; i++)
                            {
                                if (File.Exists(getNames[i]) == true)
                                {
                                    DocumentTreeNode fileNewNode = new DocumentTreeNode();
                                    fileNewNode.IsDocument = true;
                                    // Both the shown text and the title start as the file name
                                    // without its extension, e.g. "Report" for C:\Work\Report.pdf.
                                    fileNewNode.Text = Path.GetFileNameWithoutExtension(getNames[i]);
                                    fileNewNode.Title = Path.GetFileNameWithoutExtension(getNames[i]);
                                    // The stored path is relative to UserSettings.DataFolder, as
                                    // computed by Dialogs.CreateRelativePath.
                                    fileNewNode.Filepath = Dialogs.CreateRelativePath(UserSettings.DataFolder, getNames[i]);
                                    // The checks run in this order and only the first match sets a
                                    // flag; a sub-document extension sets nothing beyond
                                    // IsDocument, and an unmatched extension is marked generic.
                                    if (Dialogs.IsSubDocumentExtension(getNames[i]))
                                    {
                                    }                                    
                                    else if (Dialogs.IsWebFileExtension(getNames[i]))
                                    {
                                        fileNewNode.IsWebpage = true;
                                    }
                                    else if (Dialogs.IsPdfExtension(getNames[i]))
                                    {
                                        fileNewNode.IsPdfDocument = true;
                                    }
                                    else if (Dialogs.IsActivityCalendarExtension(getNames[i]))
                                    {
                                        fileNewNode.IsActivityCalendar = true;
                                    }
                                    else if (Dialogs.IsNoteCalendarExtension(getNames[i]))
                                    {
                                        fileNewNode.IsNoteCalendar = true;
                                    }
                                    else if (Dialogs.IsMicrosoftWordDocumentExtension(getNames[i]))
                                    {
                                        fileNewNode.IsMicrosoftWordDocument = true;
                                    }
                                    else
                                    {
                                        fileNewNode.IsGeneric = true;
                                    }

                                    // The new node goes at the end of the folder's children.
                                    node.Nodes.Add(fileNewNode);
                                    // Only the first dropped file becomes the selection; dropped
                                    // folders never do.
                                    if (selectedNode == null)
                                        selectedNode = fileNewNode;
                                }
                                else if (Directory.Exists(getNames[i]) == true)
                                {
                                    DocumentTreeNode parentOfFolderNode = node;

                                    if (parentOfFolderNode != null)
                                    {
                                        DocumentTreeNode folderNewNode = new DocumentTreeNode();
                                        folderNewNode.IsFolder = true;
                                        // The user names the new top folder; cancelling the dialog
                                        // skips this whole directory and everything in it.
                                        frmEditName frm = new frmEditName();
                                        frm.Text = StringResources.GetLocalizedString("Edit Folder Name:");
                                        if (frm.ShowDialog() == DialogResult.OK)
                                        {
                                            folderNewNode.Title = frm.txtName.Text;
                                            folderNewNode.Text = frm.txtName.Text;
                                            parentOfFolderNode.Nodes.Add(folderNewNode);

                                            // Both lists are gathered recursively, so every nested
                                            // file and subfolder is found in one call each.
                                            string[] files = Directory.GetFiles(getNames[i], "*.*", SearchOption.AllDirectories);
                                            string[] directories = Directory.GetDirectories(getNames[i], "*", SearchOption.AllDirectories);
                                            // directoriesArray holds disk paths and
                                            // directoriesArrayNodes holds the matching tree nodes
                                            // at the same index; each pass of the loop below adds
                                            // exactly one entry to each list, which keeps them
                                            // aligned.
                                            ArrayList directoriesArray = new ArrayList();
                                            ArrayList directoriesArrayNodes = new ArrayList();
                                            // Starting at -1 puts the dropped directory itself
                                            // first, mapped to folderNewNode, so its direct
                                            // children can find it as their parent.
                                            for (int d = -1; d < directories.Length; d++)
                                            {
                                                string dir = "";
                                                if (d == -1)
                                                {
                                                    dir = getNames[i];
                                                }
                                                else
                                                {
                                                    dir = directories[d];
                                                }
                                                // Splits at the last backslash into the folder's own
                                                // name and its parent path.
                                                int lastIndexOfDir = dir.LastIndexOf("\\");
                                                string dirName = dir.Substring(lastIndexOfDir + 1);
                                                string parentDir = dir.Substring(0, lastIndexOfDir);
                                                // Example: dropping C:\Docs that contains
                                                // C:\Docs\A\B. Pass -1 stores C:\Docs at index 0
                                                // with folderNewNode. C:\Docs\A finds its parent at
                                                // index 0 and gets node A at index 1. C:\Docs\A\B
                                                // then finds C:\Docs\A at index 1 and is placed
                                                // under A.
                                                directoriesArray.Add(dir);
                                                int foundMatch = directoriesArray.IndexOf(parentDir);
                                                DocumentTreeNode newParent = null;
                                                // A parent path not yet in the list, as for the
                                                // dropped directory's own disk parent, falls back to
                                                // folderNewNode.
                                                if (foundMatch >= 0)
                                                {
                                                    newParent = (DocumentTreeNode)directoriesArrayNodes[foundMatch];
                                                }
                                                else
                                                {
                                                    newParent = folderNewNode;
                                                }
                                                // The dropped directory gets no node of its own
                                                // because folderNewNode already stands for it.
                                                if (d != -1)
                                                {
                                                    DocumentTreeNode newDir = new DocumentTreeNode();
                                                    newDir.IsFolder = true;
                                                    newDir.Title = dirName;
                                                    newDir.Text = dirName;
                                                    newParent.Nodes.Add(newDir);
                                                    directoriesArrayNodes.Add(newDir);
                                                }
                                                else
                                                {
                                                    directoriesArrayNodes.Add(folderNewNode);
                                                }                                              
                                            }

                                            // Files are placed after all folders exist, so each
                                            // file's directory can be looked up in
                                            // directoriesArray.
                                            for (int f = 0; f < files.Length; f++)
                                            {
                                                string ext = Path.GetExtension(files[f]);
                                                string parentDir = Path.GetDirectoryName(files[f]);
                                                // The extension, ignoring case, must be one whole
                                                // entry of Dialogs.RecognizedExtensions; files that
                                                // fail this test, or have none, are left out.
                                                if (ext != "" && (Dialogs.RecognizedExtensions + ".").ToLower().IndexOf(ext.ToLower() + ".") >= 0)
                                                {
                                                    // The lookup uses the exact directory string from
                                                    // Path.GetDirectoryName, which must match the form
                                                    // stored above.
                                                    if (directoriesArray.IndexOf(parentDir) >= 0)
                                                    {
                                                        DocumentTreeNode parentDirNode = (DocumentTreeNode)directoriesArrayNodes[directoriesArray.IndexOf(parentDir)];
                                                        DocumentTreeNode newFileNode = new DocumentTreeNode();
                                                        newFileNode.IsDocument = true;
                                                        newFileNode.Text = Path.GetFileNameWithoutExtension(files[f]);
                                                        newFileNode.Title = Path.GetFileNameWithoutExtension(files[f]);
                                                        newFileNode.Filepath = Dialogs.CreateRelativePath(UserSettings.DataFolder, files[f]);
                                                        // Unlike the single-file branch, each type flag is
                                                        // set by its own check, with no fallback to generic;
                                                        // calendar types are not tested here.
                                                        newFileNode.IsWebpage = Dialogs.IsWebFileExtension(files[f]);
                                                        newFileNode.IsPdfDocument = Dialogs.IsPdfExtension(files[f]);
                                                        newFileNode.IsMicrosoftWordDocument = Dialogs.IsMicrosoftWordDocumentExtension(files[f]);
                                                        newFileNode.IsGeneric = Dialogs.IsGenericExtension(files[f]);
                                                        parentDirNode.Nodes.Add(newFileNode);
                                                    }
                                                }
                                            }
                                            // -------------------------------------------------
                                            ArrayList directoriesArrayNodesCopy = (ArrayList)directoriesArrayNodes.Clone();
                                            // Every folder node made for this drop, folderNewNode
                                            // included, is passed to RemoveEmptyAncestors with
                                            // folderNewNode as the second argument; the loop walks
                                            // a copy of the list.
                                            for (int d = 0; d < directoriesArrayNodesCopy.Count; d++)
                                            {
                                                DocumentTreeNode directory = (DocumentTreeNode)directoriesArrayNodesCopy[d];
                                                RemoveEmptyAncestors(directory, folderNewNode);                                                
                                            }
                                        }
                                    }
                                }
                            }
                            // Selects and scrolls to the first imported file, then refreshes the
                            // viewer for it.
                            if (selectedNode != null)
                            {
                                tvDocuments.SelectedNode = selectedNode;
                                selectedNode.EnsureVisible();
                                PerformTreeViewNodeClick();
                            }
                        }
                        finally
                        {
                            // Runs even if the import throws.
                            tvDocuments.Enabled = true;
                        }
                    }
                    else
                    {
                        // Dropping a node on itself or on one of its own descendants changes
                        // nothing.
                        bool outsideDragged = node != draggedNode;
                        for (TreeNode ancestor = node.Parent; ancestor != null; ancestor = ancestor.Parent) outsideDragged = outsideDragged && ancestor != draggedNode;
                        if (outsideDragged)
                        {
                            // The node is removed before the target's index is read, so that index
                            // already reflects the removal. With siblings A, B, C, dragging A onto
                            // C leaves B, C; C now has index 1, and A is inserted there, giving B,
                            // A, C.
                            draggedNode.Parent.Nodes.Remove(draggedNode);
                            if (node.IsFolder == true)
                            {
                                // A folder target takes the moved node as its first child.
                                node.Nodes.Insert(0, draggedNode);
                            }
                            else if (node.IsSubDocument == false && node.IsWebpage == false && node.IsPdfDocument == false && node.IsGeneric == false)
                            {
                                // A target that is none of sub-document, webpage, PDF or generic
                                // gets the moved node placed directly before it in the same
                                // parent.
                                node.Parent.Nodes.Insert(node.Index, draggedNode);
                            }
                            else
                            {
                                if (node.IsWebpage == true)
                                {
                                    // A webpage target takes the moved node just before it too.
                                    node.Parent.Nodes.Insert(node.Index, draggedNode);
                                }
                                else
                                {
                                    // A sub-document, PDF or generic document target also takes
                                    // the moved node just before it.
                                    node.Parent.Nodes.Insert(node.Index, draggedNode);
                                }
                            }
                            // The moved node becomes the selection, which the refresh below then
                            // shows.
                            tvDocuments.SelectedNode = draggedNode;
                        }
                    }
                }
            }
            finally
            {
                // Cleared on every exit path, including exceptions and drops outside any node.
                IsDragging = false;
            }
            // Refreshes the viewer for the current selection. It sits after the finally, so an
            // exception skips it, and a file import that selected a node reaches it a second time.
            PerformTreeViewNodeClick();
        }
        // ******************************************************************
        private void FocusDocumentTree(object sender, MouseEventArgs e)
        {
            // While a document is loading, clicks leave focus where it is.
            if (LoadingDocument == true)
                return;
            // otherwise focus will always go to main tree
            if (txtFind.ContainsFocus == false)
            {
                // The Boolean result of Focus is not used.
                tvDocuments.Focus();
            }
        }
        // ******************************************************************
        private void ShowTextDocumentView()
        {
            // Viewers that may not exist yet are null-checked; the calendars and the status label
            // are used directly.
            if (wbrowser != null)
                wbrowser.Visible = false;
            txtDocument.Visible = true;
            ActivityCalendarPanel.Visible = false;
            NoteCalendar.Visible = false;
            StatusLabelPosition.Visible = false;
            if (ImageLink != null) 
                ImageLink.Visible = false;
            if (FileLink != null)
            {
                // Only a video player that still has a ps object is stopped; the fields are then
                // set to null, so a later call skips this block.
                if (FileLink.VideoPlayer != null && FileLink.VideoPlayer.ps != null)
                {
                    // Any exception here is swallowed. That skips the rest of the block, but
                    // FileLink is still hidden below.
                    try
                    {
                        FileLink.msPosition.Dispose();
                        FileLink.msPosition = null;
                        FileLink.VideoPlayer.ps.Kill();
                        FileLink.VideoPlayer.ps.Dispose();
                        FileLink.VideoPlayer.ps = null;
                    }
                    catch { }
                }
                FileLink.Visible = false;
            }
            // The folder view is hidden last, leaving txtDocument as the only visible viewer.
            if (FolderLink != null)
                FolderLink.Visible = false;
        }
    }
}
