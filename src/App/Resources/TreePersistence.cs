/*
 * Saves and restores the main window's document tree as XML in the settings folder, and writes
 * each changed node's contents to a file of its own. LoadTree reads the file, rebuilds the nodes
 * recursively through LoadNode, then follows a stored index path to reselect and reopen the last
 * document; ExpandNodes applies the stored expanded flags later. SaveTree first copies the open
 * view's state into the last selected node, clears the root element, records the selection, and
 * has SaveNode rewrite every element depth-first, writing dirty contents (encrypted through
 * EncryptContents when flagged) along the way. Both directions share the element and attribute
 * names from StringResources3 and frmMain.Instance's tree view, so they must change together.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DocumentOrganizer;

namespace App.Resources
{

    internal class TreePersistence
    {
        /// <summary>
        /// Holds the parsed tree file from the last LoadTree and stays null until LoadTree runs.
        /// SaveTree does not use it; it loads the file again itself.
        /// </summary>
        public static XmlHelper SettingsXml = null;

        /// <summary>
        /// Does not clear tvDocuments: each top-level element is added after any nodes the tree
        /// already holds.
        /// </summary>
        public static void LoadTree()
        {
            string settingsFolder = App.Configuration.UserSettings.SettingsFolder;
            SettingsXml = new XmlHelper();
            // This is the same path SaveTree writes, built by string concatenation rather than
            // Path.Combine.
            SettingsXml.FilePath = settingsFolder +
                StringResources3.GetString(10130);
            SettingsXml.Load();
            XmlNode rootNode = SettingsXml.doc.SelectSingleNode(StringResources3.GetString(26629));
            // Every child of the root goes through LoadNode, with no filter on element names,
            // unlike the child loop inside LoadNode.
            foreach (XmlNode topNode in rootNode.ChildNodes) LoadNode(null, topNode);

            // The selection attributes exist only if a node was selected at the last save, because
            // SaveTree clears the root's attributes and writes them back only in that case.
            if (rootNode.Attributes.GetNamedItem(StringResources3.GetString(50577)) != null)
            {
                string selectedPath = rootNode.Attributes.GetNamedItem(StringResources3.GetString(50577)).Value;
                // The path holds one child index per level, starting from the top, joined by the
                // separator resource. For the third child of the second child of the first top
                // node the pieces are 0, 1, 2. Empty pieces are dropped.
                string[] indexes = selectedPath.Split(new string[] { StringResources3.GetString(50610) }, StringSplitOptions.RemoveEmptyEntries);

                TreeNode currentNode = null;
                for (int position = 0; position < indexes.Length; position++)
                {
                    int nodeIndex = int.Parse(indexes[position]);

                    // The first index picks a top-level node and each later one picks a child of
                    // the node before it. Every node on the way is expanded so that the selected
                    // node ends up visible.
                    if (currentNode == null)
                    {
                        frmMain.Instance.tvDocuments.Nodes[nodeIndex].Expand();
                        currentNode = frmMain.Instance.tvDocuments.Nodes[nodeIndex];
                    }
                    else
                    {
                        currentNode.Nodes[nodeIndex].Expand();
                        currentNode = currentNode.Nodes[nodeIndex];
                    }

                    // Only the last node of the path gets the stored caret and scroll position,
                    // and only that node is opened.
                    if (position == (indexes.Length - 1))
                    {
                        // The cast requires the node at the end of the path to be a
                        // DocumentTreeNode.
                        DocumentTreeNode documentNode = (DocumentTreeNode)currentNode;

                        if (rootNode.Attributes.GetNamedItem(StringResources3.GetString(50613)) != null)
                        {
                            int selectionStart = int.Parse(rootNode.Attributes.GetNamedItem(StringResources3.GetString(50613)).Value);
                            documentNode.SelectionStart = selectionStart;
                        }

                        if (rootNode.Attributes.GetNamedItem(
                            StringResources3.GetString(50676)) != null)
                        {
                            string scrollValue =
                                rootNode.Attributes.GetNamedItem(
                                StringResources3.GetString(50676)).Value;
                            // The scroll value is X and Y joined by the same separator SaveTree
                            // uses. Both parts must be present, or scrollParts[1] throws.
                            string[] scrollParts =
                                scrollValue.Split(
                                new string[] { 
                                    StringResources3.GetString(50610) },
                                StringSplitOptions.RemoveEmptyEntries);
                            Point scrollPoint = new 
                                Point(int.Parse(scrollParts[0]), 
                                int.Parse(scrollParts[1]));
                            // Caret and scroll are stored on the node before the select handler
                            // runs.
                            documentNode.ScrollPoint = scrollPoint;
                        }

                        // LoadingDocument is set first. The handler is then called directly with
                        // the node; tvDocuments.SelectedNode is not assigned here.
                        frmMain.Instance.LoadingDocument = true;
                        frmMain.Instance.tvDocuments_AfterSelect(null, new TreeViewEventArgs(currentNode));
                    }
                }
            }
        }


        /// <summary>
        /// Searches the tree depth-first and stops at the first dirty node. An empty tree gives
        /// false.
        /// </summary>
        public static bool HasUnsavedChanges()
        {
            bool isDirty = false;

            for (int index = 0; index < frmMain.Instance.tvDocuments.Nodes.Count; index++)
            {
                DocumentTreeNode node = (DocumentTreeNode)frmMain.Instance.tvDocuments.Nodes[index];

                if (node.IsDirty)
                {
                    isDirty = true;
                    break;
                }

                CheckDirty(ref isDirty, node);
            }

            return isDirty;
        }


        #region Helper Methods
        /// <summary>
        /// Only ever sets isDirty to true, so the caller passes false in. The loop stops as soon as
        /// a descendant has set the flag.
        /// </summary>
        private static void CheckDirty(ref bool isDirty, DocumentTreeNode node)
        {
            if (node.IsDirty)
            {
                isDirty = true;
            }
            else
            {
                for (int index = 0; index < node.Nodes.Count;
                    index++)
                {
                    CheckDirty(ref isDirty,
                        (DocumentTreeNode)node.Nodes[index]);

                    if (isDirty)
                    {
                        break;
                    }
                }
            }
        }
        #endregion Helper Methods


        /// <summary>
        /// With saveContents false only the XML is rewritten, and no node's contents file is
        /// written.
        /// </summary>
        public static void SaveTree(bool saveContents)
        {
            try
            {
                // The finally block resets Cursor.Current, so the wait cursor ends even when the
                // load or a write throws.
                Cursor.Current = Cursors.WaitCursor;

                // When the user switches workspaces, this function
                // is called, and we need to preserve the current document.
                if (frmMain.Instance != null &&
                    frmMain.Instance.LastSelectedNode.IsActivityCalendar)
                {
                    // The XML from the open calendar panel replaces the node's Rtf, so SaveNode
                    // writes what the panel shows.
                    frmMain.Instance.LastSelectedNode.Rtf = frmMain.Instance.ActivityCalendarPanel.CalculateXml();
                }

                if (frmMain.Instance != null &&
                    frmMain.Instance.LastSelectedNode.IsNoteCalendar)
                {
                    frmMain.Instance.LastSelectedNode.Rtf = frmMain.Instance.NoteCalendar.CalculateXml();
                }

                if (frmMain.Instance != null &&
                    frmMain.Instance.LastSelectedNode.IsImage)
                {
                    // For an image, only the comment text from the picture box is copied into the
                    // node.
                    frmMain.Instance.LastSelectedNode.Comments =
                        frmMain.Instance.PicBox.txtMainComments.Text;
                }

                if (frmMain.Instance != null &&
                    (frmMain.Instance.LastSelectedNode.IsFolder ||
                    frmMain.Instance.LastSelectedNode.IsFolderLink ||
                    frmMain.Instance.LastSelectedNode.IsFileLink))
                {
                    // Folder and link nodes take their Rtf from the document box, which SaveNode
                    // writes to their own notes file.
                    frmMain.Instance.LastSelectedNode.Rtf = frmMain.Instance.txtDocument.Rtf;
                }

                XmlDocument treeDocument = new XmlDocument();
                // With no resolver, loading fetches no external DTDs or entities.
                treeDocument.XmlResolver = null;
                treeDocument.Load(App.Configuration.UserSettings.SettingsFolder +
                    StringResources3.GetString(10130));
                XmlNode rootNode = treeDocument.SelectSingleNode(
                    StringResources3.GetString(26629));
                // RemoveAll drops the root's child elements and its attributes alike, so all node
                // elements and selection attributes below are written fresh.
                rootNode.RemoveAll();

                XmlAttribute selectedPathAttribute
                    = rootNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(50577));
                string selectedPath = "";

                if (frmMain.Instance.tvDocuments.SelectedNode != null)
                {
                    TreeNode currentNode = frmMain.Instance.tvDocuments.SelectedNode;
                    // The path is built from the selected node upward, putting each parent's index
                    // in front. This is the reverse of the walk in LoadTree.
                    selectedPath = currentNode.Index.ToString();

                    while (currentNode.Parent != null)
                    {
                        currentNode = currentNode.Parent;
                        selectedPath = currentNode.
                            Index.ToString() + StringResources3.GetString(50610) +
                            selectedPath;
                    }

                    XmlAttribute scrollAttribute
                        = rootNode.OwnerDocument.CreateAttribute(
                        StringResources3.GetString(50676));

                    // The scroll position comes from the document box, not from the node.
                    Point pt = CursorHelper.GetScrollPoint();
                    scrollAttribute.Value = pt.X.ToString() +
                        StringResources3.GetString(50610) + pt.Y.ToString();

                    rootNode.Attributes.Append(scrollAttribute);

                    XmlAttribute selectionStartAttribute
                        = rootNode.OwnerDocument.CreateAttribute(
                        StringResources3.GetString(50613));
                    // The caret is stored as an integer string, which LoadTree reads back with
                    // int.Parse.
                    selectionStartAttribute.Value = frmMain.Instance.txtDocument.SelectionStart.ToString();

                    rootNode.Attributes.Append(selectionStartAttribute);

                    selectedPathAttribute.Value = selectedPath;
                    rootNode.Attributes.Append(selectedPathAttribute);
                }

                // Top-level nodes are saved in tree order and SaveNode recurses, so the XML keeps
                // the same nesting and order. The stored index path depends on this.
                for (int index = 0;
                    index <
                    frmMain.Instance.tvDocuments.Nodes.Count;
                    index++)
                {
                    SaveNode(
                        (DocumentTreeNode)frmMain.Instance.tvDocuments.Nodes[index],
                        rootNode, saveContents);
                }

                // Keeps two generations of backups. The older backup is overwritten by the newer
                // one, then the newer one by the current tree file. After saves A, B and C the
                // tree file holds C, the newer backup holds B and the older backup holds A. When
                // no newer backup exists yet, only the tree file is copied.
                if (File.Exists(App.Configuration.UserSettings.SettingsFolder +
                    StringResources3.GetString(50729)))
                {
                    File.Copy(App.Configuration.UserSettings.SettingsFolder +
                        StringResources3.GetString(50729),
                        App.Configuration.UserSettings.SettingsFolder + StringResources3.GetString(50764), true);
                }

                if (File.Exists(App.Configuration.UserSettings.SettingsFolder +
                    StringResources3.GetString(10130)))
                {
                    File.Copy(App.Configuration.UserSettings.SettingsFolder +
                        StringResources3.GetString(10130),
                        App.Configuration.UserSettings.SettingsFolder + StringResources3.GetString(50729), true);
                }

                // The save happens after both copies, so the newer backup holds the file as it
                // stood before this save.
                treeDocument.Save(App.Configuration.UserSettings.SettingsFolder +
                    StringResources3.GetString(10130));
            }
            finally
            {
                Cursor.Current = null;
            }
        }


        /// <summary>
        /// Folder, file link, folder link and document are tested in that order. A node flagged as
        /// more than one kind is saved as the first kind that matches.
        /// </summary>
        private static void SaveNode(DocumentTreeNode node,
            XmlNode parentXmlNode, bool saveContents)
        {
            XmlNode element = null;

            if (node.IsFolder)
            {
                element = parentXmlNode.OwnerDocument.CreateElement(
                    StringResources3.GetString(15347));
                XmlAttribute titleAttribute
                    = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(26652));
                titleAttribute.Value = node.Title;
                element.Attributes.Append(titleAttribute);
            }
            else if (node.IsFileLink)
            {
                element = parentXmlNode.OwnerDocument.CreateElement(
                    StringResources3.GetString(50801));
                XmlAttribute titleAttribute
                    = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(26652));
                titleAttribute.Value = node.Title;
                element.Attributes.Append(titleAttribute);

                // File links and folder links store their target under the same attribute name,
                // and LoadNode reads it back for both.
                XmlAttribute linkAttribute = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(50818));
                linkAttribute.Value = node.LinkFilepath;
                element.Attributes.Append(linkAttribute);
            }
            else if (node.IsFolderLink)
            {
                element = parentXmlNode.OwnerDocument.CreateElement(
                    StringResources3.GetString(50835));
                XmlAttribute titleAttribute
                    = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(26652));
                titleAttribute.Value = node.Title;
                element.Attributes.Append(titleAttribute);
                XmlAttribute linkAttribute = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(50818));
                linkAttribute.Value = node.LinkFilepath;
                element.Attributes.Append(linkAttribute);
            }
            else if (node.IsDocument)
            {
                element = parentXmlNode.OwnerDocument.CreateElement(
                    StringResources3.GetString(15911));
                XmlAttribute titleAttribute
                    = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(26652));
                titleAttribute.Value = node.Title;
                element.Attributes.Append(titleAttribute);
                // The same variable is reused for the file path attribute, so the element carries
                // both title and path.
                titleAttribute
                    = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(10285));
                titleAttribute.Value = node.Filepath;
                element.Attributes.Append(titleAttribute);

                XmlAttribute webpageAttribute
                    = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(50856));
                // Kind flags are written with bool.ToString as True or False, which
                // ReadBoolAttribute parses back. A missing or unreadable flag loads as false.
                webpageAttribute.Value = node.IsWebpage.ToString();
                element.Attributes.Append(webpageAttribute);

                XmlAttribute demoAttribute = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(50875));
                demoAttribute.Value = node.IsDemo.ToString();
                element.Attributes.Append(demoAttribute);

                XmlAttribute pdfAttribute = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(50888));
                pdfAttribute.Value = node.IsPdfDocument.ToString();
                element.Attributes.Append(pdfAttribute);

                XmlAttribute imageAttribute = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(50915));
                imageAttribute.Value = node.IsImage.ToString();
                element.Attributes.Append(imageAttribute);

                XmlAttribute genericAttribute = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(50930));
                genericAttribute.Value = node.IsGeneric.ToString();
                element.Attributes.Append(genericAttribute);

                XmlAttribute activityCalendarAttribute = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(50949));
                activityCalendarAttribute.Value = node.IsActivityCalendar.ToString();
                element.Attributes.Append(activityCalendarAttribute);

                XmlAttribute noteCalendarAttribute = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(50986));
                noteCalendarAttribute.Value = node.IsNoteCalendar.ToString();
                element.Attributes.Append(noteCalendarAttribute);

                XmlAttribute wordAttribute = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(51015));
                wordAttribute.Value = node.IsMicrosoftWordDocument.ToString();
                element.Attributes.Append(wordAttribute);

                XmlAttribute encryptedAttribute = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(51044));
                encryptedAttribute.Value = node.IsEncrypted.ToString();
                element.Attributes.Append(encryptedAttribute);

                // This is important, since it determines
                // wether or not we save Bold,Underline,Coloring,
                // etc.
                XmlAttribute plainTextAttribute = parentXmlNode.OwnerDocument.CreateAttribute(
                    StringResources3.GetString(51067));
                plainTextAttribute.Value = node.IsPlainTxt.ToString();
                element.Attributes.Append(plainTextAttribute);

                // Contents are written only when contents saving is on, the node is dirty and its
                // Rtf is not null. Otherwise the file keeps what it holds and the dirty flag is
                // left unchanged.
                if (node.Rtf != null && saveContents != false && node.IsDirty)
                {
                    // EncryptContents returns null both for a node that is not encrypted and for a
                    // failed encryption; IsEncrypted tells the two apart below.
                    string encryptedText = EncryptContents(node);

                    if (node.IsEncrypted && encryptedText == null)
                    {
                        // The encryption failed and was reported: the file keeps what it holds,
                        // and the node stays unsaved.
                    }
                    else if (node.IsMicrosoftWordDocument)
                    {
                        if (encryptedText != null)
                        {
                            // Word documents go through RtfComBridge, passing the encrypted text
                            // when there is one.
                            RtfComBridge.SaveWordDocument(node, encryptedText);
                        }
                        else
                        {
                            RtfComBridge.SaveWordDocument(node);
                        }
                    }
                    else
                    {
                        string contents = encryptedText != null ? encryptedText : node.Rtf;

                        if (node.IsPlainTxt)
                        {
                            // Plain-text nodes are written in the node's own Encoding. The other
                            // branch uses the StreamWriter default, UTF-8 without a byte order
                            // mark.
                            using (StreamWriter writer =
                                new StreamWriter(node.FullFilepath, false, node.Encoding))
                            {
                                writer.Write(contents);
                            }
                        }
                        else
                        {
                            using (StreamWriter writer =
                                new StreamWriter(node.FullFilepath, false))
                            {
                                writer.Write(contents);
                            }
                        }
                    }

                    // The node stays dirty only when encryption was required and failed, so a
                    // later save tries again.
                    node.IsDirty = node.IsEncrypted && encryptedText == null;
                }
            }

            // Metadata goes into four child elements. LoadNode reads them with its own resource
            // ids, and its child loop follows only elements named as one of the four node kinds.
            XmlNode subjectElement = parentXmlNode.OwnerDocument.CreateElement(StringResources3.GetString(51088));
            subjectElement.InnerText = node.Subject;
            element.AppendChild(subjectElement);

            XmlNode keywordsElement = parentXmlNode.OwnerDocument.CreateElement(StringResources3.GetString(51103));
            keywordsElement.InnerText = node.Keywords;
            element.AppendChild(keywordsElement);

            XmlNode authorElement = parentXmlNode.OwnerDocument.CreateElement(StringResources3.GetString(51120));
            authorElement.InnerText = node.Author;
            element.AppendChild(authorElement);

            XmlNode commentsElement = parentXmlNode.OwnerDocument.CreateElement(StringResources3.GetString(36456));
            commentsElement.InnerText = node.Comments;
            element.AppendChild(commentsElement);

            XmlAttribute expandedAttribute = parentXmlNode.OwnerDocument.CreateAttribute(StringResources3.GetString(26663));
            expandedAttribute.Value = node.IsExpanded.ToString();
            element.Attributes.Append(expandedAttribute);

            XmlAttribute zipBackupAttribute = parentXmlNode.OwnerDocument.CreateAttribute(StringResources3.GetString(10250));
            zipBackupAttribute.Value = node.ZipBackupFilename;
            element.Attributes.Append(zipBackupAttribute);

            // A white background is not written; the check compares RGB only and ignores alpha.
            // LoadNode sets white when the attribute is missing, so the color survives the round
            // trip.
            if (!(node.BackColor.R == Color.White.R &&
                node.BackColor.G == Color.White.G &&
                node.BackColor.B == Color.White.B))
            {
                XmlAttribute backColorAttribute = parentXmlNode.OwnerDocument.CreateAttribute(StringResources3.GetString(51133));
                // The value is red, green and blue, each formatted with a resource format string
                // and joined by a separator resource. LoadNode reads three characters at offsets
                // 0, 4 and 8, so the text must be three characters, one separator character,
                // three, one, then three.
                backColorAttribute.Value =
                    node.BackColor.R.ToString(StringResources3.GetString(50217)) +
                    StringResources3.GetString(3877) +
                    node.BackColor.G.ToString(StringResources3.GetString(50217)) +
                    StringResources3.GetString(3877) +
                    node.BackColor.B.ToString(StringResources3.GetString(50217));
                element.Attributes.Append(backColorAttribute);
            }

            // A black foreground is left out in the same way, and LoadNode sets black when the
            // attribute is missing.
            if (!(node.ForeColor.R == Color.Black.R &&
                node.ForeColor.G == Color.Black.G &&
                node.ForeColor.B == Color.Black.B))
            {
                XmlAttribute foreColorAttribute = parentXmlNode.OwnerDocument.CreateAttribute(StringResources3.GetString(51152));
                foreColorAttribute.Value =
                    node.ForeColor.R.ToString(StringResources3.GetString(50217)) +
                    StringResources3.GetString(3877) +
                    node.ForeColor.G.ToString(StringResources3.GetString(50217)) +
                    StringResources3.GetString(3877) +
                    node.ForeColor.B.ToString(StringResources3.GetString(50217));
                element.Attributes.Append(foreColorAttribute);
            }

            // Folder and link nodes keep their Rtf in a notes file of their own, named when
            // non-blank text is first saved.
            if (node.IsFolder || node.IsFolderLink || node.IsFileLink)
            {
                // A new name is made only when the node has no path yet, contents saving is on,
                // the node is dirty and its text is not blank. Until then its path attribute is
                // saved empty.
                if (node.Filepath == string.Empty && saveContents != false && node.IsDirty &&
                    node.Rtf != null && node.Rtf.Trim() != string.Empty)
                {
                    node.Filepath = GenerateNewFilepath();
                }

                XmlAttribute filepathAttribute = parentXmlNode.OwnerDocument.CreateAttribute(StringResources3.GetString(10285));
                filepathAttribute.Value = node.Filepath;
                element.Attributes.Append(filepathAttribute);

                bool encryptionFailed = false;

                if (node.Filepath != string.Empty)
                {
                    if (node.Rtf != null && saveContents != false && node.IsDirty)
                    {
                        string encryptedText = EncryptContents(node);
                        encryptionFailed = node.IsEncrypted && encryptedText == null;

                        // After a reported encryption failure nothing is written.
                        if (!encryptionFailed)
                        {
                            using (StreamWriter writer =
                                new StreamWriter(node.FullFilepath, false))
                            {
                                writer.Write(encryptedText != null ? encryptedText : node.Rtf);
                            }
                        }
                    }
                }

                // For these nodes the dirty flag ends up false unless encryption failed, whether
                // or not anything was written above.
                node.IsDirty = encryptionFailed;
            }

            // The element joins its parent after its own attributes and metadata are set. Its
            // children are then added beneath it in tree order.
            parentXmlNode.AppendChild(element);

            for (int index = 0;
                index < node.Nodes.Count;
                index++)
            {
                SaveNode(
                    (DocumentTreeNode)node.Nodes[index],
                    element, saveContents);
            }
        }


        /// <summary>
        /// Returns the node's Rtf encrypted with the session password, or null when the node is not
        /// encrypted or no password could be had. Failures are reported to the user here, so
        /// callers only check for null.
        /// </summary>
        private static string EncryptContents(DocumentTreeNode node)
        {
            string encryptedText = null;

            if (node.IsEncrypted)
            {
                try
                {
                    // If the document is encrypted, ask for the
                    // password when none is known yet.
                    if (App.Configuration.UserSettings.EncryptedPassword == string.Empty)
                    {
                        frmEncryptionPassword passwordForm = new frmEncryptionPassword();
                        if (passwordForm.ShowDialog() == DialogResult.OK)
                        {
                            // The typed password is stored in UserSettings encrypted with the key
                            // from resource 12312. Cancelling the dialog leaves it empty.
                            App.Configuration.UserSettings.EncryptedPassword =
                                EncryptedFileHelper.Encrypt(passwordForm.txtEncryptionPassword.Text, StringResources3.GetString(12312));
                        }
                    }

                    // If it is still empty, the dialog was cancelled: the error shows the file
                    // path and null is returned.
                    if (App.Configuration.UserSettings.EncryptedPassword == string.Empty)
                    {
                        FileHelper.ShowError(StringResources3.GetString(14720) + node.FullFilepath);
                    }
                    else
                    {
                        // The stored value is decrypted back to the typed password, which then
                        // serves as the key for the contents.
                        encryptedText = EncryptedFileHelper.Encrypt(node.Rtf,
                            EncryptedFileHelper.Decrypt(App.Configuration.UserSettings.EncryptedPassword, StringResources3.GetString(12312)));
                    }
                }
                catch (Exception)
                {
                    // Any exception from the dialog or the cipher is reported the same way and
                    // gives null.
                    FileHelper.ShowError(StringResources3.GetString(14720) + node.FullFilepath);
                }
            }

            return encryptedText;
        }


        /// <summary>
        /// Picks the first unused numbered file name in a folder under DataFolder, counting from 1;
        /// if names 1 and 2 exist it returns the one numbered 3. The file is not created here, so
        /// the name is taken only once SaveNode writes to it. The result is a prefix resource plus
        /// the file name, not the full path that File.Exists checks.
        /// </summary>
        internal static string GenerateNewFilepath()
        {
            string folder = Path.Combine(App.Configuration.UserSettings.DataFolder, StringResources3.GetString(51171));

            if (!Directory.Exists(folder))
            {
                // The folder is created on demand, so the later write into it needs no directory
                // check.
                Directory.CreateDirectory(folder);
            }

            int counter = 1;
            string fileName = StringResources3.GetString(51186) + counter.ToString() + StringResources3.GetString(31513);
            string fullPath = Path.Combine(folder, fileName);

            while (File.Exists(fullPath))
            {
                counter++;
                fileName = StringResources3.GetString(51186) + counter.ToString() + StringResources3.GetString(31513);
                fullPath = Path.Combine(folder, fileName);
            }

            return StringResources3.GetString(51201) + fileName;
        }


        /// <summary>
        /// LoadNode only records InitialIsExpanded. This method applies it to the node and all its
        /// descendants, parent before children, once they are in the tree.
        /// </summary>
        public static void ExpandNodes(DocumentTreeNode node)
        {
            if (node.InitialIsExpanded)
            {
                node.Expand();
            }

            for (int index = 0; index < node.Nodes.Count; index++)
            {
                ExpandNodes((DocumentTreeNode)node.Nodes[index]);
            }
        }

        /// <summary>
        /// Looks up the attribute by resource id. A missing attribute, or a value bool.Parse
        /// rejects, gives false.
        /// </summary>
        private static bool ReadBoolAttribute(XmlNode xmlNode, int nameId)
        {
            bool value = false;
            try
            {
                if (xmlNode.Attributes.GetNamedItem(
                    StringResources3.GetString(nameId)) != null)
                {
                    value =
                        bool.Parse(xmlNode.Attributes.GetNamedItem(
                        StringResources3.GetString(nameId)).Value);
                }
            }
            catch
            {
            }

            return value;
        }

        /// <summary>
        /// Builds one DocumentTreeNode from an element and adds it to parentNode, or to the tree's
        /// top level when parentNode is null, then loads its node children.
        /// </summary>
        private static void LoadNode(
            DocumentTreeNode parentNode, XmlNode xmlNode)
        {
            DocumentTreeNode node = new DocumentTreeNode();

            // The title attribute is required: when it is missing, GetNamedItem returns null and
            // this line throws, which ends the load.
            node.Text =
                xmlNode.Attributes.GetNamedItem(
                StringResources3.GetString(26652)).Value;
            node.Title = node.Text;

            // Expanded defaults to true when the attribute is missing or unreadable.
            bool isExpanded = true;
            try
            {
                isExpanded =
                    bool.Parse(xmlNode.Attributes.GetNamedItem(
                    StringResources3.GetString(26663)).Value);
            }
            catch
            {
            }

            // The four metadata elements are read in one try, in order. If one is missing, the
            // ones after it keep their defaults.
            try
            {
                node.Subject = xmlNode.SelectSingleNode(
                    StringResources3.GetString(51222)).InnerText;
                node.Keywords = xmlNode.SelectSingleNode(
                    StringResources3.GetString(51241)).InnerText;
                node.Author = xmlNode.SelectSingleNode(
                    StringResources3.GetString(51262)).InnerText;
                node.Comments = xmlNode.SelectSingleNode(
                    StringResources3.GetString(51279)).InnerText;
            }
            catch
            {
            }

            // Kind flags are read for every element but are applied below only when the element is
            // a document.
            bool isWebpage = ReadBoolAttribute(xmlNode, 50856);
            bool isPdfDocument = ReadBoolAttribute(xmlNode, 50888);
            bool isImage = ReadBoolAttribute(xmlNode, 50915);
            bool isDemo = ReadBoolAttribute(xmlNode, 50875);
            bool isGeneric = ReadBoolAttribute(xmlNode, 50930);
            bool isMicrosoftWordDocument = ReadBoolAttribute(xmlNode, 51015);
            bool isEncrypted = ReadBoolAttribute(xmlNode, 51044);
            bool isPlainTxt = ReadBoolAttribute(xmlNode, 51067);
            bool isActivityCalendar = ReadBoolAttribute(xmlNode, 50949);
            bool isNoteCalendar = ReadBoolAttribute(xmlNode, 50986);

            try
            {
                XmlNode attribute = xmlNode.Attributes.GetNamedItem(
                    StringResources3.GetString(10250));
                if (attribute != null)
                    node.ZipBackupFilename = attribute.Value;
            }
            catch
            {
            }

            try
            {
                XmlNode attribute = xmlNode.Attributes.GetNamedItem(
                    StringResources3.GetString(50818));
                if (attribute != null)
                    node.LinkFilepath = attribute.Value;
            }
            catch
            {
            }

            // Colors are parsed from fixed positions in the saved text. Any failure leaves the
            // node's color as constructed, and a missing attribute means white.
            try
            {
                XmlNode rgbEntry = xmlNode.Attributes.GetNamedItem(StringResources3.GetString(51133));
                if (rgbEntry != null)
                {
                    int red = int.Parse(rgbEntry.Value.Substring(0, 3));
                    int green = int.Parse(rgbEntry.Value.Substring(4, 3));
                    int blue = int.Parse(rgbEntry.Value.Substring(8, 3));
                    node.BackColor = Color.FromArgb(red, green, blue);
                }
                else
                {
                    node.BackColor = Color.White;
                }
            }
            catch
            {
            }

            try
            {
                XmlNode rgbEntry = xmlNode.Attributes.GetNamedItem(StringResources3.GetString(51152));
                if (rgbEntry != null)
                {
                    int red = int.Parse(rgbEntry.Value.Substring(0, 3));
                    int green = int.Parse(rgbEntry.Value.Substring(4, 3));
                    int blue = int.Parse(rgbEntry.Value.Substring(8, 3));
                    node.ForeColor = Color.FromArgb(red, green, blue);
                }
                else
                {
                    node.ForeColor = Color.Black;
                }
            }
            catch
            {
            }

            // The Demo node propagates to the children.
            node.IsDemo = isDemo;

            // The element name picks the node kind, using the same resource ids SaveNode writes.
            // An element that matches none of them still becomes a node, with no kind set.
            if (xmlNode.Name == StringResources3.GetString(15911))
            {
                node.IsDocument = true;
                node.IsWebpage = isWebpage;
                node.IsPdfDocument = isPdfDocument;
                node.IsImage = isImage;
                node.IsGeneric = isGeneric;
                node.IsDemo = isDemo;
                node.IsMicrosoftWordDocument = isMicrosoftWordDocument;
                node.IsEncrypted = isEncrypted;
                node.IsPlainTxt = isPlainTxt;
                node.IsActivityCalendar = isActivityCalendar;
                node.IsNoteCalendar = isNoteCalendar;
                // Document elements must carry the file path attribute, or this line throws.
                // Folders and links read it only when it is present.
                node.Filepath = xmlNode.Attributes.GetNamedItem(StringResources3.GetString(10285)).Value;
                node.IsGeneric = isGeneric;
            }
            else if (xmlNode.Name == StringResources3.GetString(15347))
            {
                node.IsFolder = true;

                if (xmlNode.Attributes.GetNamedItem(
                    StringResources3.GetString(10285)) != null)
                {
                    node.Filepath = xmlNode.Attributes.GetNamedItem(
                        StringResources3.GetString(10285)).Value;
                }
            }
            else if (xmlNode.Name == StringResources3.GetString(50801))
            {
                node.IsFileLink = true;

                try
                {
                    if (xmlNode.Attributes.GetNamedItem(
                        StringResources3.GetString(10285)) != null)
                    {
                        node.Filepath = xmlNode.Attributes.GetNamedItem(
                            StringResources3.GetString(10285)).Value;
                    }
                }
                catch
                {
                }

                try
                {
                    if (xmlNode.Attributes.GetNamedItem(
                        StringResources3.GetString(50818)) != null)
                    {
                        node.LinkFilepath = xmlNode.Attributes.GetNamedItem(
                            StringResources3.GetString(50818)).Value;
                    }
                }
                catch
                {
                }
            }
            else if (xmlNode.Name == StringResources3.GetString(50835))
            {
                node.IsFolderLink = true;

                try
                {
                    if (xmlNode.Attributes.GetNamedItem(
                        StringResources3.GetString(10285)) != null)
                    {
                        node.Filepath = xmlNode.Attributes.GetNamedItem(
                            StringResources3.GetString(10285)).Value;
                    }
                }
                catch
                {
                }

                try
                {
                    if (xmlNode.Attributes.GetNamedItem(
                        StringResources3.GetString(50818)) != null)
                    {
                        node.LinkFilepath = xmlNode.Attributes.GetNamedItem(
                            StringResources3.GetString(50818)).Value;
                    }
                }
                catch
                {
                }
            }

            // The flag is only stored here; ExpandNodes performs the expand later.
            node.InitialIsExpanded = isExpanded;

            // The node is added before its children are loaded, so each child's parent is already
            // in the tree.
            if (parentNode == null)
            {
                frmMain.Instance.tvDocuments.Nodes.Add(node);
            }
            else
            {
                parentNode.Nodes.Add(node);
            }

            // Only child elements named as one of the four node kinds are loaded recursively;
            // metadata elements and anything else are skipped.
            for (int index = 0; index < xmlNode.ChildNodes.Count; index++)
            {
                if ((xmlNode.ChildNodes[index].Name == StringResources3.GetString(15911)) ||
                    (xmlNode.ChildNodes[index].Name == StringResources3.GetString(15347)) ||
                    (xmlNode.ChildNodes[index].Name == StringResources3.GetString(50835)) ||
                    (xmlNode.ChildNodes[index].Name == StringResources3.GetString(50801))
                    )
                {
                    LoadNode(node,
                        xmlNode.ChildNodes[index]);
                }
            }
        }


        /// <summary>
        /// Deletes the content file of each document node at or under node. Files of folder and
        /// link nodes are not deleted here. File.Delete does not throw when the file does not
        /// exist.
        /// </summary>
        public static void DeleteDocumentFiles(DocumentTreeNode node)
        {
            if (node.IsDocument)
            {
                File.Delete(node.FullFilepath);
            }

            for (int index = 0; index < node.Nodes.Count; index++)
            {
                DeleteDocumentFiles((DocumentTreeNode)node.Nodes[index]);
            }
        }
    }
}
