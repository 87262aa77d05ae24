/*
 * Moves the selected text of txtDocument into another document node's stored content, steps
 * through and lists the ViewedDocuments history, and imports files or folders named by another
 * process. AddSubDocument creates an empty file and node, then calls AppendSelectionToDocument
 * with a menu item built on the spot, and AddAppendedSubDocument wraps that call with the shared
 * isAppending flag so a timestamped separator is used. WndProc receives a path through
 * WM_COPYDATA, stores it in FILEPATH and calls ImportSelectedPath, which reads that field. The
 * other handlers toggle the tree panel's width, move focus and set alignment.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using App.Resources;

namespace DocumentOrganizer
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// The target node arrives in the Tag of the clicked menu item, so callers that are not
		/// real menus, like AddSubDocument, must build a menu item carrying it. The scratch rtfBox
		/// is disposed in the finally block even when a password failure returns early.
		/// </summary>
		private void AppendSelectionToDocument(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ToolStripMenuItem menuItem = (System.Windows.Forms.ToolStripMenuItem)sender;
			DocumentTreeNode node = (DocumentTreeNode)menuItem.Tag;

			System.Windows.Forms.RichTextBox rtfBox = new System.Windows.Forms.RichTextBox();
							
			try
			{
				if (node.IsDocument)
				{
					// Of these types only a Word document is appended to; a generic, PDF, webpage
					// or calendar node leaves this branch unchanged and is not marked dirty.
					if (node.IsGeneric || node.IsPdfDocument || node.IsWebpage || node.IsMicrosoftWordDocument || node.IsActivityCalendar || node.IsNoteCalendar)
					{
						if (node.IsMicrosoftWordDocument)
						{
							// Content is converted and decrypted only on first use; once node.Rtf
							// is set, later appends reuse and extend it.
							if (node.Rtf == null)
							{
								string rtf = OpenXML.ConvertWordDocumentToRtf(node.FullFilepath);
								if (node.IsEncrypted)
								{
									try
									{
										// A cached password is reused; the dialog is shown only
										// when none is cached, and cancelling it reports an error
										// and abandons the append.
										if (FileHelper.EncryptionPassword == string.Empty)
										{
											frmEncryptionPassword passwordForm = new frmEncryptionPassword();
											if (passwordForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
											{
												FileHelper.EncryptionPassword = passwordForm.txtEncryptionPassword.Text;
											}
											else
											{
												FileHelper.ShowError(StringResources3.GetString(15695));
												return;
											}
										}
										// Catches the case where the dialog returned OK with an
										// empty password box.
										if (FileHelper.EncryptionPassword == string.Empty)
										{
											FileHelper.ShowError(StringResources3.GetString(15695));
											return;
										}
										rtf = EncryptedFileHelper.Decrypt(rtf, FileHelper.EncryptionPassword);
									}
									catch (Exception)
									{
										// Any failure while decrypting clears the cached password,
										// so the next attempt asks for it again.
										FileHelper.ShowError(StringResources3.GetString(15695));
										FileHelper.EncryptionPassword = "";
										return;
									}
								}

								// Application.DoEvents pumps pending window messages between the
								// steps here and throughout this method.
								System.Windows.Forms.Application.DoEvents();

								node.Rtf = rtf;

								System.Windows.Forms.Application.DoEvents();
							}

							if (node.IsPlainTxt)
							{
								System.Windows.Forms.Application.DoEvents();

								// For plain text the selection is added as raw text after a
								// resource-string separator, without any formatting.
								node.Rtf = node.Rtf + StringResources3.GetString(16491) + txtDocument.SelectedText;

								System.Windows.Forms.Application.DoEvents();
							}
							else
							{
								System.Windows.Forms.Application.DoEvents();

								rtfBox.Rtf = node.Rtf;

								// The selection is saved because inserting the separator below
								// changes it; it is then restored and widened to cover the
								// separator too.
								int selectionStart = txtDocument.SelectionStart;
								int selectionLength = txtDocument.SelectionLength;

								System.Windows.Forms.Application.DoEvents();

								// With the length at zero, assigning SelectedText inserts the
								// separator just before the selection instead of replacing it.
								txtDocument.SelectionLength = 0;

								string separator = "";
								if (isAppending)
								{
									separator = Environment.NewLine + StringResources3.GetString(16480) + DateTime.Now.ToString() + StringResources3.GetString(16483);
								}
								else
								{
									separator = Environment.NewLine;
								}

								System.Windows.Forms.Application.DoEvents();

								txtDocument.SelectedText = separator;

								txtDocument.SelectionStart = selectionStart;
								// RichTextBox counts a line break as one character, so the
								// separator is measured with "\r\n" folded to "\n"; a lone
								// Environment.NewLine of "\r\n" therefore adds 1 to the length.
								txtDocument.SelectionLength = selectionLength + separator.Replace("\r\n", "\n").Length;

								System.Windows.Forms.Application.DoEvents();

								// The copied selection, separator included, is pasted as RTF at
								// the very end of the target's text.
								rtfBox.SelectionStart = rtfBox.Text.Length;
								rtfBox.SelectionLength = 0;
								rtfBox.SelectedRtf = txtDocument.SelectedRtf;

								System.Windows.Forms.Application.DoEvents();

								// If the last character of the combined text equals a resource
								// string, it is deleted.
								rtfBox.SelectionStart = rtfBox.Text.Length - 1;
								rtfBox.SelectionLength = 1;
								if (rtfBox.SelectedText == StringResources3.GetString(16488))
								{
									rtfBox.SelectedText = "";
								}

								System.Windows.Forms.Application.DoEvents();

								node.Rtf = rtfBox.Rtf;

								System.Windows.Forms.Application.DoEvents();
							}

							// Runs after the copy, so the text now stored in the target is then
							// passed to DeleteSelection; in the rich path the selection at this
							// point also covers the inserted separator.
							this.DeleteSelection(null, null);

							node.IsDirty = true;
						}
					}
					else
					{
						if (node.Rtf == null)
						{
							// Files are read with the system default encoding, and the encoding
							// the reader ended with is stored on the node for later use.
							using (System.IO.StreamReader reader = new System.IO.StreamReader(node.FullFilepath, System.Text.Encoding.Default))
							{
								string content = reader.ReadToEnd();

								string decrypted = null;
								if (node.IsEncrypted)
								{
									try
									{
										if (FileHelper.EncryptionPassword == string.Empty)
										{
											frmEncryptionPassword passwordForm = new frmEncryptionPassword();
											if (passwordForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
											{
												FileHelper.EncryptionPassword = passwordForm.txtEncryptionPassword.Text;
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
										decrypted = EncryptedFileHelper.Decrypt(content, FileHelper.EncryptionPassword);
									}
									catch (Exception)
									{
										FileHelper.ShowError(StringResources3.GetString(15695));
										FileHelper.EncryptionPassword = "";
										return;
									}
									content = decrypted;
								}

								// Loading into rtfBox only tests whether the content is valid RTF;
								// if it throws, the node is switched to plain text from then on.
								if (!node.IsPlainTxt)
								{
									try
									{
										rtfBox.Rtf = content;

									}
									catch
									{
										node.IsPlainTxt = true;
									}
								}
								node.Rtf = content;
								node.Encoding = reader.CurrentEncoding;
							}
						}

						System.Windows.Forms.Application.DoEvents();

						// This repeats the Word path: plain text gets a text separator,
						// timestamped when isAppending is set, while rich text goes through
						// rtfBox.
						if (node.IsPlainTxt)
						{
							if (isAppending)
							{
								node.Rtf = node.Rtf + Environment.NewLine + StringResources3.GetString(16480) + DateTime.Now.ToString() + StringResources3.GetString(16483) + txtDocument.SelectedText;
							}
							else
							{
								node.Rtf = node.Rtf + Environment.NewLine + txtDocument.SelectedText;
							}
						}
						else
						{
							System.Windows.Forms.Application.DoEvents();

							rtfBox.Rtf = node.Rtf;

							int selectionStart = txtDocument.SelectionStart;
							int selectionLength = txtDocument.SelectionLength;

							txtDocument.SelectionLength = 0;

							string separator = "";
							if (isAppending)
							{
								separator = Environment.NewLine + StringResources3.GetString(16480) + DateTime.Now.ToString() + StringResources3.GetString(16483);
							}
							else
							{
								separator = Environment.NewLine;
							}

							System.Windows.Forms.Application.DoEvents();

							txtDocument.SelectedText = separator;

							txtDocument.SelectionStart = selectionStart;
							txtDocument.SelectionLength = selectionLength + separator.Replace("\r\n", "\n").Length;

							System.Windows.Forms.Application.DoEvents();

							rtfBox.SelectionStart = rtfBox.Text.Length;
							rtfBox.SelectionLength = 0;
							rtfBox.SelectedRtf = txtDocument.SelectedRtf;

							System.Windows.Forms.Application.DoEvents();

							rtfBox.SelectionStart = rtfBox.Text.Length - 1;
							rtfBox.SelectionLength = 1;
							if (rtfBox.SelectedText == StringResources3.GetString(16488))
							{
								rtfBox.SelectedText = "";
							}

							System.Windows.Forms.Application.DoEvents();

							node.Rtf = rtfBox.Rtf;

							System.Windows.Forms.Application.DoEvents();
						}

						this.DeleteSelection(null, null);

						node.IsDirty = true;
					}
				}
			}
			finally
			{
				rtfBox.Dispose();
			}
		}

		/// <summary>
		/// Moves forward through the history and wraps from the last entry to the first; with 3
		/// entries, index 2 becomes 0. It opens the entry by simulating a single left click on its
		/// node.
		/// </summary>
		private void SelectNextViewedDocument(object sender, System.EventArgs e)
		{
			if (ViewedDocuments.Count == 0) {
				return;
			}
			if (SelectedViewedDocument == ViewedDocuments.Count - 1) {
				SelectedViewedDocument = 0;
			}
			else {
				SelectedViewedDocument++;
			}
			DocumentTreeNode node = ViewedDocuments[SelectedViewedDocument];
			OnDocumentNodeClick(tvDocuments, new System.Windows.Forms.TreeNodeMouseClickEventArgs(node, System.Windows.Forms.MouseButtons.Left, 1, 0, 0));
		}

		/// <summary>
		/// Moves backward with the same wrap, so index 0 becomes Count - 1.
		/// </summary>
		private void SelectPreviousViewedDocument(object sender, System.EventArgs e)
		{
			if (ViewedDocuments.Count == 0) {
				return;
			}
			if (SelectedViewedDocument == 0) {
				SelectedViewedDocument = ViewedDocuments.Count - 1;
			}
			else {
				SelectedViewedDocument--;
			}
			DocumentTreeNode node = ViewedDocuments[SelectedViewedDocument];
			OnDocumentNodeClick(tvDocuments, new System.Windows.Forms.TreeNodeMouseClickEventArgs(node, System.Windows.Forms.MouseButtons.Left, 1, 0, 0));
		}

		/// <summary>
		/// The menu is rebuilt from scratch each time it opens, and each item gets a fresh handler,
		/// so handlers never pile up on reused items.
		/// </summary>
		private void PopulateViewedDocumentsMenu(object sender, CancelEventArgs e)
		{
			viewedDocumentsMenu.Items.Clear();
			for (int index = 0; index < ViewedDocuments.Count; index++) {
				System.Windows.Forms.ToolStripMenuItem menuItem = new System.Windows.Forms.ToolStripMenuItem(ViewedDocuments[index].Text);

				menuItem.Tag = ViewedDocuments[index];
				menuItem.Click += this.OnViewedDocumentMenuClick;
				viewedDocumentsMenu.Items.Add(menuItem);
				// The entry that equals LastSelectedNode is highlighted in the list.
				if (ViewedDocuments[index] == LastSelectedNode) {
					menuItem.Select();
				}
			}
		}

		private void OnViewedDocumentMenuClick(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ToolStripMenuItem menuItem = (System.Windows.Forms.ToolStripMenuItem) sender;
			DocumentTreeNode node = (DocumentTreeNode)menuItem.Tag;
			OnDocumentNodeClick(tvDocuments,  new System.Windows.Forms.TreeNodeMouseClickEventArgs(node, System.Windows.Forms.MouseButtons.Left, 1, 0, 0));
		}

		/// <summary>
		/// A null Tag means the tree is shown; hiding it stores the width in the Tag, and showing
		/// it again parses that width back and clears the Tag.
		/// </summary>
		private void ToggleTreePanel(object sender, System.EventArgs e)
		{
			if (btnToggleTree.Tag == null)
			{
				btnToggleTree.Tag = documentTree.Width;
				documentTree.Width = 0;
				btnToggleTree.Image = Resources2.navigate_right2;
				
				// The other viewers are resized to match txtDocument's width after each toggle.
				webBrowser.Width = txtDocument.Width;
				ActivityCalendarPanel.Width = txtDocument.Width;
				NoteCalendar.Width = txtDocument.Width;
				PicBox.Width = txtDocument.Width;
				return;
			}
			else {
				documentTree.Width = int.Parse(btnToggleTree.Tag.ToString());
				btnToggleTree.Tag = null;
				btnToggleTree.Image = Resources2.navigate_left2;

				webBrowser.Width = txtDocument.Width;
				ActivityCalendarPanel.Width = txtDocument.Width;
				NoteCalendar.Width = txtDocument.Width;
				PicBox.Width = txtDocument.Width;
			}
		}

		private void AddSubDocument(object sender, System.EventArgs e)
		{
			// The file name is cleared so the dialog does not offer the previous choice.
			saveFileDialog.Filter = FileHelper.DocumentFileFilter;
			saveFileDialog.FileName = "";
			if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				DocumentTreeNode subDocument = new DocumentTreeNode();
				subDocument.IsSubDocument = true;
				
				subDocument.Text = System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
				subDocument.Title = System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
				subDocument.Filepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, saveFileDialog.FileName);
				
				// The empty using block creates the file, or empties an existing one, before the
				// node points at it.
				using (System.IO.StreamWriter writer = new System.IO.StreamWriter(subDocument.FullFilepath, false, System.Text.Encoding.Default))
				{
				}

				// The new node goes under the selected node or, with no selection, under the first
				// root node.
				DocumentTreeNode parentNode = (DocumentTreeNode)(tvDocuments.SelectedNode ?? tvDocuments.Nodes[0]);
				parentNode.Nodes.Add(subDocument);

				System.Windows.Forms.ToolStripMenuItem menuItem = new System.Windows.Forms.ToolStripMenuItem();
				menuItem.Tag = subDocument;
				AppendSelectionToDocument(menuItem, null);
			}
		}

		/// <summary>
		/// isAppending is set only for this call and reset in finally, so the return and any
		/// exception inside AddSubDocument still clear it.
		/// </summary>
		private void AddAppendedSubDocument(object sender, System.EventArgs e)
		{
			try
			{
				isAppending = true;

				this.AddSubDocument(sender, e);
				return;
			}
			finally
			{
				isAppending = false;
			}
		}

		/// <summary>
		/// Focus moves to the text only while neither the find nor the replace form is open and the
		/// find box does not have focus.
		/// </summary>
		private void FocusDocumentText(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!((frmFind.Instance != null || frmReplace.Instance != null) || txtFind.ContainsFocus))
			{
				txtDocument.Focus();
			}
		}

		private void FocusActivityCalendar(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ActivityCalendarPanel.Focus();
		}

		private void ToggleEncryptCheckBox(object sender, System.EventArgs e)
		{
			chkEncrypt.Checked = !chkEncrypt.Checked;
		}

		/// <summary>
		/// The three alignment handlers all pass their own checkbox to SelectExclusiveAlignment.
		/// </summary>
		private void OnAlignLeftClick(object sender, System.EventArgs e)
		{
			SelectExclusiveAlignment(chkAlignLeft, null);
		}

		private void OnAlignCenterClick(object sender, System.EventArgs e)
		{
			SelectExclusiveAlignment(chkAlignCenter, null);
		}

		private void OnAlignRightClick(object sender, System.EventArgs e)
		{
			SelectExclusiveAlignment(chkAlignRight, null);
		}

		/// <summary>
		/// FILEPATH must be set beforehand, as WndProc does; an empty path does nothing. The user
		/// picks the target in frmFolderSelection, whose selected node carries the real tree node
		/// in its Tag.
		/// </summary>
		private void ImportSelectedPath()
		{
			if (FILEPATH != string.Empty)
			{
				this.WindowState = FormWindowState.Maximized;
				frmFolderSelection folderSelection = new frmFolderSelection();
				if (folderSelection.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					if (System.IO.File.Exists(FILEPATH))
					{
						DocumentTreeNode documentNode = new DocumentTreeNode();
						documentNode.IsDocument = true;
						
						documentNode.Text = System.IO.Path.GetFileNameWithoutExtension(FILEPATH);
						documentNode.Title = System.IO.Path.GetFileNameWithoutExtension(FILEPATH);
						documentNode.Filepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, FILEPATH);

						// Only the first matching check sets a flag; a text document keeps just
						// IsDocument, and anything unmatched is marked generic.
						if (FileHelper.IsTextDocument(FILEPATH))
						{

						}
						else if (FileHelper.IsFileWebpage(FILEPATH))
						{
							documentNode.IsWebpage = true;
						}
						else if (FileHelper.IsFilePdfDocument(FILEPATH))
						{
							documentNode.IsPdfDocument = true;
						}
						else if (FileHelper.IsFileMicrosoftWordDocument(FILEPATH))
						{
							documentNode.IsMicrosoftWordDocument = true;
						}
						else
						{
							documentNode.IsGeneric = true;
						}

						DocumentTreeNode folderNode = (DocumentTreeNode) folderSelection.tvDocuments.SelectedNode.Tag;
						// A non-folder target is replaced by its parent, stepping up one level
						// only.
						if (!folderNode.IsFolder)
						{
							folderNode = (DocumentTreeNode)folderNode.Parent;
						}

						folderNode.Nodes.Add(documentNode);

						tvDocuments.SelectedNode = documentNode;
						documentNode.EnsureVisible();

						PerformTreeViewNodeClick();
					}
					else if (System.IO.Directory.Exists(FILEPATH))
					{
						DocumentTreeNode targetNode = (DocumentTreeNode)folderSelection.tvDocuments.SelectedNode.Tag;
						if (targetNode != null)
						{
							DocumentTreeNode importFolder = new DocumentTreeNode();
							importFolder.IsFolder = true;

							frmEditName editName = new frmEditName();

							editName.Text = StringResources.GetLocalizedString(StringResources3.GetString(15627));
							if (editName.ShowDialog() == System.Windows.Forms.DialogResult.OK)
							{
								importFolder.Title = editName.txtName.Text;
								importFolder.Text = editName.txtName.Text;

								targetNode.Nodes.Add(importFolder);

								// The target is selected and shown before its new subtree is
								// filled in.
								tvDocuments.SelectedNode = targetNode;
								targetNode.EnsureVisible();

								PerformTreeViewNodeClick();

								string[] files = System.IO.Directory.GetFiles(FILEPATH, StringResources3.GetString(15662), System.IO.SearchOption.AllDirectories);
								string[] directories = System.IO.Directory.GetDirectories(FILEPATH, StringResources3.GetString(15669), System.IO.SearchOption.AllDirectories);

								/* Build the directory structure */
								System.Collections.ArrayList directoryPaths = new System.Collections.ArrayList();
								System.Collections.ArrayList directoryNodes = new System.Collections.ArrayList();
								
								// directoryPaths and directoryNodes stay index-aligned; pass -1
								// maps FILEPATH itself to importFolder so its direct subfolders
								// find it as parent, and any path whose parent is not listed falls
								// back to importFolder.
								for (int index = -1; index < directories.Length; index++) {
									string path = "";
									if (index == -1) {
										path = FILEPATH;
									}
									else {
										path = directories[index];
									}

									// The separator comes from a resource string; the text after
									// the last one is the folder name and the text before it is
									// the parent path.
									int separatorIndex = path.LastIndexOf(StringResources3.GetString(10127));
									string folderName = path.Substring(separatorIndex + 1); // folder
									string parentPath = path.Substring(0, separatorIndex);       // parent

									directoryPaths.Add(path);
									int parentIndex = directoryPaths.IndexOf(parentPath);
									DocumentTreeNode parentNode = null;
									if (parentIndex >= 0)
									{
										parentNode = (DocumentTreeNode)directoryNodes[parentIndex];
									}
									else
									{
										parentNode = importFolder;
									}

									if (index != -1)
									{
										DocumentTreeNode subFolderNode = new DocumentTreeNode();
										subFolderNode.IsFolder = true;
										subFolderNode.Title = folderName;
										subFolderNode.Text = folderName;

										parentNode.Nodes.Add(subFolderNode);
										directoryNodes.Add(subFolderNode);
									}
									else
									{
										directoryNodes.Add(importFolder);
									}
								}

								for (int index = 0; index < files.Length; index++)
								{
									string extension = System.IO.Path.GetExtension(files[index]);
									string directoryName = System.IO.Path.GetDirectoryName(files[index]);

									// The trailing dot makes the match whole-extension only: ".pd"
									// is searched as ".pd.", which is not found inside ".pdf.".
									if (extension != "" && (FileHelper.SupportedExtensions + ".").ToLower().IndexOf(extension.ToLower() + ".") >= 0)
									{
										int directoryIndex = directoryPaths.IndexOf(directoryName);
										if (directoryIndex >= 0)
										{
											DocumentTreeNode parentNode = (DocumentTreeNode)directoryNodes[directoryIndex];

											DocumentTreeNode documentNode = new DocumentTreeNode();

											documentNode.IsDocument = true;

											documentNode.Text = System.IO.Path.GetFileNameWithoutExtension(files[index]);
											documentNode.Title = System.IO.Path.GetFileNameWithoutExtension(files[index]);
											documentNode.Filepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, files[index]);

											// Each type flag is set by its own check, with no
											// first-match chain, and calendar types are tested
											// here.
											documentNode.IsWebpage = FileHelper.IsFileWebpage(files[index]);
											documentNode.IsPdfDocument = FileHelper.IsFilePdfDocument(files[index]);
											documentNode.IsNoteCalendar = FileHelper.IsFileNoteCalendar(files[index]);
											documentNode.IsActivityCalendar = FileHelper.IsFileActivityCalendar(files[index]);
											documentNode.IsMicrosoftWordDocument = FileHelper.IsFileMicrosoftWordDocument(files[index]);
											documentNode.IsGeneric = FileHelper.IsFileGeneric(files[index]);

											parentNode.Nodes.Add(documentNode);
										}
									}
								}

								// Every folder node made for this import, importFolder included,
								// goes to RemoveEmptyParents, iterating over a copy of the list.
								System.Collections.ArrayList nodesCopy = (System.Collections.ArrayList)directoryNodes.Clone();

								for (int index = 0; index < nodesCopy.Count; index++)
								{
									DocumentTreeNode folderNode = (DocumentTreeNode)nodesCopy[index];

									RemoveEmptyParents(folderNode, importFolder);
								}
							}
						}
					}
				}
			}
		}

		protected override void WndProc(ref Message m)
		{
			// For the hotkey message the high word of LParam is the key and the low word holds the
			// modifiers, and KeyPressed is raised only if something is subscribed.
			if (m.Msg == hotKeyMessageId)
			{
				Keys key = (Keys)(((int)m.LParam >> 16) & 0xFFFF);
				ModifierKeys modifier = (ModifierKeys)((int)m.LParam & 0xFFFF);

				if (KeyPressed != null) KeyPressed(this, new KeyPressedEventArgs(modifier, key));
			}
			else if (m.Msg == MessageHelper.WM_COPYDATA)
			{
				MessageHelper.COPYDATASTRUCT mystr = new MessageHelper.COPYDATASTRUCT();
				Type mytype = mystr.GetType();
				// lpData is read as the path; a path that names no existing file or folder is
				// ignored.
				mystr = (MessageHelper.COPYDATASTRUCT)m.GetLParam(mytype);

			    string filepath = mystr.lpData;

				if (System.IO.File.Exists(filepath) || System.IO.Directory.Exists(filepath))
				{
					FILEPATH = filepath;
					ImportSelectedPath();
				}
			}
			else if (m.Msg == MessageHelper.WM_ACTIVATEAPP && (m.WParam != IntPtr.Zero || !this.Visible))
			{
				this.WindowState = FormWindowState.Maximized;
				this.Show();
			}
			
			// Every message, handled above or not, still goes on to the base form.
			base.WndProc(ref m);
		}
	}
}
