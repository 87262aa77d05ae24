/*
 * Handles a click on the document tree. It ignores repeated or reentrant clicks, then writes the
 * editor contents of the node shown before back into that node's Rtf property. It then loads the
 * clicked node and shows it in the panel that matches its kind. Text, folder, Word and link nodes
 * are read from disk once, decrypted if needed, and cached in node.Rtf, so later visits show the
 * cache instead of rereading the file. Web pages, PDFs and generic files go to a reused
 * WebBrowser, with a wait loop that pumps messages. Both finally blocks record the selection,
 * title, menus and viewed history, and always clear the drag and loading flags.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using App.Configuration;

namespace DocumentOrganizer {
  public partial class frmMain : Form {
    /// <summary>
    /// The shared flags isTreeLoading, LoadingDocument and IsDragging decide whether a click is
    /// ignored, sent back or handled. The finally blocks reset them on every exit path, including
    /// the early returns inside the loading code.
    /// </summary>
    void OnDocumentTreeNodeClick(object sender, TreeNodeMouseClickEventArgs e) {
      // A click that ends a drag is not a selection, so nothing is saved or loaded.
      if (IsDragging)
        return;

      // Clicking the node already shown returns at once, so its edits stay in the editor and it is
      // not reloaded.
      if (LastSelectedNode == e.Node) {
        return;
      }

      // A click can arrive while a load is still running, because the browser wait below pumps
      // messages with Application.DoEvents. Such a click is rejected and the tree selection is put
      // back on the node being loaded.
      if (isTreeLoading) {
        if (e.Node != currentNode) {
          tvDocuments.SelectedNode = currentNode;
        }
        return;
      }

      // Comments for file link, folder link and image nodes are collected here while loading and
      // later pushed into the matching control. A non-empty commentsText wins; otherwise
      // commentsRtf is shown.
      string commentsRtf = "";
      string commentsText = "";
      try {
        // Set before anything else so that reentrant clicks hit the guard above; the outer finally
        // clears it on every exit.
        isTreeLoading = true;
        currentNode = (DocumentTreeNode)e.Node;

        // A still-loading browser is sent to the string-table address, which replaces its pending
        // navigation before the view switches.
        if (WbrowserBusy) {
          wbrowser.Navigate(StringTable.GetString(17762));
        }

        /*Before viewing the new tree selection, save the contents of the previously viewed tree selection*/
        if (LastSelectedNode != null && LoadingDocument == false) {
          // Each node kind keeps its editable state in Rtf. Calendars serialize their panel to
          // XML, link and image nodes store their comments box, and folders store the main editor.
          // This step is skipped while LoadingDocument is still true from an unfinished load.
          DocumentTreeNode previousNode = LastSelectedNode;
          if (previousNode.IsActivityCalendar) {
            previousNode.Rtf = ActivityCalendarPanel.CalculateXml();
          } else if (previousNode.IsFileLink) {
            previousNode.Rtf = FileLink.txtComments.Rtf;
          } else if (previousNode.IsFolderLink) {
            previousNode.Rtf = FolderLink.txtComments.Rtf;
          } else if (previousNode.IsImage) {
            previousNode.Rtf = ImageLink.txtComments.Rtf;
          } else if (previousNode.IsFolder) {
            previousNode.Rtf = txtDocument.Rtf;
          } else if (previousNode.IsNoteCalendar) {
            previousNode.Rtf = NoteCalendar.CalculateXml();
          } else if (previousNode.IsDocument && previousNode.IsWebpage == false && previousNode.IsPdfDocument == false && previousNode.IsGeneric == false) {
            /*Only save the contents of the previous selection if it was not a webpage, pdf document or generic document*/
            if (previousNode.LoadedSuccessfully) {
              // Only a node whose last load completed is saved. LoadedSuccessfully is reset to
              // false at the start of every load and set true only at its end. Plain text nodes
              // take the editor's Text, so no RTF markup is written into them.
              if (previousNode.IsPlainTxt) /*Save plain TXT files (No RTF) as plain TXT files*/ {
                previousNode.Rtf = txtDocument.Text;
              } else /*Save everything else as RTF*/ {
                previousNode.Rtf = txtDocument.Rtf;
              }
              // Scroll position and caret are remembered so that the restore step after a later
              // load returns to the same place.
              previousNode.ScrollPoint = ScrollHelper.GetScrollPoint();
              previousNode.SelectionStart = txtDocument.SelectionStart;
            }
          }
        }

        DocumentTreeNode node = null;
        try {
          // Returning here still runs both finally blocks, which clear the drag state and record
          // the selection.
          if (IsDragging) {
            LoadingDocument = false;
            return;
          }

          // Marks a load in progress; while it is true, the save step above is skipped for any
          // click that is handled.
          LoadingDocument = true;
          node = (DocumentTreeNode)e.Node;
          txtDocument.Font = UserSettings.DefaultFont;
          // Reset so that a failure or early return anywhere below leaves the node marked as not
          // loaded; only the last statement of the try sets it back to true.
          node.LoadedSuccessfully = false;

          // The encrypt toggle mirrors the node's flag and shows a closed or open lock icon to
          // match.
          chkEncrypt.Checked = node.IsEncrypted;
          if (chkEncrypt.Checked) {
            chkEncrypt.Image = Icons._lock;
          } else {
            chkEncrypt.Image = Icons.lock_open;
          }

          ShowTextDocumentView();

          // Outer gate for documents, folders, links and images; the inner chain picks the view by
          // node kind, with plainly editable text first.
          if (node.IsDocument || node.IsFolder || node.IsFolderLink || node.IsFileLink || node.IsImage) {
            if (!(node.IsGeneric || node.IsPdfDocument || node.IsWebpage || node.IsMicrosoftWordDocument || node.IsActivityCalendar || node.IsNoteCalendar)) {
              txtDocument.Visible = true;
              StatusLabelPosition.Visible = true;
              // Folders, links and images keep their editable comments in a separate comments
              // file, so the path is swapped before reading.
              string filepath = node.Filepath;
              string fullFilepath = node.FullFilepath;
              if (node.IsFolder || node.IsFolderLink || node.IsFileLink || node.IsImage) {
                filepath = node.CommentsFilepath;
                fullFilepath = node.CommentsFullFilepath;
              }
                // Three cases. A never-loaded node with a file is read from disk. A never-loaded
                // node with an empty path starts empty. An already cached node is shown from
                // node.Rtf without touching the disk.
                if (node.Rtf == null && filepath != string.Empty) {
                // Encoding.Default is the system ANSI code page. StreamReader can still switch
                // encoding when it finds a byte order mark, which is why sr.CurrentEncoding is
                // stored on the node after reading.
                StreamReader sr = new StreamReader(fullFilepath, Encoding.Default);
                try {
                  string contents,decrypted;
                  contents = sr.ReadToEnd();
                  if (node.IsEncrypted) {
                    decrypted = null;
                    try {
                      // Dialogs.Password is shared by all encrypted nodes, so the dialog appears
                      // only while it is empty.
                      if (Dialogs.Password == string.Empty) {
                        dragAllowed = true;

                        frmEncryptionPassword f = new frmEncryptionPassword();
                        if (f.ShowDialog() == DialogResult.OK) {
                          Dialogs.Password = f.txtEncryptionPassword.Text;
                        } else {
                          // Cancelling aborts the load. The finally blocks still record the node
                          // as selected, but LoadedSuccessfully stays false, so the document
                          // commands end up disabled.
                          Dialogs.ShowError(StringTable.GetString(17785));
                          return;
                        }
                      }
                      // Covers an OK with an empty password box.
                      if (Dialogs.Password == string.Empty) {
                        Dialogs.ShowError(StringTable.GetString(17785));
                        return;
                      }
                      decrypted = Cipher.Decrypt(contents, Dialogs.Password);
                    } catch (Exception ex) {
                      Dialogs.ShowError(StringTable.GetString(17785));
                      // A failed decryption clears the shared password, so the next encrypted node
                      // prompts again instead of reusing the failing value.
                      Dialogs.Password = "";
                      return;
                    }
                    contents = decrypted;
                  }

                  // The raw or decrypted text goes to the main editor for documents and folders,
                  // and to commentsText or commentsRtf for link and image nodes.
                  if (node.IsDocument || node.IsFolder) {
                    if (node.IsPlainTxt) /*Load plain text ASCII .txt documents*/ {
                      txtDocument.Text = contents;
                    } else /*Load all other documents which are for the most part RTF formatted text*/ {
                      try {
                        // Assigning invalid RTF to a RichTextBox throws ArgumentException. Such
                        // content falls back to plain text and the node is flagged as plain text,
                        // so the next save writes Text instead of Rtf.
                        txtDocument.Rtf = contents;
                      } catch {
                        txtDocument.Text = contents;
                        node.IsPlainTxt = true;
                      }
                    }
                  } else if (node.IsFileLink) {
                    if (node.IsPlainTxt) {
                      commentsText = contents;
                    } else /*Load all other documents which are for the most part RTF formatted text*/ {
                      try {
                        commentsRtf = contents;
                      } catch {
                        commentsText = contents;
                        node.IsPlainTxt = true;
                      }
                    }
                  } else if (node.IsFolderLink) {
                    if (node.IsPlainTxt) {
                      commentsText = contents;
                    } else /*Load all other documents which are for the most part RTF formatted text*/ {
                      try {
                        commentsRtf = contents;
                      } catch {
                        commentsText = contents;
                        node.IsPlainTxt = true;
                      }
                    }
                  } else if (node.IsImage) {
                    if (node.IsPlainTxt) {
                      commentsText = contents;
                    } else /*Load all other documents which are for the most part RTF formatted text*/ {
                      try {
                        commentsRtf = contents;
                      } catch {
                        commentsText = contents;
                        node.IsPlainTxt = true;
                      }
                    }
                  }
                  // The cache holds the decrypted contents, so a later visit needs neither the
                  // disk nor the password.
                  node.Rtf = contents;
                  node.Encoding = sr.CurrentEncoding;
                } finally {
                  if (sr != null) sr.Dispose();
                }

                IsDragging = false;
                draggedNode = null;
              } else if (node.Rtf == null && filepath == string.Empty) {
                // A node with no file yet starts as an empty RTF document in the system encoding.
                txtDocument.Rtf = "";
                node.Rtf = "";
                node.Encoding = Encoding.Default;
                node.IsPlainTxt = false;
              } else /*If the document was loaded before, just display the contents of the document rather than reloading it again*/ {
                // Cached contents follow the same routing and RTF fallback rules as contents read
                // from disk.
                if (node.IsDocument || node.IsFolder) {
                  if (node.IsPlainTxt) /*Load plain text ASCII .txt documents*/ {
                    txtDocument.Text = node.Rtf;
                  } else /*Load all other documents which are for the most part RTF formatted text*/ {
                    try {
                      txtDocument.Rtf = node.Rtf;
                    } catch {
                      txtDocument.Text = node.Rtf;
                      node.IsPlainTxt = true;
                    }
                  }
                } else if (node.IsFileLink) {
                  if (node.IsPlainTxt) {
                    commentsText = node.Rtf;
                  } else /*Load all other documents which are for the most part RTF formatted text*/ {
                    try {
                      commentsRtf = node.Rtf;
                    } catch {
                      commentsText = node.Rtf;
                      node.IsPlainTxt = true;
                    }
                  }
                } else if (node.IsFolderLink) {
                  if (node.IsPlainTxt) {
                    commentsText = node.Rtf;
                  } else /*Load all other documents which are for the most part RTF formatted text*/ {
                    try {
                      commentsRtf = node.Rtf;
                    } catch {
                      commentsText = node.Rtf;
                      node.IsPlainTxt = true;
                    }
                  }
                } else if (node.IsImage) {
                  if (node.IsPlainTxt) {
                    commentsText = node.Rtf;
                  } else /*Load all other documents which are for the most part RTF formatted text*/ {
                    try {
                      commentsRtf = node.Rtf;
                    } catch {
                      commentsText = node.Rtf;
                      node.IsPlainTxt = true;
                    }
                  }
                }
              }

              // Point.Empty means no position was saved. Restoring is best effort: any exception
              // is ignored and the editor stays at its default position.
              if (node.ScrollPoint != Point.Empty) {
                try {
                  txtDocument.SelectionStart = node.SelectionStart;
                  ScrollHelper.SetScrollPoint(node.ScrollPoint);
                } catch {
                }
              }
              IsDragging = false;
              draggedNode = null;
              // Clearing LoadingDocument here enables the save step again for the next click.
              LoadingDocument = false;
            } else if (node.IsMicrosoftWordDocument) {
              txtDocument.Visible = true;
              StatusLabelPosition.Visible = true;
              // Word files are converted to RTF by DocumentReader on the first view and cached in
              // node.Rtf. Encrypted ones go through password checks like those of the text branch.
              if (node.Rtf == null) {
                string rtf = DocumentReader.ReadRtf(node.FullFilepath);
                  if (node.IsEncrypted) {
                  string decrypted = null;
                  try {
                    if (Dialogs.Password == string.Empty) {
                      frmEncryptionPassword f = new frmEncryptionPassword();
                      if (f.ShowDialog() == DialogResult.OK) {
                        Dialogs.Password = f.txtEncryptionPassword.Text;
                      } else {
                        Dialogs.ShowError(StringTable.GetString(17785));
                        return;
                      }
                    }
                    if (Dialogs.Password == string.Empty) {
                      Dialogs.ShowError(StringTable.GetString(17785));
                      return;
                    }
                    decrypted = Cipher.Decrypt(rtf, Dialogs.Password);
                  } catch (Exception ex) {
                    Dialogs.ShowError(StringTable.GetString(17785));
                    Dialogs.Password = "";
                    return;
                  }
                  rtf = decrypted;
                  }
                txtDocument.Rtf = rtf;
                node.Rtf = rtf;
              } else {
                txtDocument.Rtf = node.Rtf;
              }

              // Same best-effort restore of caret and scroll position as for text documents.
              if (node.ScrollPoint != Point.Empty) {
                try {
                  txtDocument.SelectionStart = node.SelectionStart;
                  ScrollHelper.SetScrollPoint(node.ScrollPoint);
                } catch {
                }
              }

              IsDragging = false;
              draggedNode = null;
              LoadingDocument = false;
            } else if (node.IsWebpage || node.IsPdfDocument || node.IsGeneric) {
              // The WebBrowser is created once and reused, with script errors, dropping and its
              // context menu turned off.
              if (wbrowser == null) {
                wbrowser = new WebBrowser();
                wbrowser.DocumentCompleted += OnBrowserDocumentCompleted;
                wbrowser.AllowWebBrowserDrop = false;
                wbrowser.IsWebBrowserContextMenuEnabled = false;
                wbrowser.ScriptErrorsSuppressed = true;
              }
              // Takes the editor's bounds so it covers the same area.
              wbrowser.Bounds = txtDocument.Bounds;
              wbrowser.Visible = true;

              // The selection bookkeeping runs here as well as in the finally, so the title, menus
              // and history show this node before the wait loop below, which can run for a long
              // time.
              if (currentNode == (DocumentTreeNode)e.Node) {
                LastSelectedNode = (DocumentTreeNode)e.Node;

                if (!IsDragging) {
                  // For web, PDF and generic nodes this condition is always true, so the document
                  // commands are always disabled on this path.
                  if (node != null && !(node.LoadedSuccessfully && node.IsGeneric == false && node.IsPdfDocument == false && node.IsWebpage == false && node.IsFolder == false && node.IsActivityCalendar == false && node.IsNoteCalendar == false)) {
                    EnableDisableDocument(false);
                  } else
                    EnableDisableDocument(true);

                  UpdateMenuItemStates(node.IsFolder, node.IsSubDocument);
                  string title = "";
                  if (LastSelectedNode.IsSubDocument) {
                    // Sub-documents are titled with their parent's text, a separator from the
                    // string table, and their own text.
                    title = LastSelectedNode.Parent.Text + StringTable.GetString(17921) + LastSelectedNode.Text;
                  } else {
                    title = LastSelectedNode.Text;
                  }
                  LabelCalendar.Text = title;
                  LabelCalendar.AutoSize = true;
                  // An auto-sized label that would reach within 20 pixels of the Today button is
                  // clipped to end 20 pixels before it. For example, with the button at 600 and
                  // the label's left edge at 100, the width becomes 480.
                  if (LabelCalendar.Right >= ButtonCalendarToday.Left - 20) {
                    LabelCalendar.AutoSize = false;
                    LabelCalendar.Width = ButtonCalendarToday.Left - 20 - LabelCalendar.Left;
                  }

                  if (tvDocuments.SelectedNode != e.Node) {
                    tvDocuments.SelectedNode = e.Node;
                  }

                  // ViewedDocuments is the history list. A new node is appended and becomes the
                  // current entry; a node seen before only moves the current index, so no node
                  // appears twice.
                  int i = ViewedDocuments.IndexOf((DocumentTreeNode)e.Node);
                  if (i < 0) {
                    ViewedDocuments.Add((DocumentTreeNode)e.Node);
                    SelectedViewedDocument = ViewedDocuments.Count - 1;
                  } else
                    SelectedViewedDocument = i;
                }
              }

              wbrowser.Visible = true;
              // The browser first navigates to the string-table address. WbrowserBusy is set just
              // before the real navigation, and the loop below waits until it is cleared and the
              // browser reports Complete.
              wbrowser.Navigate(StringTable.GetString(17762),false);
              WbrowserBusy = true;
              wbrowser.Navigate(node.FullFilepath,false);

              // Pumps messages until the page finishes, the form is disposed, or another node is
              // selected. Because messages are pumped, tree clicks can reenter this handler, and
              // the isTreeLoading guard at the top catches them.
              while (IsDisposed == false && (WbrowserBusy || wbrowser.ReadyState != WebBrowserReadyState.Complete) && (
                tvDocuments.SelectedNode == e.Node)) {
                Application.DoEvents();
              }

              IsDragging = false;
              draggedNode = null;
            } else if (node.IsActivityCalendar) {
              // Activity calendars store their XML in node.Rtf. It is read once without
              // decryption, then parsed into the panel, which also receives the node through dno.
              if (node.Rtf == null) {
                StreamReader sr = new StreamReader(node.FullFilepath, Encoding.Default);
                try {
                  string contents = sr.ReadToEnd();
                  node.Rtf = contents;
                } finally {
                  if (sr != null) sr.Dispose();
                }
              }

              ActivityCalendarPanel.dno = node;
              ActivityCalendarPanel.ParseXml(node.Rtf);
              node.Encoding = Encoding.Default;

              ActivityCalendarPanel.Top = txtDocument.Top;
              ActivityCalendarPanel.Left = txtDocument.Left;
              ActivityCalendarPanel.Width = txtDocument.Width;
              // The panel fills the document area from the editor's top down to the status bar.
              ActivityCalendarPanel.Height = plDocument.Height - txtDocument.Top - StatusBar.Height;
              ActivityCalendarPanel.Visible = true;

              IsDragging = false;
              draggedNode = null;
            } else if (node.IsNoteCalendar) {
              // Note calendars follow the same read-once, parse and place steps as activity
              // calendars, using their own panel.
              if (node.Rtf == null) {
                StreamReader sr = new StreamReader(node.FullFilepath, Encoding.Default);
                try {
                  string contents = sr.ReadToEnd();
                  node.Rtf = contents;
                } finally {
                  if (sr != null) sr.Dispose();
                }
              }

              NoteCalendar.dno = node;
              NoteCalendar.ParseXml(node.Rtf);
              node.Encoding = Encoding.Default;

              NoteCalendar.Top = txtDocument.Top;
              NoteCalendar.Left = txtDocument.Left;
              NoteCalendar.Width = txtDocument.Width;
              NoteCalendar.Height = plDocument.Height - txtDocument.Top - StatusBar.Height;
              NoteCalendar.Visible = true;

              IsDragging = false;
              draggedNode = null;
            }

            // The status text is a localized kind label, a separator, and the node's path, or the
            // title for folders; encrypted nodes get an extra suffix.
            if (node.IsActivityCalendar) {
              StatusLabelMain.Text = StringResources.GetLocalizedString(StringTable.GetString(17928)) + StringTable.GetString(14367) + node.FullFilepath;
            } else if (node.IsNoteCalendar) {
              StatusLabelMain.Text = StringResources.GetLocalizedString(StringTable.GetString(17963)) + StringTable.GetString(14367) + node.FullFilepath;
            } else if (node.IsImage) {
              StatusLabelMain.Text = StringResources.GetLocalizedString(StringTable.GetString(17990)) + StringTable.GetString(14367) + node.FullFilepath;
            } else if (node.IsFolder) {
              StatusLabelMain.Text = StringResources.GetLocalizedString(StringTable.GetString(17437)) + StringTable.GetString(14367) + node.Title;
            } else if (node.IsWebpage == false || node.IsPdfDocument || node.IsGeneric) {
              StatusLabelMain.Text = StringResources.GetLocalizedString(StringTable.GetString(18001)) + StringTable.GetString(14367) + node.FullFilepath;
            } else {
              StatusLabelMain.Text = StringResources.GetLocalizedString(StringTable.GetString(18018)) + StringTable.GetString(14367) + node.FullFilepath;
            }

            if (node.IsEncrypted) {
              StatusLabelMain.Text += StringTable.GetString(18033);
            }

            // Enables the document commands for every kind in this block; the finally then
            // disables them again for all but loaded documents, Word files and folders.
            EnableDisableDocument(true);
          }

          /*Load the File link*/
          if (node.IsFileLink) {
            // A new ucFileLink is created on every visit, and the one before is disposed, while the
            // folder and image controls are created once and reused. The comments collected
            // earlier fill its comments box.
            LoadingDocument = true;
            StatusLabelMain.Text = StringResources.GetLocalizedString(StringTable.GetString(18058)) + StringTable.GetString(14367) + node.FullFilepath;
            txtDocument.Visible = true;
            if (FileLink != null) FileLink.Dispose();
            FileLink = new ucFileLink();
            FileLink.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            FileLink.txtComments.Font = UserSettings.DefaultFont;
            FileLink.Parent = plDocument;
            FileLink.Top = txtDocument.Top;
            FileLink.Left = txtDocument.Left;
            FileLink.Width = txtDocument.Width;
            FileLink.Height = plDocument.Height - txtDocument.Top - StatusBar.Height;
            FileLink.Visible = true;

            IsDragging = false;
            draggedNode = null;

            FileLink.BringToFront();
            txtDocument.Visible = false;
            EnableDisableDocument(false);
            if (FileLink.Visible) {
              // Stretches the comments box to end 12 pixels above the Explore button and 12 pixels
              // before the panel's right edge.
              FileLink.txtComments.Height = FileLink.btnExplore.Top - FileLink.txtComments.Top - 12;

              FileLink.txtComments.Width = plDocument.Width - 12 - FileLink.txtComments.Left;
            }


            FileLink.FillDetails(node.FullFilepath, node);
              // commentsText is non-empty only for plain text comments, so otherwise the RTF is
              // shown; both are empty if nothing was read.
              if (commentsText != string.Empty) {
              FileLink.txtComments.Text = commentsText;
            } else {
              FileLink.txtComments.Rtf = commentsRtf;
            }
            this.Invalidate();
            LoadingDocument = false;
          } else if (node.IsFolderLink) {
            LoadingDocument = true;
            StatusLabelMain.Text = StringResources.GetLocalizedString(StringTable.GetString(17437)) + StringTable.GetString(14367) + node.FullFilepath;
            txtDocument.Visible = true;

            // The folder link control is created on first use and reused afterwards, then filled
            // from the node's path.
            if (FolderLink == null) {
              FolderLink = new ucFolderLink();
            }
            FolderLink.txtComments.Font = UserSettings.DefaultFont;
            FolderLink.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            FolderLink.Parent = plDocument;
            FolderLink.Top = txtDocument.Top;
            FolderLink.Left = txtDocument.Left;
            FolderLink.Width = txtDocument.Width;
            FolderLink.Height = plDocument.Height - txtDocument.Top - StatusBar.Height;
            FolderLink.FillDetails(node.FullFilepath, node);
            FolderLink.Visible = true;

            IsDragging = false;
            draggedNode = null;

            FolderLink.BringToFront();
            txtDocument.Visible = false;

            if (FolderLink.Visible) {
              FolderLink.txtComments.Height = FolderLink.btnExplore.Top - FolderLink.txtComments.Top - 12;

              FolderLink.txtComments.Width = plDocument.Width - 12 - FolderLink.txtComments.Left;
            }
              if (commentsText != string.Empty) {
              FolderLink.txtComments.Text = commentsText;
            } else {
              FolderLink.txtComments.Rtf = commentsRtf;
            }
            EnableDisableDocument(false);

            LoadingDocument = false;
          } else if (node.IsImage) {
            LoadingDocument = true;
            StatusLabelMain.Text = StringResources.GetLocalizedString(StringTable.GetString(17990)) + StringTable.GetString(14367) + node.FullFilepath;
            txtDocument.Visible = true;

            // The image control is created on first use and reused afterwards, like the folder
            // link control.
            if (ImageLink == null) {
              ImageLink = new ucImageLink();
            }

            ImageLink.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ImageLink.txtComments.Font = UserSettings.DefaultFont;
            ImageLink.Parent = plDocument;
            ImageLink.Top = txtDocument.Top;
            ImageLink.Left = txtDocument.Left;
            ImageLink.Width = txtDocument.Width;
            ImageLink.Height = plDocument.Height - txtDocument.Top - StatusBar.Height;
            ImageLink.Visible = true;

            IsDragging = false;
            draggedNode = null;

            ImageLink.BringToFront();
            txtDocument.Visible = false;
            EnableDisableDocument(false);
            if (ImageLink.Visible) {
              // Only the width is fitted here, ending 12 pixels before the panel's right edge; the
              // height comes from the control's anchoring.
              ImageLink.txtComments.Width = plDocument.Width - 12 - ImageLink.txtComments.Left;
            }
            ImageLink.FillDetails(node.FullFilepath, node);
            this.Invalidate();

              if (commentsText != string.Empty) {
              ImageLink.txtComments.Text = commentsText;
            } else {
              ImageLink.txtComments.Rtf = commentsRtf;
            }

            LoadingDocument = false;
          }

          // Reached only when no step above returned early or threw. This flag lets the save step
          // keep this node's edits on the next click.
          node.LoadedSuccessfully = true;
        } finally {
          // Runs on every exit, including password failures and the drag return.
          if (LoadingDocument) {
            IsDragging = false;
            draggedNode = null;
          }

          // Bookkeeping happens only while this click's node is still the current node.
          if (currentNode == (DocumentTreeNode)e.Node) {
            LastSelectedNode = (DocumentTreeNode)e.Node;

            if (!IsDragging) {
              // Links, images, calendars and browser-shown kinds disable the document commands
              // here, even though the block above enabled them; loaded documents, Word files and
              // folders stay enabled.
              if (node != null && !(node.LoadedSuccessfully && node.IsPdfDocument == false && node.IsWebpage == false && node.IsGeneric == false && node.IsActivityCalendar == false && node.IsNoteCalendar == false && node.IsFileLink == false && node.IsFolderLink == false && node.IsImage == false)) {
                EnableDisableDocument(false);
              }
              else EnableDisableDocument(true);

              UpdateMenuItemStates(node.IsFolder, node.IsSubDocument);
              string title = "";
              if (LastSelectedNode.IsSubDocument) {
                title = LastSelectedNode.Parent.Text + StringTable.GetString(17921) + LastSelectedNode.Text;
              } else {
                title = LastSelectedNode.Text;
              }
              LabelCalendar.Text = title;
              LabelCalendar.AutoSize=true;
              if (LabelCalendar.Right >= ButtonCalendarToday.Left-20) {
                LabelCalendar.AutoSize=false;
                LabelCalendar.Width = ButtonCalendarToday.Left - 20 - LabelCalendar.Left;
              }

              if (tvDocuments.SelectedNode != e.Node) {
                tvDocuments.SelectedNode = e.Node;
              }

              int i = ViewedDocuments.IndexOf((DocumentTreeNode)e.Node);
              if (i < 0) {
                ViewedDocuments.Add((DocumentTreeNode)e.Node);
                SelectedViewedDocument = ViewedDocuments.Count - 1;
              } else
                SelectedViewedDocument = i;
            }
            // An unmodified node with empty text gets the default font again.
            if (node.IsDirty == false && node.Text == string.Empty) {
              txtDocument.Font = UserSettings.DefaultFont;
            }
            LoadingDocument = false;
          }

          IsDragging = false;
          draggedNode = null;
        }
      } finally {
        // Cleared last, so that every path, including early returns, accepts tree clicks again.
        isTreeLoading = false;
      }

    }
	
  }
}
