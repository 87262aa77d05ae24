/*
 * Handles drops on the document tree, plus two small view helpers. Files dropped from outside are
 * linked, and dropped directories are imported as folder trees, under the nearest folder at the
 * cursor. Any other drop moves dragSourceNode, which the drag handlers set, into or beside the
 * node under the cursor. Both paths end by clearing IsDragging and calling
 * PerformTreeViewNodeClick, so the view refreshes through the normal click handler. The last two
 * methods move focus to the tree and switch the display to the rich-text editor.
 */
using App.Resources;
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace DocumentOrganizer
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// A drop on empty space changes nothing in the tree but still resets IsDragging and raises
		/// the simulated click.
		/// </summary>
		private void OnTreeViewDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				System.Drawing.Point clientPoint = tvDocuments.PointToClient(System.Windows.Forms.Cursor.Position);
				System.Windows.Forms.TreeViewHitTestInfo hitInfo = tvDocuments.HitTest(clientPoint.X, clientPoint.Y);
				bool check = hitInfo.Node != null;
				if (check)
				{
					DocumentTreeNode targetNode = (DocumentTreeNode)hitInfo.Node;
					check = e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop, false);
					if (check)
					{
						try
						{
							string[] droppedPaths = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
							// Climbs from the hit node to the nearest folder, so files dropped on
							// a document land in the folder that holds it.
							while (!targetNode.IsFolder)
							{
								targetNode = (DocumentTreeNode)targetNode.Parent;
							}
							DocumentTreeNode firstNewNode = null;
							// Each existing file becomes a document node, classified by the first
							// matching check in the same order as AddDocument; a file that matches
							// none becomes IsGeneric. Paths that are neither a file nor a
							// directory are skipped.
							for (int i = 0; i < droppedPaths.Length; i++)
							{
								check = File.Exists(droppedPaths[i]);
								if (check)
								{
									DocumentTreeNode newNode = new DocumentTreeNode();
									newNode.IsDocument = true;
									newNode.Text = Path.GetFileNameWithoutExtension(droppedPaths[i]);
									newNode.Title = Path.GetFileNameWithoutExtension(droppedPaths[i]);
									newNode.Filepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, droppedPaths[i]);

									check = FileHelper.IsTextDocument(droppedPaths[i]);
									if (!check)
									{
										check = FileHelper.IsFileWebpage(droppedPaths[i]);
										if (check)
										{
											newNode.IsWebpage = true;
										}
										else
										{
											check = FileHelper.IsFilePdfDocument(droppedPaths[i]);
											if (check)
											{
												newNode.IsPdfDocument = true;
											}
											else
											{
												check = FileHelper.IsFileActivityCalendar(droppedPaths[i]);
												if (check)
												{
													newNode.IsActivityCalendar = true;
												}
												else
												{
													check = FileHelper.IsFileNoteCalendar(droppedPaths[i]);
													if (check)
													{
														newNode.IsNoteCalendar = true;
													}
													else
													{
														check = FileHelper.IsFileMicrosoftWordDocument(droppedPaths[i]);
														if (check)
														{
															newNode.IsMicrosoftWordDocument = true;
														}
														else
														{
															newNode.IsGeneric = true;
														}
													}
												}
											}
										}
									}
									targetNode.Nodes.Add(newNode);
									// Only the first added file is remembered for selection;
									// imported directories never set it, so dropping only
									// directories leaves the selection as it was.
									check = firstNewNode == null;
									if (check)
									{
										firstNewNode = newNode;
									}
								}
								else
								{
									check = Directory.Exists(droppedPaths[i]);
									if (check)
									{
										DocumentTreeNode parentNode = targetNode;
										check = parentNode != null;
										if (check)
										{
											DocumentTreeNode folderNode = new DocumentTreeNode();
											folderNode.IsFolder = true;
											// Each dropped directory asks for the name of its top
											// folder; cancelling skips that directory and its
											// contents, while the other dropped paths are still
											// processed.
											frmEditName nameDialog = new frmEditName();
											nameDialog.Text = StringResources.GetLocalizedString(StringResources3.GetString(15627));
											check = nameDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK;
											if (check)
											{
												folderNode.Title = nameDialog.txtName.Text;
												folderNode.Text = nameDialog.txtName.Text;
												parentNode.Nodes.Add(folderNode);
												string[] files = Directory.GetFiles(droppedPaths[i], StringResources3.GetString(15662), System.IO.SearchOption.AllDirectories);
												string[] directories = Directory.GetDirectories(droppedPaths[i], StringResources3.GetString(15669), System.IO.SearchOption.AllDirectories);
												// folderPaths and folderNodes are parallel lists:
												// each pass of the loop below adds one entry to
												// both, so a path's node sits at the same index as
												// the path. Pass j = -1 records the dropped
												// directory itself, mapped to the new top folder.
												ArrayList folderPaths = new ArrayList();
												ArrayList folderNodes = new ArrayList();
												for (int j = -1; j < directories.Length; j++)
												{
													string folderPath = "";
													check = j == -1;
													if (check)
													{
														folderPath = droppedPaths[i];
													}
													else
													{
														folderPath = directories[j];
													}
													// Splits the path at the last occurrence of the
													// separator string from the resource into its final
													// name and its parent path.
													int startIndex = folderPath.LastIndexOf(StringResources3.GetString(10127));
													string folderName = folderPath.Substring(startIndex + 1);
													string parentPath = folderPath.Substring(0, startIndex);
													folderPaths.Add(folderPath);
													DocumentTreeNode parentFolderNode = null;
													// A subdirectory whose parent path is already
													// recorded goes under that parent's node; otherwise
													// it falls back to the top folder. For example, a
													// directory directly inside the dropped one finds
													// its parent at index 0, and a directory nested in
													// the first listed subdirectory finds its parent at
													// index 1.
													int parentIndex = folderPaths.IndexOf(parentPath);
													check = parentIndex >= 0;
													if (check)
													{
														parentFolderNode = (DocumentTreeNode)folderNodes[parentIndex];
													}
													else
													{
														parentFolderNode = folderNode;
													}
													check = j != -1;
													if (check)
													{
														DocumentTreeNode subFolderNode = new DocumentTreeNode();
														subFolderNode.IsFolder = true;
														subFolderNode.Title = folderName;
														subFolderNode.Text = folderName;
														parentFolderNode.Nodes.Add(subFolderNode);
														folderNodes.Add(subFolderNode);
													}
													else
													{
														folderNodes.Add(folderNode);
													}
												}
												for (int k = 0; k < files.Length; k++)
												{
													string extension = Path.GetExtension(files[k]);
													string directoryName = Path.GetDirectoryName(files[k]);
													// Path.GetExtension keeps the leading dot, and a dot
													// is appended to both the list and the extension
													// before the search; for example, if
													// SupportedExtensions were ".txt.pdf", ".pdf." is
													// found in ".txt.pdf." but ".pd." is not.
													check = extension != "" && (FileHelper.SupportedExtensions + ".").ToLower().IndexOf(extension.ToLower() + ".") >= 0;
													if (check)
													{
														// A file is kept only when its directory was
														// recorded, and it is added to the node at that
														// directory's index.
														check = folderPaths.IndexOf(directoryName) >= 0;
														if (check)
														{
															DocumentTreeNode containerNode = (DocumentTreeNode)folderNodes[folderPaths.IndexOf(directoryName)];
															DocumentTreeNode fileNode = new DocumentTreeNode();
															fileNode.IsDocument = true;
															fileNode.Text = Path.GetFileNameWithoutExtension(files[k]);
															fileNode.Title = Path.GetFileNameWithoutExtension(files[k]);
															fileNode.Filepath = FileHelper.GetPathRelativeToFolder(App.Configuration.UserSettings.DataFolder, files[k]);
															// Unlike the single-file branch, each flag here
															// comes from its own check, so more than one can be
															// true, and the calendar flags are never set.
															fileNode.IsWebpage = FileHelper.IsFileWebpage(files[k]);
															fileNode.IsPdfDocument = FileHelper.IsFilePdfDocument(files[k]);
															fileNode.IsMicrosoftWordDocument = FileHelper.IsFileMicrosoftWordDocument(files[k]);
															fileNode.IsGeneric = FileHelper.IsFileGeneric(files[k]);
															containerNode.Nodes.Add(fileNode);
														}
													}
												}
												// RemoveEmptyParents is called for every imported
												// folder node, the top folder included, with the top
												// folder as the second argument; the loop walks a
												// copy of the list.
												ArrayList foldersCopy = (ArrayList)folderNodes.Clone();
												for (int l = 0; l < foldersCopy.Count; l++)
												{
													DocumentTreeNode importedFolder = (DocumentTreeNode)foldersCopy[l];
													RemoveEmptyParents(importedFolder, folderNode);
												}
											}
										}
									}
								}
							}
							check = firstNewNode != null;
							if (check)
							{
								tvDocuments.SelectedNode = firstNewNode;
								firstNewNode.EnsureVisible();
								PerformTreeViewNodeClick();
							}
						}
						finally
						{
							// The tree is re-enabled here even when the import throws.
							tvDocuments.Enabled = true;
						}
					}
					else
					{
						// The move is allowed only when the target is neither the dragged node nor
						// one of its descendants; otherwise the node would be inserted beneath
						// itself.
						check = targetNode != dragSourceNode;
						for (TreeNode ancestor = targetNode.Parent; ancestor != null; ancestor = ancestor.Parent) check = check && ancestor != dragSourceNode;
						if (check)
						{
							// The node is detached before targetNode.Index is read, so when it was
							// an earlier sibling of the target, the shifted index still places it
							// directly before the target.
							dragSourceNode.Parent.Nodes.Remove(dragSourceNode);
							check = targetNode.IsFolder;
							if (check)
							{
								// A folder target takes the node as its first child; the other
								// accepted targets get it as the sibling directly above them.
								targetNode.Nodes.Insert(0, dragSourceNode);
							}
							else
							{
								check = targetNode.IsSubDocument || targetNode.IsWebpage || targetNode.IsPdfDocument || targetNode.IsGeneric || targetNode.IsFileLink || targetNode.IsFolderLink;
								if (check)
								{
									targetNode.Parent.Nodes.Insert(targetNode.Index, dragSourceNode);
								}
								else
								{
									check = targetNode.IsDocument && !targetNode.IsSubDocument && !targetNode.IsWebpage;
									if (check)
									{
										targetNode.Parent.Nodes.Insert(targetNode.Index, dragSourceNode);
									}
								}
							}
							tvDocuments.SelectedNode = dragSourceNode;
						}
					}
				}
			}
			finally
			{
				// IsDragging is cleared even when the drop throws, but the simulated click below
				// runs only when no exception escaped.
				IsDragging = false;
			}
			PerformTreeViewNodeClick();
		}
		private void FocusTreeWhenFindUnfocused(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A mouse event moves focus to the tree unless the find box, or a control inside it,
			// holds focus.
			bool findUnfocused = !txtFind.ContainsFocus;
			if (findUnfocused)
			{
				tvDocuments.Focus();
			}
		}
		/// <summary>
		/// Shows the rich-text editor and hides the web browser, both calendars, the picture box
		/// and the status label.
		/// </summary>
		private void ShowTextDocumentView()
		{
			webBrowser.Visible = false;
			txtDocument.Visible = true;
			ActivityCalendarPanel.Visible = false;
			NoteCalendar.Visible = false;
			PicBox.Visible = false;
			statusLabel.Visible = false;
		}
	}
}
