/*
 * Handles the main form's menu, toolbar and checkbox events for the tree in tvDocuments, where
 * every node is cast to DocumentTreeNode. Print actions go to the embedded webBrowser when it is
 * visible and otherwise to the shared RichTextBoxPrintHelper instance. Help and support actions
 * start processes with strings from StringResources3, while the about and options actions show
 * modal dialogs. Handlers that create or import nodes attach them under the selected node or its
 * folder, select the result and call PerformTreeViewNodeClick so the form reacts as if it had been
 * clicked. Some handlers share form state such as LastSelectedNode and isAppending.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Diagnostics;
using App.Resources;

namespace DocumentOrganizer
{
	public partial class frmMain : Form
	{
        /// <summary>
        /// The visibility of webBrowser decides which viewer prints: the browser's own dialog when
        /// it is shown, otherwise the rich text path through PrintRTFSetup.
        /// </summary>
        private void OnPrintClick(object sender, EventArgs e)
        {
            if (webBrowser.Visible)
            {
                webBrowser.ShowPrintDialog();
            }
            else
            {
                RichTextBoxPrintHelper.Instance.PrintRTFSetup();
            }
        }

        /// <summary>
        /// Uses the same visibility test as OnPrintClick, so preview always follows whichever
        /// viewer is currently shown.
        /// </summary>
        private void OnPrintPreviewClick(object sender, EventArgs e)
        {
            if (webBrowser.Visible)
            {
                webBrowser.ShowPrintPreviewDialog();
            }
            else
            {
                RichTextBoxPrintHelper.Instance.PrintPreviewRTF();
            }
        }

        /// <summary>
        /// Prints without a dialog: the browser through its Print, the rich text through PrintRTF
        /// instead of PrintRTFSetup.
        /// </summary>
        private void OnQuickPrintClick(object sender, EventArgs e)
        {
            if (webBrowser.Visible)
            {
                webBrowser.Print();
            }
            else
            {
                RichTextBoxPrintHelper.Instance.PrintRTF();
            }
        }

        private void OnAboutClick(object sender, EventArgs e)
        {
            frmAbout frmAbout = new frmAbout();
            // ShowDialog blocks until the about form closes, so nothing else on the main form runs
            // meanwhile.
            frmAbout.ShowDialog();
        }

        private void OnHelpWebsiteClick(object sender, EventArgs e)
        {
            // Process.Start hands the resource string to the shell; a start failure throws and is
            // not caught here.
            System.Diagnostics.Process.Start(StringResources3.GetString(15977));
        }

        private void OnForumClick(object sender, EventArgs e)
        {
            // The returned Process is never used; the call only launches the target.
            System.Diagnostics.Process.Start(StringResources3.GetString(16036));
        }

        private void OnSupportClick(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(StringResources3.GetString(16123));
        }

        private void OnContactClick(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(StringResources3.GetString(16204));
        }

        private void OnFeedbackClick(object sender, EventArgs e)
        {
            // Uses the same resource id as OnContactClick, so feedback and contact open the same
            // target.
            System.Diagnostics.Process.Start(StringResources3.GetString(16204));
        }

        private void OnDonateClick(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(StringResources3.GetString(16283));
        }

        private void OnOptionsClick(object sender, EventArgs e)
        {
            frmOptions frm = new frmOptions();
            // The dialog result is not read, so OK and Cancel return the same way
            // here.
            frm.ShowDialog();
        }

        /// <summary>
        /// Runs on every change of chkEncrypt.Checked, including changes made in code. Turning
        /// encryption on requires a non-empty App.Configuration.UserSettings.EncryptedPassword; turning it off never asks for one.
        /// </summary>
        public void chkEncrypt_CheckedChanged(object sender, EventArgs e)
        {
            // With no selected node nothing is recorded, and the lock image is left as it was.
            if (tvDocuments.SelectedNode == null) return;
            if (chkEncrypt.Checked)
            {
                if (App.Configuration.UserSettings.EncryptedPassword == "")
                {
                    // The user is shown an error and sent to the options form preset for password
                    // entry before encryption can be applied.
                    FileHelper.ShowError(StringResources3.GetString(16366));
                    frmOptions frmOptions = new frmOptions();
                    frmOptions.SetForPassword();
                    frmOptions.ShowDialog();
                    // The password is read again because the options dialog may have set it; if it
                    // is still empty, the box is unchecked and this call stops without touching
                    // the node.
                    if (App.Configuration.UserSettings.EncryptedPassword == "")
                    {
                        chkEncrypt.Checked = false;
                        return;
                    }
                }
            }
            // The cast assumes every node in tvDocuments is a DocumentTreeNode.
            DocumentTreeNode node = (DocumentTreeNode)tvDocuments.SelectedNode;
            // The node is flagged as changed and then takes the checkbox state, so both on and off
            // are recorded the same way.
            node.IsDirty = true;
            node.IsEncrypted = chkEncrypt.Checked;
            if (chkEncrypt.Checked)
            {
                // The image mirrors the final state: a closed lock when encrypted, an open lock
                // when not.
                chkEncrypt.Image = Resources2._lock;
            }
            else
            {
                chkEncrypt.Image = Resources2.lock_open;
            }
        }

        private void OnFolderMenuOpening(object sender, CancelEventArgs e)
        {
            // Comparison is by reference with the first top-level node. When that node is
            // selected, tool and open actions are disabled; any other selection, including none,
            // enables them.
            if (tvDocuments.SelectedNode == tvDocuments.Nodes[0])
            {
                ctiFolderRemove1.Enabled = false;
                ctiFolderDelete1.Enabled = false;
                ctiFolderAction1.Enabled = false;
            }
            else
            {
                ctiFolderRemove1.Enabled = true;
                ctiFolderDelete1.Enabled = true;
                ctiFolderAction1.Enabled = true;
            }

        }

        /// <summary>
        /// A single flag switches every formatting, navigation, undo/redo, zoom and note control
        /// together, so none is left in a mixed state.
        /// </summary>
        public void EnableDisableDocument(bool enable)
        {
            chkBold.Enabled = enable;
            chkItalic.Enabled = enable;
            chkUnderline.Enabled = enable;
            chkAlignCenter.Enabled = enable;
            chkAlignLeft.Enabled = enable;
            chkAlignRight.Enabled = enable;
            chkBullets.Enabled = enable;
            chkEncrypt.Enabled = enable;
            btnFontColor.Enabled = enable;
            ctiBold.Enabled = enable;
            ctiItalic.Enabled = enable;
            ctiUnderline.Enabled = enable;
            ctiFont.Enabled = enable;
            ctiDelete.Enabled = enable;
            ctiUndo.Enabled = enable;
            ctiCut.Enabled = enable;
            ctiPaste.Enabled = enable;
            ctiReplace.Enabled = enable;
            ctiDocSave.Enabled = enable;
            btnSave.Enabled = enable;
            ctiEncrypt.Enabled = enable;
            ctiAlignCenter.Enabled = enable;
            ctiAlignLeft.Enabled = enable;
            ctiAlignRight.Enabled = enable;
            ctiColor.Enabled = enable;
        }

        /// <summary>
        /// The kind of the selected node drives the menus. Example: a folder (isFolder true,
        /// isSubDocument false) disables ctiDownloadHTML, ctiAddNotepad, ctiDocRemove and ctiDocDelete
        /// and enables the rest. The first two use equivalent conditions and always match.
        /// </summary>
        private void UpdateMenuState(bool isFolder, bool isSubDocument)
        {
            ctiDownloadHTML.Enabled = !isFolder && !isSubDocument;
            ctiAddNotepad.Enabled = !(isFolder || isSubDocument);
            ctiFileAction2.Enabled = isFolder;
            ctiFolderRemove.Enabled = isFolder;
            ctiDocRemove.Enabled = !isFolder;
            ctiDocDelete.Enabled = !isFolder;
            ctiFolderDelete.Enabled = isFolder;
            ctiLink1.Enabled = !isSubDocument;
            ctiPasteMedia.Enabled = !isSubDocument;
            ctiPasteFromClipboard.Enabled = !isSubDocument;
            ctiAddDocument.Enabled = !isSubDocument;
            ctiAddFile.Enabled = !isSubDocument;
            ctiAddPicture.Enabled = !isSubDocument;
        }

        /// <summary>
        /// Adds a web page node only when the dialog returns OK. The name entered is used as the
        /// node's Text, Title and Filepath.
        /// </summary>
        private void OnNewWebpageClick(object sender, System.EventArgs e) {
            frmWebsite frm = new frmWebsite();
            DocumentTreeNode node, parentNode;
            if(frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                node = new DocumentTreeNode();
                node.IsDocument = true;
                node.IsWebpage = true;
                node.Text = frm.txtName.Text;
                node.Title = frm.txtName.Text;
                node.Filepath = frm.txtName.Text;
                parentNode = (DocumentTreeNode)tvDocuments.SelectedNode;
                // If the selection is not a folder, the new node goes under its parent. Example:
                // with a document inside folder A selected, the page becomes that document's
                // sibling in A.
                if(!parentNode.IsFolder) {
                    parentNode = (DocumentTreeNode)parentNode.Parent;
                }
                parentNode.Nodes.Add(node);
                tvDocuments.SelectedNode = node;
                node.EnsureVisible();
                // The new node is selected before this call, so the click logic works on the page
                // just added.
                PerformTreeViewNodeClick();
            }
        }

        /// <summary>
        /// Unlike the web page and calendar handlers, the sub-document is added directly under the
        /// selected node even when that node is not a folder.
        /// </summary>
        private void OnAddSubDocumentClick(object sender, System.EventArgs e) {
            openDocumentDialog.Filter = FileHelper.DocumentFileFilter;
            // Clearing FileName keeps the previous choice from being prefilled; CheckFileExists
            // limits the dialog to files that already exist.
            openDocumentDialog.FileName = "";
            openDocumentDialog.InitialDirectory = App.Configuration.UserSettings.DataFolder;
            openDocumentDialog.CheckFileExists = true;
            if(openDocumentDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                DocumentTreeNode docTreeNode = new DocumentTreeNode();
                docTreeNode.IsSubDocument = true;
                docTreeNode.Text = System.IO.Path.GetFileNameWithoutExtension(openDocumentDialog.FileName);
                docTreeNode.Title = System.IO.Path.GetFileNameWithoutExtension(openDocumentDialog.FileName);
                // The stored path is relative to App.Configuration.UserSettings.DataFolder, while Text and Title use
                // only the file name without extension.
                docTreeNode.Filepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, openDocumentDialog.FileName);
                DocumentTreeNode parentNode = (DocumentTreeNode)(tvDocuments.SelectedNode ?? tvDocuments.Nodes[0]);
                parentNode.Nodes.Add(docTreeNode);
                tvDocuments.SelectedNode = docTreeNode;
                docTreeNode.EnsureVisible();
                PerformTreeViewNodeClick();
            }
        }

        /// <summary>
        /// Imports a folder tree. It asks for a folder and a display name, adds a named folder node
        /// under the selection, mirrors every subfolder as a folder node, adds files whose
        /// extension is accepted, and then removes folder nodes that ended up empty.
        /// </summary>
        private void OnImportFolderClick(object sender, System.EventArgs e) {
            if(openFolderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                DocumentTreeNode parentNode = (DocumentTreeNode)tvDocuments.SelectedNode;
                // The selection is checked only after the folder dialog, so with no selected node
                // the chosen folder is ignored and nothing happens.
                if(parentNode != null) {
                    DocumentTreeNode mainNode = new DocumentTreeNode();
                    mainNode.IsFolder = true;
                    frmEditName frm = new frmEditName();
                    frm.Text = StringResources.GetLocalizedString(StringResources3.GetString(15627));
                    if(frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        mainNode.Title = frm.txtName.Text;
                        mainNode.Text = frm.txtName.Text;
                        parentNode.Nodes.Add(mainNode);
                        // The parent, not the new mainNode, becomes the selection and is clicked,
                        // before any files are added.
                        tvDocuments.SelectedNode = parentNode;
                        parentNode.EnsureVisible();
                        PerformTreeViewNodeClick();
                        // Both lists cover the whole subtree because of
                        // SearchOption.AllDirectories; the search patterns come from resources.
                        string[] allPathFiles = Directory.GetFiles(openFolderDialog.SelectedPath, StringResources3.GetString(15662), System.IO.SearchOption.AllDirectories);
                        string[] allPathFolders = Directory.GetDirectories(openFolderDialog.SelectedPath, StringResources3.GetString(15669), System.IO.SearchOption.AllDirectories);
                        // pathList and nodeList stay parallel: entry k of pathList is a folder
                        // path whose node is nodeList[k]. Each loop pass adds exactly one entry to
                        // each list.
                        ArrayList pathList = new ArrayList();
                        ArrayList nodeList = new ArrayList();
                        // Starting at -1 handles the chosen folder first, so index 0 pairs the
                        // root path with mainNode, and subfolders can find it as their parent.
                        for(int i = -1; i < allPathFolders.Length; i++) {
                            string pathFolder = "";
                            if(i == -1) {
                                pathFolder = openFolderDialog.SelectedPath;
                            } else {
                                pathFolder = allPathFolders[i];
                            }
                            // The path is split at the last separator from resources. The part
                            // after it is the display name and the part before it is the parent
                            // path. Example: for root R and subfolder R+separator+A, baseFolder is
                            // R, found at index 0, so A goes under mainNode.
                            int idx = pathFolder.LastIndexOf(StringResources3.GetString(10127));
                            string newFolderText = pathFolder.Substring(idx + 1);
                            string baseFolder = pathFolder.Substring(0, idx);
                            pathList.Add(pathFolder);
                            int iParent = pathList.IndexOf(baseFolder);
                            DocumentTreeNode docParentNode = null;
                            // A parent path not yet in pathList falls back to mainNode. For the
                            // root pass the parent found here is not used.
                            if(iParent >= 0) {
                                docParentNode = (DocumentTreeNode)nodeList[iParent];
                            } else {
                                docParentNode = mainNode;
                            }
                            // The root folder gets no new node; mainNode stands for it in
                            // nodeList.
                            if(i == -1) {
                                nodeList.Add(mainNode);
                            } else {
                                DocumentTreeNode docTreeNodeSub = new DocumentTreeNode();
                                docTreeNodeSub.IsFolder = true;
                                docTreeNodeSub.Title = newFolderText;
                                docTreeNodeSub.Text = newFolderText;
                                docParentNode.Nodes.Add(docTreeNodeSub);
                                nodeList.Add(docTreeNodeSub);
                            }
                        }
                        for(int i = 0; i < allPathFiles.Length; i++) {
                            string fileExt = System.IO.Path.GetExtension(allPathFiles[i]);
                            string folderName = System.IO.Path.GetDirectoryName(allPathFiles[i]);
                            // The extension, ignoring case, must be one whole entry of
                            // SupportedExtensions: a file with no extension, or with only the start
                            // of one (.tx for .txt), is left out.
                            if(fileExt != "" && (FileHelper.SupportedExtensions + ".").ToLower().IndexOf(fileExt.ToLower() + ".") >= 0) {
                                // The lookup is an exact string match on the file's directory;
                                // files whose folder is not in pathList are skipped.
                                if(pathList.IndexOf(folderName) >= 0) {
                                    DocumentTreeNode docParentNode = (DocumentTreeNode)nodeList[pathList.IndexOf(folderName)];
                                    DocumentTreeNode docTreeNodeSub = new DocumentTreeNode();
                                    docTreeNodeSub.IsDocument = true;
                                    docTreeNodeSub.Text = System.IO.Path.GetFileNameWithoutExtension(allPathFiles[i]);
                                    docTreeNodeSub.Title = System.IO.Path.GetFileNameWithoutExtension(allPathFiles[i]);
                                    docTreeNodeSub.Filepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, allPathFiles[i]);
                                    // Each type flag is set independently by its FileHelper test
                                    // on the full path, so the node's kind follows the file
                                    // itself.
                                    docTreeNodeSub.IsWebpage = FileHelper.IsFileWebpage(allPathFiles[i]);
                                    docTreeNodeSub.IsPdfDocument = FileHelper.IsFilePdfDocument(allPathFiles[i]);
                                    docTreeNodeSub.IsMicrosoftWordDocument = FileHelper.IsFileMicrosoftWordDocument(allPathFiles[i]);
                                    docTreeNodeSub.IsNoteCalendar = FileHelper.IsFileNoteCalendar(allPathFiles[i]);
                                    docTreeNodeSub.IsActivityCalendar = FileHelper.IsFileActivityCalendar(allPathFiles[i]);
                                    docTreeNodeSub.IsGeneric = FileHelper.IsFileGeneric(allPathFiles[i]);
                                    docParentNode.Nodes.Add(docTreeNodeSub);
                                }
                            }
                        }

                        // Check if no sub-node, delete this folder
                        ArrayList removeList = (ArrayList)nodeList.Clone();
                        // Every folder node recorded, mainNode included, gets a prune check.
                        // mainNode is never removed, so the named import folder stays even if
                        // nothing was imported.
                        for(int i = 0; i < removeList.Count; i++) {
                            DocumentTreeNode trNode = (DocumentTreeNode)removeList[i];
                            RemoveEmptyParents(trNode, mainNode);
                        }
                    }
                }
            }
        }

        // recursively delete folders with no sub-folders or sub-files
        private void RemoveEmptyParents(DocumentTreeNode trNode, DocumentTreeNode mainNode)
        {
            if (trNode == mainNode) return;
            if(trNode.Nodes.Count == 0) {
                // The parent is captured before Remove, because a removed TreeNode no longer
                // reports its parent.
                DocumentTreeNode parentNode = (DocumentTreeNode)trNode.Parent;
                trNode.Remove();
                RemoveEmptyParents(parentNode, mainNode);
            }
        }

        private void OnOpenAppFolderClick(object sender, System.EventArgs e) {
            // The resource string is appended to Application.StartupPath as is, with no separator
            // added here.
            Process.Start(Application.StartupPath + StringResources3.GetString(16425));
        }

        private void ReloadSelectedDocument(object sender, System.EventArgs e) {
            // The cached Rtf is cleared before the reference is dropped; in the other order the
            // cache could no longer be reached.
            LastSelectedNode.Rtf = null;
            LastSelectedNode = null;
            // A synthetic single left click at 0,0 on the current selection makes
            // OnDocumentNodeClick reload the node as if the user had clicked it.
            TreeNodeMouseClickEventArgs tn = new TreeNodeMouseClickEventArgs(tvDocuments.SelectedNode, MouseButtons.Left, 1, 0, 0);
            OnDocumentNodeClick(null, tn);
        }

        private void ReregisterHotKeyOnActivate(object sender, System.EventArgs e) {
            // The guard tests this form's hook, but unregistering and registering go through
            // frmMain.Instance. The registration result is not used.
            if((frmMain.Instance != null) && (hook != null)) {
                frmMain.Instance.hook.HookUnregisterHotKey();
                frmMain.Instance.RegisterHotKey();
            }
        }

        /// <summary>
        /// Creates an empty activity calendar file and a node for it, placed under the selected
        /// folder or the folder holding the selected item.
        /// </summary>
        private void OnNewActivityCalendarClick(object sender, System.EventArgs e) {
            saveFileDialog.Filter = FileHelper.FilterFilesActivityCalendar;
            saveFileDialog.FileName = "";
            saveFileDialog.InitialDirectory = App.Configuration.UserSettings.DataFolder;
            if(saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                DocumentTreeNode docTreeNode = new DocumentTreeNode();
                docTreeNode.IsActivityCalendar = true;
                // The extension is stripped twice. Example: for work.cal.txt the first call gives
                // work.cal and the second gives work.
                docTreeNode.Text = System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName));
                docTreeNode.Title = System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName));
                docTreeNode.Filepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, saveFileDialog.FileName);
                // Filepath must be set first because the file is created at FullFilepath. Opening
                // with append false replaces an existing file with an empty one.
                using(StreamWriter w = new StreamWriter(docTreeNode.FullFilepath, false, Encoding.Default)) { }
                DocumentTreeNode parentNode = (DocumentTreeNode)tvDocuments.SelectedNode;
                if(!parentNode.IsFolder) {
                    parentNode = (DocumentTreeNode)parentNode.Parent;
                }
                parentNode.Nodes.Add(docTreeNode);
                tvDocuments.SelectedNode = docTreeNode;
                docTreeNode.EnsureVisible();
                PerformTreeViewNodeClick();
            }
        }

        /// <summary>
        /// Mirrors OnNewActivityCalendarClick, differing only in the dialog filter and the
        /// IsNoteCalendar flag.
        /// </summary>
        private void OnNewNoteCalendarClick(object sender, System.EventArgs e) {
            saveFileDialog.Filter = FileHelper.FilterFilesNoteCalendar;
            saveFileDialog.FileName = "";
            saveFileDialog.InitialDirectory = App.Configuration.UserSettings.DataFolder;
            if(saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                DocumentTreeNode docTreeNode = new DocumentTreeNode();
                docTreeNode.IsNoteCalendar = true;
                docTreeNode.Text = System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName));
                docTreeNode.Title = System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName));
                docTreeNode.Filepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, saveFileDialog.FileName);
                using(StreamWriter w = new StreamWriter(docTreeNode.FullFilepath, false, Encoding.Default)) { }
                DocumentTreeNode parentNode = (DocumentTreeNode)tvDocuments.SelectedNode;
                if(!parentNode.IsFolder) {
                    parentNode = (DocumentTreeNode)parentNode.Parent;
                }
                parentNode.Nodes.Add(docTreeNode);
                tvDocuments.SelectedNode = docTreeNode;
                docTreeNode.EnsureVisible();
                PerformTreeViewNodeClick();
            }
        }

        private void OnTrayRestoreClick(object sender, System.EventArgs e) {
            // Restores the window through the tray-restore handler, with null sender and arguments.
            RestoreFromTray(null, null);
        }

        private void OnTrayOptionsClick(object sender, System.EventArgs e) {
            // The form is restored before the options dialog opens, so the dialog appears over a
            // visible main window.
            RestoreFromTray(null, null);
            OnOptionsClick(null, null);
        }

        private void OnExitClick(object sender, System.EventArgs e) {
            // Application.Exit closes every open form through the normal closing path rather than
            // ending the process at once.
            Application.Exit();
        }

        /// <summary>
        /// Rebuilds two menus from the direct children of LastSelectedNode each time they open. The
        /// first two entries of each menu are fixed and kept; later entries are removed from the
        /// end so indexes still to be visited do not shift.
        /// </summary>
        private void OnMoveMenuOpening(object sender, CancelEventArgs e)
        {
            // Clear out previous links and files in dropdown menu
            for (int i = ctiInsertSubDocument.DropDownItems.Count - 1; i >= 2; i--)
            {
                ctiInsertSubDocument.DropDownItems.RemoveAt(i);
            }
            for (int i = ctiAppendSubDocument.DropDownItems.Count - 1; i >= 2; i--)
            {
                ctiAppendSubDocument.DropDownItems.RemoveAt(i);
            }

            for (int i = 0; i < LastSelectedNode.Nodes.Count; i++)
            {
                DocumentTreeNode node = (DocumentTreeNode)LastSelectedNode.Nodes[i];
                // Only plain documents qualify; calendars, web pages, PDFs and generic files are
                // excluded, and no other type flag is checked.
                if (node.IsDocument &&
                    !(node.IsNoteCalendar || node.IsActivityCalendar) &&
                    !(node.IsWebpage) &&
                    !(node.IsPdfDocument) &&
                    !node.IsGeneric)
                {
                    // Each qualifying child gets two items tagged with its node: one in
                    // ctiInsertSubDocument moves the selection into it directly, the one in
                    // ctiAppendSubDocument does so through OnSubMenuItemClick.
                    ToolStripMenuItem tsiNode = new ToolStripMenuItem();
                    tsiNode.Text = node.Text;
                    tsiNode.Tag = node;
                    tsiNode.Click += new EventHandler(AppendSelectionToDocument);
                    ctiInsertSubDocument.DropDownItems.Add(tsiNode);
                    ToolStripMenuItem tsiNode2 = new ToolStripMenuItem();
                    tsiNode2.Text = node.Text;
                    tsiNode2.Tag = node;
                    tsiNode2.Click += new EventHandler(OnSubMenuItemClick);
                    ctiAppendSubDocument.DropDownItems.Add(tsiNode2);
                }
            }
        }

        private void OnSubMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // isAppending is set only for the length of this move, and finally clears it even
                // if it throws, so later direct moves run with it false.
                isAppending = true;
                AppendSelectionToDocument(sender, e);
            }
            finally
            {
                isAppending = false;
            }
        }
    }
}
