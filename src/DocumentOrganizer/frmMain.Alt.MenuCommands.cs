/*
 * Handles the main window's commands for editing, printing, help links, encryption and building
 * the tree, working on the rich text box txtDocument and the tree view tvDocuments. Commands that
 * add an entry build a DocumentTreeNode, attach it under the selected node (or under that node's
 * parent when the selected node is not a folder), select it and then call
 * PerformTreeViewNodeClick. Cut and copy act on the whole current line when nothing is selected,
 * and paste turns copied image files into pasted pictures. The folder import mirrors a directory
 * tree as new folder nodes and then removes folders that received no documents. Menu and toolbar
 * Enabled states are set in bulk from flags passed in by callers.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using App.Configuration;

using DocumentOrganizer.Properties;

namespace DocumentOrganizer
{
    public partial class frmMain : Form
    {
        private void ChooseTextColor(object sender, EventArgs e)
        {
            // The dialog opens on the selection's current text color. On OK that color is applied
            // to the selection and also stored in Settings.Default.LastHighlightForeColor; on
            // Cancel nothing changes.
            ColorDialogText.Color = this.txtDocument.SelectionColor;
            if(ColorDialogText.ShowDialog() == DialogResult.OK)
            {
                txtDocument.SelectionColor = ColorDialogText.Color;
                Settings.Default.LastHighlightForeColor = ColorDialogText.Color;
            }
        }

        private void DoNothing1(object sender, EventArgs e)
        {
        }

        private void DoNothing2(object sender, EventArgs e)
        {
        }

        private void DoNothing3(object sender, EventArgs e)
        {
        }

        private void SelectExclusiveCheckBox(object sender, EventArgs e)
        {
            // The alignment boxes act like radio buttons: the clicked box is always forced back to
            // checked, so clicking it a second time cannot leave no alignment chosen.
            CheckBox checkBox = (CheckBox)sender;
            checkBox.Checked = true;

            if (CheckAlignCenter != checkBox)
                CheckAlignCenter.Checked = false;
            if (CheckAlignLeft != checkBox)
                CheckAlignLeft.Checked = false;
            if (CheckAlignRight != checkBox)
                CheckAlignRight.Checked = false;

            // This runs only after the three check states are settled, so exactly one alignment
            // box is checked at this point.
            ApplyTextAlignment();
        }

        private void ToggleBullets(object sender, EventArgs e)
        {
            // The bullet state of the selection follows the Checked value of CheckStrikeout.
            this.txtDocument.SelectionBullet = this.CheckStrikeout.Checked;
        }

        private void UndoEdit(object sender, EventArgs e)
        {
            this.txtDocument.Undo();
        }

        private void CutCurrentLine(object sender, EventArgs e)
        {
            // With an empty selection the whole current line is selected first; an existing
            // selection is cut unchanged.
            if (txtDocument.SelectionLength == 0)
            {
                int lineStart = txtDocument.GetFirstCharIndexOfCurrentLine();
                int line = txtDocument.GetLineFromCharIndex(lineStart);
                int nextLineStart = txtDocument.GetFirstCharIndexFromLine(line + 1);
                // GetFirstCharIndexFromLine returns -1 past the last line, so on the final line
                // the selection runs to the end of the text.
                if (nextLineStart < 0)
                    nextLineStart = txtDocument.Text.Length;
                txtDocument.SelectionStart = lineStart;
                // Where Environment.NewLine is two characters, the added length and the 2 cancel
                // out. The selection then runs from the line start up to the start of the next
                // line, e.g. start 10 and next start 25 give length 15.
                txtDocument.SelectionLength = nextLineStart - lineStart + Environment.NewLine.Length - 2;
            }
            txtDocument.Cut();
        }

        private void CopyCurrentLine(object sender, EventArgs e)
        {
            // Same line selection as in CutCurrentLine, but followed by Copy, so the caret's line
            // is copied without being removed.
            if (txtDocument.SelectionLength == 0)
            {
                int lineStart = txtDocument.GetFirstCharIndexOfCurrentLine();
                int line = txtDocument.GetLineFromCharIndex(lineStart);
                int nextLineStart = txtDocument.GetFirstCharIndexFromLine(line + 1);
                if (nextLineStart < 0)
                    nextLineStart = txtDocument.Text.Length;
                txtDocument.SelectionStart = lineStart;
                txtDocument.SelectionLength = nextLineStart - lineStart + Environment.NewLine.Length - 2;
            }
            txtDocument.Copy();
        }

        private void PasteClipboardContent(object sender, EventArgs e)
        {
            if (Clipboard.ContainsFileDropList())
            {
                // The original clipboard object is kept so it can be put back after each file has
                // been swapped in as an image.
                StringCollection files = Clipboard.GetFileDropList();
                IDataObject previousData = Clipboard.GetDataObject();
                bool allPasted = true;

                for (int i = 0; i < files.Count; i++)
                {
                    try
                    {
                        // Each dropped file is tried as an image. A file that cannot be loaded as
                        // one throws, and the catch only records that at least one file was not
                        // pasted as a picture.
                        using (Image image = Image.FromFile(files[i]))
                        {
                            Clipboard.SetImage(image);
                            txtDocument.Paste();
                        }
                    }
                    catch
                    {
                        allPasted = false;
                    }
                }

                // The clipboard gets its earlier content back whatever happened in the loop. If
                // any file failed, that restored content is pasted once as well; for example, 3
                // files with 2 images give two pictures plus one further paste.
                Clipboard.SetDataObject(previousData);
                if (!allPasted)
                {
                    txtDocument.Paste();
                }
            }
            else
            {
                txtDocument.Paste();
            }
        }

        private void DeleteSelection(object sender, EventArgs e)
        {
            // With no selection and the caret before the end of the text, the next character is
            // selected so it gets removed. At the very end an empty selection stays and nothing is
            // deleted.
            if (txtDocument.SelectionLength == 0 && txtDocument.SelectionStart != txtDocument.Text.Length)
            {
                txtDocument.SelectionLength = 1;
            }
            txtDocument.SelectedText = "";
        }

        private void SelectAllText(object sender, EventArgs e)
        {
            // Only the first visible target is used, in this order: the document box, then the
            // comments of the folder, file and image link panels. If none of them is visible,
            // nothing happens.
            if (txtDocument.Visible)
            {
                txtDocument.SelectAll();
            }
            else if (FolderLink != null && FolderLink.Visible)
            {
                FolderLink.txtComments.SelectAll();
            }
            else if (FileLink != null && FileLink.Visible)
            {
                FileLink.txtComments.SelectAll();
            }
            else if (ImageLink != null && ImageLink.Visible)
            {
                ImageLink.txtComments.SelectAll();
            }
        }

        private void PrintSetup(object sender, EventArgs e)
        {
            // When the web browser is showing, its own print dialogs are used; otherwise
            // RichTextBoxPrintHelper's single Instance handles the rich text.
            if (wbrowser != null && wbrowser.Visible == true)
                wbrowser.ShowPrintDialog();
            else
                RichTextBoxPrintHelper.Instance.PrintRTFSetup();
        }

        private void PrintPreview(object sender, EventArgs e)
        {
            if (wbrowser != null && wbrowser.Visible == true)
                wbrowser.ShowPrintPreviewDialog();
            else
                RichTextBoxPrintHelper.Instance.PrintPreviewRTF();
        }

        private void PrintDocument(object sender, EventArgs e)
        {

            // A visible browser prints without a dialog, as PrintRTF does for the rich text.
            if (wbrowser != null && wbrowser.Visible == true)
                wbrowser.Print();
            else
            RichTextBoxPrintHelper.Instance.PrintRTF();
        }

        private void ShowAboutDialog2(object sender, EventArgs e)
        {
            frmAbout f = new frmAbout();
            f.ShowDialog();
        }

        private void OpenExternalLink1(object sender, EventArgs e)
        {
            // Process.Start hands the string table entry to the shell to open. OpenExternalLink4
            // and OpenExternalLink5 open the same entry.
            System.Diagnostics.Process.Start(StringTable.GetString(10089));
        }

        private void OpenExternalLink2(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(StringTable.GetString(18067));
        }

        private void OpenExternalLink3(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(StringTable.GetString(18154));
        }

        private void OpenExternalLink4(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(StringTable.GetString(18235));
        }

        private void OpenExternalLink5(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(StringTable.GetString(18235));
        }

        private void OpenExternalLink6(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(StringTable.GetString(18314));
        }

        private void ShowOptionsDialog(object sender, EventArgs e)
        {
            frmOptions f = new frmOptions();
            f.ShowDialog();
        }

        public void chkEncrypt_CheckedChanged(object sender, EventArgs e)
        {
            // With no node selected, the box state is not stored anywhere.
            if (tvDocuments.SelectedNode == null)
            {
                return; 
            }

            if( chkEncrypt.Checked == true )
            {
                // Checking the box requires UserSettings.EncryptedPassword to be non-empty. When it is
                // empty, a message and the options dialog in its password mode are shown. The
                // check is undone if EncryptedPassword is still empty after the dialog closes.
                if(UserSettings.EncryptedPassword == "")
                {
                    Dialogs.ShowMessage(StringTable.GetString(18397));
                    frmOptions f = new frmOptions();
                    f.SetForPassword();
                    f.ShowDialog();
                    if (UserSettings.EncryptedPassword == "")
                    {
                        chkEncrypt.Checked = false;
                        return;
                    }
                }
            }
            
            // Marking the node dirty here, before its IsEncrypted value changes, flags the changed
            // encryption choice as unsaved.
            DocumentTreeNode node = (DocumentTreeNode)tvDocuments.SelectedNode;
            node.IsDirty = true;
            node.IsEncrypted = chkEncrypt.Checked;

            if (chkEncrypt.Checked == true)
            {
                // The button image follows the final check state: a closed lock when checked, an
                // open lock otherwise.
                chkEncrypt.Image = Icons._lock;
            }
            else
            {
                chkEncrypt.Image = Icons.lock_open;
            }
        }

        private void UpdateContextMenuState(object sender, CancelEventArgs e)
        {
            // When the first top-level node is selected, these three menu items are disabled
            // before the menu opens; for any other node they are enabled again.
            if (tvDocuments.SelectedNode == tvDocuments.Nodes[0])
            {
                MenuExit.Enabled = false;
                MenuDocumentNew.Enabled = false;
                MenuEdit.Enabled = false;
            }
            else
            {
                MenuExit.Enabled = true;
                MenuDocumentNew.Enabled = true;
                MenuEdit.Enabled = true;
            }
        }

        /**
         * Enable or disable the fields for typing in the document
         */ 
        public void EnableDisableDocument(bool enable)
        {
            // Every control here gets the same state, and nothing in this method looks at the
            // selected node.
            this.CheckBold.Enabled = enable;
            this.CheckItalic.Enabled = enable;
            this.CheckUnderline.Enabled = enable;
            this.CheckAlignCenter.Enabled = enable;
            this.CheckAlignLeft.Enabled = enable;
            this.CheckAlignRight.Enabled = enable;
            this.CheckStrikeout.Enabled = enable;

            this.chkEncrypt.Enabled = enable;

            this.ButtonNext.Enabled = enable;
            this.MenuFolderRename.Enabled = enable;
            this.MenuFolderDelete.Enabled = enable;
            this.MenuFolderOpen.Enabled = enable;
            this.MenuViewZoomOut.Enabled = enable;
            this.MenuInsertTime.Enabled = enable;
            this.MenuInsert.Enabled = enable;
            this.MenuInsertImage.Enabled = enable;
            this.MenuInsertDate.Enabled = enable;
            this.MenuViewZoomIn.Enabled = enable;
            this.MenuToolsEncrypt.Enabled = enable;
            this.ButtonSave.Enabled = enable;
            this.MenuNoteExport.Enabled = enable;
            this.MenuNoteHelp.Enabled = enable;
            this.MenuNotePrint.Enabled = enable;
            this.MenuNoteSearch.Enabled = enable;
            this.MenuNoteImport.Enabled = enable;
            this.StatusLabelPosition.Enabled = enable;
            this.StatusLabelSaved.Enabled = enable;
            this.StatusLabelWords.Enabled = enable;
        }

        void UpdateMenuItemStates(bool showFolderCalendarProperties, bool showDocumentProperties)
        {
            // The flags act as a small truth table. With neither flag, search and about are
            // enabled while paste, cut and select-all are off. With the first flag, paste, cut and
            // select-all turn on and move up/down turn off. With the second flag, the replace,
            // search and security group turns off.
            MenuSearch.Enabled = (!showFolderCalendarProperties && !showDocumentProperties);

            MenuSecurityAbout.Enabled = (!showFolderCalendarProperties && !showDocumentProperties);

            this.MenuNotePaste.Enabled = showFolderCalendarProperties;
            this.MenuNoteCut.Enabled = showFolderCalendarProperties;

            this.MenuNoteMoveUp.Enabled = !showFolderCalendarProperties;
            this.MenuNoteMoveDown.Enabled = !showFolderCalendarProperties;

            this.MenuNoteSelectAll.Enabled = showFolderCalendarProperties;

            this.MenuSearchReplace.Enabled = !showDocumentProperties;
            this.MenuSearchAll.Enabled = !showDocumentProperties;
            this.MenuSearchCase.Enabled = !showDocumentProperties;
            this.MenuSecurityAudit.Enabled = !showDocumentProperties;
            this.MenuSecurityReset.Enabled = !showDocumentProperties;
            this.MenuSecurityHelp.Enabled = !showDocumentProperties;
        }

        private void AddWebsiteNode(object sender, EventArgs e)
        {
            frmWebsite f = new frmWebsite();
            if (f.ShowDialog() == DialogResult.OK)
            {
                DocumentTreeNode node = new DocumentTreeNode();
                node.IsDocument = true;
                node.IsWebpage = true;
                // The entered name fills Text, Title and Filepath alike.
                node.Text = f.txtName.Text;
                node.Title = f.txtName.Text;
                node.Filepath = f.txtName.Text;

                DocumentTreeNode currentNode = (DocumentTreeNode)tvDocuments.SelectedNode;

                // A website added while a document is selected goes beside it, under that
                // document's parent.
                if (currentNode.IsFolder == false)
                {
                    currentNode = (DocumentTreeNode)currentNode.Parent;
                }

                currentNode.Nodes.Add(node);
                // Selection moves to the new node before PerformTreeViewNodeClick runs, so that
                // call sees the new node as tvDocuments.SelectedNode.
                tvDocuments.SelectedNode = node;
                node.EnsureVisible();

                PerformTreeViewNodeClick();
            }
        }

        private void AddSubDocument(object sender, EventArgs e)
        {
            openFileDialog.Filter = Dialogs.SubDocumentFileFilter;
            openFileDialog.FileName = "";
            openFileDialog.InitialDirectory = UserSettings.DataFolder;
            openFileDialog.CheckFileExists = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                DocumentTreeNode node = new DocumentTreeNode();
                node.IsSubDocument = true;
                node.Text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
                node.Title = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
                // The path is stored relative to UserSettings.DataFolder.
                node.Filepath = Dialogs.GetRelativeFilepath(UserSettings.DataFolder, openFileDialog.FileName);

                DocumentTreeNode currentNode = (DocumentTreeNode)tvDocuments.SelectedNode;

                // Unlike websites and calendars, a sub-document always goes directly under the
                // selected node, whatever type that node is.
                currentNode.Nodes.Add(node);
                tvDocuments.SelectedNode = node;
                node.EnsureVisible();

                PerformTreeViewNodeClick();
            }
        }

        private void ImportFolderTree(object sender, EventArgs e)
        {
            if (FolderBrowserDialogMain.ShowDialog() == DialogResult.OK)
            {
                DocumentTreeNode currentNode = (DocumentTreeNode)tvDocuments.SelectedNode;
                // Without a selected node, the chosen folder is ignored.
                if (currentNode != null)
                {
                    DocumentTreeNode node = new DocumentTreeNode();
                    node.IsFolder = true;
                    frmEditName f = new frmEditName();
                    f.Text = StringResources.GetLocalizedString(StringTable.GetString(17717));
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        node.Title = f.txtName.Text;
                        node.Text = f.txtName.Text;
                        // The new folder node is added under the selected node without checking
                        // its type. The selection stays on that parent node.
                        currentNode.Nodes.Add(node);
                        tvDocuments.SelectedNode = currentNode;
                        currentNode.EnsureVisible();
                        PerformTreeViewNodeClick();

                        string[] files = Directory.GetFiles(FolderBrowserDialogMain.SelectedPath,
                        StringTable.GetString(17752),
             System.IO.SearchOption.AllDirectories);

                        string[] dir = Directory.GetDirectories(FolderBrowserDialogMain.SelectedPath, 
                            StringTable.GetString(17759), 
                            System.IO.SearchOption.AllDirectories);

                        // arrDirKeys holds directory paths and arrDirValues the matching tree
                        // nodes. Each loop pass adds exactly one entry to each, so equal indexes
                        // always pair a path with its node.
                        ArrayList arrDirKeys = new ArrayList();
                        ArrayList arrDirValues = new ArrayList();

                        // Pass -1 covers the chosen root folder itself, mapping SelectedPath to
                        // the new node without creating a child for it.
                        for (int i = -1; i < dir.Length; i++)
                        {
                            string dirName = "";
                            if (i == -1)
                            {
                                dirName = FolderBrowserDialogMain.SelectedPath;
                            }
                            else
                            {
                                dirName = dir[i];
                            }
                            // dirName is split at the last occurrence of table string 11576: s is
                            // the part after it and parentDir the part before it.
                            int lastIndex = dirName.LastIndexOf(StringTable.GetString(11576));
                            string s = dirName.Substring(lastIndex + 1);
                            string parentDir = dirName.Substring(0, lastIndex);
                            arrDirKeys.Add(dirName);

                            int appendIndex = arrDirKeys.IndexOf(parentDir);
                            DocumentTreeNode currentDirNode = null;
                            // A directory whose parent path is already a key goes under that
                            // parent's node; otherwise it goes directly under the new import node.
                            if(appendIndex >= 0)
                            {
                                currentDirNode = (DocumentTreeNode)arrDirValues[appendIndex];
                            }
                            else
                            {
                                currentDirNode = node;
                            }

                            if (i != -1)
                            {
                                DocumentTreeNode dirNode = new DocumentTreeNode();
                                dirNode.IsFolder = true;
                                dirNode.Title = s;
                                dirNode.Text = s;
                                currentDirNode.Nodes.Add(dirNode);
                                arrDirValues.Add(dirNode);
                            }
                            else
                            {
                                arrDirValues.Add(node);
                            }
                        }

                        for (int i = 0; i < files.Length; i++)
                        {
                            string ext = Path.GetExtension(files[i]);
                            string parentDir = Path.GetDirectoryName(files[i]);

                            // A file is accepted when its lowercased extension is one whole entry
                            // of the lowercased DocumentCollectionAllExtensions string.
                            if (ext != "" && (Dialogs.DocumentCollectionAllExtensions + ".").ToLower().IndexOf(ext.ToLower() + ".") >= 0)
                            {
                                // Only files whose directory was mapped above get a node; the
                                // others are skipped.
                                if (arrDirKeys.IndexOf(parentDir) >= 0)
                                {
                                    DocumentTreeNode parentNode = (DocumentTreeNode)arrDirValues[arrDirKeys.IndexOf(parentDir)];

                                    DocumentTreeNode dirNode = new DocumentTreeNode();
                                    dirNode.IsDocument = true;
                                    dirNode.Text = Path.GetFileNameWithoutExtension(files[i]);
                                    dirNode.Title = Path.GetFileNameWithoutExtension(files[i]);
                                    dirNode.Filepath = Dialogs.GetRelativeFilepath(UserSettings.DataFolder, files[i]);

                                    // The document kind flags are each set from the file name by
                                    // the matching Dialogs helper.
                                    dirNode.IsWebpage = Dialogs.IsGenericHtmlDocument(files[i]);
                                    dirNode.IsPdfDocument = Dialogs.IsPdfExtension(files[i]);
                                    dirNode.IsMicrosoftWordDocument = Dialogs.IsMSWordExtension(files[i]);
                                    dirNode.IsNoteCalendar = Dialogs.IsNoteCalendarExtension(files[i]);
                                    dirNode.IsActivityCalendar = Dialogs.IsActivityCalendarExtension(files[i]);
                                    dirNode.IsGeneric = Dialogs.IsGenericExtension(files[i]);

                                    parentNode.Nodes.Add(dirNode);
                                }
                            }
                        }

                        // Each mapped folder node is then pruned. A folder with no children is
                        // removed, and its parents follow as they become empty. For example, an
                        // empty folder E inside a folder D with no files removes E and then D.
                        ArrayList clone = (ArrayList)arrDirValues.Clone();
                        for (int i = 0; i < clone.Count; i++)
                        {
                            DocumentTreeNode orphanNode = (DocumentTreeNode)clone[i];
                            RemoveEmptyAncestors(orphanNode, node);
                        }
                    }
                }
            }
        }

        private void RemoveEmptyAncestors(DocumentTreeNode nodeToRemove, DocumentTreeNode parentNode)
        {
            // The import root is never removed, so an import with no documents still leaves its
            // named folder.
            if (nodeToRemove == parentNode)
                return;

            // A node that still has children stops the walk, leaving it and all its ancestors in
            // place.
            if (nodeToRemove.Nodes.Count == 0)
            {
                // The parent is read before Remove, because a removed TreeNode no longer has a
                // Parent.
                DocumentTreeNode nextNodeToClean = (DocumentTreeNode)nodeToRemove.Parent;
                nodeToRemove.Remove();
                RemoveEmptyAncestors(nextNodeToClean, parentNode);
            }
        }

        private void OpenApplicationFolder(object sender, EventArgs e)
        {
            // The string table entry is appended to Application.StartupPath with no separator
            // added, and the result is opened through the shell.
            System.Diagnostics.Process.Start(Application.StartupPath + StringTable.GetString(18456));
        }

        private void ReselectCurrentNode(object sender, EventArgs e)
        {
            // Both fields are cleared before the simulated click, so OnDocumentTreeNodeClick runs
            // with no previously selected node recorded.
            LastSelectedNode.Rtf = null;
            LastSelectedNode = null;
            // This acts as a single left click on the currently selected node.
            OnDocumentTreeNodeClick(null, new TreeNodeMouseClickEventArgs(tvDocuments.SelectedNode, MouseButtons.Left, 1, 0, 0));
        }

        private void ReRegisterHotKey(object sender, EventArgs e)
        {
            // The existing hot key is unregistered before RegisterHotKey runs; the result of
            // RegisterHotKey is not checked.
            if (Instance != null && hook != null)
            {
                Instance.hook.HookUnregisterHotKey();
                bool registered = Instance.RegisterHotKey();
            }
        }

        private void CreateActivityCalendar(object sender, EventArgs e)
        {
            SaveFileDialogDocument.Filter = Dialogs.ActivityCalendarFileFilter;
            SaveFileDialogDocument.FileName = "";
            SaveFileDialogDocument.InitialDirectory = UserSettings.DataFolder;

            if (SaveFileDialogDocument.ShowDialog() == DialogResult.OK)
            {
                DocumentTreeNode node = new DocumentTreeNode();
                node.IsActivityCalendar = true;
                // The file name is stripped of extensions twice, so a name such as "plan.a.b"
                // becomes "plan".
                node.Text = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(SaveFileDialogDocument.FileName));
                node.Title = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(SaveFileDialogDocument.FileName));
                node.Filepath = Dialogs.GetRelativeFilepath(UserSettings.DataFolder, SaveFileDialogDocument.FileName);

                // Opening a StreamWriter with append false creates an empty file at the full path,
                // or cuts an existing file at that path down to zero length.
                using (StreamWriter sw = new StreamWriter(node.FullFilepath, false, Encoding.Default))
                {
                }

                DocumentTreeNode currentNode = (DocumentTreeNode)tvDocuments.SelectedNode;

                // As with websites, the calendar is placed under the selected folder, or under the
                // parent of a selected non-folder.
                if (currentNode.IsFolder == false)
                {
                    currentNode = (DocumentTreeNode)currentNode.Parent;
                }

                currentNode.Nodes.Add(node);
                tvDocuments.SelectedNode = node;
                node.EnsureVisible();

                PerformTreeViewNodeClick();
            }
        }
    }
}
