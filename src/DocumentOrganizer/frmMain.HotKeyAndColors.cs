/*
 * Handles main-window commands that add files to the document tree, register and answer a global
 * hotkey, set highlight and node colors, and open dialogs, pages and external programs. Commands
 * that add a node build a DocumentTreeNode from an openDocumentDialog choice and store its path
 * relative to the configured data folder. They attach the node to the selected folder, or to a
 * non-folder's parent, then select it and call PerformTreeViewNodeClick. Color commands share the
 * frmColorChooser singleton and set its static ForTreeviewNode flag before showing it. Several
 * handlers branch on whether tvDocuments has focus or txtDocument is visible.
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
		/// <summary>
		/// Lets the user pick a file in the data folder and adds it as a document node under the
		/// current folder. The node's Text and Title are the file name without its extension, so
		/// notes.docx gives notes.
		/// </summary>
		private void OpenDocumentClick(object sender, EventArgs e)
		{
			openDocumentDialog.Filter = FileHelper.WordDocumentsFilter;
			openDocumentDialog.FileName = "";
			openDocumentDialog.InitialDirectory = App.Configuration.UserSettings.DataFolder;

			if (openDocumentDialog.ShowDialog() == DialogResult.OK)
			{
				DocumentTreeNode node = new DocumentTreeNode();
				node.IsDocument = true;
				node.Text = Path.GetFileNameWithoutExtension(openDocumentDialog.FileName);
				node.Title = Path.GetFileNameWithoutExtension(openDocumentDialog.FileName);
				// Filepath is stored relative to DataFolder, not as the absolute path the dialog
				// returned.
				node.Filepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, openDocumentDialog.FileName);

				// Text documents keep the default flags. Only a Word file gets
				// IsMicrosoftWordDocument set.
				if (FileHelper.IsTextDocument(openDocumentDialog.FileName))
				{
				}
				else
					if(FileHelper.IsFileMicrosoftWordDocument(openDocumentDialog.FileName))
				{
					node.IsMicrosoftWordDocument = true;
				}

				// With nothing selected, the first root node is used. A selected non-folder is
				// replaced by its parent, going up one level only.
				DocumentTreeNode selectedFolder = (DocumentTreeNode)(tvDocuments.SelectedNode ?? tvDocuments.Nodes[0]);
				if (!selectedFolder.IsFolder)
				{
					selectedFolder = (DocumentTreeNode)selectedFolder.Parent;
				}
				selectedFolder.Nodes.Add(node);
				tvDocuments.SelectedNode = node;
				node.EnsureVisible();

				// Runs the tree's click handling for the newly selected node.
				PerformTreeViewNodeClick();
			}
		}

		/// <summary>
		/// Builds a modifier set from four user settings and a key from DefaultAuthor, then
		/// registers that combination with hook. UseDarkTheme adds Alt, ConfirmDelete adds Shift,
		/// ShowStatusBar adds Control and ShowLineNumbers adds Win.
		/// </summary>
		public bool RegisterHotKey()
		{
			ModifierKeys modifiers = DocumentOrganizer.ModifierKeys.None;
			if (App.Configuration.UserSettings.UseDarkTheme)
			{
				modifiers = modifiers | DocumentOrganizer.ModifierKeys.Alt;
			}
			if (App.Configuration.UserSettings.ConfirmDelete)
			{
				modifiers = modifiers | DocumentOrganizer.ModifierKeys.Shift;
			}
			if (App.Configuration.UserSettings.ShowStatusBar)
			{
				modifiers = modifiers | DocumentOrganizer.ModifierKeys.Control;
			}
			if (App.Configuration.UserSettings.ShowLineNumbers)
			{
				modifiers = modifiers | DocumentOrganizer.ModifierKeys.Win;
			}
			// When DefaultAuthor is empty and all four flags are off, nothing is registered.
			// hotKeyRegistered is still set and true is still returned.
			if (App.Configuration.UserSettings.DefaultAuthor == "" && !App.Configuration.UserSettings.UseDarkTheme && !App.Configuration.UserSettings.ShowStatusBar && !App.Configuration.UserSettings.ConfirmDelete && !App.Configuration.UserSettings.ShowLineNumbers)
			{
				// Do nothing
			} else
			{
				Keys key = Keys.None;
				// DefaultAuthor is compared against resource strings in order. The first match
				// picks one of F1 to F12 or one of the digit keys D0 to D9.
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16496))
				{
					key = Keys.F1;
				} else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16501))
				{
					key = Keys.F2;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16506))
				{
					key = Keys.F3;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16511))
				{
					key = Keys.F4;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16516))
				{
					key = Keys.F5;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16521))
				{
					key = Keys.F6;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16526))
				{
					key = Keys.F7;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16531))
				{
					key = Keys.F8;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16536))
				{
					key = Keys.F9;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16541))
				{
					key = Keys.F10;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16548))
				{
					key = Keys.F11;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16555))
				{
					key = Keys.F12;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16562))
				{
					key = Keys.D0;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16565))
				{
					key = Keys.D1;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16568))
				{
					key = Keys.D2;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16571))
				{
					key = Keys.D3;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16574))
				{
					key = Keys.D4;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16577))
				{
					key = Keys.D5;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16580))
				{
					key = Keys.D6;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16583))
				{
					key = Keys.D7;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16586))
				{
					key = Keys.D8;
				}
				else
				if (App.Configuration.UserSettings.DefaultAuthor == StringResources3.GetString(16589))
				{
					key = Keys.D9;
				}
				else
				{
					// Any other value uses the code of its first character as the Keys value,
					// through a byte cast that keeps only the low eight bits. For example, 'A'
					// (65) becomes Keys.A.
					char c = App.Configuration.UserSettings.DefaultAuthor[0];
					key = (Keys)(byte)c;
				}

				this.hook.RegisterHotKey(modifiers, key);
			}

			// Set on both branches, and every path through the method returns true.
			hotKeyRegistered = true;

			return true;
		}

		/// <summary>
		/// Toggles the window between shown-and-active and minimized each time the registered
		/// hotkey fires.
		/// </summary>
		public void hook_KeyPressed(object sender, KeyPressedEventArgs e)
		{
			// Unless the frmMain window is visible AND the active window,
			// bring the frmMain window to the front

			IntPtr foregroundWindowHandle = FileHelper.GetForegroundWindowHandle();

			// If the form is hidden or another window is in front, three calls run in order: it is
			// restored from the tray, un-minimized and made the foreground window.
			if (!(this.Visible && foregroundWindowHandle == this.Handle))
			{
				RestoreFromTray(null, null);
				FileHelper.RestoreWindow(this.Handle);
				FileHelper.SetForegroundWindow(this.Handle);
			} else
			{
				// Minimize when the hotkey is pressed if the frmMain also happens to be the active window
				this.WindowState = FormWindowState.Minimized;
			}
		}

		private void ShowUninstallQuestionnaire(object sender, EventArgs e)
		{
			var frm = new frmUninstallQuestionnaire(false);
			frm.ShowDialog();
		}

		private void ResetFindState()
		{
		}

		private void OnFindKeyUp(object sender, KeyEventArgs e)
		{
			if (!txtFind.ContainsFocus)
			{
				ResetFindState();
			}
		}

		private void OnSpacerClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The two checks are independent. With the tree focused, the chooser opens modally for a
		/// node; if txtDocument is also visible, it then opens modelessly below btnColor for the
		/// text.
		/// </summary>
		private void ShowColorChooser(object sender, EventArgs e)
		{
			if (tvDocuments.Focused)
			{
				frmColorChooser.ForTreeviewNode = true;
				// Hide comes first because ShowDialog throws on a form that is already visible,
				// and the chooser may still be open from the modeless path.
				frmColorChooser.Instance.Hide();
				frmColorChooser.Instance.ShowDialog();
			}
			if(txtDocument.Visible)
			{
				frmColorChooser.ForTreeviewNode = false;
				// The screen point at the button's lower-left corner places the chooser directly
				// beneath btnColor.
				var p = btnColor.PointToScreen(new Point(0, btnColor.Height));
				frmColorChooser.Instance.Show();
				frmColorChooser.Instance.Location = p;
				frmColorChooser.Instance.BringToFront();
			}
		}

		private void OnReservedClick(object sender, EventArgs e)
		{
		}

		private void OnReservedLoad(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Picks its target the same way ShowColorChooser does. In the text case it also opens
		/// modally, after being placed under btnColor.
		/// </summary>
		private void ChooseHighlightColor(object sender, EventArgs e)
		{
			if (tvDocuments.Focused)
			{
				frmColorChooser.ForTreeviewNode = true;
				frmColorChooser.Instance.Hide();
				frmColorChooser.Instance.ShowDialog();
			}
			else {
				frmColorChooser.ForTreeviewNode = false;
				var p = btnColor.PointToScreen(new Point(0, btnColor.Height));
				frmColorChooser.Instance.Location = p;
				frmColorChooser.Instance.Hide();
				frmColorChooser.Instance.ShowDialog();
			
			}
		}

		/// <summary>
		/// Toggles a highlight: a target that already has the color goes back to white, otherwise
		/// it takes that color. The tree uses frmColorChooser.SelectedColor, while the text uses
		/// the saved LastHighlightBackColor.
		/// </summary>
		private void ToggleLineBackColor(object sender, EventArgs e)
		{
			if (tvDocuments.Focused)
			{
				// With no node selected, the comparison throws. The empty catch swallows that, and
				// the null check below then skips the assignment.
				try {
					if(tvDocuments.SelectedNode.BackColor == frmColorChooser.SelectedColor)
					{
						tvDocuments.SelectedNode.BackColor = Color.White;
						return;
					}
				}catch {}
					
				if (tvDocuments.SelectedNode != null)
					tvDocuments.SelectedNode.BackColor = frmColorChooser.SelectedColor;
			}
			else if(txtDocument.Visible)
			{
				bool removeSelectionLength = false;
				try {
					// With no selection, the whole current line is selected, including its line
					// break, so the toggle applies to it. For example, a line starting at 40 with
					// the next line at 55 gives start 40 and length 15.
					if (txtDocument.SelectionLength == 0)
					{
						removeSelectionLength = true;
						int currentLineStart = txtDocument.GetFirstCharIndexOfCurrentLine();
						int currentLineNumber = txtDocument.GetLineFromCharIndex(currentLineStart);
						int nextLineStart = txtDocument.GetFirstCharIndexFromLine(currentLineNumber + 1);
						// GetFirstCharIndexFromLine returns -1 past the last line, so the last
						// line runs to the end of the text.
						if (nextLineStart < 0)
							nextLineStart = txtDocument.Text.Length;

						txtDocument.SelectionStart = currentLineStart;
						txtDocument.SelectionLength = nextLineStart - currentLineStart;
					}
					if (txtDocument.SelectionBackColor == Properties.Settings.Default.LastHighlightBackColor)
					{
						txtDocument.SelectionBackColor = Color.White;
						// Collapses the temporary line selection again. The caret stays at the
						// start of the line.
						if (removeSelectionLength)
						{
							txtDocument.SelectionLength = 0;
						}
						return;
					}
				}
				catch
				{
					// do nothing
				}
				// Reached when the text was not already highlighted, and also when any step in the
				// try threw.
				txtDocument.SelectionBackColor = Properties.Settings.Default.LastHighlightBackColor;
				if (removeSelectionLength)
				{
					txtDocument.SelectionLength = 0;
				}
			}
		}

		private void ChooseTreeNodeColor(object sender, EventArgs e)
		{
			frmColorChooser.ForTreeviewNode = true;
			frmColorChooser.Instance.Hide();
			frmColorChooser.Instance.ShowDialog();
		}

		private void ChooseTreeNodeColorFromMenu(object sender, EventArgs e)
		{
			frmColorChooser.ForTreeviewNode = true;
			frmColorChooser.Instance.Hide();
			frmColorChooser.Instance.ShowDialog();
		}

		private void OnTrayMenuClick(object sender, EventArgs e)
		{
			RestoreFromTray(null, null);
		}

		private void ChooseTreeNodeColorFromToolbar(object sender, EventArgs e)
		{
			frmColorChooser.ForTreeviewNode = true;
			frmColorChooser.Instance.Hide();
			frmColorChooser.Instance.ShowDialog();
		}

		/// <summary>
		/// Inserts picked image files into a rich document by putting each image on the clipboard
		/// and pasting it. Plain-text nodes are skipped.
		/// </summary>
		private void PasteImagesFromFiles(object sender, EventArgs e)
		{
			if (txtDocument.Visible)
			{
				DocumentTreeNode currentNode = (DocumentTreeNode)tvDocuments.SelectedNode;

				if (!currentNode.IsPlainTxt)
				{
					openDocumentDialog.Filter = StringResources3.GetString(16592);
					openDocumentDialog.Multiselect = true;
					openDocumentDialog.FileName = "";
					if (openDocumentDialog.ShowDialog() == DialogResult.OK)
					{
						// The clipboard contents are saved first and put back after the loop, so
						// the pastes don't replace what the user had copied.
						IDataObject iData = Clipboard.GetDataObject();
						for (int i = 0; i < openDocumentDialog.FileNames.Length; i++)
						{

							try {
								using (Image image = Image.FromFile(openDocumentDialog.FileNames[i]))
								{
									Clipboard.SetImage(image);
									txtDocument.Paste();
								}
							}
							catch (Exception ex)
							{
								// A file that fails to load or paste shows a warning, and the loop
								// goes on with the next file.
								FileHelper.ShowWarning(StringResources3.GetString(16621), ex);
							}
						}
						Clipboard.SetDataObject(iData);
					}
					// Multiselect is turned off again because openDocumentDialog is shared with
					// the single-file commands.
					openDocumentDialog.Multiselect = false;
				}
			}
		}

		private void ShowGoToLine(object sender, EventArgs e)
		{
			if (txtDocument.Visible)
			{
				frmGoToLine frm = new frmGoToLine();
				if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					int index = (int)frm.nudLine.Value - 1;
					txtDocument.SelectionStart = txtDocument.GetFirstCharIndexFromLine(index) + (int)frm.nudColumn.Value - 1;
				}
			}
		}

		private void OnGoToLineClick(object sender, EventArgs e)
		{
			ShowGoToLine(null, null);
		}

		private void ShowDocumentInfo(object sender, EventArgs e)
		{
			if (tvDocuments.SelectedNode == null)
			{
				return;
			}
			else
			{
				frmInfo frm = new frmInfo((DocumentTreeNode)tvDocuments.SelectedNode);
				frm.ShowDialog();
			}
		}

		private void OnDocumentInfoClick(object sender, EventArgs e)
		{
			ShowDocumentInfo(null, null);
		}

		private void OnEmptyPanelClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Lays out the document panel. The status strip spans the bottom, the status label stops
		/// 20 pixels short of btnBack, and the header controls stay right-aligned.
		/// </summary>
		private void LayoutDocumentPanel(object sender, EventArgs e)
		{
			statusStrip.Left = 0;
			statusStrip.Width = plDocument.Width;
			statusStrip.Top = plDocument.Height - statusStrip.Height;

			lblStatus.AutoSize = true;
			// AutoSize is turned on first to measure the label's natural width. Only if that
			// reaches within 20 pixels of btnBack is the label fixed to the remaining width.
			if (lblStatus.Right >= btnBack.Left - 20)
			{
				lblStatus.AutoSize = false;
				lblStatus.Width = btnBack.Left - 20 - lblStatus.Left;
			}

			//Keep the controls above the document aligned to the right
			int i;
			for (i = 0; i < plDocument.Controls.Count; i++)
			{
				if (plDocument.Controls[i].Top < txtDocument.Top)
				{
					if (plDocument.Controls[i] != lblStatus
						&& plDocument.Controls[i] != btnSaveAll
						&& plDocument.Controls[i] != btnRefresh
						&& plDocument.Controls[i] != btnToggleTree
						&& plDocument.Controls[i] != txtFind)
					{
						// Each header control keeps its offset from txtFind's old position. With
						// txtFind at 500, a control at 440 (diff 60), panel width 800 and txtFind
						// width 150, the control moves to 588 and txtFind then moves to 648.
						int diff = txtFind.Left - plDocument.Controls[i].Left;
						plDocument.Controls[i].Left = plDocument.Width - txtFind.Width - diff - 2;
					}
				}
			}

			// txtFind moves only after the loop, because the loop reads its old Left to compute
			// each offset.
			txtFind.Left = plDocument.Width - txtFind.Width - 2;
		}

		/// <summary>
		/// Adds a file as an image node, in the same way OpenDocumentClick adds a document. A file
		/// without an image extension shows an error and is still added as a generic node.
		/// </summary>
		private void AddImageFromDialog(object sender, EventArgs e)
		{
			openDocumentDialog.Filter = FileHelper.AvailableFilter;
			openDocumentDialog.FileName = "";
			openDocumentDialog.InitialDirectory = App.Configuration.UserSettings.DataFolder;

			if (openDocumentDialog.ShowDialog() == DialogResult.OK)
			{
				DocumentTreeNode node = new DocumentTreeNode();
				node.IsDocument = true;
				node.Text = Path.GetFileNameWithoutExtension(openDocumentDialog.FileName);
				node.Title = Path.GetFileNameWithoutExtension(openDocumentDialog.FileName);
				node.Filepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, openDocumentDialog.FileName);

				if (FileHelper.IsImageExtension(openDocumentDialog.FileName))
				{
					node.IsImage = true;
				}
				else
				{
					FileHelper.ShowError(StringResources3.GetString(16676));
					node.IsGeneric = true;
				}

				// Uses the selected node as it is. A non-folder is replaced by its parent, one
				// level only.
				DocumentTreeNode selectedFolder = (DocumentTreeNode)tvDocuments.SelectedNode;
				if (!selectedFolder.IsFolder)
				{
					selectedFolder = (DocumentTreeNode)selectedFolder.Parent;
				}
				selectedFolder.Nodes.Add(node);
				tvDocuments.SelectedNode = node;
				node.EnsureVisible();
				PerformTreeViewNodeClick();
			}
		}

		private void OpenDocumentExternally(object sender, EventArgs e)
		{
			if (tvDocuments.SelectedNode != null)
			{
				DocumentTreeNode currentNode = (DocumentTreeNode)tvDocuments.SelectedNode;

				// For file and folder links, the stored LinkFilepath is converted to an absolute
				// path first. Other nodes use FullFilepath.
				Process.Start(currentNode.IsFileLink || currentNode.IsFolderLink ? RelativeAbsolutePathConverter.ConvertRelativeToAbsolute(currentNode.LinkFilepath) : currentNode.FullFilepath);
			}
		}

		private void OpenDocumentWith(object sender, EventArgs e)
		{
			if (tvDocuments.SelectedNode != null)
			{
				DocumentTreeNode currentNode = (DocumentTreeNode)tvDocuments.SelectedNode;
				// Only document nodes that are not webpages qualify. The program comes from one
				// resource string, and its arguments are another resource string followed by the
				// full path.
				if (currentNode.IsDocument && !currentNode.IsWebpage)
				{
					ProcessStartInfo info = new ProcessStartInfo();
					info.Arguments = StringResources3.GetString(16741) + currentNode.FullFilepath;
					info.FileName = StringResources3.GetString(16760);
					Process.Start(info);
				}
			}
		}

		private void OnInfoMenuClick(object sender, EventArgs e)
		{
			ShowDocumentInfo(null, null);
		}

		private void OnInfoToolClick(object sender, EventArgs e)
		{
			ShowDocumentInfo(null, null);
		}

		private void OpenHelpPage(object sender, EventArgs e)
		{
			Process.Start(StringResources3.GetString(16777));
		}

		private void ctiDocumentTypes_Click(object sender, EventArgs e)
		{
			// The document types are described in the help page that OpenHelpPage opens.
			OpenHelpPage(sender, e);
		}

		private void OpenSupportPage(object sender, EventArgs e)
		{
			Process.Start(StringResources3.GetString(16838));
		}

		private void OpenWebsite(object sender, EventArgs e)
		{
			Process.Start(StringResources3.GetString(16929));
		}
	}
}
