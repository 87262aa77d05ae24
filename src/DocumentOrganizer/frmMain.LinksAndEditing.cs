/*
 * Main-window commands for adding file and folder link nodes, editing the current line of
 * txtDocument, applying font styles, opening node color and backup dialogs, and toggling word wrap
 * and read-only mode. Link nodes store their target relative to the data folder, and are attached,
 * selected and clicked like other added nodes. The line commands share one step: with no selection
 * they select the caret's whole line, up to the next line's first character or the end of the
 * text.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Resources;

namespace DocumentOrganizer
{
    public partial class frmMain : Form
    {
        private void OpenHelp(object sender, EventArgs e)
        {
            Process.Start("http://www.support.example/docuforum.html");
        }

        /// <summary>
        /// Adds a link node for a file of any type. The node is not a document, and its Text and
        /// Title keep the extension, so report.pdf stays report.pdf.
        /// </summary>
        private void AddFileLink(object sender, EventArgs e)
        {
            openDocumentDialog.Filter = FileHelper.AllFilesFilter;
            openDocumentDialog.FileName = "";
            openDocumentDialog.InitialDirectory = App.Configuration.UserSettings.DataFolder;
            if (openDocumentDialog.ShowDialog() == DialogResult.OK)
            {
                DocumentTreeNode fileNode = new DocumentTreeNode();

                fileNode.IsDocument = false;
                fileNode.IsFileLink = true;
                fileNode.Text = Path.GetFileName(openDocumentDialog.FileName);
                fileNode.Title = Path.GetFileName(openDocumentDialog.FileName);
                // The target goes into LinkFilepath, relative to DataFolder, rather than into
                // Filepath.
                fileNode.LinkFilepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, openDocumentDialog.FileName);

                DocumentTreeNode parent = (DocumentTreeNode)tvDocuments.SelectedNode;
                // A selected non-folder is replaced by its parent, one level only.
                if (!parent.IsFolder)
                {
                    parent = (DocumentTreeNode)parent.Parent;
                }
                parent.Nodes.Add(fileNode);
                tvDocuments.SelectedNode = fileNode;
                fileNode.EnsureVisible();
                PerformTreeViewNodeClick();
            }
        }


        private void AddFolderLink(object sender, EventArgs e)
        {
            openFolderDialog.SelectedPath = App.Configuration.UserSettings.DataFolder;
            if (openFolderDialog.ShowDialog() == DialogResult.OK)
            {
                DocumentTreeNode folderNode = new DocumentTreeNode();

                folderNode.IsDocument = false;
                folderNode.IsFolderLink = true;
                folderNode.Text = Path.GetFileName(openFolderDialog.SelectedPath);
                folderNode.Title = Path.GetFileName(openFolderDialog.SelectedPath);
                folderNode.LinkFilepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, openFolderDialog.SelectedPath);

                DocumentTreeNode parent = (DocumentTreeNode)tvDocuments.SelectedNode;
                // Walks up until it reaches a folder, a folder link or the root. A new folder link
                // can therefore be nested inside another folder link.
                while (!parent.IsFolder && !parent.IsFolderLink && parent.Parent != null)
                {
                    parent = (DocumentTreeNode)parent.Parent;
                }
                parent.Nodes.Add(folderNode);
                tvDocuments.SelectedNode = folderNode;
                folderNode.EnsureVisible();
                PerformTreeViewNodeClick();
            }
        }

        private void NoOpClickOne(object sender, EventArgs e)
        {

        }

        private void NoOpClickTwo(object sender, EventArgs e)
        {

        }

        private void NoOpClickThree(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggles the line or selection between LastHighlightForeColor and black, then drops any
        /// temporary line selection.
        /// </summary>
        private void ToggleLineTextColor(object sender, EventArgs e)
        {
            bool lineSelected = false;
            if (txtDocument.SelectionLength == 0)
            {
                lineSelected = true;
                int cIndex = txtDocument.GetFirstCharIndexOfCurrentLine();
                int cLine = txtDocument.GetLineFromCharIndex(cIndex);
                int nextStart = txtDocument.GetFirstCharIndexFromLine(cLine + 1);
                if (nextStart < 0) nextStart = txtDocument.Text.Length;
                txtDocument.SelectionStart = cIndex;
                txtDocument.SelectionLength = nextStart - cIndex;
            }

            if (txtDocument.SelectionColor == Properties.Settings.Default.LastHighlightForeColor)
            {
                txtDocument.SelectionColor = Color.Black;
            }
            else
            {
                txtDocument.SelectionColor = Properties.Settings.Default.LastHighlightForeColor;
            }

            if (lineSelected)
            {
                txtDocument.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Deletes the caret's line along with its trailing line break. On the last line, it
        /// deletes to the end of the text.
        /// </summary>
        private void DeleteCurrentLine(object sender, EventArgs e)
        {
            int cIndex = txtDocument.GetFirstCharIndexOfCurrentLine();
            int cLine = txtDocument.GetLineFromCharIndex(cIndex);
            int nextStart = txtDocument.GetFirstCharIndexFromLine(cLine + 1);
            if (nextStart < 0) nextStart = txtDocument.Text.Length;
            txtDocument.SelectionStart = cIndex;
            txtDocument.SelectionLength = nextStart - cIndex;
            txtDocument.SelectedText = "";
        }

        /// <summary>
        /// Finds the first run of three consecutive lines that start with four dashes, bolds all
        /// the text before that run, and then puts the caret at the start.
        /// </summary>
        private void ScanLinesForMarker(object sender, EventArgs e)
        {
            int markerLineCount = 0;
            int lines = 0;
            while (lines < txtDocument.Lines.Length)
            {
                if (txtDocument.Lines[lines].StartsWith("----"))
                {
                    markerLineCount++;
                }
                else
                {
                    // Any other line resets the count, so only adjacent marker lines make up a
                    // run.
                    markerLineCount = 0;
                }

                if (markerLineCount == 3)
                {
                    int markerStart = txtDocument.GetFirstCharIndexFromLine(lines - 2);
                    txtDocument.SelectionStart = 0;
                    txtDocument.SelectionLength = markerStart;
                    // chkBold is checked before ApplySelectionFontStyle runs on this selection,
                    // and it stays checked after the method returns.
                    chkBold.Checked = true;
                    ApplySelectionFontStyle();
                    txtDocument.SelectionStart = 0;
                    txtDocument.SelectionLength = 0;
                    return;
                }
                lines++;
            }
        }

        private void NoOpClickFour(object sender, EventArgs e)
        {
        }

        private void HandleStrikeoutClick(object sender, EventArgs e)
        {
            ApplySelectionFontStyle();
        }

        /// <summary>
        /// Flips the checkbox first so ApplySelectionFontStyle runs with the new state.
        /// HandleStrikeoutClick only applies the current state.
        /// </summary>
        private void ToggleStrikeout_Click(object sender, EventArgs e)
        {
            chkStrikeout.Checked = !chkStrikeout.Checked;
            ApplySelectionFontStyle();
        }


        /// <summary>
        /// Opens the shared chooser modally for node text color. Hide is needed because ShowDialog
        /// throws on a form that is already visible.
        /// </summary>
        private void ChooseNodeTextColor(object sender, EventArgs e)
        {
            frmColorChooser.ForNodeTextColor = true;
            frmColorChooser.Instance.Hide();
            frmColorChooser.Instance.ShowDialog();
        }

        private void ShowNodeColorDialog(object sender, EventArgs e)
        {
            frmColorChooser.ForNodeTextColor = true;
            frmColorChooser.Instance.Hide();
            frmColorChooser.Instance.ShowDialog();
        }


        private void ShowBackupDialog(object sender, EventArgs e)
        {
            frmBackupToZip dlg = new frmBackupToZip();
            dlg.ShowDialog();
        }

        /// <summary>
        /// The menu check, the saved WordWrap setting and the textbox are updated in that order, so
        /// all three agree.
        /// </summary>
        private void ToggleWordWrap(object sender, EventArgs e)
        {
            wordWrapMenuItem.Checked = !wordWrapMenuItem.Checked;
            Properties.Settings.Default.WordWrap = wordWrapMenuItem.Checked;
            txtDocument.WordWrap = Properties.Settings.Default.WordWrap;
        }



        /// <summary>
        /// Shows the same backup dialog as ShowBackupDialog, but constructed with true.
        /// </summary>
        private void ShowBackupDialogAuto(object sender, EventArgs e)
        {
            frmBackupToZip dlg = new frmBackupToZip(true);
            dlg.ShowDialog();
        }

        /// <summary>
        /// After a Yes, the root is selected and its click handling runs before its child nodes are
        /// removed, so the selection is not left on a removed node.
        /// </summary>
        private void ConfirmClearDocuments(object sender, EventArgs e)
        {
            DialogResult dr = FileHelper.ConfirmMessage(StringResources.GetLocalizedString("Are you sure you want to delete all data?"), StringResources.GetLocalizedString("Delete ALL Data"));
            if (dr == DialogResult.Yes)
            {
                tvDocuments.SelectedNode = tvDocuments.Nodes[0];
                PerformTreeViewNodeClick();
                tvDocuments.Nodes[0].Nodes.Clear();
            }
        }

        private void BuildHelpLinksMenu()
        {
            HelpMenuBuilder builder = new HelpMenuBuilder();
            builder.PopulateMenu(helpLinksMenuItem);
        }


        private void NoOpKeyDownOne(object sender, KeyEventArgs e)
        {

        }

        private void NoOpKeyDownTwo(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// ReadOnly blocks user edits only; code can still change the text.
        /// </summary>
        private void LockDocument(object sender, EventArgs e)
        {
            txtDocument.ReadOnly = true;
        }

        private void UnlockDocument(object sender, EventArgs e)
        {
            txtDocument.ReadOnly = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not from a finalizer, and
            // base disposal always follows.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
