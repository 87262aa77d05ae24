/*
 * Creates note files and tree nodes, and appends the editor's highlighted text to a child document
 * held in memory. The highlight menus list the plain child documents of LastSelectedNode. Each
 * item's Tag holds its node, and OpenDocumentItem reads that node back from the Tag. The form
 * field invokedFromMenu is set only while OpenFromMenuItem or NewSubDocumentFromMenu runs, and it
 * decides whether a timestamp header goes before the appended text. Encrypted content is decrypted
 * with the password cached in Dialogs.Password, which stays shared across calls until a decrypt
 * fails. History navigation walks ViewedDocuments through the index SelectedViewedDocument and
 * wraps at both ends, and ButtonNoteAdd.Tag records whether the tree panel is collapsed.
 */
using System;
using System.Text;
using System .Windows .Forms;
using System .Drawing ;
using System .Collections ;
using System .Xml ;
using System .IO ;
using System .Reflection ;
using System .Globalization ;
using System .Diagnostics ;
using System .Drawing .Drawing2D ;
using MediaSlider ;
using GlowButton ;
using Ionic .Zip ;
using System .Threading ;
using ActivityCalendar .Win ;
using NoteCalendarWin ;
using App.Configuration;

namespace DocumentOrganizer
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Creates an empty file for a note-calendar node and adds the node next to, or under, the
        /// current tree selection. Nothing happens if the save dialog is cancelled.
        /// </summary>
        private void NewNoteCalendar(object sender, EventArgs e)
        {
            SaveFileDialogDocument.Filter = Dialogs.DocumentFilter ;

            SaveFileDialogDocument.FileName = "";

            SaveFileDialogDocument.InitialDirectory = UserSettings.DataFolder ;



            if (SaveFileDialogDocument.ShowDialog() == DialogResult.OK)
            {
                DocumentTreeNode newBookNode = new DocumentTreeNode();

                newBookNode.IsNoteCalendar = true;

                // The extension is stripped twice, so a name with a double extension keeps only
                // its stem: "Plans.a.b" gives "Plans". Title gets the same value.
                newBookNode.Text = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(SaveFileDialogDocument.FileName));

                newBookNode.Title = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(SaveFileDialogDocument.FileName)) ;


                // The node keeps its path relative to UserSettings.DataFolder, and the file is
                // then created at the node's FullFilepath.
                newBookNode.Filepath = Dialogs.MakeRelativePath(UserSettings.DataFolder, SaveFileDialogDocument.FileName) ;


                // Opening with append set to false truncates any existing file, and closing at
                // once leaves an empty file on disk.
                StreamWriter docWriter = new StreamWriter(newBookNode.FullFilepath, false, Encoding.Default);

                docWriter.Close();



                // When the selection is a document rather than a folder, the new node is added to
                // that document's parent, so it becomes a sibling of the selection.
                DocumentTreeNode parentNode = (DocumentTreeNode)tvDocuments.SelectedNode;

                if (parentNode.IsFolder == false)
                {
                    parentNode = (DocumentTreeNode)parentNode.Parent ;
                }



                parentNode.Nodes.Add(newBookNode);

                // The selection is set before PerformTreeViewNodeClick runs, so the new node is
                // the tree's SelectedNode during that call.
                tvDocuments.SelectedNode = newBookNode;

                newBookNode.EnsureVisible();


                PerformTreeViewNodeClick();

            }

        }

        /// <summary>
        /// Refresh only delegates to OnTrayIconClick with null arguments, so that handler must not
        /// depend on its sender or event args.
        /// </summary>
        private void HandleRefreshClick(object sender, EventArgs e)
        {
            OnTrayIconClick(null, null);
        }

        /// <summary>
        /// Runs the same refresh first and then opens the options dialog. The order means the
        /// dialog appears after the refresh has completed.
        /// </summary>
        private void RefreshAllClick(object sender, EventArgs e)
        {
            OnTrayIconClick(null, null);

            ShowOptionsDialog(null, null);
        }

        private void ExitClick(object sender, EventArgs e)
        {
            Application.Exit();
        }

        #region Hightlight menu

        /// <summary>
        /// Rebuilds the dynamic part of both highlight dropdowns each time the menu opens. The
        /// first two items of each dropdown are fixed and are kept.
        /// </summary>
        private void OnNodeMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
           int countOfToolstripItems = MenuCalendarNext.DropDownItems.Count;

            // The loop counter is not used as an index. Each pass removes whatever sits at
            // position 2, so the loop runs Count − 2 times. With 5 items, 3 are removed; with 2 or
            // fewer, nothing is.
            for (int count = 2; count < countOfToolstripItems; count ++)
            {

                MenuCalendarNext.DropDownItems.RemoveAt(2);


            }

            countOfToolstripItems = MenuNoteAdd.DropDownItems.Count;

            for (int count = 2; count < countOfToolstripItems; count++)
            {

                MenuNoteAdd.DropDownItems.RemoveAt(2);


            }


            // Only direct children of LastSelectedNode are listed, not deeper descendants.
            for (int count = 0; count < LastSelectedNode.Nodes.Count ; count ++)
            {

                DocumentTreeNode childNode = (DocumentTreeNode)LastSelectedNode.Nodes[count];

               // A child is listed only when it is a document and none of the excluded flags are
               // set. IsMicrosoftWordDocument is not among the excluded flags, so such children
               // are listed and are handled by the second branch of OpenDocumentItem.
               if (!(childNode.IsDocument == true && childNode.IsNoteCalendar == false && childNode.IsActivityCalendar == false
                   && childNode.IsWebpage == false && childNode.IsPdfDocument == false && childNode.IsGeneric == false))
                {

                    continue;
                }

                // Two separate menu items are built per child because a ToolStripItem can belong
                // to only one item collection; adding the same instance to the second dropdown
                // would move it out of the first.
                ToolStripMenuItem childNoteItem = new ToolStripMenuItem();

                childNoteItem.Text = childNode.Text;

                childNoteItem.Tag = childNode;

                // Items in MenuCalendarNext call OpenDocumentItem directly, so they append without
                // a timestamp header.
                childNoteItem.Click += new EventHandler(OpenDocumentItem);


                int newItemAdd = MenuCalendarNext.DropDownItems.Add(childNoteItem);


                ToolStripMenuItem childNoteItem1 = new ToolStripMenuItem();

                childNoteItem1.Text = childNode.Text;

                childNoteItem1.Tag = childNode;

                // Items in MenuNoteAdd go through OpenFromMenuItem, which turns on the timestamp
                // header for this append.
                childNoteItem1.Click += new EventHandler(OpenFromMenuItem);

                
                MenuNoteAdd.DropDownItems.Add(childNoteItem1);
                

            }
        }

        /// <summary>
        /// Sets invokedFromMenu for the length of a single OpenDocumentItem call. The finally block
        /// resets it even when that call throws, so later direct calls are not timestamped by
        /// mistake.
        /// </summary>
        void OpenFromMenuItem(object sender, EventArgs e)
        {
            try
            {



                invokedFromMenu = true;




                OpenDocumentItem(sender, e);


            }
            finally
            {
                invokedFromMenu = false;
            }

        }

        /// <summary>
        /// Appends the editor's selected text to the node stored in the sender's Tag, so sender
        /// must be a ToolStripMenuItem whose Tag is a DocumentTreeNode. The result lands in the
        /// node's in-memory Rtf, and the node is marked dirty; this method never writes the file. A
        /// hidden RichTextBox serves as a scratch buffer for RTF merging.
        /// </summary>
        void OpenDocumentItem(object sender, EventArgs e)
        {
            ToolStripMenuItem parentNoteItem = (ToolStripMenuItem)sender;

            DocumentTreeNode parentNode = (DocumentTreeNode)parentNoteItem.Tag;



            System.Windows.Forms.RichTextBox rtxtContents = new RichTextBox();

            try
            {



                // Nodes that are not documents are ignored, apart from disposing the scratch box.
                if (parentNode.IsDocument == true)
                {

                    if (parentNode.IsGeneric == false && parentNode.IsPdfDocument  == false
                        && parentNode.IsWebpage == false && parentNode.IsMicrosoftWordDocument == false
                        && parentNode.IsActivityCalendar == false && parentNode.IsNoteCalendar == false)
                    {

                        // The file is read only the first time, while Rtf is still null. After
                        // that the cached Rtf is the source, so repeated appends pile up in
                        // memory.
                        if (parentNode.Rtf == null)
                        {

                            StreamReader docReader = new StreamReader(parentNode.FullFilepath, Encoding.Default);

                            try
                            {

                                // Holds the raw file text at first, and is replaced by the
                                // decrypted text when the node is encrypted.
                                string passwordRemovedFromContent = docReader.ReadToEnd();



                                string documentContent = null ;

                                if (parentNode.IsEncrypted == true)
                                {


                                    bool passwordNotEntered = true ;

                                    //Get password
                                    try
                                    {

                                        // The password is prompted for only when none is cached.
                                        // If the prompt is cancelled, string table entry 17785 is
                                        // shown and the method returns with Rtf still null. That
                                        // return still runs the reader's finally and the outer
                                        // finally.
                                        if (Dialogs.Password  == string.Empty)
                                        {


                                            
                                            frmEncryptionPassword formEncryptionPassword = new frmEncryptionPassword();

                                            if (formEncryptionPassword.ShowDialog() == DialogResult.OK)
                                            {

                                                Dialogs.Password  = formEncryptionPassword.txtEncryptionPassword.Text;

                                            }
                                            else
                                            {

                                                Dialogs.ShowMessage(StringTable.Get(17785));



                                                return;

                                            }

                                        }

                                        // Covers the case where the dialog was confirmed with an
                                        // empty text box.
                                        if (Dialogs.Password == string.Empty)
                                        {
                                            Dialogs.ShowMessage(StringTable.Get(17785));

                                            return;

                                        }


                                        // Any exception thrown while decrypting clears the cached
                                        // password, so the next attempt prompts again instead of
                                        // reusing it.
                                        documentContent = Cipher.Decrypt(passwordRemovedFromContent , Dialogs.Password);

                                       

                                    }
                                    catch (Exception ex)
                                    {


                                        Dialogs.ShowMessage(StringTable.Get(17785));

                                        Dialogs.Password  = ""; ;

                                        return;
                                    }


                                    passwordRemovedFromContent = documentContent;





                                }


                                // Assigning invalid RTF to RichTextBox.Rtf throws an
                                // ArgumentException. That exception is used as the test for
                                // whether the content is RTF, and a failure marks the node as
                                // plain text from then on.
                                if (parentNode.IsPlainTxt == false)
                                {

                                    try
                                    {
                                        rtxtContents.Rtf = passwordRemovedFromContent;
                                    }
                                    catch
                                    {

                                        parentNode.IsPlainTxt = true;
                                    }


                                }


                                // Rtf holds either RTF markup or plain text, depending on
                                // IsPlainTxt.
                                parentNode.Rtf = passwordRemovedFromContent;


                                // CurrentEncoding is read after ReadToEnd because StreamReader
                                // only settles on an encoding, such as one detected from a byte
                                // order mark, after it has read data.
                                parentNode.Encoding = docReader.CurrentEncoding;

                            }
                            finally
                            { docReader.Close(); }

                        }


                        Application.DoEvents();


                        // Plain-text nodes get a simple concatenation, so the highlighted text's
                        // formatting is dropped.
                        if (parentNode.IsPlainTxt == true)
                        {


                            if (invokedFromMenu == true)
                            {
                            // The header is made of entry 18511, then DateTime.Now in the current
                            // culture's format, then entry 18514, followed by the selected text on
                            // a new line.
                            parentNode.Rtf = parentNode.Rtf + Environment.NewLine + StringTable.Get(18511) + System.DateTime.Now.ToString() + StringTable.Get(18514) + txtDocument.SelectedText;

                            }
                            else
                            {

                                parentNode.Rtf = parentNode.Rtf + Environment.NewLine + txtDocument.SelectedText;

                            }



                        }
                        else
                        {

                            Application.DoEvents();


                            // Loads the cached content into the scratch box so the new text can be
                            // merged as RTF.
                            rtxtContents.Rtf = parentNode.Rtf;


                            //Place rich text cursor at highlighted text
                            int highlightedTextSelectionStart = txtDocument.SelectionStart;

                            // The original highlight is saved so it can be widened later to
                            // include the inserted header.
                            int highlightedTextSelectionLength = txtDocument.SelectionLength;

                            // Collapsing the selection to zero length makes the next SelectedText
                            // assignment insert at the start of the highlight instead of replacing
                            // it.
                            txtDocument.SelectionLength = 0;



                            string rtfContentsToInsert = "";

                            if (invokedFromMenu == true)
                            {

                                rtfContentsToInsert = Environment.NewLine + StringTable.Get(18511) + System.DateTime.Now.ToString() + StringTable.Get(18514);
                            }
                            else
                            {

                                rtfContentsToInsert = Environment.NewLine; ;
                            }


                            Application.DoEvents();

                            // This inserts the header, or a bare newline, into the editor itself,
                            // just before the highlighted text.
                            txtDocument.SelectedText = rtfContentsToInsert;

                            txtDocument.SelectionStart = highlightedTextSelectionStart;

                            // The selection is widened by the inserted length to cover header plus
                            // highlight. The editor keeps a line break as one character, so a
                            // highlight at 10 of length 5 with a newline inserted gives start 10,
                            // length 6.
                            txtDocument.SelectionLength = highlightedTextSelectionLength + rtfContentsToInsert.Replace("\r\n", "\n").Length;



                            Application.DoEvents();


                            //Set rtf contents cursor at end of line
                            rtxtContents.SelectionStart = rtxtContents.Text.Length;

                            // A collapsed caret at the end of the scratch text makes the
                            // SelectedRtf assignment below append rather than overwrite.
                            rtxtContents.SelectionLength = 0 ;


                            // Copying SelectedRtf carries the formatting of the widened editor
                            // selection into the child's content.
                            rtxtContents.SelectedRtf = txtDocument.SelectedRtf ;

                            Application.DoEvents();



                            // Selects the last character; if it equals entry 18519, it is removed.
                            rtxtContents.SelectionStart = rtxtContents.Text.Length - 1;

                            rtxtContents.SelectionLength = 1 ;


                            if (rtxtContents.SelectedText == StringTable.Get(18519))
                            {

                                rtxtContents.SelectedText = "";
                            }


                            Application.DoEvents();



                            // The merged RTF is written back to the node cache only; the disk file
                            // is left unchanged here.
                            parentNode.Rtf = rtxtContents.Rtf;

                            



                            Application.DoEvents();

                        }






                        // Runs after the append, so it acts on the editor's current selection,
                        // which in the RTF path now spans the header and the highlighted text.
                        DeleteSelection(null, null);

                        parentNode.IsDirty = true;








                    }
                    else if (parentNode.IsMicrosoftWordDocument == true)
                    {

                        // Same caching rule as above, but the content comes from
                        // DocumentReader.GetRtfFromWord instead of a raw file read. IsPlainTxt is
                        // not tested for RTF here, so it keeps whatever value it already had.
                        if (parentNode.Rtf == null)
                        {

                            string documentContents = DocumentReader.GetRtfFromWord  (parentNode.FullFilepath);



                            // The password handling mirrors the plain-document branch: prompt only
                            // if nothing is cached, return on cancel or an empty password, and
                            // clear the cache if decryption throws.
                            if (parentNode.IsEncrypted == true)
                            {


                                bool passwordNotEntered = true;

                                //Get password
                                try
                                {

                                    if (Dialogs.Password == string.Empty)
                                    {



                                        frmEncryptionPassword formEncryptionPassword = new frmEncryptionPassword();

                                        if (formEncryptionPassword.ShowDialog() == DialogResult.OK)
                                        {

                                            Dialogs.Password  = formEncryptionPassword.txtEncryptionPassword.Text;

                                        }
                                        else
                                        {

                                            Dialogs.ShowMessage(StringTable.Get(17785));



                                            return;

                                        }

                                    }

                                    if (Dialogs.Password == string.Empty)
                                    {
                                        Dialogs.ShowMessage(StringTable.Get(17785));

                                        return;

                                    }


                                    documentContents = Cipher.Decrypt(documentContents, Dialogs.Password);
                                }
                                catch (Exception ex)
                                {


                                    Dialogs.ShowMessage(StringTable.Get(17785));

                                    Dialogs.Password  = ""; ;

                                    return;
                                }





                            }



                            Application.DoEvents();

                            parentNode.Rtf = documentContents;



                            Application.DoEvents();

                        }


                        if (parentNode.IsPlainTxt == true)
                        {


                            Application.DoEvents();


                            // The plain-text append in this branch uses entry 18522 as its
                            // separator and never adds a timestamp, even when invokedFromMenu is
                            // true.
                            parentNode.Rtf = parentNode.Rtf + StringTable.Get(18522) + txtDocument.SelectedText;


                            Application.DoEvents();



                        }
                        else
                        {

                            Application.DoEvents();


                            // From here the RTF merge repeats the plain-document branch step for
                            // step: insert the header in the editor, widen the selection, append
                            // it at the end of the scratch box, and trim a trailing entry 18519.
                            rtxtContents.Rtf = parentNode.Rtf;


                            //Place rich text cursor at highlighted text
                            int highlightedTextSelectionStart = txtDocument.SelectionStart;

                            int highlightedTextSelectionLength = txtDocument.SelectionLength;

                            Application.DoEvents();





                            txtDocument.SelectionLength = 0;





                            string rtfContentsToInsert = "";







                            if (invokedFromMenu == true)
                            {

                                rtfContentsToInsert = Environment.NewLine + StringTable.Get(18511) + System.DateTime.Now.ToString() + StringTable.Get(18514);
                            }
                            else
                            {

                                rtfContentsToInsert = Environment.NewLine; ;
                            }


                           


                            Application.DoEvents();





                            txtDocument.SelectedText = rtfContentsToInsert;





                            txtDocument.SelectionStart = highlightedTextSelectionStart;

                            txtDocument.SelectionLength = highlightedTextSelectionLength + rtfContentsToInsert.Replace("\r\n", "\n").Length;



                            Application.DoEvents();


                            //Set rtf contents cursor at end of line
                            rtxtContents.SelectionStart = rtxtContents.Text.Length;

                            rtxtContents.SelectionLength = 0;

                            Application.DoEvents();




                            rtxtContents.SelectedRtf = txtDocument.SelectedRtf;

                            Application.DoEvents();




                            rtxtContents.SelectionStart = rtxtContents.Text.Length - 1;

                            rtxtContents.SelectionLength = 1;


                            if (rtxtContents.SelectedText == StringTable.Get(18519))
                            {

                                rtxtContents.SelectedText = "";
                            }


                            Application.DoEvents();






                            parentNode.Rtf = rtxtContents.Rtf;





                            Application.DoEvents();

                        }






                        DeleteSelection(null, null);

                        parentNode.IsDirty = true;







                    }
                }

            }
            finally
            {

                // Disposes the scratch box on every exit, including the early returns taken after
                // a password failure.
                rtxtContents.Dispose();

            }
    
        }

        #endregion

        #region Hide History

        /// <summary>
        /// Moves forward through ViewedDocuments and wraps from the last index to 0. With Count 3
        /// and index 2, the next index is 0.
        /// </summary>
        private void ViewNextDocument(object sender, EventArgs e)
        {

            if (ViewedDocuments.Count == 0)
            {


                return;
            }



                

            if (SelectedViewedDocument == ViewedDocuments.Count - 1)
            {

                SelectedViewedDocument = 0;
            }
            else
            {

                SelectedViewedDocument++;
            }

            
            DocumentTreeNode nodeToSelect = ViewedDocuments[SelectedViewedDocument  ];
                  

            // Reuses the tree's click handler by passing a synthetic single left click at (0, 0)
            // on the chosen node.
            OnDocumentTreeNodeClick (tvDocuments , new TreeNodeMouseClickEventArgs(nodeToSelect , MouseButtons.Left , 1 , 0 , 0));

        }

        /// <summary>
        /// Moves backward and wraps from 0 to Count − 1. With Count 3 and index 0, the next index
        /// is 2.
        /// </summary>
        private void ViewPreviousDocument(object sender, EventArgs e)
        {

            if (ViewedDocuments.Count == 0)
            {


                return ;
            }



            if (SelectedViewedDocument == 0)
            {

                SelectedViewedDocument = ViewedDocuments.Count - 1;
            }
            else
            {

                SelectedViewedDocument--;
            }

            DocumentTreeNode nodeToSelect = ViewedDocuments[SelectedViewedDocument ];


            OnDocumentTreeNodeClick(tvDocuments, new TreeNodeMouseClickEventArgs(nodeToSelect, MouseButtons.Left, 1, 0, 0));

        }

        #endregion

        #region ViewedDocuments   

        /// <summary>
        /// Rebuilds the history menu on every open, with one item per viewed document in list order
        /// and the node stored in each item's Tag.
        /// </summary>
        private void PopulateViewedDocumentsMenu(object sender, System.ComponentModel.CancelEventArgs e)
        {

            NoteContextMenu.Items.Clear();


            for (int count = 0; count < ViewedDocuments.Count; count ++)
            {

                ToolStripMenuItem viewedDocumentItem = new ToolStripMenuItem(ViewedDocuments[count].Text);

                viewedDocumentItem.Tag = ViewedDocuments [count];

                viewedDocumentItem.Click += new EventHandler(ViewedDocumentClick);

                int itemAdded = NoteContextMenu.Items.Add(viewedDocumentItem);


                // The item whose node is LastSelectedNode is highlighted, which marks the document
                // currently shown.
                if (ViewedDocuments[count] == LastSelectedNode)
                {

                    viewedDocumentItem.Select();

                }

            }


          

        }

        /// <summary>
        /// Opens the chosen history entry through the same synthetic left click used by the next
        /// and previous buttons.
        /// </summary>
        void ViewedDocumentClick(object sender, EventArgs e)
        {


            ToolStripMenuItem viewedDocumentItem = (ToolStripMenuItem)sender;

            DocumentTreeNode viewedNode = (DocumentTreeNode)viewedDocumentItem.Tag;


            OnDocumentTreeNodeClick(tvDocuments, new TreeNodeMouseClickEventArgs(viewedNode, MouseButtons.Left, 1, 0, 0));




        }

        #endregion

        #region Display or Hide   

        /// <summary>
        /// ButtonNoteAdd.Tag holds the collapse state: null means the panel is shown, and a stored
        /// number is the width to restore. For example, width 250 collapses to 0 with Tag set to
        /// 250, and the next call restores 250 and clears Tag.
        /// </summary>
        private void ToggleTreePanel(object sender, EventArgs e)
        {

            if (ButtonNoteAdd.Tag == null)
            {
                ButtonNoteAdd.Tag = ZendaTraPanel.Width;

                ZendaTraPanel.Width = 0;

           

                ButtonNoteAdd.Image = Icons.navigate_right2 ;


                // wbrowser, FolderLink, ImageLink and FileLink are null-checked before their
                // widths are matched to txtDocument. ActivityCalendarPanel and NoteCalendar are
                // resized without a check.
                if (wbrowser != null)
                {



                    wbrowser.Width = txtDocument.Width;
                }

                
                
                    ActivityCalendarPanel.Width = txtDocument.Width;


                
                    NoteCalendar.Width = txtDocument.Width;

                


                if (FolderLink != null)
                {


                    FolderLink.Width = txtDocument.Width;
                }

                if (ImageLink != null)
                {

                    ImageLink.Width = txtDocument.Width;
                }

                if (FileLink != null)
                {

                    FileLink.Width = txtDocument.Width;
                }


            }
            else
            {
                // Tag holds a boxed int, so it is turned back into a width through ToString and
                // int.Parse.
                ZendaTraPanel.Width = int.Parse(ButtonNoteAdd.Tag.ToString());


                ButtonNoteAdd.Tag = null;




                ButtonNoteAdd.Image = Icons.navigate_left2  ;



                if (wbrowser != null)
                {



                    wbrowser.Width = txtDocument.Width;
                }

                
                    ActivityCalendarPanel.Width = txtDocument.Width;

                
                    NoteCalendar.Width = txtDocument.Width;


                if (FolderLink != null)
                {


                    FolderLink.Width = txtDocument.Width;
                }

                if (ImageLink != null)
                {

                    ImageLink.Width = txtDocument.Width;
                }

                if (FileLink != null)
                {

                    FileLink.Width = txtDocument.Width;
                }


            }
        }    

        #endregion

        /// <summary>
        /// Creates an empty sub-document file and adds its node directly under the selected node,
        /// whether or not that node is a folder. Unlike NewNoteCalendar, it sets no initial
        /// directory and strips only one extension.
        /// </summary>
        private void NewSubDocument(object sender, EventArgs e)
        {

            SaveFileDialogDocument.Filter = Dialogs.SubDocumentFilter ;

            SaveFileDialogDocument.FileName = "";


            if (SaveFileDialogDocument.ShowDialog() == DialogResult.OK)
            {
                DocumentTreeNode newSubDocumentNode = new DocumentTreeNode();


                newSubDocumentNode.IsSubDocument = true ;

                newSubDocumentNode.Text = Path.GetFileNameWithoutExtension(SaveFileDialogDocument.FileName);

                newSubDocumentNode.Title = Path.GetFileNameWithoutExtension(SaveFileDialogDocument.FileName);


                newSubDocumentNode.Filepath = Dialogs.MakeRelativePath(UserSettings.DataFolder, SaveFileDialogDocument.FileName);



                StreamWriter docWriter = new StreamWriter(newSubDocumentNode.FullFilepath, false, Encoding.Default);

                docWriter.Close();



                DocumentTreeNode parentNode = (DocumentTreeNode)tvDocuments.SelectedNode;


                parentNode.Nodes.Add(newSubDocumentNode);


                // A throwaway menu item carries the new node in its Tag because OpenDocumentItem
                // reads the node from its sender. The append happens only if the node reports
                // IsDocument.
                ToolStripMenuItem parentNoteItem = new ToolStripMenuItem();

                parentNoteItem.Tag = newSubDocumentNode;




                OpenDocumentItem(parentNoteItem, null);
            }




                      
        }

        /// <summary>
        /// Same flag pattern as OpenFromMenuItem: the new sub-document receives a timestamp header,
        /// and the flag is cleared afterwards even if an exception is thrown.
        /// </summary>
        private void NewSubDocumentFromMenu(object sender, EventArgs e)
        {
            try
            {



                invokedFromMenu = true;
            


                NewSubDocument(sender, e);


            }
            finally
            {
                invokedFromMenu = false;
            }
        }

        /// <summary>
        /// Gives the editor focus on mouse events only when frmEncryptionPassword.Instance,
        /// frmFind.Instance and frmReplace.Instance are all null and txtFind does not hold focus.
        /// </summary>
        private void FocusEditorOnClick(object sender, MouseEventArgs e)
        {
            if (frmEncryptionPassword.Instance == null && frmFind.Instance == null && frmReplace.Instance == null
                && txtFind.ContainsFocus == false)
            {
                txtDocument.Focus();
            }
        }

        private void FocusActivityCalendar(object sender, MouseEventArgs e)
        {
            ActivityCalendarPanel.Focus();
        }

        /// <summary>
        /// Setting Checked raises chkEncrypt's CheckedChanged event, so any handler on it runs just
        /// as if the box had been clicked.
        /// </summary>
        private void ToggleEncryptCheck(object sender, EventArgs e)
        {
            chkEncrypt.Checked = !chkEncrypt.Checked;
        }

        /// <summary>
        /// Each of the three alignment handlers passes its own check box as sender and null args to
        /// SelectExclusiveCheckBox.
        /// </summary>
        private void OnAlignLeftClick(object sender, EventArgs e)
        {
            SelectExclusiveCheckBox(CheckAlignLeft, null);
        }

        private void OnAlignCenterClick(object sender, EventArgs e)
        {
            SelectExclusiveCheckBox(CheckAlignCenter, null);
        }

        private void OnAlignRightClick(object sender, EventArgs e)
        {
            SelectExclusiveCheckBox(CheckAlignRight, null);
        }

    }
}
