/*
 * Switches password protection for every document in the tree by walking it recursively: each
 * node's text is read into memory, decrypted first if needed, and then the node's IsEncrypted flag
 * is flipped and it is marked dirty. Auto-revert settings chosen in a dialog are stored on the
 * selected node. On each timer tick the tree is walked from the first root node: each due node's
 * file is replaced by its update file, with an optional backup made first, and its next revert
 * time is scheduled. Each node holds two marked positions, and every jump in txtDocument moves the
 * caret to one mark while saving the current spot as the other. The remaining handlers paste
 * clipboard text, add a folder link under the selected folder, open web pages, the update check
 * and the about box, and dispose the form's components.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Resources;
using System.Media;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using System.Web;

using DocumentOrganizer.Editor;
using GlowButtonControl;

using ActivityCalendar.Win.Controls;
using NoteCalendarWin.Controls;

using App.Configuration;

namespace DocumentOrganizer
{
	public partial class frmMain : System.Windows.Forms.Form
	{
        /// <summary>
        /// Loads a node's text into memory and sets its protection flag, then recurses into all
        /// child nodes. A failure on one node writes a status line and the children are still
        /// processed. A cancelled or failed password prompt returns before any child is visited.
        /// </summary>
        private void SetNodeEncryption(DocumentTreeNode oNode, bool bPasswordProtected)
        {
           try
           {
              // Only nodes of these kinds are touched; any other node is skipped, but its children
              // are still visited.
              if (oNode.IsDocument || oNode.IsFolder || oNode.IsFolderLink || oNode.IsFileLink || oNode.IsImage)
              {
                  // This branch covers pure document kinds, not folders, links or images; within
                  // it only Word documents are read and flagged.
                  if ((oNode.IsGeneric || oNode.IsPdfDocument || oNode.IsWebpage || oNode.IsMicrosoftWordDocument || 
                      oNode.IsActivityCalendar || oNode.IsNoteCalendar) && (oNode.IsFolder == false) && (oNode.IsFolderLink == false) && (oNode.IsFileLink == false) && (oNode.IsImage == false))
                  {
                      if (oNode.IsMicrosoftWordDocument)
                      {
                          // A non-null Rtf means the text is already in memory, so it is not read
                          // or decrypted again.
                          if (oNode.Rtf == null)
                          {
                              string strRtf = DocumentReader.LoadWordDocumentAsRtf(oNode.FullFilepath);

                              if (oNode.IsEncrypted == true)
                              {
                                  try
                                  {
                                      //OVERRIDE THE PASSWORD IF IT IS NOT FILLED IN ALREADY
                                      if (Dialogs.Password == string.Empty)
                                      {
                                          frmEncryptionPassword pass = new frmEncryptionPassword();
                                          if (pass.ShowDialog() == DialogResult.OK)
                                          {
                                              Dialogs.Password = pass.txtEncryptionPassword.Text;
                                          }
                                          else
                                          {
                                              Dialogs.WriteColoredStatus(StringTable.GetString(17785));
                                              return;
                                          }
                                      }

                                      // Checked again after the prompt so that decoding never runs
                                      // with an empty Dialogs.Password.
                                      if (Dialogs.Password == string.Empty)
                                      {
                                          Dialogs.WriteColoredStatus(StringTable.GetString(17785));
                                          return;
                                      }

                                      strRtf = Cipher.Decode(strRtf, Dialogs.Password);
                                  }
                                  catch (Exception exc)
                                  {
                                      // Clearing the shared password makes the next encrypted node
                                      // prompt again instead of reusing one that just failed.
                                      Dialogs.WriteColoredStatus(StringTable.GetString(17785));
                                      Dialogs.Password = "";
                                      return;
                                  }
                              }

                              oNode.Rtf = strRtf;
                          }

                          oNode.IsEncrypted = bPasswordProtected;
                          oNode.IsDirty = true;
                      }
                  }
                  else
                  {
                      // Reads from disk only when Rtf is not yet loaded and either a plain
                      // document has a Filepath, or a folder, link or image has a comments file;
                      // for those kinds the comments file holds the text.
                      if ((oNode.Rtf == null) && ((oNode.Filepath != string.Empty) && (oNode.IsFolder == false) && (oNode.IsFolderLink == false) && (oNode.IsFileLink == false) && (oNode.IsImage == false) || (oNode.CommentsFilepath != string.Empty) && (oNode.IsFolder || oNode.IsFolderLink || oNode.IsFileLink || oNode.IsImage)))
                      {
                          string strFilepath = oNode.Filepath;
                          string strFullFilepath = oNode.FullFilepath;
                          if (oNode.IsFolder || oNode.IsFolderLink || oNode.IsFileLink || oNode.IsImage)
                          {
                              strFilepath = oNode.CommentsFilepath;
                              strFullFilepath = oNode.CommentsFullFilepath;
                          }

                          // Encoding.Default is the system ANSI code page, and the reader still
                          // honours a byte order mark. The encoding it ends up with is stored on
                          // the node after reading.
                          using (System.IO.StreamReader _StreamReader = new System.IO.StreamReader(strFullFilepath, System.Text.Encoding.Default))
                          {
                              string strRtf = _StreamReader.ReadToEnd();
                              string strNewRtf = null;
                              // The decrypted text goes to strNewRtf first, so strRtf is replaced
                              // only once Decode has succeeded.
                              if (oNode.IsEncrypted == true)
                              {
                                  try
                                  {
                                      //OVERRIDE THE PASSWORD IF IT IS NOT FILLED IN ALREADY
                                      if (Dialogs.Password == string.Empty)
                                      {
                                          dragAllowed = true;
                                          frmEncryptionPassword pass = new frmEncryptionPassword();
                                          if (pass.ShowDialog() == DialogResult.OK)
                                          {
                                              // The entered password is kept in Dialogs.Password
                                              // and reused for every later encrypted node in this
                                              // walk.
                                              Dialogs.Password = pass.txtEncryptionPassword.Text;
                                          }
                                          else
                                          {
                                              Dialogs.WriteColoredStatus(StringTable.GetString(17785));
                                              return;
                                          }
                                      }

                                      if (Dialogs.Password == string.Empty)
                                      {
                                          Dialogs.WriteColoredStatus(StringTable.GetString(17785));
                                          return;
                                      }

                                      strNewRtf = Cipher.Decode(strRtf, Dialogs.Password);
                                  }
                                  catch (Exception exc)
                                  {
                                      Dialogs.WriteColoredStatus(StringTable.GetString(17785));
                                      Dialogs.Password = "";
                                      return;
                                  }

                                  strRtf = strNewRtf;
                              }
                              // With Rtf holding plain text, the node's flag can now be flipped
                              // and the node marked dirty.
                              oNode.Rtf = strRtf;
                              oNode.Encoding = _StreamReader.CurrentEncoding;
                          }
                      }

                      // Reached even when nothing was read, for example a folder with no comments
                      // file, so its flag is still set.
                      oNode.IsEncrypted = bPasswordProtected;
                      oNode.IsDirty = true;
                  }
              }
           }
           catch (Exception exc)
           {
               Dialogs.WriteStatus(StringTable.GetString(19262) + oNode.Filepath);
           }

           // Children are handled after their parent, depth first, in tree order.
           for (int i = 0; i < oNode.Nodes.Count; ++i)
           {
               SetNodeEncryption((DocumentTreeNode)oNode.Nodes[i], bPasswordProtected);
           }
        }

        /// <summary>
        /// Asks for confirmation and makes sure a password setting exists, opening the options
        /// dialog in password mode if it does not. It then protects every root node and its
        /// subtree.
        /// </summary>
        private void EncryptAllDocuments(object sender, System.EventArgs e)
        {
            if (Dialogs.AskYesNo(StringTable.GetString(19331), StringResources.GetLocalizedString(StringTable.GetString(19442))) != DialogResult.Yes)
            {
                return;
            }

            // An empty UserSettings.EncryptedPassword counts as no password being set. If it is still empty
            // after the options dialog closes, the command stops with a status message.
            if (UserSettings.EncryptedPassword == "")
            {
                Dialogs.WriteColoredStatus(StringTable.GetString(18397));
                frmOptions oOptions = new frmOptions();
                oOptions.SetForPassword();
                oOptions.ShowDialog();

                if (UserSettings.EncryptedPassword == "")
                {
                    Dialogs.WriteColoredStatus(StringTable.GetString(19493));
                    return;
                }
            }

            for (int i = 0; i < tvDocuments.Nodes.Count; i++)
            {
                DocumentTreeNode node = (DocumentTreeNode)tvDocuments.Nodes[i];
                SetNodeEncryption(node, true);
            }
        }

        /// <summary>
        /// Follows the same flow as EncryptAllDocuments but passes false, so each node's text is
        /// decrypted into memory and the node is flagged as unprotected.
        /// </summary>
        private void DecryptAllDocuments(object sender, System.EventArgs e)
        {
            if (Dialogs.AskYesNo(StringTable.GetString(19558), StringResources.GetLocalizedString(StringTable.GetString(19673))) != DialogResult.Yes)
            {
                return;
            }

            if (UserSettings.EncryptedPassword == "")
            {
                Dialogs.WriteColoredStatus(StringTable.GetString(18397));
                frmOptions oOptions = new frmOptions();
                oOptions.SetForPassword();
                oOptions.ShowDialog();
                if (UserSettings.EncryptedPassword == "")
                {
                    Dialogs.WriteColoredStatus(StringTable.GetString(19493));
                    return;
                }
            }

            for (int i = 0; i < tvDocuments.Nodes.Count; i++)
            {
                DocumentTreeNode node = (DocumentTreeNode)tvDocuments.Nodes[i];
                SetNodeEncryption(node, false);
            }
        }

        /// <summary>
        /// Copies the dialog's choices onto LastSelectedNode only when OK is pressed; cancelling
        /// leaves the node's schedule unchanged.
        /// </summary>
        private void ConfigureAutoRevert(object sender, System.EventArgs e)
        {
            frmAutoRevertSettings frm = new frmAutoRevertSettings(LastSelectedNode);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The update file path is resolved through GetFullFilepath with the data folder as
                // its base.
                LastSelectedNode.AutoRevertFilepath = Dialogs.GetFullFilepath(UserSettings.DataFolder, frm.txtUpdateDoc.Text);

                // The radio buttons map to values 1 to 7 in this order, and type stays 0 if none
                // is checked. For example, rdWeeks checked gives 2.
                int type = 0;
                if (frm.rdDays.Checked) type = 1;
                else if (frm.rdWeeks.Checked) type = 2;
                else if (frm.rdMonths.Checked) type = 3;
                else if (frm.rdYears.Checked) type = 4;
                else if (frm.rdHours.Checked) type = 5;
                else if (frm.rdMinutes.Checked) type = 6;
                else if (frm.rdDayOfWeek.Checked) type = 7;

                LastSelectedNode.AutoRevertType = (frmAutoRevertSettings.AutoRevertType)type;
                LastSelectedNode.AutoRevertStep = (int)frm.nudUpdate.Value;

                // Each checked day appends its string-table token in Sunday-to-Saturday order, so
                // checking Monday and Friday gives those two tokens joined in that order.
                string strDayOfWeek = "";
                if (frm.chkSu.Checked) strDayOfWeek += StringTable.GetString(10727);
                if (frm.chkM.Checked) strDayOfWeek += StringTable.GetString(10730);
                if (frm.chkTue.Checked) strDayOfWeek += StringTable.GetString(10733);
                if (frm.chkWed.Checked) strDayOfWeek += StringTable.GetString(10736);
                if (frm.chkTh.Checked) strDayOfWeek += StringTable.GetString(10739);
                if (frm.chkFr.Checked) strDayOfWeek += StringTable.GetString(10742);
                if (frm.chkSat.Checked) strDayOfWeek += StringTable.GetString(10745);

                LastSelectedNode.AutoRevertDayOfWeek = strDayOfWeek;
                // The next run time is taken as computed by the dialog, and its string form is
                // stored beside it.
                LastSelectedNode.NextAutoRevertDateTime = frm.NextAutoRevertDateTime;
                LastSelectedNode.NextAutoRevertDateTimeString = frm.NextAutoRevertDateTimeString;
                LastSelectedNode.AutoRevertKeepBackup = frm.chkKeepBackup.Checked;
            }
        }

        /// <summary>
        /// Does nothing while autoRevertEnabled is false. Any exception from the walk is swallowed,
        /// so a tick never surfaces an error.
        /// </summary>
        private void OnAutoRevertTimerTick(object sender, System.EventArgs e)
        {
            if (autoRevertEnabled == false)
            {
                return;
            }

            try
            {
                // Only the first root node and its subtree are walked here; other root nodes are
                // not visited.
                ApplyAutoRevert((DocumentTreeNode)tvDocuments.Nodes[0]);
            }
            catch { }
        }

        /// <summary>
        /// A node is due when it has an update file and the current time has reached
        /// NextAutoRevertDateTime. Its file is then replaced and its next time computed, and the
        /// children are checked recursively.
        /// </summary>
        private void ApplyAutoRevert(DocumentTreeNode node)
        {
            if (node.AutoRevertFilepath != string.Empty)
            {
                if (DateTime.Now.CompareTo(node.NextAutoRevertDateTime) >= 0)
                {
                    try
                    {
                        if (node.AutoRevertKeepBackup == true)
                        {
                            if (node.AutoRevertBackupFilename == string.Empty)
                            {
                                // The backup name is made once per node from a new GUID plus the
                                // document's extension and is then reused, so each revert
                                // overwrites the same backup file instead of adding a new one.
                                node.AutoRevertBackupFilename = Guid.NewGuid().ToString() + System.IO.Path.GetExtension(node.Filepath);
                            }

                            // The backup folder is the data folder with a string-table suffix
                            // appended directly, and it is created on first use.
                            string strBackupFolder = UserSettings.DataFolder + Constants.BackupFolder;
                            if (System.IO.Directory.Exists(strBackupFolder) == false)
                            {
                                System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(strBackupFolder);
                            }

                            // BACKUP THE CURRENT FILE TO THE BACKUP FOLDER
                            System.IO.File.Copy(node.FullFilepath, System.IO.Path.Combine(strBackupFolder, node.AutoRevertBackupFilename), true);
                        }

                        // OVERWRITE THE CURRENT FILE WITH THE UPDATE  FILE
                        System.IO.File.Copy(node.AutoRevertFullFilepath, node.FullFilepath, true);
                    }
                    catch
                    {
                        // A failed copy only writes a status line. The schedule below still
                        // advances, so a failing node is retried at its next time rather than on
                        // every tick.
                        Dialogs.WriteColoredStatus(StringTable.GetString(19728) + node.Filepath);
                    }

                    // GET THE NEXT AUTO-REVERT DATE-TIME TO BE SAVE IN NODE
                    node.NextAutoRevertDateTime = frmAutoRevertSettings.CalculateNextAutoRevertDateTimeFromNode(node);
                    node.NextAutoRevertDateTimeString = frmAutoRevertSettings.DateTimeToString(node.NextAutoRevertDateTime);

                    // Clearing Rtf drops the in-memory text, so the reverted file is read from
                    // disk on the next load.
                    node.Rtf = null;

                    // If the reverted node is the one on screen, clearing LastSelectedNode and
                    // simulating a click reloads the editor with the new content.
                    if (LastSelectedNode == node)
                    {
                        LastSelectedNode = null;
                        PerformTreeViewNodeClick();
                    }
                }
            }

            for (int i = 0; i < node.Nodes.Count; ++i)
            {
                ApplyAutoRevert((DocumentTreeNode)node.Nodes[i]);
            }
        }

        private void OpenManualLink(object sender, System.EventArgs e)
        {
            // Process.Start hands the string to the shell, so a web address opens in the default
            // browser; the returned process is not used.
            System.Diagnostics.Process.Start(Dialogs.ManualLink);
        }

        private void OpenTutorialLink(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start(StringTable.GetString(19805));
        }

        private void OpenForumLink(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start(StringTable.GetString(19886));
        }

        private void OpenFeedbackPage(object sender, System.EventArgs e)
        {
            // The executable's version information is URL-encoded and appended to the feedback
            // address, so it travels as part of the query.
            System.Diagnostics.Process.Start(StringTable.GetString(20036) + HttpUtility.UrlEncode(Dialogs.ExeVersionInfo));
        }

        private void CheckForUpdates(object sender, EventArgs e)
        {
            // Runs the update check with false as its only argument.
            UpdateHelper.CheckVersion(false);
        }

        private void OpenWebsiteLink(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start(StringTable.GetString(20153));
        }

        private void OpenSupportLink(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start(StringTable.GetString(20266));
        }

        private void OpenDonationLink(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start(StringTable.GetString(20339));
        }

        private void ShowAboutDialog(object sender, System.EventArgs e)
        {
            frmAbout frm = new frmAbout();
            // Shows the about box modally, with this form as its owner.
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Stores the caret as the node's start mark (line, column within that line, and scroll
        /// position). It then moves the caret back to the back mark if that lies before the caret,
        /// and to the start of the text otherwise.
        /// </summary>
        private void GoToMoveBackPosition(object sender, System.EventArgs e)
        {
            // get the line and row of the current cursor
            int nLineNumber = txtDocument.GetLineFromCharIndex(txtDocument.SelectionStart);
            int nLineStart = txtDocument.GetFirstCharIndexFromLine(nLineNumber);
            // For example, a caret at index 42 on a line that begins at index 30 gives column 12
            // on that line.
            int nRelColumn = txtDocument.SelectionStart - nLineStart;

            DocumentTreeNode oNode = (DocumentTreeNode)tvDocuments.SelectedNode;
            oNode.MoveStartLine = nLineNumber;
            oNode.MoveStartColumn = nRelColumn;
            oNode.MoveStartScrollPoint = ScrollHelper.GetScrollPosition();

            // if a place has been marked, then select to that point
            if (oNode.MoveBackLine != -1)
            {
                // compute that column
                int nBackLineStart = txtDocument.GetFirstCharIndexFromLine(oNode.MoveBackLine);
                // The mark is rebuilt from its line's first character plus the saved column; for
                // example, a line start of 100 and a column of 7 give index 107.
                int nBackColumn = nBackLineStart + oNode.MoveBackColumn;

                // A mark outside the text, or at or after the caret, is not a backward jump, so
                // the caret goes to index 0 instead.
                if (nBackColumn > txtDocument.TextLength || nBackColumn < 0 || nBackColumn >= txtDocument.SelectionStart)
                {
                    txtDocument.SelectionLength = 0;
                    txtDocument.SelectionStart = 0;
                }
                else
                {
                    txtDocument.SelectionLength = 0;
                    txtDocument.SelectionStart = nBackColumn;
                    // Point.Empty means no scroll position was saved. Errors from restoring the
                    // scroll are ignored, so the caret move still stands.
                    if (oNode.MoveBackScrollPoint != Point.Empty)
                    {
                        try
                        {
                            ScrollHelper.SetScrollPosition(oNode.MoveBackScrollPoint);
                        }
                        catch { }
                    }
                }
            }
            else
            {
                txtDocument.SelectionLength = 0;
                txtDocument.SelectionStart = 0;
            }
        }

        /// <summary>
        /// Mirrors GoToMoveBackPosition: stores the caret as the back mark, then jumps forward to
        /// the start mark if it lies after the caret, and to the end of the text otherwise.
        /// </summary>
        private void GoToMoveStartPosition(object sender, System.EventArgs e)
        {
            DocumentTreeNode oNode = (DocumentTreeNode)tvDocuments.SelectedNode;

             // get the line and row of the current cursor
            int nLineNumber = txtDocument.GetLineFromCharIndex(txtDocument.SelectionStart);
            int nLineStart = txtDocument.GetFirstCharIndexFromLine(nLineNumber);
            int nRelColumn = txtDocument.SelectionStart - nLineStart;

            // save it back to the node
            oNode.MoveBackLine = nLineNumber;
            oNode.MoveBackColumn = nRelColumn;
            oNode.MoveBackScrollPoint = ScrollHelper.GetScrollPosition();

            // if a place has been marked, then select to that point
            if (oNode.MoveStartLine != -1)
            {
                // compute that column
                int nStartLineStart = txtDocument.GetFirstCharIndexFromLine(oNode.MoveStartLine);
                int nStartColumn = nStartLineStart + oNode.MoveStartColumn;

                // A mark past the end, at index 0, or at or before the caret is not a forward
                // jump, so the caret goes to the end of the text.
                if (txtDocument.TextLength < nStartColumn || nStartColumn == 0 || nStartColumn <= txtDocument.SelectionStart)
                {
                    txtDocument.SelectionLength = 0;
                    txtDocument.SelectionStart = txtDocument.TextLength;
                }
                else
                {
                    txtDocument.SelectionLength = 0;
                    txtDocument.SelectionStart = nStartColumn;
                    if (oNode.MoveStartScrollPoint != Point.Empty)
                    {
                        try
                        {
                            ScrollHelper.SetScrollPosition(oNode.MoveStartScrollPoint);
                        }
                        catch { }
                    }
                }
            }
            else
            {
                txtDocument.SelectionLength = 0;
                txtDocument.SelectionStart = txtDocument.TextLength;
            }
        }

        /// <summary>
        /// Replaces the current selection with the clipboard text. Clipboard errors are ignored, so
        /// a failed paste changes nothing.
        /// </summary>
        private void PasteText(object sender, System.EventArgs e)
        {
            try
            {
                string strText = Clipboard.GetText();
                txtDocument.SelectedText = strText;
            }
            catch { }
        }

        /// <summary>
        /// After a folder is picked, creates a folder-link node named after the last segment of the
        /// folder's path. It is added under the selected node, or under that node's parent when the
        /// selection is not a folder and not at the top of the tree.
        /// </summary>
        private void AddFolderLink(object sender, System.EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();
            if (fb.ShowDialog() == DialogResult.OK)
            {
                DocumentTreeNode docnode = new DocumentTreeNode();
                docnode.IsDocument = false;
                docnode.IsFolderLink = true;
                docnode.Text = System.IO.Path.GetFileName(fb.SelectedPath);
                docnode.Title = System.IO.Path.GetFileName(fb.SelectedPath);
                // The link's path is resolved through GetFullFilepath with the data folder as its
                // base.
                docnode.Filepath = Dialogs.GetFullFilepath(UserSettings.DataFolder, fb.SelectedPath);

                // add it to the current document branch (or the parent if this is not a folder)
                DocumentTreeNode parentnode = (DocumentTreeNode)tvDocuments.SelectedNode;
                if (parentnode.IsFolder == false && parentnode.Parent != null)
                {
                    parentnode = (DocumentTreeNode)parentnode.Parent;
                }
                parentnode.Nodes.Add(docnode);
                // Selecting the new node and simulating a click shows it in the editor straight
                // away.
                tvDocuments.SelectedNode = docnode;
                docnode.EnsureVisible();

                PerformTreeViewNodeClick();
            }
        }

        /// <summary>
        /// Releases the designer components container when disposing, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
