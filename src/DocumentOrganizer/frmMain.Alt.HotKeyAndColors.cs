/*
 * Adds documents to the tree and reacts to window messages, the global hotkey and the colour and
 * highlight commands. A file or folder path can come in through FILEPATH, either from a message
 * sent to the window or from elsewhere in the class. AddDocumentFromPath then asks for a target
 * folder and adds one document node, or rebuilds the whole folder structure as folder and document
 * nodes. RegisterHotKey builds a key combination from UserSettings and hands it to the hook, whose
 * KeyPressed events reach hook_KeyPressed through WndProc. The colour handlers share the static
 * frmColorChooser state, which tells the chooser whether to colour a tree node or text.
 */
namespace DocumentOrganizer
{
    using App.Configuration;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Windows.Forms;

    public partial class frmMain : Form
    {
        /// <summary>
        /// Works on the path already stored in the shared FILEPATH field and does nothing when it
        /// is empty. The user must confirm a target in frmFolderSelection before anything is added.
        /// </summary>
        private void AddDocumentFromPath()
        {
            if (FILEPATH != string.Empty)
            {
                base.WindowState = FormWindowState.Maximized;
                frmFolderSelection selection = new frmFolderSelection();
                if (selection.ShowDialog() == DialogResult.OK)
                {
                    DocumentTreeNode node;
                    DocumentTreeNode node2;
                    DocumentTreeNode node3;
                    string[] files;
                    string[] directories;
                    ArrayList list;
                    ArrayList list2;
                    int num11;
                    string path;
                    int index;
                    string str14;
                    string str15;
                    int num14;
                    DocumentTreeNode node4;
                    string str16;
                    DocumentTreeNode node5;
                    DocumentTreeNode node6;
                    ArrayList list3;
                    DocumentTreeNode node7;
                    // A file becomes one document node. A folder becomes a new named folder node
                    // holding a copy of its whole subtree, with only supported files.
                    if (System.IO.File.Exists(FILEPATH))
                    {
                        node = new DocumentTreeNode();
                        node.IsDocument = true;
                        node.Text = System.IO.Path.GetFileNameWithoutExtension(FILEPATH);
                        node.Title = System.IO.Path.GetFileNameWithoutExtension(FILEPATH);
                        node.Filepath = Dialogs.GetFilenamePathRelativeToProgram(UserSettings.DataFolder, FILEPATH);
                        // Native documents keep only IsDocument. Other files get exactly one type
                        // flag, checked in this order, with IsGeneric as the fallback.
                        if (!Dialogs.IsNativeDocument(FILEPATH))
                        {
                            if (Dialogs.IsWebpage(FILEPATH))
                            {
                                node.IsWebpage = true;
                            }
                            else if (Dialogs.IsPdfDocument(FILEPATH))
                            {
                                node.IsPdfDocument = true;
                            }
                            else if (Dialogs.IsMicrosoftWordDocument(FILEPATH))
                            {
                                node.IsMicrosoftWordDocument = true;
                            }
                            else
                            {
                                node.IsGeneric = true;
                            }
                        }
                        // The selection dialog's tree nodes carry the main tree's node in Tag. If
                        // the user picked a document, the new node goes into that document's
                        // parent folder instead.
                        node2 = (DocumentTreeNode) selection.tvDocuments.SelectedNode.Tag;
                        if (!node2.IsFolder)
                        {
                            node2 = (DocumentTreeNode) node2.Parent;
                        }
                        node2.Nodes.Add(node);
                        this.tvDocuments.SelectedNode = node;
                        node.EnsureVisible();
                        // Selecting the new node and running the click handler shows the added
                        // document at once.
                        this.PerformTreeViewNodeClick();
                    }
                    else if (Directory.Exists(FILEPATH))
                    {
                        node3 = (DocumentTreeNode) selection.tvDocuments.SelectedNode.Tag;
                        // A null Tag means the chosen entry has no matching node in the main tree,
                        // so nothing is imported.
                        if (node3 != null)
                        {
                            DocumentTreeNode node8 = new DocumentTreeNode();
                            node8.IsFolder = true;
                            frmEditName name = new frmEditName();
                            name.Text = StringResources.GetLocalizedString("Folder Title");
                            // If the name dialog is cancelled, nothing is added and the folder is
                            // not scanned.
                            if (name.ShowDialog() == DialogResult.OK)
                            {
                                node8.Title = name.txtName.Text;
                                node8.Text = name.txtName.Text;
                                node3.Nodes.Add(node8);
                                this.tvDocuments.SelectedNode = node3;
                                node3.EnsureVisible();
                                this.PerformTreeViewNodeClick();
                                files = Directory.GetFiles(FILEPATH, "*.*", SearchOption.AllDirectories);
                                directories = Directory.GetDirectories(FILEPATH, "*.*", SearchOption.AllDirectories);
                                // list holds directory paths and list2 holds the folder node built
                                // for each one at the same index. Files later find their folder
                                // node by looking up their directory's index in list.
                                list = new ArrayList();
                                list2 = new ArrayList();
                                // Index -1 stands for the root folder itself, which maps to node8.
                                // For example, with FILEPATH C:\Docs and subfolders C:\Docs\A and
                                // C:\Docs\A\B, A is found under C:\Docs at index 0 and goes under
                                // node8, and B is found under C:\Docs\A at index 1 and goes under
                                // A.
                                for (index = -1; index < directories.Length; index++)
                                {
                                    path = "";
                                    if (index == -1)
                                    {
                                        path = FILEPATH;
                                    }
                                    else
                                    {
                                        path = directories[index];
                                    }
                                    // str14 is the last path segment, used as the folder title.
                                    // str15 is the parent path, used to find the parent's node.
                                    num11 = path.LastIndexOf(@"\");
                                    str14 = path.Substring(num11 + 1);
                                    str15 = path.Substring(0, num11);
                                    // The path is added before the parent lookup. Because a path
                                    // is never equal to its own parent, the lookup only matches
                                    // entries added earlier.
                                    list.Add(path);
                                    num14 = list.IndexOf(str15);
                                    node4 = null;
                                    // A parent that was not registered yet, which is always the
                                    // case for the root, falls back to node8.
                                    if (num14 >= 0)
                                    {
                                        node4 = (DocumentTreeNode) list2[num14];
                                    }
                                    else
                                    {
                                        node4 = node8;
                                    }
                                    if (index != -1)
                                    {
                                        node5 = new DocumentTreeNode();
                                        node5.IsFolder = true;
                                        node5.Title = str14;
                                        node5.Text = str14;
                                        node4.Nodes.Add(node5);
                                        list2.Add(node5);
                                    }
                                    else
                                    {
                                        list2.Add(node8);
                                    }
                                }
                                for (index = 0; index < files.Length; index++)
                                {
                                    str16 = System.IO.Path.GetExtension(files[index]);
                                    path = System.IO.Path.GetDirectoryName(files[index]);
                                    // The check is a case-insensitive search of the extension as
                                    // one whole entry of SupportedExtensions. Files of other types,
                                    // or with no extension, are skipped.
                                    if (str16 != "" && (Dialogs.SupportedExtensions + ".").ToLower().IndexOf(str16.ToLower() + ".") >= 0)
                                    {
                                        // A file whose directory is not in list gets no node.
                                        if (list.IndexOf(path) >= 0)
                                        {
                                            node6 = (DocumentTreeNode) list2[list.IndexOf(path)];
                                            DocumentTreeNode node9 = new DocumentTreeNode();
                                            node9.IsDocument = true;
                                            node9.Text = System.IO.Path.GetFileNameWithoutExtension(files[index]);
                                            node9.Title = System.IO.Path.GetFileNameWithoutExtension(files[index]);
                                            node9.Filepath = Dialogs.GetFilenamePathRelativeToProgram(UserSettings.DataFolder, files[index]);
                                            // Unlike a single-file import, each type flag is set
                                            // from its own test, so more than one flag can be
                                            // true.
                                            node9.IsWebpage = Dialogs.IsWebpage(files[index]);
                                            node9.IsPdfDocument = Dialogs.IsPdfDocument(files[index]);
                                            node9.IsNoteCalendar = Dialogs.IsNoteCalendar(files[index]);
                                            node9.IsActivityCalendar = Dialogs.IsActivityCalendar(files[index]);
                                            node9.IsMicrosoftWordDocument = Dialogs.IsMicrosoftWordDocument(files[index]);
                                            node9.IsGeneric = Dialogs.IsGenericDocument(files[index]);
                                            node6.Nodes.Add(node9);
                                        }
                                    }
                                }
                                // The loop walks a copy of list2, so its count and order stay
                                // fixed whatever the calls do to the shared list.
                                list3 = (ArrayList) list2.Clone();
                                for (index = 0; index < list3.Count; index++)
                                {
                                    node7 = (DocumentTreeNode) list3[index];
                                    // Each created folder, node8 included, is passed to
                                    // RemoveEmptyAncestors together with node8 as the second
                                    // argument.
                                    this.RemoveEmptyAncestors(node7, node8);
                                }
                            }
                        }
                    }
                }
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // hotKeyMessageId is the message number compared here. The high word of LParam
            // carries the key and the low word carries the modifier flags, and both are forwarded
            // to keyPressedHandler.
            if (m.Msg == hotKeyMessageId)
            {
                Keys key = (Keys) (((int) m.LParam >> 0x10) & 0xffff);
                ModifierKeys modifier = (ModifierKeys) (((int) m.LParam) & 0xffff);
                if (this.keyPressedHandler != null)
                {
                    this.keyPressedHandler(this, new KeyPressedEventArgs(modifier, key));
                }
            }
            else if (m.Msg == MessageHelper.WM_COPYDATA)
            {
                // The LParam is read as a MessageHelper.COPYDATASTRUCT, and its lpData string is
                // treated as a command.
                MessageHelper.COPYDATASTRUCT lParam = new MessageHelper.COPYDATASTRUCT();
                Type structureType = lParam.GetType();
                lParam = (MessageHelper.COPYDATASTRUCT) m.GetLParam(structureType);
                string lpData = lParam.lpData;
                // An existing file or folder path is stored in FILEPATH and imported. The text
                // SHOW_FORM instead restores and raises the window. Any other text is ignored.
                if (System.IO.File.Exists(lpData) || Directory.Exists(lpData))
                {
                    FILEPATH = lpData;
                    this.AddDocumentFromPath();
                }
                else if (lpData == "SHOW_FORM")
                {
                    base.Show();
                    base.WindowState = FormWindowState.Normal;
                    base.Show();
                    base.BringToFront();
                }
            }
            else if (m.Msg == MessageHelper.WM_ACTIVATEAPP && (m.WParam != IntPtr.Zero || !base.Visible))
            {
                base.WindowState = FormWindowState.Maximized;
                base.Show();
                base.WndProc(ref m);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Asks for one file starting in the data folder and adds it beside the current tree
        /// selection. Of the type flags, only IsMicrosoftWordDocument is ever set here.
        /// </summary>
        private void OnAddDocumentClick(object sender, EventArgs e)
        {
            this.openFileDialog.Filter = Dialogs.SubDocumentFilter;
            this.openFileDialog.FileName = "";
            this.openFileDialog.InitialDirectory = UserSettings.DataFolder;
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                DocumentTreeNode node = new DocumentTreeNode();
                node.IsDocument = true;
                node.Text = System.IO.Path.GetFileNameWithoutExtension(this.openFileDialog.FileName);
                node.Title = System.IO.Path.GetFileNameWithoutExtension(this.openFileDialog.FileName);
                node.Filepath = Dialogs.GetFilenamePathRelativeToProgram(UserSettings.DataFolder, this.openFileDialog.FileName);
                if (!Dialogs.IsNativeDocument(this.openFileDialog.FileName) && Dialogs.IsMicrosoftWordDocument(this.openFileDialog.FileName))
                {
                    node.IsMicrosoftWordDocument = true;
                }
                // Here the main tree's own selected node is used directly; if it is a document,
                // its parent folder receives the new node.
                DocumentTreeNode tag = (DocumentTreeNode) this.tvDocuments.SelectedNode;
                if (!tag.IsFolder)
                {
                    tag = (DocumentTreeNode) tag.Parent;
                }
                tag.Nodes.Add(node);
                this.tvDocuments.SelectedNode = node;
                node.EnsureVisible();
                this.PerformTreeViewNodeClick();
            }
        }

        /// <summary>
        /// Each of four UserSettings flags adds one modifier: UseDarkTheme adds Alt, ConfirmDelete
        /// adds Shift, ShowStatusBar adds Control and ShowLineNumbers adds Win. The key comes from
        /// the DefaultAuthor text.
        /// </summary>
        public bool RegisterHotKey()
        {
            ModifierKeys modifierKeys = DocumentOrganizer.ModifierKeys.None;
            if (UserSettings.UseDarkTheme)
            {
                modifierKeys |= DocumentOrganizer.ModifierKeys.Alt;
            }
            if (UserSettings.ConfirmDelete)
            {
                modifierKeys |= DocumentOrganizer.ModifierKeys.Shift;
            }
            if (UserSettings.ShowStatusBar)
            {
                modifierKeys |= DocumentOrganizer.ModifierKeys.Control;
            }
            if (UserSettings.ShowLineNumbers)
            {
                modifierKeys |= DocumentOrganizer.ModifierKeys.Win;
            }
            // Registration happens only if a key text is set or at least one modifier is chosen.
            // With modifiers but no key text, the key stays Keys.None.
            if (((UserSettings.DefaultAuthor != "") || UserSettings.UseDarkTheme) || (UserSettings.ShowStatusBar || UserSettings.ConfirmDelete || UserSettings.ShowLineNumbers))
            {
                Keys none = Keys.None;
                if (UserSettings.DefaultAuthor == "F1")
                {
                    none = Keys.F1;
                }
                else if (UserSettings.DefaultAuthor == "F2")
                {
                    none = Keys.F2;
                }
                else if (UserSettings.DefaultAuthor == "F3")
                {
                    none = Keys.F3;
                }
                else if (UserSettings.DefaultAuthor == "F4")
                {
                    none = Keys.F4;
                }
                else if (UserSettings.DefaultAuthor == "F5")
                {
                    none = Keys.F5;
                }
                else if (UserSettings.DefaultAuthor == "F6")
                {
                    none = Keys.F6;
                }
                else if (UserSettings.DefaultAuthor == "F7")
                {
                    none = Keys.F7;
                }
                else if (UserSettings.DefaultAuthor == "F8")
                {
                    none = Keys.F8;
                }
                else if (UserSettings.DefaultAuthor == "F9")
                {
                    none = Keys.F9;
                }
                else if (UserSettings.DefaultAuthor == "F10")
                {
                    none = Keys.F10;
                }
                else if (UserSettings.DefaultAuthor == "F11")
                {
                    none = Keys.F11;
                }
                else if (UserSettings.DefaultAuthor == "F12")
                {
                    none = Keys.F12;
                }
                else if (UserSettings.DefaultAuthor == "0")
                {
                    none = Keys.D0;
                }
                else if (UserSettings.DefaultAuthor == "1")
                {
                    none = Keys.D1;
                }
                else if (UserSettings.DefaultAuthor == "2")
                {
                    none = Keys.D2;
                }
                else if (UserSettings.DefaultAuthor == "3")
                {
                    none = Keys.D3;
                }
                else if (UserSettings.DefaultAuthor == "4")
                {
                    none = Keys.D4;
                }
                else if (UserSettings.DefaultAuthor == "5")
                {
                    none = Keys.D5;
                }
                else if (UserSettings.DefaultAuthor == "6")
                {
                    none = Keys.D6;
                }
                else if (UserSettings.DefaultAuthor == "7")
                {
                    none = Keys.D7;
                }
                else if (UserSettings.DefaultAuthor == "8")
                {
                    none = Keys.D8;
                }
                else if (UserSettings.DefaultAuthor == "9")
                {
                    none = Keys.D9;
                }
                else if (!string.IsNullOrEmpty(UserSettings.DefaultAuthor))
                {
                    char queryKey = UserSettings.DefaultAuthor[0];
                    none = (Keys) (byte) queryKey;
                }

                this.hook.RegisterHotKey(modifierKeys, none);
            }
            // The registered flag is set and true is returned on every path, even when nothing was
            // registered.
            hotKeyRegistered = true;
            return true;
        }

        /// <summary>
        /// The hotkey acts as a toggle. If the form is visible and is the window that
        /// Dialogs.GetWindowHandle returns, it is minimized. Otherwise it is refreshed the same way
        /// as OnShowMainWindowClick and made active.
        /// </summary>
        public void hook_KeyPressed(object sender, KeyPressedEventArgs e)
        {
            IntPtr windowHandle = Dialogs.GetWindowHandle();
            if (this.Visible && (windowHandle == this.Handle))
            {
                base.WindowState = FormWindowState.Minimized;
            }
            else
            {
                this.HandleRefreshClick(null, null);
                IntPtr ptr2 = Dialogs.SetWindowActive(this.Handle);
                bool flag = Dialogs.IsMinimized(this.Handle);
            }
        }

        private void OnUninstallMenuClick(object sender, EventArgs e)
        {
            new frmUninstallQuestionnaire(false).ShowDialog();
        }

        /// <summary>
        /// Any key released in the document resets the search, unless the find box has focus, so
        /// typing in the find box keeps the current search.
        /// </summary>
        private void OnDocumentKeyUp(object sender, KeyEventArgs e)
        {
            if (!this.txtFind.ContainsFocus)
            {
                this.ResetSearch();
            }
        }

        private void OnSelectionPlaceholder(object sender, EventArgs e)
        {
        }

        private void OnColorButtonClick(object sender, EventArgs e)
        {
            // Both checks run. When the tree has focus, a modal chooser colours the tree node; a
            // text chooser left open is hidden first, since a shown form cannot be shown modal.
            // When the text view is visible, a modeless chooser for text opens under ButtonClose,
            // so both can open one after the other.
            if (this.tvDocuments.Focused)
            {
                frmColorChooser.ForTreeviewNode = true;
                frmColorChooser.Instance.Hide();
                frmColorChooser.Instance.ShowDialog();
            }
            if (this.txtDocument.Visible)
            {
                frmColorChooser.ForTreeviewNode = false;
                // The point just below ButtonClose's bottom-left corner, in screen coordinates, is
                // where the chooser is placed.
                Point location = this.ButtonClose.PointToScreen(new Point(0, this.ButtonClose.Height));
                frmColorChooser.Instance.Show();
                frmColorChooser.Instance.Location = location;
                frmColorChooser.Instance.BringToFront();
            }
        }

        private void OnLoadPlaceholder(object sender, EventArgs e)
        {
        }

        private void OnClosePlaceholder(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Unlike OnColorButtonClick, exactly one branch runs, and the text-colour chooser is
        /// modal.
        /// </summary>
        private void OnColorPickRequested(object sender, EventArgs e)
        {
            if (this.tvDocuments.Focused)
            {
                frmColorChooser.ForTreeviewNode = true;
                frmColorChooser.Instance.Hide();
                frmColorChooser.Instance.ShowDialog();
            }
            else
            {
                frmColorChooser.ForTreeviewNode = false;
                Point location = this.ButtonClose.PointToScreen(new Point(0, this.ButtonClose.Height));
                frmColorChooser.Instance.Location = location;
                frmColorChooser.Instance.Hide();
                frmColorChooser.Instance.ShowDialog();
            }
        }

        /// <summary>
        /// The same command turns colour on and off. If the target already has the chosen colour it
        /// is reset to white, otherwise the colour is applied.
        /// </summary>
        private void OnHighlightToggleClick(object sender, EventArgs e)
        {
            if (this.tvDocuments.Focused)
            {
                // If the comparison throws, control falls through to setting the colour.
                try
                {
                    if (this.tvDocuments.SelectedNode.BackColor == frmColorChooser.SelectedColor)
                    {
                        this.tvDocuments.SelectedNode.BackColor = Color.White;
                        return;
                    }
                }
                catch
                {
                }
                // Tree nodes use frmColorChooser.SelectedColor, while text below uses
                // Properties.Settings.Default.LastHighlightBackColor. With no selected node
                // nothing is coloured.
                if (this.tvDocuments.SelectedNode != null)
                    this.tvDocuments.SelectedNode.BackColor = frmColorChooser.SelectedColor;
            }
            else if (this.txtDocument.Visible)
            {
                bool flag = false;
                try
                {
                    // With no selection, the whole current line is selected first. For text
                    // "ab\ncd" with the caret on the first line, the line starts at 0 and the next
                    // line at 3, so 3 characters are selected, including the line break.
                    if (this.txtDocument.SelectionLength == 0)
                    {
                        flag = true;
                        int firstCharIndexOfCurrentLine = this.txtDocument.GetFirstCharIndexOfCurrentLine();
                        int lineFromCharIndex = this.txtDocument.GetLineFromCharIndex(firstCharIndexOfCurrentLine);
                        int firstCharIndexFromLine = this.txtDocument.GetFirstCharIndexFromLine(lineFromCharIndex + 1);
                        // On the last line there is no next line and -1 comes back, so the
                        // selection runs to the end of the text. With the caret in "cd" that gives
                        // start 3 and length 5 - 3 = 2.
                        if (firstCharIndexFromLine < 0)
                        {
                            firstCharIndexFromLine = this.txtDocument.Text.Length;
                        }
                        this.txtDocument.SelectionStart = firstCharIndexOfCurrentLine;
                        this.txtDocument.SelectionLength = firstCharIndexFromLine - firstCharIndexOfCurrentLine;
                    }
                    if (this.txtDocument.SelectionBackColor == Properties.Settings.Default.LastHighlightBackColor)
                    {
                        this.txtDocument.SelectionBackColor = Color.White;
                        // flag records that the line was selected automatically, so the selection
                        // is collapsed again after the colour change and the caret stays put.
                        if (flag)
                        {
                            this.txtDocument.SelectionLength = 0;
                        }
                        return;
                    }
                }
                catch
                {
                }
                this.txtDocument.SelectionBackColor = Properties.Settings.Default.LastHighlightBackColor;
                if (flag)
                {
                    this.txtDocument.SelectionLength = 0;
                }
            }
        }

        private void OnTreeNodeColorPickClick(object sender, EventArgs e)
        {
            frmColorChooser.ForTreeviewNode = true;
            frmColorChooser.Instance.Hide();
            frmColorChooser.Instance.ShowDialog();
        }

        private void OnColorMenuItemClick(object sender, EventArgs e)
        {
            frmColorChooser.ForTreeviewNode = true;
            frmColorChooser.Instance.Hide();
            frmColorChooser.Instance.ShowDialog();
        }

        private void OnShowMainWindowClick(object sender, EventArgs e)
        {
            this.HandleRefreshClick(null, null);
        }

        private void OnColorToolbarClick(object sender, EventArgs e)
        {
            frmColorChooser.ForTreeviewNode = true;
            frmColorChooser.Instance.Hide();
            frmColorChooser.Instance.ShowDialog();
        }
    }
}
