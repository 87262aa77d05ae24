/*
 * Main window of the document organizer, as one part of the frmMain class. LoadMainForm prepares
 * the window, asks for passwords, loads and expands the tree, applies the saved fonts and
 * registers the hot key. Selecting a node goes through OnDocumentNodeClick. Editor events copy the
 * text into the selected DocumentTreeNode and mark it dirty, and the save handlers write that
 * buffer back to disk. HandleFormClosing depends on the initialized and documentsLoaded flags that
 * LoadMainForm sets, and it decides whether the tree is saved on exit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using App.Resources;

namespace DocumentOrganizer
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Runs once when the form loads. Work that must always happen, such as resetting the
        /// cursor, resuming layout and registering the hot key once the hook exists, sits in the
        /// finally block so it still runs if loading throws or ends part way.
        /// </summary>
        private void LoadMainForm(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The wait cursor stays on for the whole load and is cleared only in the finally
                // block.
                this.UseWaitCursor = true;

                this.Icon = Resources2.document_check1;

                lblStatus.Text = StringResources3.GetString(14547);
                this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);

                ctiTray.Text = FileHelper.AssemblyProduct;

                // Logon
                if (App.Configuration.UserSettings.AutoSave && FILEPATH == string.Empty)
                {
                    // With a logon password set and no path to import, the window starts hidden.
                    // Because of that, the expand step below is skipped and documentsLoaded stays
                    // false.
                    this.Hide();
                    selectionRestored = false;
                }
                else
                {
                    this.ShowInTaskbar = true;
                }

                //do encryption first
                if (App.Configuration.UserSettings.ShowGrid
                    && App.Configuration.UserSettings.EncryptedPassword != string.Empty)
                {
                    //get password
                    frmEncryptionPassword frm = new frmEncryptionPassword();
                    // Cancelling the startup password dialog calls Application.Exit and ends the load.
                    if (frm.ShowDialog() == DialogResult.Cancel)
                    {
                        Application.Exit();
                        return;
                    }
                    FileHelper.EncryptionPassword = frm.txtEncryptionPassword.Text;
                }

                //Everything has loaded
                initialized = true;

                //Set font for text editor
                txtDocument.Font = App.Configuration.UserSettings.DefaultFont;
                // Image indexes follow the order of the Add calls, and the trailing comments give
                // the index each image gets. Inserting or reordering an entry shifts every index
                // after it.
                tvDocuments.ImageList = new ImageList();
                tvDocuments.ImageList.Images.Add(StringResources3.GetString(1055), Resources2.folder);  // 0
                tvDocuments.ImageList.Images.Add(StringResources3.GetString(1038), Resources2.document);  // 1
                tvDocuments.ImageList.Images.Add(StringResources3.GetString(963), Resources2.earth);   // 2
                tvDocuments.ImageList.Images.Add(StringResources3.GetString(1068), Resources2.calendar_preferences);    // 3
                tvDocuments.ImageList.Images.Add(StringResources3.GetString(1101), Resources2.notebook);    // 4
                tvDocuments.ImageList.Images.Add(StringResources3.GetString(978), Resources2.pdf16);     // 5
                tvDocuments.ImageList.Images.Add(StringResources3.GetString(859), Resources2.photo_scenery);   // 6
                tvDocuments.ImageList.Images.Add(StringResources3.GetString(985), Resources2.link);         // 7
                tvDocuments.ImageList.Images.Add(StringResources3.GetString(1002), Resources2.folder_link);   // 8

                // The hook is created here and released in HandleFormClosing; hook_KeyPressed gets
                // its key presses.
                hook = new KeyboardHook();
                hook.KeyPressed += new EventHandler<KeyPressedEventArgs>(hook_KeyPressed);


                TreePersistence.LoadTree();
                // The tree is only expanded when the window is visible. The hidden logon start
                // leaves it collapsed, and documentsLoaded stays false there.
                if (this.Visible)
                {
                    // Nodes[0] is treated as the root throughout this form; the remove, delete and
                    // unlink handlers refuse to act on it.
                    TreePersistence.ExpandNodes((DocumentTreeNode)tvDocuments.Nodes[0]);
                    tvDocuments.Nodes[0].EnsureVisible();

                    //Load Complete
                    documentsLoaded = true;
                }

                txtFind.Caption = StringResources.GetLocalizedString(StringResources3.GetString(14566));
                txtFind.Text = "";

                // setting the title bar.
                this.Text = FileHelper.AssemblyTitle;

                // Starts the last-selection tracking at the root node unless LoadTree selected the
                // saved node.
                LastSelectedNode = LastSelectedNode ?? (DocumentTreeNode)tvDocuments.Nodes[0];

                // The stored tree font is used only when a font name is saved. Otherwise the
                // designer font stays in place.
                if (App.Configuration.UserSettings.ProjectName != string.Empty)
                {
                    // The style flags are ORed together. For example, bold and underline set gives
                    // FontStyle.Bold | FontStyle.Underline, and no flags set leaves it Regular.
                    FontStyle _FontStyle = System.Drawing.FontStyle.Regular;
                    if (App.Configuration.UserSettings.ShowRulers)
                    {
                        _FontStyle |= FontStyle.Bold;
                    }
                    if (App.Configuration.UserSettings.WordWrap)
                    {
                        _FontStyle |= FontStyle.Italic;
                    }
                    if (App.Configuration.UserSettings.ShowPageBreaks)
                    {
                        _FontStyle |= FontStyle.Underline;
                    }
                    tvDocuments.Font = new System.Drawing.Font(App.Configuration.UserSettings.ProjectName, App.Configuration.UserSettings.ZoomLevel, _FontStyle);
                }

                tvDocuments.ForeColor = App.Configuration.UserSettings.BackgroundColor;

                // Word wrap and its menu check mark are read from the same setting, so they start
                // in agreement.
                txtDocument.WordWrap = global::DocumentOrganizer.Properties.Settings.Default.WordWrap;
                wordWrapMenuItem.Checked = global::DocumentOrganizer.Properties.Settings.Default.WordWrap;

                // A non-empty FILEPATH is imported after the tree is loaded, because the import
                // needs the tree in place.
                if (FILEPATH != string.Empty)
                {
                    ImportSelectedPath();
                }

                //Focus must be set here
                tvDocuments.Focus();

                BuildHelpLinksMenu();
            }
            finally
            {
                this.UseWaitCursor = false;

                ResumeLayoutRecursive(this);

                bool _success = hook != null && RegisterHotKey();
            }
        }

        /// <summary>
        /// Walks the control tree depth-first, suspending each parent before its children.
        /// </summary>
        private void SuspendLayoutRecursive(Control c)
        {
            c.SuspendLayout();
            for (int i = 0; i < c.Controls.Count; i++)
            {
                SuspendLayoutRecursive(c.Controls[i]);
            }
        }

        /// <summary>
        /// Mirror of SuspendLayoutRecursive: resumes each control and then its children,
        /// depth-first.
        /// </summary>
        private void ResumeLayoutRecursive(Control c)
        {
            c.ResumeLayout();
            for (int i = 0; i < c.Controls.Count; i++)
            {
                ResumeLayoutRecursive(c.Controls[i]);
            }
        }

        /// <summary>
        /// Routes every selection change, including keyboard moves, through OnDocumentNodeClick. It
        /// does this by building a single left click at 0,0 on the selected node.
        /// </summary>
        public void tvDocuments_AfterSelect(object sender, TreeViewEventArgs e)
        {
            OnDocumentNodeClick(tvDocuments, new TreeNodeMouseClickEventArgs(e.Node, MouseButtons.Left, 1, 0, 0));
        }

        public void tvDocuments_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// Asks for a file name, creates that file empty and adds a node for it. The new node goes
        /// under the selected folder, or beside the selected item when that item is not a folder.
        /// </summary>
        public void ctiAddDocument_Click(object sender, System.EventArgs e)
        {
            saveFileDialog.Filter = FileHelper.DocumentFileFilter;
            saveFileDialog.FileName = "";
            saveFileDialog.InitialDirectory = App.Configuration.UserSettings.DataFolder;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                DocumentTreeNode dtn = new DocumentTreeNode();
                dtn.IsDocument = true;
                dtn.Text = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                dtn.Title = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                // The node keeps the path relative to App.Configuration.UserSettings.DataFolder, not the absolute
                // path the dialog returned.
                dtn.Filepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, saveFileDialog.FileName);

                //Create empty file
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(dtn.FullFilepath, false, System.Text.Encoding.Default))
                {
                }

                // Encrypt all new files by default, if the option
                // to lock all new documents is checked.
                if (true == Properties.Settings.Default.LockAllNewDocuments)
                {
                    dtn.IsEncrypted = true;
                    dtn.Rtf = "";
                }

                DocumentTreeNode parentDtn = (DocumentTreeNode)(tvDocuments.SelectedNode ?? tvDocuments.Nodes[0]);
                // A non-folder selection is swapped for its parent, so the new document becomes
                // that item's sibling.
                if (parentDtn.IsFolder == false)
                {
                    parentDtn = (DocumentTreeNode)parentDtn.Parent;
                }
                parentDtn.Nodes.Add(dtn);
                tvDocuments.SelectedNode = dtn;
                dtn.EnsureVisible();
                // Selecting the node programmatically is followed by PerformTreeViewNodeClick so
                // the new document is opened the same way a click would open it.
                PerformTreeViewNodeClick();
            }
        }

        /// <summary>
        /// Changes only the node's Text and Title. The file on disk keeps its name, and a cancelled
        /// dialog leaves both values unchanged.
        /// </summary>
        private void RenameDocument_Click(object sender, EventArgs e)
        {
            DocumentTreeNode dtn = (DocumentTreeNode)tvDocuments.SelectedNode;
            if (dtn != null)
            {
                frmEditName frm = new frmEditName();
                frm.Text = StringResources.GetLocalizedString(StringResources3.GetString(14585));
                frm.txtName.Text = dtn.Title;
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    dtn.Text = frm.txtName.Text;
                    dtn.Title = frm.txtName.Text;
                }
            }
        }

        private void ExitApplication_Click(object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Moves focus to the tree before saving, in the same order as SaveCurrentDocument_Click.
        /// </summary>
        public void btnSaveAll_Click(object sender, System.EventArgs e)
        {
            tvDocuments.Focus();
            TreePersistence.SaveTree(true);
        }

        /// <summary>
        /// Marks the selected node dirty when the editor text changes. Nothing is marked while
        /// LoadingDocument is set or while the find box has focus.
        /// </summary>
        public void txtDocument_TextChanged(object sender, System.EventArgs e)
        {
            if (txtFind.ContainsFocus)
            {
                return;
            }

            if (!LoadingDocument)
            {
                DocumentTreeNode dtn = (DocumentTreeNode)tvDocuments.SelectedNode;
                if (dtn != null)
                {
                    // Only documents, folders, folder links and file links are marked dirty. Every
                    // other node kind is left untouched by the empty branch.
                    if (!dtn.IsDocument && !dtn.IsFolder && !dtn.IsFolderLink && !dtn.IsFileLink)
                    {

                    }
                    else
                    {
                        dtn.IsDirty = true;
                    }
                }

            }
        }

        /// <summary>
        /// Releases the keyboard hook first, so it is freed even when loading never finished. It
        /// then saves settings and the tree according to the unsaved-changes state and the user's
        /// answer.
        /// </summary>
        private void HandleFormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (frmUpdate.ShouldShowUpdateScreenOnExit())
            {
                frmUpdate frm = new frmUpdate();
                frm.ShowDialog();
            }

            if (hook != null)
            {
                Instance.hook.HookUnregisterHotKey();
                hook.Dispose();
            }

            // Both flags guard the save. A window that was never fully loaded, such as one left
            // hidden at logon, closes without saving settings or the tree.
            if (initialized == false) return;
            if (documentsLoaded == false)
            {
                return;
            }

            global::DocumentOrganizer.Properties.Settings.Default.Save();


            tvDocuments_BeforeSelect(null, null);

            // After settings were imported through frmOptions, closing writes no tree at all.
            if (frmOptions.ImportedSettingsFile) return;

            // Outcomes: unsaved changes with the prompt enabled lead to Yes → SaveTree(true), No →
            // SaveTree(false), Cancel → the close is aborted. With UserPreferencesDialog true
            // there is no prompt and SaveTree(true) runs. With no unsaved changes, SaveTree(false)
            // runs.
            if (TreePersistence.HasUnsavedChanges())
            {
                DialogResult _DialogResult = System.Windows.Forms.DialogResult.None;
                if (App.Configuration.UserSettings.UserPreferencesDialog == false)
                {
                    _DialogResult = MessageBox.Show(StringResources.GetLocalizedString(StringResources3.GetString(14604)), StringResources.GetLocalizedString(StringResources3.GetString(14691)), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (_DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        // Setting e.Cancel keeps the form open, and returning skips every save
                        // call.
                        e.Cancel = true;
                        return;
                    }
                }
                if (App.Configuration.UserSettings.UserPreferencesDialog == false && _DialogResult == System.Windows.Forms.DialogResult.No)
                {
                    TreePersistence.SaveTree(false);
                }
                else if ((App.Configuration.UserSettings.UserPreferencesDialog == true || _DialogResult == System.Windows.Forms.DialogResult.Yes))
                {
                    TreePersistence.SaveTree(true);
                }
            }
            else
            {
                TreePersistence.SaveTree(false);
            }
        }

        /// <summary>
        /// Writes the selected node's text buffer back to its file. It acts only when the node has
        /// a buffer (Rtf not null) and is dirty.
        /// </summary>
        private void SaveCurrentDocument_Click(object sender, EventArgs e)
        {
            tvDocuments.Focus();
            DocumentTreeNode dtn = (DocumentTreeNode)tvDocuments.SelectedNode;
            if (dtn.Rtf != null)
            {
                if (dtn.IsDirty == false)
                {
                    return;
                }
                // A folder or link gets its notes file here, as TreePersistence.SaveNode gives it one.
                if (dtn.Filepath == string.Empty)
                {
                    dtn.Filepath = TreePersistence.GenerateNewFilepath();
                }
                string strContents = null;
                // For encrypted nodes the text is encrypted into strContents before writing. If no
                // password can be obtained or encryption throws, an error naming the file is shown
                // and nothing is written; the node stays unsaved.
                if (dtn.IsEncrypted == true)
                {
                    try
                    {
                        // Asks for the encryption password only when none is stored yet, and keeps
                        // the entry for later saves.
                        if (App.Configuration.UserSettings.EncryptedPassword == string.Empty)
                        {
                            frmEncryptionPassword frmEncryptionPass = new frmEncryptionPassword();
                            if (frmEncryptionPass.ShowDialog() == DialogResult.OK)
                            {
                                App.Configuration.UserSettings.EncryptedPassword = EncryptedFileHelper.Encrypt(frmEncryptionPass.txtEncryptionPassword.Text, Constants._FILEPASSWORDHASH);
                            }
                        }
                        if (App.Configuration.UserSettings.EncryptedPassword == string.Empty)
                        {
                            FileHelper.ShowError(StringResources3.GetString(14720) + dtn.FullFilepath);
                            return;
                        }
                        else
                        {
                            // The key passed to Encrypt is the stored password run through
                            // EncryptedFileHelper.Decrypt with Constants._FILEPASSWORDHASH, not the
                            // stored value itself.
                            strContents = EncryptedFileHelper.Encrypt(dtn.Rtf, EncryptedFileHelper.Decrypt(App.Configuration.UserSettings.EncryptedPassword, Constants._FILEPASSWORDHASH));
                        }

                    }
                    catch (Exception)
                    {
                        FileHelper.ShowError(StringResources3.GetString(14720) + dtn.FullFilepath);
                        return;
                    }
                }

                // Word documents are written through RtfComBridge instead of a StreamWriter. The
                // encrypted text is passed in when there is any.
                if (dtn.IsMicrosoftWordDocument)
                {
                    if (strContents != null)
                    {
                        RtfComBridge.SaveWordDocument(dtn, strContents);
                    }
                    else
                    {
                        RtfComBridge.SaveWordDocument(dtn);
                    }
                }
                else
                {
                    if (strContents == null)
                    {
                        // Plain text files are written in the node's own Encoding. Other files use
                        // the StreamWriter default, which is UTF-8 without a byte order mark.
                        if (dtn.IsPlainTxt)
                        {
                            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(dtn.FullFilepath, false, dtn.Encoding))
                            {
                                sw.Write(dtn.Rtf);
                            }
                        }
                        else
                        {
                            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(dtn.FullFilepath, false))
                            {
                                sw.Write(dtn.Rtf);
                            }
                        }
                    }
                    else
                    {
                        if (dtn.IsPlainTxt)
                        {
                            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(dtn.FullFilepath, false, dtn.Encoding))
                            {
                                sw.Write(strContents);
                            }
                        }
                        else
                        {
                            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(dtn.FullFilepath, false))
                            {
                                sw.Write(strContents);
                            }
                        }
                    }

                }
                // The dirty flag is cleared here, after the write attempt.
                dtn.IsDirty = false;
            }
        }

        /// <summary>
        /// Copies the editor contents into the selected node's buffer, which
        /// SaveCurrentDocument_Click later writes out. Plain text nodes take Text and all others
        /// take Rtf, but both are stored in the Rtf property.
        /// </summary>
        private void CaptureDocumentText(Object sender, System.EventArgs e)
        {
            // Skipped while the find box has focus, the same guard the other editor handlers use.
            if (txtFind.ContainsFocus)
            {
                return;
            }

            DocumentTreeNode dtn = (DocumentTreeNode)tvDocuments.SelectedNode;
            if (dtn != null)
            {
                if (dtn.IsDocument || dtn.IsFolder || dtn.IsFolderLink || dtn.IsFileLink)
                {
                    if (dtn.IsPlainTxt)
                    {
                        dtn.Rtf = txtDocument.Text;
                    }
                    else
                    {
                        dtn.Rtf = txtDocument.Rtf;
                    }

                }
            }


        }

        /// <summary>
        /// Keeps the status bar and formatting buttons in step with the caret position and
        /// selection.
        /// </summary>
        private void UpdateFormatControls(object sender, EventArgs e)
        {
            if (txtFind.ContainsFocus)
            {
                return;
            }

            int lineStart = this.txtDocument.GetFirstCharIndexOfCurrentLine();

            int caret = this.txtDocument.SelectionStart;
            // Column is 1-based from the start of the caret's line. For example, a line starting
            // at character 20 with the caret at 23 gives column 4. Line numbers from
            // GetLineFromCharIndex are 0-based, so 1 is added.
            int Column = caret - lineStart + 1;
            int Line = this.txtDocument.GetLineFromCharIndex(this.txtDocument.SelectionStart) + 1;
            this.statusLabel.Text = StringResources3.GetString(14813) + Column.ToString() + StringResources3.GetString(14818) + Line.ToString();

            // RichTextBox returns a null SelectionFont when the selection spans several fonts. In
            // that case the style and alignment buttons keep their previous state.
            if (txtDocument.SelectionFont != null)
            {
                chkBold.Checked = this.txtDocument.SelectionFont.Bold;
                chkItalic.Checked = this.txtDocument.SelectionFont.Italic;
                chkUnderline.Checked = this.txtDocument.SelectionFont.Underline;
                chkStrikeout.Checked = this.txtDocument.SelectionFont.Strikeout;
                chkBullets.Checked = this.txtDocument.SelectionBullet;

                // Exactly one alignment box ends up checked: chkAlignCenter for Center,
                // chkAlignLeft for Left and chkAlignRight for Right.
                if (this.txtDocument.SelectionAlignment == HorizontalAlignment.Center)
                {
                    chkAlignCenter.Checked = true;
                    chkAlignLeft.Checked = false;
                    chkAlignRight.Checked = false;
                }
                else if (this.txtDocument.SelectionAlignment == HorizontalAlignment.Left)
                {
                    chkAlignCenter.Checked = false;
                    chkAlignLeft.Checked = true;
                    chkAlignRight.Checked = false;
                }
                else if (this.txtDocument.SelectionAlignment == HorizontalAlignment.Right)
                {
                    chkAlignCenter.Checked = false;
                    chkAlignLeft.Checked = false;
                    chkAlignRight.Checked = true;
                }
            }
        }

        /// <summary>
        /// The check box is flipped before ApplySelectionFontStyle runs, so the call happens after
        /// the new state is set. The italic and underline handlers follow the same order.
        /// </summary>
        private void ToggleBold_Click(object sender, System.EventArgs e)
        {
            this.chkBold.Checked = !this.chkBold.Checked;
            ApplySelectionFontStyle();
        }

        private void ToggleItalic_Click(object sender, System.EventArgs e)
        {
            this.chkItalic.Checked = !this.chkItalic.Checked;
            ApplySelectionFontStyle();
        }

        private void ToggleUnderline_Click(object sender, System.EventArgs e)
        {
            this.chkUnderline.Checked = !this.chkUnderline.Checked;
            ApplySelectionFontStyle();
        }

        /// <summary>
        /// Removes the selected node from the tree after confirmation; its file stays on disk. The
        /// root node cannot be removed.
        /// </summary>
        public void ctiDocRemove_Click(object sender, EventArgs e)
        {
            DocumentTreeNode dtn = (DocumentTreeNode)tvDocuments.SelectedNode;
            if (dtn != null)
            {
                if (dtn != tvDocuments.Nodes[0])
                {
                    DialogResult _DialogResult = MessageBox.Show(StringResources.GetLocalizedString(StringResources3.GetString(14829)) + StringResources3.GetString(14920) + dtn.Text + StringResources3.GetString(14927), StringResources.GetLocalizedString(StringResources3.GetString(14932)), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (_DialogResult == DialogResult.Yes)
                    {
                        // The next selection is captured before Remove, because a removed node no
                        // longer has a previous sibling or parent. The previous sibling is
                        // preferred, then the parent.
                        DocumentTreeNode newSelecion = (DocumentTreeNode)dtn.PrevNode;
                        if (newSelecion == null)
                        {
                            newSelecion = (DocumentTreeNode)dtn.Parent;
                        }

                        dtn.Remove();

                        if (newSelecion != null)
                        {
                            tvDocuments.SelectedNode = newSelecion;
                            newSelecion.EnsureVisible();
                            PerformTreeViewNodeClick();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as ctiDocRemove_Click, but the node's file is also deleted from disk before
        /// the node leaves the tree.
        /// </summary>
        public void ctiDocDelete_Click(object sender, EventArgs e)
        {
            DocumentTreeNode dtn = (DocumentTreeNode)tvDocuments.SelectedNode;
            if (dtn != null)
            {
                if (dtn != tvDocuments.Nodes[0])
                {
                    DialogResult _DialogResult = MessageBox.Show(StringResources.GetLocalizedString(StringResources3.GetString(14967)) + StringResources3.GetString(14920) + dtn.Text + StringResources3.GetString(14927), StringResources.GetLocalizedString(StringResources3.GetString(15058)), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (_DialogResult == DialogResult.Yes)
                    {

                        // The file is deleted first. If File.Delete throws, the node stays in the
                        // tree and the selection does not change.
                        File.Delete(dtn.FullFilepath);

                        DocumentTreeNode newSelecion = (DocumentTreeNode)dtn.PrevNode;
                        if (newSelecion == null)
                        {
                            newSelecion = (DocumentTreeNode)dtn.Parent;
                        }

                        dtn.Remove();

                        if (newSelecion != null)
                        {
                            tvDocuments.SelectedNode = newSelecion;
                            newSelecion.EnsureVisible();
                            PerformTreeViewNodeClick();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks with its own message but otherwise does what ctiDocRemove_Click does: the node is
        /// dropped from the tree, its file is left alone, and the previous sibling or the parent is
        /// selected.
        /// </summary>
        private void UnlinkDocument_Click(object sender, EventArgs e)
        {
            DocumentTreeNode dtn = (DocumentTreeNode)tvDocuments.SelectedNode;
            if (dtn != null)
            {
                if (dtn != tvDocuments.Nodes[0])
                {
                    DialogResult _DialogResult = MessageBox.Show(StringResources.GetLocalizedString(StringResources3.GetString(15093)) + StringResources3.GetString(14920) + dtn.Text + StringResources3.GetString(14927), StringResources.GetLocalizedString(StringResources3.GetString(15180)), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (_DialogResult == DialogResult.Yes)
                    {
                        DocumentTreeNode newSelecion = (DocumentTreeNode)dtn.PrevNode;
                        if (newSelecion == null)
                        {
                            newSelecion = (DocumentTreeNode)dtn.Parent;
                        }

                        dtn.Remove();

                        if (newSelecion != null)
                        {
                            tvDocuments.SelectedNode = newSelecion;
                            newSelecion.EnsureVisible();
                            PerformTreeViewNodeClick();
                        }
                    }
                }
            }
        }
    }
}
