/*
 * Handles clicks on nodes of the document tree. First it writes the editing state of the node
 * shown before back onto that node: the text or RTF, the scroll position, the caret, the calendar
 * XML or the image comments. Then it loads the clicked node into the view that fits its kind: the
 * rich text box, the embedded web browser, one of two calendar panels, or the picture box. Content
 * is read from disk only while a node's cached Rtf is null, so later clicks reuse the cached copy.
 * The finally block updates the tree selection, status label, menu state and viewed-documents
 * history whenever the clicked node is still the current one. Most of the remaining handlers are
 * small editor commands on txtDocument: text colour, alignment, bullets, undo, line-wise cut and
 * copy, pasting clipboard files, delete and select all.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using App.Resources;

namespace DocumentOrganizer
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        private void OnDocumentNodeClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Leaves while a drag is in progress, so a drag that passes over or drops onto a node
            // does not switch the shown document.
            if (IsDragging) return;

            // Clicking the node that is already shown does nothing, so edits in the editor are not
            // replaced by the node's older cached copy.
            if (this.LastSelectedNode == e.Node)
            {
                return;
            }
            // currentNode records the newest click. The browser wait loop further down pumps
            // messages with DoEvents, so another click can run this handler again before this call
            // returns. The finally block compares against currentNode so that an older call does
            // not update the UI for a node that is no longer current.
            this.currentNode = (DocumentTreeNode)e.Node;
            // While a browser load is still pending, the browser is navigated to the address held
            // in a resource string before another node is loaded.
            if (WbrowserBusy)
            {
                webBrowser.Navigate(StringResources3.GetString(15672));
            }
            // State is saved back only when there is a previous node and no load is running.
            // During a load the editor can hold half-loaded content that must not overwrite the
            // node's cache.
            if ((this.LastSelectedNode != null) && !this.LoadingDocument)
            {
                DocumentTreeNode previousNode = this.LastSelectedNode;
                // Calendar nodes keep their state as XML produced by their panel. The Rtf field
                // serves as the content cache for every node kind, not only RTF documents.
                if (previousNode.IsActivityCalendar)
                {
                    previousNode.Rtf = ActivityCalendarPanel.CalculateXml();
                }
                else
                    if (previousNode.IsNoteCalendar)
                    {
                        previousNode.Rtf = NoteCalendar.CalculateXml();
                    }
                    else
                        if (!((!previousNode.IsDocument || previousNode.IsWebpage || previousNode.IsPdfDocument || previousNode.IsGeneric || previousNode.IsImage) && (!previousNode.IsFolder && !previousNode.IsFolderLink) && !previousNode.IsFileLink))
                        {
                            // Content is saved only if the previous load finished. After a
                            // cancelled password prompt or a failed load, the editor does not hold
                            // this node's content, and saving it would overwrite the cache with
                            // something else.
                            if (previousNode.LoadedSuccessfully)
                            {
                                // Plain-text nodes cache the bare Text so that no RTF markup gets
                                // into them; every other node caches the full RTF.
                                if (previousNode.IsPlainTxt && !previousNode.IsFolder && !previousNode.IsFolderLink && !previousNode.IsFileLink)
                                {
                                    previousNode.Rtf = this.txtDocument.Text;
                                }
                                else
                                {
                                    previousNode.Rtf = this.txtDocument.Rtf;
                                }
                                // Scroll position and caret are kept on the node so that the next
                                // click on it can restore where the user was.
                                previousNode.ScrollPoint = ScrollHelper.GetScrollPosition();
                                previousNode.SelectionStart = this.txtDocument.SelectionStart;
                            }
                        }
                        else
                            if (previousNode.IsImage)
                            {
                                // For images only the comment typed into the picture box is kept;
                                // the picture itself is read from the file again on each click.
                                previousNode.Comments = this.PicBox.txtMainComments.Text;
                            }
            }
            // Declared outside the try so the finally block can read it; it is still null if the
            // drag check below returns early.
            DocumentTreeNode node = null;
            try
            {
                // Second drag check, after the previous node was saved. It clears LoadingDocument
                // before leaving, and the finally block still runs.
                if (IsDragging)
                {
                    LoadingDocument = false;
                    return;
                }
                // Stays true for the whole load, so that the save-back step at the top is skipped
                // if the handler is re-entered meanwhile.
                this.LoadingDocument = true;
                node = (DocumentTreeNode)e.Node;
                this.txtDocument.Font = App.Configuration.UserSettings.DefaultFont;
                // Reset here and set to true only as the last step of the try. Early returns (a
                // cancelled or wrong password) or exceptions leave it false, which blocks
                // save-back on the next switch and disables editing in the finally block.
                node.LoadedSuccessfully = false;
                // The encrypt toggle mirrors the node's flag and shows the matching closed or open
                // lock icon.
                this.chkEncrypt.Checked = node.IsEncrypted;
                if (chkEncrypt.Checked)
                {
                    this.chkEncrypt.Image = Resources2._lock;
                }
                else
                {
                    this.chkEncrypt.Image = Resources2.lock_open;
                }
                this.ShowTextDocumentView();
                // Only documents, folders and links load any content; other nodes go straight to
                // being marked as loaded.
                if (node.IsDocument || node.IsFolder || node.IsFolderLink || node.IsFileLink)
                {
                    // This branch is taken for every folder, folder link and file link, and for
                    // documents that are none of the special kinds (generic, PDF, webpage, Word,
                    // either calendar, image). All of them are shown in txtDocument.
                    if (!((node.IsGeneric || node.IsPdfDocument || node.IsWebpage || node.IsMicrosoftWordDocument || node.IsActivityCalendar || node.IsNoteCalendar || node.IsImage) && !node.IsFolder && !node.IsFolderLink && !node.IsFileLink))
                    {
                        this.txtDocument.Visible = true;
                        this.statusLabel.Visible = true;
                        // First view of a node that has a file: the file is read. A node with an
                        // empty Filepath has no file and is handled by the next branch as an empty
                        // document.
                        if ((node.Rtf == null) && (node.Filepath != string.Empty))
                        {
                            // The reader starts from Encoding.Default but still detects byte order
                            // marks. After reading, CurrentEncoding holds the encoding actually
                            // used, and that value is stored on the node.
                            StreamReader reader = new StreamReader(node.FullFilepath, Encoding.Default);
                            try
                            {
                                string str = reader.ReadToEnd();
                                string decrypted = null;
                                // Encrypted files hold encrypted text. They are decrypted with the
                                // password kept in FileHelper.EncryptionPassword, which is asked
                                // for once and then reused for later encrypted nodes.
                                if (node.IsEncrypted)
                                {
                                    try
                                    {
                                        // The dialog appears only when no password is remembered
                                        // yet.
                                        if (FileHelper.EncryptionPassword == string.Empty)
                                        {
                                            frmEncryptionPassword frmEncryption = new frmEncryptionPassword();
                                            if (frmEncryption.ShowDialog() == DialogResult.OK)
                                            {
                                                FileHelper.EncryptionPassword = frmEncryption.txtEncryptionPassword.Text;
                                            }
                                            else
                                            {
                                                // Cancelling shows an error and returns. The finally
                                                // block still updates the selection, and
                                                // LoadedSuccessfully stays false.
                                                FileHelper.ShowError(StringResources3.GetString(15695));
                                                return;
                                            }
                                        }
                                        // This is reached when the dialog returned OK with an
                                        // empty password field.
                                        if (FileHelper.EncryptionPassword == string.Empty)
                                        {
                                            FileHelper.ShowError(StringResources3.GetString(15695));
                                            return;
                                        }
                                        // Any exception from Decrypt is caught below and treated
                                        // like a wrong password.
                                        decrypted = EncryptedFileHelper.Decrypt(str, FileHelper.EncryptionPassword);
                                    }
                                    catch (Exception)
                                    {
                                        FileHelper.ShowError(StringResources3.GetString(15695));
                                        // The remembered password is cleared after a failure, so
                                        // the next encrypted node prompts for it again.
                                        FileHelper.EncryptionPassword = "";
                                        return;
                                    }
                                    str = decrypted;
                                }
                                // Plain-text nodes go into Text, so their content is never parsed
                                // as RTF.
                                if (node.IsPlainTxt)
                                {
                                    this.txtDocument.Text = str;
                                }
                                else
                                {
                                    // If the RTF setter rejects the content as invalid RTF, it is
                                    // shown as plain text. The node is then flagged as plain text
                                    // so that later saves use Text as well.
                                    try
                                    {
                                        this.txtDocument.Rtf = str;
                                    }
                                    catch
                                    {
                                        txtDocument.Text = str;
                                        node.IsPlainTxt = true;
                                    }
                                }
                                // The content is cached on the node in decrypted form, so later
                                // clicks take the branches below and skip both the file and the
                                // password.
                                node.Rtf = str;
                                node.Encoding = reader.CurrentEncoding;
                            }
                            finally
                            {
                                // Disposing in finally also closes the file on the early returns
                                // from the password handling above.
                                if (reader != null)
                                {
                                    reader.Dispose();
                                }
                            }
                        }
                        else
                            if ((node.Rtf == null) && (node.Filepath == string.Empty))
                            {
                                this.txtDocument.Rtf = "";
                                node.Rtf = "";
                                node.Encoding = Encoding.Default;
                                node.IsPlainTxt = false;
                            }
                            else
                                if (node.IsPlainTxt)
                                {
                                    this.txtDocument.Text = node.Rtf;
                                }
                                else
                                {
                                    try
                                    {
                                        this.txtDocument.Rtf = node.Rtf;
                                    }
                                    catch
                                    {
                                        txtDocument.Text = node.Rtf;
                                        node.IsPlainTxt = true;
                                    }
                                }
                        // Point.Empty means no position has been saved yet. Any failure while
                        // restoring the caret or the scroll position is ignored, so the document
                        // still opens.
                        if (node.ScrollPoint != Point.Empty)
                        {
                            try
                            {
                                this.txtDocument.SelectionStart = node.SelectionStart;
                                ScrollHelper.SetScrollPosition(node.ScrollPoint);
                            }
                            catch
                            {
                            }
                        }
                        // Cleared here already, so that work done later in this call does not see
                        // a load in progress.
                        this.LoadingDocument = false;
                    }
                    else
                        if (node.IsMicrosoftWordDocument)
                        {
                            this.txtDocument.Visible = true;
                            this.statusLabel.Visible = true;
                            if (node.Rtf == null)
                            {
                                string rtf = OpenXML.ConvertWordDocumentToRtf(node.FullFilepath);
                                if (node.IsEncrypted)
                                {
                                    try
                                    {
                                        if (FileHelper.EncryptionPassword == string.Empty)
                                        {
                                            frmEncryptionPassword frmEncryption = new frmEncryptionPassword();
                                            if (frmEncryption.ShowDialog() == DialogResult.OK)
                                            {
                                                FileHelper.EncryptionPassword = frmEncryption.txtEncryptionPassword.Text;
                                            }
                                            else
                                            {
                                                FileHelper.ShowError(StringResources3.GetString(15695));
                                                return;
                                            }
                                        }
                                        if (FileHelper.EncryptionPassword == string.Empty)
                                        {
                                            FileHelper.ShowError(StringResources3.GetString(15695));
                                            return;
                                        }
                                        rtf = EncryptedFileHelper.Decrypt(rtf, FileHelper.EncryptionPassword);
                                    }
                                    catch (Exception)
                                    {
                                        FileHelper.ShowError(StringResources3.GetString(15695));
                                        FileHelper.EncryptionPassword = "";
                                        return;
                                    }
                                }
                                this.txtDocument.Rtf = rtf;
                                node.Rtf = rtf;
                            }
                            else
                            {
                                this.txtDocument.Rtf = node.Rtf;
                            }
                            if (node.ScrollPoint != Point.Empty)
                            {
                                try
                                {
                                    this.txtDocument.SelectionStart = node.SelectionStart;
                                    ScrollHelper.SetScrollPosition(node.ScrollPoint);
                                }
                                catch
                                {
                                }
                            }
                            this.LoadingDocument = false;
                        }
                        else
                            if (node.IsWebpage || node.IsPdfDocument || node.IsGeneric)
                            {
                                // The browser is placed exactly over the editor's area instead of
                                // having its own layout.
                                this.webBrowser.Bounds = this.txtDocument.Bounds;
                                this.webBrowser.Visible = true;
                                // This repeats the UI update of the finally block, but before the
                                // blocking wait below, so the selection, status label and history
                                // change while the page is still loading.
                                if (this.currentNode == e.Node)
                                {
                                    this.LastSelectedNode = (DocumentTreeNode)e.Node;
                                    if (!this.IsDragging)
                                    {
                                        // For the kinds that reach this branch, the exclusions
                                        // always apply: a PDF node has IsPdfDocument true, so
                                        // EnableDisableDocument(false) is called and editing is
                                        // disabled.
                                        if ((node == null) || (node.LoadedSuccessfully && !node.IsGeneric && !node.IsPdfDocument && !node.IsWebpage && !node.IsFolder && !node.IsActivityCalendar && !node.IsNoteCalendar))
                                        {
                                            this.EnableDisableDocument(true);
                                        }
                                        else
                                        {
                                            this.EnableDisableDocument(false);
                                        }
                                        this.UpdateMenuState(node.IsFolder, node.IsSubDocument);
                                        string txt = "";
                                        if (this.LastSelectedNode.IsSubDocument)
                                        {
                                            // A sub-document is labelled with its parent's text, a
                                            // separator from the string resources, and its own
                                            // text.
                                            txt = this.LastSelectedNode.Parent.Text + StringResources3.GetString(15831) + this.LastSelectedNode.Text;
                                        }
                                        else
                                        {
                                            txt = this.LastSelectedNode.Text;
                                        }
                                        this.lblStatus.Text = txt;
                                        this.lblStatus.AutoSize = true;
                                        // The label is first auto-sized. If its right edge comes
                                        // within 20 pixels of the back button, it is given a fixed
                                        // width that ends 20 pixels before the button. Example:
                                        // btnBack.Left 500 and lblStatus.Left 100 give a width of
                                        // 380.
                                        if (this.lblStatus.Right >= (this.btnBack.Left - 20))
                                        {
                                            this.lblStatus.AutoSize = false;
                                            this.lblStatus.Width = ((this.btnBack.Left - 20) - this.lblStatus.Left);
                                        }
                                        if (this.tvDocuments.SelectedNode != e.Node)
                                        {
                                            this.tvDocuments.SelectedNode = e.Node;
                                        }
                                        // ViewedDocuments is the browsing history. A new node is
                                        // appended and the pointer moves to the last index. A
                                        // known node only moves the pointer: with history [A, B,
                                        // C], clicking B sets index 1 and leaves the list
                                        // unchanged.
                                        int index = this.ViewedDocuments.IndexOf((DocumentTreeNode)e.Node);
                                        if (index < 0)
                                        {
                                            this.ViewedDocuments.Add((DocumentTreeNode)e.Node);
                                            this.SelectedViewedDocument = this.ViewedDocuments.Count - 1;
                                        }
                                        else
                                        {
                                            this.SelectedViewedDocument = index;
                                        }
                                    }
                                }
                                this.webBrowser.Visible = true;
                                // WbrowserBusy is set just before the file navigation, and the
                                // loop below waits while it is still set.
                                this.webBrowser.Navigate(StringResources3.GetString(15672), false);
                                WbrowserBusy = true;
                                this.webBrowser.Navigate(node.FullFilepath, false);
                                // The loop pumps messages until the browser reports Complete and
                                // the busy flag is cleared, the form is disposed, or the user
                                // selects another tree node. Because DoEvents runs other events,
                                // this handler can be re-entered during the wait.
                                while (!this.IsDisposed &&
                                    (WbrowserBusy || webBrowser.ReadyState != WebBrowserReadyState.Complete) &&
                                    this.tvDocuments.SelectedNode == e.Node)
                                {
                                    System.Windows.Forms.Application.DoEvents();
                                }
                                // Drag state is reset once the view is shown, in this branch and
                                // in each of the ones below.
                                this.IsDragging = false;
                                this.dragSourceNode = null;
                            }
                            else
                                if (node.IsActivityCalendar)
                                {
                                    // The calendar file is read once and its raw XML is cached in
                                    // Rtf; the panel parses the cached XML on every click.
                                    if (node.Rtf == null)
                                    {
                                        StreamReader reader2 = new StreamReader(node.FullFilepath, Encoding.Default);
                                        try
                                        {
                                            node.Rtf = reader2.ReadToEnd();
                                        }
                                        finally
                                        {
                                            if (reader2 != null)
                                            {
                                                reader2.Dispose();
                                            }
                                        }
                                    }
                                    this.ActivityCalendarPanel.DocumentNode = node;
                                    this.ActivityCalendarPanel.ParseXml(node.Rtf);
                                    node.Encoding = Encoding.Default;
                                    this.ActivityCalendarPanel.Top = this.txtDocument.Top;
                                    this.ActivityCalendarPanel.Left = this.txtDocument.Left;
                                    this.ActivityCalendarPanel.Width = this.txtDocument.Width;
                                    // The panel fills the editor's area down to the status strip.
                                    // Example: plDocument.Height 600, txtDocument.Top 30 and
                                    // statusStrip.Height 22 give a height of 548.
                                    this.ActivityCalendarPanel.Height = (this.plDocument.Height - this.txtDocument.Top) - this.statusStrip.Height;
                                    this.ActivityCalendarPanel.Visible = true;
                                    this.IsDragging = false;
                                    this.dragSourceNode = null;
                                }
                                else
                                    if (node.IsNoteCalendar)
                                    {
                                        // Same handling as the activity calendar, with the note
                                        // calendar panel.
                                        if (node.Rtf == null)
                                        {
                                            StreamReader reader3 = new StreamReader(node.FullFilepath, Encoding.Default);
                                            try
                                            {
                                                node.Rtf = reader3.ReadToEnd();
                                            }
                                            finally
                                            {
                                                if (reader3 != null)
                                                {
                                                    reader3.Dispose();
                                                }
                                            }
                                        }
                                        this.NoteCalendar.DocumentNode = node;
                                        this.NoteCalendar.ParseXml(node.Rtf);
                                        node.Encoding = Encoding.Default;
                                        this.NoteCalendar.Top = this.txtDocument.Top;
                                        this.NoteCalendar.Left = this.txtDocument.Left;
                                        this.NoteCalendar.Width = this.txtDocument.Width;
                                        this.NoteCalendar.Height = (this.plDocument.Height - this.txtDocument.Top) - this.statusStrip.Height;
                                        this.NoteCalendar.Visible = true;
                                        this.IsDragging = false;
                                        this.dragSourceNode = null;
                                    }
                                    else
                                        if (node.IsImage)
                                        {
                                            this.PicBox.Top = this.txtDocument.Top;
                                            this.PicBox.Left = this.txtDocument.Left;
                                            this.PicBox.Width = this.txtDocument.Width;
                                            this.PicBox.Height = (this.plDocument.Height - this.txtDocument.Top) - this.statusStrip.Height;
                                            // The picture is loaded from its file on every click,
                                            // then the comment kept on the node is put back into
                                            // the comment box.
                                            this.PicBox.LoadPhoto(node.FullFilepath, true);
                                            this.PicBox.txtMainComments.Text = node.Comments;
                                            this.PicBox.Visible = true;
                                            this.IsDragging = false;
                                            this.dragSourceNode = null;
                                        }
                    // The caption Panel1 shows is a localized kind label, a separator and a
                    // location. For links the location is the link target converted to an absolute
                    // path; for folders it is the title. File links and folder links are tested
                    // before IsFolder, so a node with both flags shows its link target.
                    if (node.IsActivityCalendar)
                    {
                        this.Panel1.Text = StringResources.GetLocalizedString(StringResources3.GetString(15838)) + StringResources3.GetString(14920) + node.FullFilepath;
                    }
                    else
                        if (node.IsNoteCalendar)
                        {
                            this.Panel1.Text = StringResources.GetLocalizedString(StringResources3.GetString(15873)) + StringResources3.GetString(14920) + node.FullFilepath;
                        }
                        else
                            if (node.IsImage)
                            {
                                this.Panel1.Text = StringResources.GetLocalizedString(StringResources3.GetString(15900)) + StringResources3.GetString(14920) + node.FullFilepath;
                            }
                            else
                                if (node.IsWebpage || node.IsPdfDocument || node.IsGeneric)
                                {
                                    this.Panel1.Text = StringResources.GetLocalizedString(StringResources3.GetString(15911)) + StringResources3.GetString(14920) + node.FullFilepath;
                                }
                                else
                                    if (node.IsFileLink)
                                    {
                                        this.Panel1.Text = StringResources.GetLocalizedString(StringResources3.GetString(15928)) + StringResources3.GetString(14920) + RelativeAbsolutePathConverter.ConvertRelativeToAbsolute(node.LinkFilepath);
                                    }
                                    else
                                        if (node.IsFolderLink)
                                        {
                                            this.Panel1.Text = StringResources.GetLocalizedString(StringResources3.GetString(15347)) + StringResources3.GetString(14920) + RelativeAbsolutePathConverter.ConvertRelativeToAbsolute(node.LinkFilepath);
                                        }
                                        else
                                            if (node.IsFolder)
                                            {
                                                this.Panel1.Text = StringResources.GetLocalizedString(StringResources3.GetString(15347)) + StringResources3.GetString(14920) + node.Title;
                                            }
                                            else
                                            {
                                                this.Panel1.Text = StringResources.GetLocalizedString(StringResources3.GetString(15937)) + StringResources3.GetString(14920) + node.FullFilepath;
                                            }
                    // Encrypted nodes get an extra suffix from the string resources appended to
                    // the caption.
                    if (node.IsEncrypted)
                    {
                        this.Panel1.Text += StringResources3.GetString(15952);
                    }
                    // Editing is enabled here provisionally; the finally block decides again from
                    // the node's kind and load state.
                    this.EnableDisableDocument(true);
                }
                // Reached only when the try body finished without returning or throwing.
                node.LoadedSuccessfully = true;
            }
            finally
            {
                // The UI is updated only if this call still handles the newest click. A call
                // overtaken by a re-entered click leaves the UI to the newer call, and also leaves
                // LoadingDocument for that call to clear.
                if (this.currentNode == e.Node)
                {
                    this.LastSelectedNode = (DocumentTreeNode)e.Node;
                    if (!this.IsDragging)
                    {
                        // Unlike the check in the browser branch, folders are not excluded here,
                        // so a folder that loaded successfully keeps editing enabled while a PDF
                        // or calendar disables it.
                        if ((node == null) || (node.LoadedSuccessfully && !node.IsGeneric && !node.IsPdfDocument && !node.IsWebpage && !node.IsActivityCalendar && !node.IsNoteCalendar))
                        {
                            this.EnableDisableDocument(true);
                        }
                        else
                        {
                            this.EnableDisableDocument(false);
                        }
                        this.UpdateMenuState(node.IsFolder, node.IsSubDocument);
                        string txt = "";
                        if (this.LastSelectedNode.IsSubDocument)
                        {
                            txt = this.LastSelectedNode.Parent.Text + StringResources3.GetString(15831) + this.LastSelectedNode.Text;
                        }
                        else
                        {
                            txt = this.LastSelectedNode.Text;
                        }
                        this.lblStatus.Text = txt;
                        this.lblStatus.AutoSize = true;
                        if (this.lblStatus.Right >= (this.btnBack.Left - 20))
                        {
                            this.lblStatus.AutoSize = false;
                            this.lblStatus.Width = ((this.btnBack.Left - 20) - this.lblStatus.Left);
                        }
                        if (this.tvDocuments.SelectedNode != e.Node)
                        {
                            this.tvDocuments.SelectedNode = e.Node;
                        }
                        int index = this.ViewedDocuments.IndexOf((DocumentTreeNode)e.Node);
                        if (index < 0)
                        {
                            this.ViewedDocuments.Add((DocumentTreeNode)e.Node);
                            this.SelectedViewedDocument = this.ViewedDocuments.Count - 1;
                        }
                        else
                        {
                            this.SelectedViewedDocument = index;
                        }
                    }
                    // A new, empty and unchanged document gets the user's default font again, so
                    // typing starts in that font.
                    if (!node.IsDirty && (node.Text == string.Empty))
                    {
                        this.txtDocument.Font = App.Configuration.UserSettings.DefaultFont;
                    }
                    this.LoadingDocument = false;
                }
            }
        }

        private void ChooseTextColor(object sender, EventArgs e)
        {
            // The dialog opens on the colour of the current selection. On OK that colour is
            // applied and also stored in the application settings as LastHighlightForeColor.
            this.ColorDialog1.Color = txtDocument.SelectionColor;
            if (ColorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txtDocument.SelectionColor = this.ColorDialog1.Color;
                DocumentOrganizer.Properties.Settings.Default.LastHighlightForeColor = this.ColorDialog1.Color;
            }
        }

        private void DoNothingA(object sender, EventArgs e)
        {
        }

        private void DoNothingB(object sender, EventArgs e)
        {
        }

        private void DoNothingC(object sender, EventArgs e)
        {
        }

        private void SelectExclusiveAlignment(object sender, EventArgs e)
        {
            // The three alignment check boxes act like radio buttons. The clicked box is forced
            // back to checked even if the click unchecked it, so one alignment is always selected,
            // and the other two are cleared before the alignment is applied.
            CheckBox chk = (CheckBox)sender;
            chk.Checked = true;
            if (chkAlignCenter != chk)
                chkAlignCenter.Checked = false;
            if (chkAlignLeft != chk)
                chkAlignLeft.Checked = false;
            if (chkAlignRight != chk)
                chkAlignRight.Checked = false;
            ApplyParagraphAlignment();            
        }

        private void ToggleBulletList(object sender, EventArgs e)
        {
            // Bullets are switched on or off for the selected paragraphs to match the check box.
            this.txtDocument.SelectionBullet = chkBullets.Checked;
        }

        private void UndoEdit(object sender, EventArgs e)
        {
            this.txtDocument.Undo();
        }

        // copy/cut/paste of one or more lines (and not [part-]text)
        private void CutCurrentLine(object sender, EventArgs e)
        {
            // With no selection, the whole current line including its line break is selected
            // first. Example: in "ab\ncd" with the caret on the first line, the first index is 0
            // and the next line starts at 3, so "ab\n" is cut. On the last line
            // GetFirstCharIndexFromLine returns -1, and the end falls back to the text length.
            if (txtDocument.SelectionLength == 0)
            {
                int firstCharIndexOfCurrentLine = txtDocument.GetFirstCharIndexOfCurrentLine();
                int curLineIndex = txtDocument.GetLineFromCharIndex(firstCharIndexOfCurrentLine);
                int firstCharIndexOfLineBelow = txtDocument.GetFirstCharIndexFromLine(curLineIndex + 1);
                if (firstCharIndexOfLineBelow < 0)
                    firstCharIndexOfLineBelow = txtDocument.Text.Length;
                txtDocument.SelectionStart = firstCharIndexOfCurrentLine;
                txtDocument.SelectionLength = firstCharIndexOfLineBelow - firstCharIndexOfCurrentLine;
            }
            txtDocument.Cut();
        }
        private void CopyCurrentLine(object sender, EventArgs e)
        {
            // Uses the same line-selection rule as cutting; after the copy the whole line stays
            // selected.
            if (txtDocument.SelectionLength == 0)
            {
                var firstCharIndexOfCurrentLine = txtDocument.GetFirstCharIndexOfCurrentLine();
                int curLineIndex = txtDocument.GetLineFromCharIndex(firstCharIndexOfCurrentLine);
                int firstCharIndexOfLineBelow = txtDocument.GetFirstCharIndexFromLine(curLineIndex + 1);
                if (firstCharIndexOfLineBelow < 0)
                    firstCharIndexOfLineBelow = txtDocument.Text.Length;
                txtDocument.SelectionStart = firstCharIndexOfCurrentLine;
                txtDocument.SelectionLength = firstCharIndexOfLineBelow - firstCharIndexOfCurrentLine;
            }
            txtDocument.Copy();
        }
        private void PasteClipboardFiles(object sender, EventArgs e)
        {
            // Each file on the clipboard that loads as an image is put on the clipboard by itself
            // and pasted into the editor. SetImage replaces the clipboard content, so the original
            // data object is taken first and put back afterwards.
            if (Clipboard.ContainsFileDropList())
            {
                System.Collections.Specialized.StringCollection fileCollection = Clipboard.GetFileDropList();
                IDataObject data = Clipboard.GetDataObject();
                bool isImg = true;
                for (int iImg = 0; iImg < fileCollection.Count; iImg++)
                {
                    try
                    {
                        // Disposing the Image releases the file, which Image.FromFile keeps open
                        // for as long as the image exists.
                        using (Image img = Image.FromFile(fileCollection[iImg]))
                        {
                            Clipboard.SetImage(img);
                            txtDocument.Paste();
                        }
                    }
                    catch
                    {
                        // One file that does not load as an image is enough to make the original
                        // clipboard data be pasted as well. Example: an image and a text file
                        // paste the picture first, then the original file list.
                        isImg = false;
                    }
                }
                Clipboard.SetDataObject(data);
                if (!isImg)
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
            // Without a selection, the character after the caret is selected and removed. At the
            // end of the text the empty selection stays, and the assignment below changes nothing.
            if (txtDocument.SelectionLength == 0)
            {
                if (txtDocument.SelectionStart != txtDocument.Text.Length)
                {
                    txtDocument.SelectionLength = 1;
                }
            }
            txtDocument.SelectedText = "";
        }

        private void SelectAllText(object sender, EventArgs e)
        {
            txtDocument.SelectAll();
        }
    }
}
