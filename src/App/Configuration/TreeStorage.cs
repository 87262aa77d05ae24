/*
 * Loads a tree of notes, documents, links and images from an XML file in the settings folder into
 * the main form's tree view, rebuilding each node's kind, flags, metadata, colors and auto-revert
 * settings, then re-opens the node that was selected last. Saving runs the other way: it copies
 * the open editor's text into the selected node, reloads the XML file, clears its root element and
 * rewrites it from the whole tree by recursion, keeping two rolling copies of the previous file.
 * While walking the tree the save also writes each dirty node's content or comments file,
 * encrypting it with a key recovered from a user setting when the node is flagged. All state is
 * shared through the main form's single instance, its tree view and the static user settings, so
 * the form must exist before any of these methods run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace App.Configuration
{
	/// <summary>
	/// Holds static helpers only; apart from Store nothing here keeps state, and every method
	/// reaches the tree through DocumentOrganizer.frmMain.Instance.
	/// </summary>
	internal class TreeStorage
	{
		/// <summary>
		/// Set by each LoadDocumentTree call to the helper that read the tree file;
		/// SaveDocumentTree never reads it and loads the file again from disk instead.
		/// </summary>
		public static DocumentOrganizer.XmlHelper Store = null;
		
		/// <summary>
		/// Loads all documents into the treeview.
		/// </summary>
		public static void LoadDocumentTree()
		{
			// Load the documents from the xml document.
			string path = UserSettings.SettingsFolder;
			// A fresh helper replaces any earlier one, so a second load reads the file again
			// rather than reusing parsed state.
			Store = new DocumentOrganizer.XmlHelper();
			Store.FilePath = path + StringTable.Get(11579);
			Store.Load();

			// The root element found here carries the last-selection attributes written by
			// SaveDocumentTree. Each of its children is a top-level node handed to AddNode; the
			// other nodes in the view come from AddNode's recursion into their descendants.
			XmlNode node = Store.doc.SelectSingleNode(StringTable.Get(29442));

			// Add all the nodes to the treeview.
			foreach (XmlNode topNode in node.ChildNodes) AddNode(null, topNode);
			
			// Rebuild the lastselectednode path
			if (node.Attributes.GetNamedItem(StringTable.Get(53524)) != null)
			{
				// Get the value.
				string sNodeIndexPath = node.Attributes.GetNamedItem(StringTable.Get(53524)).Value;
				// The value is the chain of child indexes from a top-level node down to the
				// selected one, joined by a separator; RemoveEmptyEntries drops empty pieces from
				// doubled or trailing separators. For example, the third child of the second
				// top-level node is stored as 1 and 2 and yields args {"1","2"}.
				string[] args = sNodeIndexPath.Split(new string[] { StringTable.Get(9700) }, StringSplitOptions.RemoveEmptyEntries);
				
				// Select the node, and last selected the node
				TreeNode nodeLast = null;
				// Each step expands the node it reaches, so every ancestor of the target is open
				// when it is selected; an index that is not a number or is out of range throws,
				// and nothing in this method catches it.
				for (int index = 0; index < args.Length; index++)
				{
					int iIndex = int.Parse(args[index]);
					// The first index picks among the tree view's top-level nodes, every later one
					// among the children of the node reached so far.
					if (nodeLast == null)
					{
						DocumentOrganizer.frmMain.Instance.tvDocuments.Nodes[iIndex].Expand();
						nodeLast = DocumentOrganizer.frmMain.Instance.tvDocuments.Nodes[iIndex];
					}
					else
					{
						nodeLast.Nodes[iIndex].Expand();
						nodeLast = nodeLast.Nodes[iIndex];
					}
					
					// If the loop is on the last iteration then select the node and scroll to that point.
					if (index == (args.Length-1))
					{
						// The cast relies on every node in the view being a DocumentTreeNode,
						// which AddNode ensures because it only ever adds that type.
						DocumentOrganizer.DocumentTreeNode child = (DocumentOrganizer.DocumentTreeNode)nodeLast;

						// Selection start and scroll point are placed on the node before the
						// select handler is called; either attribute may be absent, in which case
						// the node's value is left as it is.
						if (node.Attributes.GetNamedItem(StringTable.Get(53557)) != null)
						{
							int iSelectionStart = int.Parse(node.Attributes.GetNamedItem(StringTable.Get(53557)).Value);
							child.SelectionStart = iSelectionStart;
						}

						if (node.Attributes.GetNamedItem(StringTable.Get(53620)) != null)
						{
							string sScrollPoint = node.Attributes.GetNamedItem(StringTable.Get(53620)).Value;
							// The scroll point is stored as X and Y joined by the same separator
							// as the index path, so a saved value for X 0 and Y 240 splits into
							// {"0","240"}; a value with fewer than two parts throws here.
							string[] scrollPointArgs = sScrollPoint.Split(new string[] { StringTable.Get(9700) }, StringSplitOptions.RemoveEmptyEntries);
							Point scrollPoint = new Point(int.Parse(scrollPointArgs[0]), int.Parse(scrollPointArgs[1]));
							child.ScrollPoint = scrollPoint;
						}

						// Load the document.
						DocumentOrganizer.frmMain.Instance.LoadingDocument = true;
						// The selection handler is called directly with a null sender and
						// synthetic event args, and LoadingDocument is raised before the call so
						// the handler sees it while loading the node.
						DocumentOrganizer.frmMain.Instance.tvDocuments_AfterSelect(null, new TreeViewEventArgs(nodeLast));
					}
				}
			}
		}
		
		/// <summary>
		/// Determines if there are any changes.
		/// </summary>
		public static bool HasUnsavedChanges() { bool bIsDirty = false;
			// Scans the top-level nodes and stops as soon as one node anywhere in the tree is
			// dirty; an empty tree returns false.
			for (int iIndex = 0; iIndex < DocumentOrganizer.frmMain.Instance.tvDocuments.Nodes.Count; iIndex++)
			{
				DocumentOrganizer.DocumentTreeNode node = (DocumentOrganizer.DocumentTreeNode)DocumentOrganizer.frmMain.Instance.tvDocuments.Nodes[iIndex];
				if (node.IsDirty) { bIsDirty = true; break; }
				// CheckIsDirty walks the node's descendants depth first and sets the flag through
				// ref; nothing ever resets it to false, so once set the method returns true.
				CheckIsDirty(ref bIsDirty, node);
			}
			
			return bIsDirty;
		}
		
		/// <summary>
		/// Determines if changes were made to one of the nodes.
		/// </summary>
		private static void CheckIsDirty(ref bool bIsDirty, DocumentOrganizer.DocumentTreeNode dtn)
		{
			// A dirty node ends the search without looking at its children.
			if (dtn.IsDirty) { bIsDirty = true; return; }
			
			for (int iIndex = 0; iIndex < dtn.Nodes.Count; iIndex++)
			{
				CheckIsDirty(ref bIsDirty, (DocumentOrganizer.DocumentTreeNode)dtn.Nodes[iIndex]);
				// Checking the flag after every child stops the walk at the first dirty descendant
				// instead of visiting the rest of the branch.
				if (bIsDirty) break;
			}
		}
		
		/// <summary>
		/// Saves all documents into the xml document.
		/// </summary>
		public static void SaveDocumentTree(bool bOnlySaveNodesThatAreDirty)
		{
			// Any exception during the save is shown in a dialog and not rethrown; the finally
			// block restores the cursor either way.
			try
			{
				// Set the waiting mouse pointer.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// If the last selected node is an activity calendar, store its xml.
				if (DocumentOrganizer.frmMain.Instance != null && DocumentOrganizer.frmMain.Instance.LastSelectedNode.IsActivityCalendar)
				{
					// Set the rtf for the last selected node.
					DocumentOrganizer.frmMain.Instance.LastSelectedNode.Rtf = DocumentOrganizer.frmMain.Instance.ActivityCalendarPanel.CalculateXml();
				}

				// The calendar checks are separate ifs ahead of the chain below. Together they
				// pull the selected node's editor content into its Rtf before the tree is written,
				// because the XML and content files are written from node properties and not from
				// the controls.
				if (DocumentOrganizer.frmMain.Instance != null && DocumentOrganizer.frmMain.Instance.LastSelectedNode.IsNoteCalendar)
				{
					// Set the rtf for the last selected node.
					DocumentOrganizer.frmMain.Instance.LastSelectedNode.Rtf = DocumentOrganizer.frmMain.Instance.NoteCalendar.CalculateXml();
				}

				// Only one of folder, file link, folder link and image is taken, in that order,
				// each copying the rich text of the control that shows that kind of node.
				if (DocumentOrganizer.frmMain.Instance != null && DocumentOrganizer.frmMain.Instance.LastSelectedNode.IsFolder)
				{
					// Set the rtf for the last selected node.
					DocumentOrganizer.frmMain.Instance.LastSelectedNode.Rtf = DocumentOrganizer.frmMain.Instance.txtDocument.Rtf;
				}
				else if (DocumentOrganizer.frmMain.Instance != null && DocumentOrganizer.frmMain.Instance.LastSelectedNode.IsFileLink)
				{
					// Set the rtf for the last selected node.
					DocumentOrganizer.frmMain.Instance.LastSelectedNode.Rtf = DocumentOrganizer.frmMain.Instance.FileLink.txtComments.Rtf;
				}
				else if (DocumentOrganizer.frmMain.Instance != null && DocumentOrganizer.frmMain.Instance.LastSelectedNode.IsFolderLink)
				{
					// Set the rtf for the last selected node.
					DocumentOrganizer.frmMain.Instance.LastSelectedNode.Rtf = DocumentOrganizer.frmMain.Instance.FolderLink.txtComments.Rtf;
				}
				else if (DocumentOrganizer.frmMain.Instance != null && DocumentOrganizer.frmMain.Instance.LastSelectedNode.IsImage)
				{
					// Set the rtf for the last selected node.
					DocumentOrganizer.frmMain.Instance.LastSelectedNode.Rtf = DocumentOrganizer.frmMain.Instance.ImageLink.txtComments.Rtf;
				}

				// Load the document.
				XmlDocument doc = new XmlDocument();
				// With no resolver, the loader does not fetch external DTDs or entities referenced
				// by the file.
				doc.XmlResolver = null;
				// The XML is read again from disk rather than taken from Store, so content outside
				// the root element survives while the root element itself is rebuilt.
				doc.Load(UserSettings.SettingsFolder + StringTable.Get(11579));

				// Clear the nodes.
				XmlNode orgNode = doc.SelectSingleNode(StringTable.Get(29442));
				// RemoveAll drops both the child elements and the attributes of the root element,
				// so the last-selection attributes are only present afterward if a node is
				// selected now.
				orgNode.RemoveAll();

				// Get the last selected node index data.
				XmlAttribute att = orgNode.OwnerDocument.CreateAttribute(StringTable.Get(53524));
				// Stays empty when nothing is selected, and in that case none of the selection
				// attributes are written.
				string pathIndex = "";
				if (DocumentOrganizer.frmMain.Instance.tvDocuments.SelectedNode != null)
				{
					TreeNode node = DocumentOrganizer.frmMain.Instance.tvDocuments.SelectedNode;
					// Builds the index chain from the selected node upward, prefixing each
					// parent's index, so it reads from top level down. For a node at index 2 under
					// a top-level node at index 1 the loop yields 1, separator, 2, which
					// LoadDocumentTree walks in the same order.
					pathIndex = node.Index.ToString();
					while (node.Parent != null)
					{
						node = node.Parent;
						pathIndex = node.Index.ToString() + StringTable.Get(9700) + pathIndex;
					}
					
					// Set the scroll point.
					XmlAttribute scrollPointAtt = orgNode.OwnerDocument.CreateAttribute(StringTable.Get(53620));
					// Stored as X and Y joined by the index separator, the form LoadDocumentTree
					// splits back into a Point.
					Point pt = ScrollHelper.GetScrollPoint();
					scrollPointAtt.Value = pt.X.ToString() + StringTable.Get(9700) + pt.Y.ToString();
					XmlAttribute scrollPointAttAppended = orgNode.Attributes.Append(scrollPointAtt);
					
					// Set the selection start.
					XmlAttribute selectionStartAtt = orgNode.OwnerDocument.CreateAttribute(StringTable.Get(53557));
					// The selection start is taken from the main document editor whatever kind of
					// node is selected.
					selectionStartAtt.Value = DocumentOrganizer.frmMain.Instance.txtDocument.SelectionStart.ToString();
					XmlAttribute selAppend = orgNode.Attributes.Append(selectionStartAtt);
					
					// Set the node path.
					att.Value = pathIndex;
					XmlAttribute attAppend = orgNode.Attributes.Append(att);
				}

				// Save the nodes.
				for (int iIndex = 0; iIndex < DocumentOrganizer.frmMain.Instance.tvDocuments.Nodes.Count; iIndex++)
				{
					// Each top-level node becomes a child of the cleared root element in view
					// order, which keeps the saved index path matching the tree.
					SaveBranch((DocumentOrganizer.DocumentTreeNode)DocumentOrganizer.frmMain.Instance.tvDocuments.Nodes[iIndex], orgNode, bOnlySaveNodesThatAreDirty);
				}

				// Backup the previous xml file.
				if (File.Exists(UserSettings.SettingsFolder + StringTable.Get(53673)))
				{
					// Backups rotate before the new file is written: the first backup moves into
					// the second slot, then the current file becomes the first backup. Doing these
					// copies in the other order would overwrite the older backup before it was
					// kept.
					File.Copy(UserSettings.SettingsFolder + StringTable.Get(53673), UserSettings.SettingsFolder + StringTable.Get(53708), true);
				}

				if (File.Exists(UserSettings.SettingsFolder + StringTable.Get(11579)))
				{
					File.Copy(UserSettings.SettingsFolder + StringTable.Get(11579), UserSettings.SettingsFolder + StringTable.Get(53673), true);
				}

				// Save the xml document.
				doc.Save(UserSettings.SettingsFolder + StringTable.Get(11579));
			}
			catch (Exception exp)
			{
				// The exception text is appended to a string-table message, and the exception
				// itself is passed along to the dialog.
				Dialogs.ShowException(StringTable.Get(53745) + exp.ToString(), exp);
			}
			finally
			{
				// Clear the mouse pointer.
				System.Windows.Forms.Cursor.Current = null;
			}
		}
		
		/// <summary>
		/// Saves a branch.
		/// </summary>
		private static void SaveBranch(DocumentOrganizer.DocumentTreeNode dtn, XmlNode parent, bool bOnlySaveNodesThatAreDirty)
		{
			XmlNode node = null;

			// The kind checks run in this order, and the first match picks the element name. Only
			// the document branch writes its file attribute and flag set here; the other kinds get
			// theirs further down.
			if (dtn.IsFolder)
			{
				// Create the node.
				node = parent.OwnerDocument.CreateElement(StringTable.Get(17437));

				// Add the title attribute.
				XmlAttribute att = parent.OwnerDocument.CreateAttribute(StringTable.Get(29465));
				att.Value = dtn.Title;
				XmlAttribute attAppend = node.Attributes.Append(att);
			}
			else if (dtn.IsFileLink)
			{
				// Create the node.
				node = parent.OwnerDocument.CreateElement(StringTable.Get(53790));

				// Add the title attribute.
				XmlAttribute att = parent.OwnerDocument.CreateAttribute(StringTable.Get(29465));
				att.Value = dtn.Title;
				XmlAttribute attAppend = node.Attributes.Append(att);
			}
			else if (dtn.IsImage && !dtn.IsDocument)
			{
				// Create the node.
				node = parent.OwnerDocument.CreateElement(StringTable.Get(53807));

				// Add the title attribute.
				XmlAttribute att = parent.OwnerDocument.CreateAttribute(StringTable.Get(29465));
				att.Value = dtn.Title;
				XmlAttribute attAppend = node.Attributes.Append(att);
			}
			else if (dtn.IsFolderLink)
			{
				// Create the node.
				node = parent.OwnerDocument.CreateElement(StringTable.Get(53826));

				// Add the title attribute.
				XmlAttribute att = parent.OwnerDocument.CreateAttribute(StringTable.Get(29465));
				att.Value = dtn.Title;
				XmlAttribute attAppend = node.Attributes.Append(att);
			}
			else if (dtn.IsDocument)
			{
				// Create the node.
				node = parent.OwnerDocument.CreateElement(StringTable.Get(18001));

				// Add the title attribute.
				XmlAttribute att = parent.OwnerDocument.CreateAttribute(StringTable.Get(29465));
				att.Value = dtn.Title;
				XmlAttribute attAppend = node.Attributes.Append(att);

				// Add the file attribute.
				att = parent.OwnerDocument.CreateAttribute(StringTable.Get(11734));
				// Filepath goes into the XML, while the writes below use FullFilepath.
				att.Value = dtn.Filepath;
				XmlAttribute attAppend2b = node.Attributes.Append(att);

				// Add the isHTML attribute.
				XmlAttribute isWebpage = parent.OwnerDocument.CreateAttribute(StringTable.Get(53847));
				// Each flag is written as the text of bool.ToString, True or False, which AddNode
				// reads back with bool.Parse.
				isWebpage.Value = dtn.IsWebpage.ToString();
				XmlAttribute attAppend3 = node.Attributes.Append(isWebpage);

				// Add the isDemo attribute.
				XmlAttribute isDemo = parent.OwnerDocument.CreateAttribute(StringTable.Get(53866));
				isDemo.Value = dtn.IsDemo.ToString();
				XmlAttribute attAppend4 = node.Attributes.Append(isDemo);

				// Add the isPdfDocument attribute.
				XmlAttribute isPdf = parent.OwnerDocument.CreateAttribute(StringTable.Get(53879));
				isPdf.Value = dtn.IsPdfDocument.ToString();
				XmlAttribute attAppend5 = node.Attributes.Append(isPdf);

				// Add the isImage attribute.
				XmlAttribute isImage = parent.OwnerDocument.CreateAttribute(StringTable.Get(53906));
				isImage.Value = dtn.IsImage.ToString();
				XmlAttribute attAppend6 = node.Attributes.Append(isImage);

				// Add the isGeneric attribute.
				XmlAttribute isGeneric = parent.OwnerDocument.CreateAttribute(StringTable.Get(53921));
				isGeneric.Value = dtn.IsGeneric.ToString();
				XmlAttribute attAppend7 = node.Attributes.Append(isGeneric);

				// Add the isActivityCalendar attribute.
				XmlAttribute isActivityCalendar = parent.OwnerDocument.CreateAttribute(StringTable.Get(53940));
				isActivityCalendar.Value = dtn.IsActivityCalendar.ToString();
				XmlAttribute attAppend8 = node.Attributes.Append(isActivityCalendar);

				// Add the isNoteCalendar attribute.
				XmlAttribute isNoteCalendar = parent.OwnerDocument.CreateAttribute(StringTable.Get(53977));
				isNoteCalendar.Value = dtn.IsNoteCalendar.ToString();
				XmlAttribute attAppend9 = node.Attributes.Append(isNoteCalendar);

				// Add the isMicrosoftWordDocument attribute.
				XmlAttribute isMsDoc = parent.OwnerDocument.CreateAttribute(StringTable.Get(54006));
				isMsDoc.Value = dtn.IsMicrosoftWordDocument.ToString();
				XmlAttribute attAppend10 = node.Attributes.Append(isMsDoc);

				// Add the isEncrypted attribute.
				XmlAttribute isEncrypted = parent.OwnerDocument.CreateAttribute(StringTable.Get(54035));
				isEncrypted.Value = dtn.IsEncrypted.ToString();
				XmlAttribute attAppend11 = node.Attributes.Append(isEncrypted);

				// Add the isPlainText attribute.
				XmlAttribute isPlainTxt = parent.OwnerDocument.CreateAttribute(StringTable.Get(54058));
				isPlainTxt.Value = dtn.IsPlainTxt.ToString();
				XmlAttribute attAppend12 = node.Attributes.Append(isPlainTxt);
				
				// Save the rtf.
				if (dtn.Rtf != null && bOnlySaveNodesThatAreDirty && dtn.IsDirty)
				{
					// Holds the encrypted text when encryption runs; null means the plain Rtf is
					// written, unless the node is encrypted and its encryption failed.
					string encryptedRtf = null;
					if (dtn.IsEncrypted)
					{
						try
						{
							// An empty EncryptedPassword means no value has been stored yet, and only then
							// is the form shown to supply one.
							if (UserSettings.EncryptedPassword == String.Empty)
							{
								// Prompt the user to enter in the password.
								DocumentOrganizer.frmEncryptionPassword frm = new DocumentOrganizer.frmEncryptionPassword();
								if (frm.ShowDialog() == DialogResult.OK)
								{
									// EncryptedPassword keeps the entered text encrypted with a fixed
									// string-table key; the step below decrypts it with the same
									// key and uses the result as the content key.
									UserSettings.EncryptedPassword = Cipher.Encrypt(frm.txtEncryptionPassword.Text, StringTable.Get(13500));
								}
							}
							
							// Compare the encrypted value to see if it is valid.
							if (UserSettings.EncryptedPassword == String.Empty)
							{
								Dialogs.ShowError(StringTable.Get(16817) + dtn.FullFilepath);
							}
							else
							{
								// The node's Rtf is encrypted with the recovered key; if anything
								// here throws, the error dialog shows the full path and encryptedRtf
								// stays null.
								encryptedRtf = Cipher.Encrypt(dtn.Rtf, Cipher.Decrypt(UserSettings.EncryptedPassword, StringTable.Get(13500)));
							}
						}
						catch (Exception exp)
						{
							Dialogs.ShowError(StringTable.Get(16817) + dtn.FullFilepath);
						}
					}

					// Word documents are saved through DocumentReader, which is passed the
					// encrypted text when there is one and otherwise only the node.
					if (dtn.IsEncrypted && encryptedRtf == null)
					{
						// The encryption failed and was reported: the file keeps what it holds,
						// and the node stays unsaved.
					}
					else if (dtn.IsMicrosoftWordDocument)
					{
						try
						{
							if (encryptedRtf != null)
							{
								DocumentReader.SaveWordDocument(dtn, encryptedRtf);
							}
							else
							{
								DocumentReader.SaveWordDocument(dtn);
							}
						}
						catch 
						{
							Dialogs.ShowError(StringTable.Get(54079) + dtn.Filepath);
						}
					}
					else
					{
						string strFilepath = dtn.Filepath;
						string strFullFilePath = dtn.FullFilepath;
						// For these kinds the text belongs in the comments file, so both path
						// variables switch to the comments paths.
						if (dtn.IsFolder || dtn.IsFolderLink || dtn.IsFileLink || dtn.IsImage)
						{
							strFilepath = dtn.CommentsFilepath;
							strFullFilePath = dtn.CommentsFullFilepath;
						}

						if (encryptedRtf == null)
						{
							// Plain-text nodes keep the encoding stored on the node; the others
							// use StreamWriter's default UTF-8 encoding without a byte order mark.
							// The false argument truncates any existing file.
							if (dtn.IsPlainTxt)
							{
								using (StreamWriter sw = new StreamWriter(strFullFilePath, false, dtn.Encoding))
								{
									sw.Write(dtn.Rtf);
								}
							}
							else
							{
								using (StreamWriter sw = new StreamWriter(strFullFilePath, false))
								{
									sw.Write(dtn.Rtf);
								}
							}
						}
						else
						{
							if (dtn.IsPlainTxt)
							{
								using (StreamWriter sw = new StreamWriter(strFullFilePath, false, dtn.Encoding))
								{
									sw.Write(encryptedRtf);
								}
							}
							else
							{
								using (StreamWriter sw = new StreamWriter(strFullFilePath, false))
								{
									sw.Write(encryptedRtf);
								}
							}
						}
					}

					// Mark not dirty, unless the encryption failed.
					dtn.IsDirty = dtn.IsEncrypted && encryptedRtf == null;
				}
			}

			// Auto-revert settings are written only when a revert file is set; an empty path
			// leaves all seven attributes out, and AddNode then keeps the node's defaults.
			if (dtn.AutoRevertFilepath != string.Empty)
			{
				// Add the AutoRevertFilepath attribute.
				XmlAttribute attAutoRevertFilepath = parent.OwnerDocument.CreateAttribute(StringTable.Get(54156));
				attAutoRevertFilepath.Value = dtn.AutoRevertFilepath;
				XmlAttribute attAutoRevertFilepathAppend = node.Attributes.Append(attAutoRevertFilepath);

				// Add the AutoRevertType attribute.
				XmlAttribute attAutoRevertType = parent.OwnerDocument.CreateAttribute(StringTable.Get(54193));
				// The enum is stored as its integer value so AddNode can cast int.Parse back to
				// AutoRevertType.
				attAutoRevertType.Value = ((int)dtn.AutoRevertType).ToString();
				XmlAttribute attAutoRevertTypeAppend = node.Attributes.Append(attAutoRevertType);

				// Add the AutoRevertStep attribute.
				XmlAttribute attAutoRevertStep = parent.OwnerDocument.CreateAttribute(StringTable.Get(54222));
				attAutoRevertStep.Value = dtn.AutoRevertStep.ToString();
				XmlAttribute attAutoRevertStepAppend = node.Attributes.Append(attAutoRevertStep);

				// Add the AutoRevertDayOfWeek attribute.
				XmlAttribute attAutoRevertDayOfWeek = parent.OwnerDocument.CreateAttribute(StringTable.Get(54251));
				attAutoRevertDayOfWeek.Value = dtn.AutoRevertDayOfWeek;
				XmlAttribute attAutoRevertDayOfWeekAppend = node.Attributes.Append(attAutoRevertDayOfWeek);

				// Add the AutoRevertKeepBackup attribute.
				XmlAttribute attAutoRevertKeepBackup = parent.OwnerDocument.CreateAttribute(StringTable.Get(54290));
				attAutoRevertKeepBackup.Value = dtn.AutoRevertKeepBackup.ToString();
				XmlAttribute attAutoRevertKeepBackupAppend = node.Attributes.Append(attAutoRevertKeepBackup);

				// Add the AutoRevertBackupFilename attribute.
				XmlAttribute attAutoRevertBackupFilename = parent.OwnerDocument.CreateAttribute(StringTable.Get(54331));
				attAutoRevertBackupFilename.Value = dtn.AutoRevertBackupFilename;
				XmlAttribute attAutoRevertBackupFilenameAppend = node.Attributes.Append(attAutoRevertBackupFilename);

				// Add the NextAutoRevertDateTimeString attribute.
				XmlAttribute attNextAutoRevertDateTimeString = parent.OwnerDocument.CreateAttribute(StringTable.Get(54380));
				attNextAutoRevertDateTimeString.Value = dtn.NextAutoRevertDateTimeString;
				XmlAttribute attNextAutoRevertDateTimeStringAppend = node.Attributes.Append(attNextAutoRevertDateTimeString);
			}

			// Add the ImageFilepath attribute.
			XmlAttribute attImageFilepath = parent.OwnerDocument.CreateAttribute(StringTable.Get(54437));
			// The image path, the four metadata elements, the expanded flag and the zip backup
			// name are written for every kind of node.
			attImageFilepath.Value = dtn.ImageFilepath;
			XmlAttribute attImageFilepathAppend = node.Attributes.Append(attImageFilepath);

			// Add the subject.
			XmlNode subject = parent.OwnerDocument.CreateElement(StringTable.Get(54464));
			subject.InnerText = dtn.Subject;
			XmlNode subjectAppend = node.AppendChild(subject);
			
			// Add the keywords.
			XmlNode keywords = parent.OwnerDocument.CreateElement(StringTable.Get(54479));
			keywords.InnerText = dtn.Keywords;
			XmlNode keywordsAppend = node.AppendChild(keywords);
			
			// Add the author.
			XmlNode author = parent.OwnerDocument.CreateElement(StringTable.Get(54496));
			author.InnerText = dtn.Author;
			XmlNode authorAppend = node.AppendChild(author);
			
			// Add the comments.
			XmlNode comments = parent.OwnerDocument.CreateElement(StringTable.Get(54509));
			comments.InnerText = dtn.Comments;
			XmlNode commentsAppend = node.AppendChild(comments);

			// Add the expanded attribute.
			XmlAttribute expanded = parent.OwnerDocument.CreateAttribute(StringTable.Get(29476));
			// Saved from IsExpanded at save time; AddNode reads it back into InitialIsExpanded,
			// which ExpandNodes applies.
			expanded.Value = dtn.IsExpanded.ToString();
			XmlAttribute attAppend1 = node.Attributes.Append(expanded);

			// Add the zip backup filename attribute.
			XmlAttribute zipbackup = parent.OwnerDocument.CreateAttribute(StringTable.Get(11699));
			zipbackup.Value = dtn.ZipBackupFilename;
			XmlAttribute attAppend2 = node.Attributes.Append(zipbackup);

			// Add the back color.
			if (!(dtn.BackColor.R == Color.White.R && dtn.BackColor.G == Color.White.G && dtn.BackColor.B == Color.White.B))
			{
				// Only red, green and blue are compared, so any white back color, whatever its
				// alpha, is left out and AddNode falls back to Color.White.
				XmlAttribute attBackColor = parent.OwnerDocument.CreateAttribute(StringTable.Get(54526));
				// Each channel is formatted with a string-table format and joined by a separator.
				// AddNode reads three characters at offsets 0, 4 and 8, so each channel must come
				// out as exactly three characters with a one-character separator; parts 012, 128
				// and 255 read back as (12, 128, 255).
				attBackColor.Value = dtn.BackColor.R.ToString(StringTable.Get(9673)) + StringTable.Get(3907) + dtn.BackColor.G.ToString(StringTable.Get(9673)) + StringTable.Get(3907) + dtn.BackColor.B.ToString(StringTable.Get(9673));
				XmlAttribute attAppend3 = node.Attributes.Append(attBackColor);
			}

			// Add the fore color.
			if (!(dtn.ForeColor.R == Color.Black.R && dtn.ForeColor.G == Color.Black.G && dtn.ForeColor.B == Color.Black.B))
			{
				// Black is the default fore color in the same way: it is not written, and AddNode
				// restores Color.Black when the attribute is missing.
				XmlAttribute attForeColor = parent.OwnerDocument.CreateAttribute(StringTable.Get(54545));
				attForeColor.Value = dtn.ForeColor.R.ToString(StringTable.Get(9673)) + StringTable.Get(3907) + dtn.ForeColor.G.ToString(StringTable.Get(9673)) + StringTable.Get(3907) + dtn.ForeColor.B.ToString(StringTable.Get(9673));
				XmlAttribute attAppend4 = node.Attributes.Append(attForeColor);
			}

			// Folders, links and images keep their text in a separate comments file named in the
			// XML instead of a document file.
			if (dtn.IsFolder || dtn.IsFolderLink || dtn.IsFileLink || dtn.IsImage)
			{
				// A new comments file name is generated only when none is set yet and this call
				// writes dirty, non-blank text; when this call writes dirty text that is blank, the
				// name is emptied before the attribute and the write below read it.
				if (dtn.CommentsFilepath == String.Empty && bOnlySaveNodesThatAreDirty && dtn.IsDirty && (dtn.Rtf != null && dtn.Rtf.Trim() != string.Empty))
				{
					dtn.CommentsFilepath = GetNewCommentsFilepath();
				}
				else if (bOnlySaveNodesThatAreDirty && dtn.IsDirty && dtn.Rtf != null && dtn.Rtf.Trim() == string.Empty)
				{
					dtn.CommentsFilepath = String.Empty;
				}

				// Add the isEncrypted attribute.
				XmlAttribute isEncrypted = parent.OwnerDocument.CreateAttribute(StringTable.Get(54035));
				// These kinds get the encrypted flag here; the document branch above is the only
				// other place it is written.
				isEncrypted.Value = dtn.IsEncrypted.ToString();
				XmlAttribute attAppendE = node.Attributes.Append(isEncrypted);

				// Add the comments attribute.
				XmlAttribute commentFile = parent.OwnerDocument.CreateAttribute(StringTable.Get(11778));
				commentFile.Value = dtn.CommentsFilepath;
				XmlAttribute attAppend13 = node.Attributes.Append(commentFile);
				
				// Add the file attribute.
				XmlAttribute att2 = parent.OwnerDocument.CreateAttribute(StringTable.Get(11734));
				// The file attribute is written for these kinds too, and AddNode reads it back for
				// each of them when present.
				att2.Value = dtn.Filepath;
				XmlAttribute attAppend1a = node.Attributes.Append(att2);

				bool bEncryptionFailed = false;

				// Save the comments.
				if (dtn.CommentsFilepath != String.Empty)
				{
					// Save the rtf.
					if (dtn.Rtf != null && bOnlySaveNodesThatAreDirty && dtn.IsDirty)
					{
						// Uses the same encryption steps as the document branch: EncryptedPassword is
						// filled from the form if empty, decrypted with the string-table key and
						// used to encrypt the Rtf; on any failure the error dialog appears,
						// encryptedRtf stays null and nothing is written.
						string encryptedRtf = null;
						if (dtn.IsEncrypted)
						{
							try
							{
								if (UserSettings.EncryptedPassword == String.Empty)
								{
									// Prompt the user to enter in the password.
									DocumentOrganizer.frmEncryptionPassword frm = new DocumentOrganizer.frmEncryptionPassword();
									if (frm.ShowDialog() == DialogResult.OK)
									{
										UserSettings.EncryptedPassword = Cipher.Encrypt(frm.txtEncryptionPassword.Text, StringTable.Get(13500));
									}
								}
								
								// Compare the encrypted value to see if it is valid.
								if (UserSettings.EncryptedPassword == String.Empty)
								{
									Dialogs.ShowError(StringTable.Get(16817) + dtn.FullFilepath);
								}
								else
								{
									encryptedRtf = Cipher.Encrypt(dtn.Rtf, Cipher.Decrypt(UserSettings.EncryptedPassword, StringTable.Get(13500)));
								}
							}
							catch (Exception exp)
							{
								Dialogs.ShowError(StringTable.Get(16817) + dtn.FullFilepath);
							}
						}
						bEncryptionFailed = dtn.IsEncrypted && encryptedRtf == null;

						// Comments files always use StreamWriter's default encoding and overwrite
						// any existing file.
						if (encryptedRtf == null && !bEncryptionFailed)
						{
							// Save the rtf unencrypted.
							using (StreamWriter sw = new StreamWriter(dtn.CommentsFullFilepath, false))
							{
								sw.Write(dtn.Rtf);
							}
						}
						else if (!bEncryptionFailed)
						{
							// Save the encrypted data.
							using (StreamWriter sw = new StreamWriter(dtn.CommentsFullFilepath, false))
							{
								sw.Write(encryptedRtf);
							}
						}
					}
				}

				// Mark not dirty, unless the encryption failed.
				dtn.IsDirty = bEncryptionFailed;
			}
			
			// Append the node.
			XmlNode nodeAppended = parent.AppendChild(node);

			// Add each of the children's nodes to the xml document.
			for (int iIndex = 0; iIndex < dtn.Nodes.Count; iIndex++)
			{
				// Each child element is built under the element just appended, so the XML nesting
				// mirrors the tree; recursion depth equals tree depth.
				SaveBranch((DocumentOrganizer.DocumentTreeNode)dtn.Nodes[iIndex], node, bOnlySaveNodesThatAreDirty);
			}
		}
		
		/// <summary>
		/// Returns a new comments filepath.
		/// </summary>
		private static string GetNewCommentsFilepath()
		{
			// Make sure the directory exists.
			string path = Path.Combine(UserSettings.DataFolder, StringTable.Get(54564));
			// The comments folder under DataFolder is created on first use.
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			
			// Set the default filepath.
			int iIndex = 1;
			// Names are a string-table prefix, a counter starting at 1 and a string-table suffix.
			string strFilename = StringTable.Get(54579) + iIndex.ToString() + StringTable.Get(38378);
			string strFullFilepath = Path.Combine(path, strFilename);
			
			// Generate a filepath.
			while (File.Exists(strFullFilepath))
			{
				// Probes counters upward until no file exists; with files for 1 and 2 present, the
				// first free name uses 3. The file is not created here, but SaveBranch writes it
				// right after assigning the name, so the next call moves past it.
				iIndex++;
				strFilename = StringTable.Get(54579) + iIndex.ToString() + StringTable.Get(38378);
				strFullFilepath = Path.Combine(path, strFilename);
			}
			
			// The returned value joins a string-table prefix to the bare file name rather than the
			// full path built for the existence check.
			return StringTable.Get(54594) + strFilename;
		}

		/// <summary>
		/// Expands all the expanded nodes.
		/// </summary>
		public static void ExpandNodes(DocumentOrganizer.DocumentTreeNode dtn)
		{
			// Reads InitialIsExpanded, which AddNode sets from the saved expanded flag, not the
			// node's current state.
			if (dtn.InitialIsExpanded)
			{
				dtn.Expand();
			}

			// Children are visited whether or not this node was expanded, so every saved expanded
			// flag in the branch is applied.
			for (int iIndex = 0; iIndex < dtn.Nodes.Count; iIndex++)
			{
				ExpandNodes((DocumentOrganizer.DocumentTreeNode)dtn.Nodes[iIndex]);
			}
		}

		/// <summary>
		/// Adds an xml node and its children to the treeview.
		/// </summary>
		private static void AddNode(DocumentOrganizer.DocumentTreeNode parentNode, XmlNode xmlNode)
		{
			// Every node built here is a DocumentTreeNode, the type the rest of this class casts
			// tree nodes to.
			DocumentOrganizer.DocumentTreeNode dtn = new DocumentOrganizer.DocumentTreeNode();
			// The title attribute is required: a missing one throws here and stops the load,
			// unlike most reads below, which are wrapped.
			dtn.Text = xmlNode.Attributes.GetNamedItem(StringTable.Get(29465)).Value;
			dtn.Title = dtn.Text;
			
			// A missing or unparseable expanded attribute leaves the node expanded by default.
			bool bExpanded = true;
			try
			{
				bExpanded = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(29476)).Value);
			}
			catch { }
			
			try
			{
				// All four metadata reads share one try, so the first missing element skips the
				// ones after it and leaves them unset.
				dtn.Subject = xmlNode.SelectSingleNode(StringTable.Get(54615)).InnerText;
				dtn.Keywords = xmlNode.SelectSingleNode(StringTable.Get(54634)).InnerText;
				dtn.Author = xmlNode.SelectSingleNode(StringTable.Get(54655)).InnerText;
				dtn.Comments = xmlNode.SelectSingleNode(StringTable.Get(54672)).InnerText;
			}
			catch { }

			// Get the attributes.
			bool bIsWebpage = false;       try { if (xmlNode.Attributes.GetNamedItem(StringTable.Get(53847)) != null) { bIsWebpage = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(53847)).Value); } } catch { }
			// Each flag has its own try, so a bad value leaves only that flag false; apart from
			// IsDemo, the flags reach the node only when the element is a document.
			bool bIsPdf = false;           try { if (xmlNode.Attributes.GetNamedItem(StringTable.Get(53879)) != null) { bIsPdf = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(53879)).Value); } } catch { }
			bool bIsImage = false;         try { if (xmlNode.Attributes.GetNamedItem(StringTable.Get(53906)) != null) { bIsImage = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(53906)).Value); } } catch { }
			bool bIsDemo = false;          try { if (xmlNode.Attributes.GetNamedItem(StringTable.Get(53866)) != null) { bIsDemo = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(53866)).Value); } } catch { }
			bool bIsGeneric = false;       try { if (xmlNode.Attributes.GetNamedItem(StringTable.Get(53921)) != null) { bIsGeneric = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(53921)).Value); } } catch { }
			bool bIsMicrosoftWordDocument = false; try { if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54006)) != null) { bIsMicrosoftWordDocument = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(54006)).Value); } } catch { }
			bool bIsEncrypted = false;     try { if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54035)) != null) { bIsEncrypted = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(54035)).Value); } } catch { }
			bool bIsPlainText = false;     try { if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54058)) != null) { bIsPlainText = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(54058)).Value); } } catch { }
			bool bIsActivCalendar = false; try { if (xmlNode.Attributes.GetNamedItem(StringTable.Get(53940)) != null) { bIsActivCalendar = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(53940)).Value); } } catch { }
			bool bIsNoteCalendar = false;  try { if (xmlNode.Attributes.GetNamedItem(StringTable.Get(53977)) != null) { bIsNoteCalendar = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(53977)).Value); } } catch { }
			
			// Get the zip filename.
			try
			{
				XmlNode zipFilenameNode = xmlNode.Attributes.GetNamedItem(StringTable.Get(11699));
				if (zipFilenameNode != null)
				{
					dtn.ZipBackupFilename = zipFilenameNode.Value;
				}
			}
			catch { }
			
			// Get the link's filepath
			try
			{
				XmlNode lnkFilepath = xmlNode.Attributes.GetNamedItem(StringTable.Get(54693));
				if (lnkFilepath != null)
				{
					dtn.LinkFilepath = lnkFilepath.Value;
				}
			}
			catch { }

			// Get the image's filepath
			try
			{
				XmlNode ImgFilepath = xmlNode.Attributes.GetNamedItem(StringTable.Get(54437));
				if (ImgFilepath != null)
				{
					dtn.ImageFilepath = ImgFilepath.Value;
				}
			}
			catch { }

			try
			{
				XmlNode backColorNode = xmlNode.Attributes.GetNamedItem(StringTable.Get(54526));
				if (backColorNode != null)
				{
					// Reads three characters at offsets 0, 4 and 8, skipping one separator
					// character between fields; a shorter value throws, and the catch leaves
					// BackColor unchanged.
					int iR = int.Parse(backColorNode.Value.Substring(0, 3));
					int iG = int.Parse(backColorNode.Value.Substring(4, 3));
					int iB = int.Parse(backColorNode.Value.Substring(8, 3));
					dtn.BackColor = Color.FromArgb(iR, iG, iB);
				}
				else
				{
					// A missing attribute means the default white that SaveBranch does not write.
					dtn.BackColor = Color.White;
				}
			}
			catch { }
			
			try
			{
				XmlNode foreColorNode = xmlNode.Attributes.GetNamedItem(StringTable.Get(54545));
				if (foreColorNode != null)
				{
					int iR = int.Parse(foreColorNode.Value.Substring(0, 3));
					int iG = int.Parse(foreColorNode.Value.Substring(4, 3));
					int iB = int.Parse(foreColorNode.Value.Substring(8, 3));
					dtn.ForeColor = Color.FromArgb(iR, iG, iB);
				}
				else
				{
					dtn.ForeColor = Color.Black;
				}
			}
			catch { }

			// Auto revert.
			try
			{
				if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54156)) != null)
				{
					dtn.AutoRevertFilepath = xmlNode.Attributes.GetNamedItem(StringTable.Get(54156)).Value;
				}
			}
			catch { }

			try
			{
				if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54193)) != null)
				{
					// The value is the enum's integer form, as written by SaveBranch.
					dtn.AutoRevertType = (DocumentOrganizer.frmAutoRevertSettings.AutoRevertType)int.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(54193)).Value);
				}
			}
			catch { }

			try
			{
				if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54222)) != null)
				{
					dtn.AutoRevertStep = int.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(54222)).Value);
				}
			}
			catch { }

			try
			{
				if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54251)) != null)
				{
					dtn.AutoRevertDayOfWeek = xmlNode.Attributes.GetNamedItem(StringTable.Get(54251)).Value;
				}
			}
			catch { }
			
			try
			{
				if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54380)) != null)
				{
					dtn.NextAutoRevertDateTimeString = xmlNode.Attributes.GetNamedItem(StringTable.Get(54380)).Value;
					// The stored string is kept as is, and a copy with one string-table substring
					// replaced by another is parsed into the date. A parse failure leaves
					// NextAutoRevertDateTime unset while the string is already assigned.
					dtn.NextAutoRevertDateTime = DocumentOrganizer.frmAutoRevertSettings.DateTimeFromString(dtn.NextAutoRevertDateTimeString.Replace(StringTable.Get(9670), StringTable.Get(12756)));
				}
			}
			catch { }
			
			try
			{
				if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54290)) != null)
				{
					dtn.AutoRevertKeepBackup = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(54290)).Value);
				}
			}
			catch { }
			
			try
			{
				if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54331)) != null)
				{
					dtn.AutoRevertBackupFilename = xmlNode.Attributes.GetNamedItem(StringTable.Get(54331)).Value;
				}
			}
			catch { }

			// Comments filepath.
			try { if (xmlNode.Attributes.GetNamedItem(StringTable.Get(11778)) != null) { dtn.CommentsFilepath = xmlNode.Attributes.GetNamedItem(StringTable.Get(11778)).Value; } } catch { }

			// Set the properties.
			dtn.IsDemo = bIsDemo;
			
			// Set the appropriate properties.
			if (xmlNode.Name == StringTable.Get(18001))
			{
				// Set the filepath.
				dtn.IsDocument = true;
				// Only document elements take over the flags read above; folder, link and image
				// elements get their own reads below.
				dtn.IsWebpage = bIsWebpage;
				dtn.IsPdfDocument = bIsPdf;
				dtn.IsImage = bIsImage;
				dtn.IsGeneric = bIsGeneric;
				dtn.IsDemo = bIsDemo;
				dtn.IsMicrosoftWordDocument = bIsMicrosoftWordDocument;
				dtn.IsEncrypted = bIsEncrypted;
				dtn.IsPlainTxt = bIsPlainText;
				dtn.IsActivityCalendar = bIsActivCalendar;
				dtn.IsNoteCalendar = bIsNoteCalendar;
				// The file attribute is required for documents: this read is not wrapped, so a
				// document element without it throws out of AddNode.
				dtn.Filepath = xmlNode.Attributes.GetNamedItem(StringTable.Get(11734)).Value;
				dtn.IsGeneric = bIsGeneric;
			}
			else if (xmlNode.Name == StringTable.Get(17437))
			{
				dtn.IsFolder = true;
				if (xmlNode.Attributes.GetNamedItem(StringTable.Get(11734)) != null)
				{
					dtn.Filepath = xmlNode.Attributes.GetNamedItem(StringTable.Get(11734)).Value;
				}
				if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54035)) != null)
				{
					// This parse is not wrapped either, so a malformed encrypted value on a folder
					// element throws, while the link and image branches below catch the same
					// failure.
					dtn.IsEncrypted = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(54035)).Value);
				}
			}
			else if (xmlNode.Name == StringTable.Get(53790))
			{
				// Set the filepath.
				dtn.IsFileLink = true;
				// For file links, folder links and images each attribute read has its own try, so
				// one bad value leaves only that property at its default.
				try
				{ if (xmlNode.Attributes.GetNamedItem(StringTable.Get(11734)) != null) { dtn.Filepath = xmlNode.Attributes.GetNamedItem(StringTable.Get(11734)).Value; } }
				catch { }
				try
				{
					if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54035)) != null)
					{
						dtn.IsEncrypted = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(54035)).Value);
					}
				}
				catch { }
				try
				{
					if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54693)) != null)
					{
						dtn.LinkFilepath = xmlNode.Attributes.GetNamedItem(StringTable.Get(54693)).Value;
					}
				}
				catch { }
			}
			else if (xmlNode.Name == StringTable.Get(53826))
			{
				// Set the filepath.
				dtn.IsFolderLink = true;
				try
				{
					if (xmlNode.Attributes.GetNamedItem(StringTable.Get(11734)) != null)
					{
						if (xmlNode.Attributes.GetNamedItem(StringTable.Get(11734)) != null)
						{
							dtn.Filepath = xmlNode.Attributes.GetNamedItem(StringTable.Get(11734)).Value;
						}
					}
				}
				catch { }
				try
				{
					if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54035)) != null)
					{
						dtn.IsEncrypted = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(54035)).Value);
					}
				}
				catch { }
				try
				{
					if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54693)) != null)
					{
						dtn.LinkFilepath = xmlNode.Attributes.GetNamedItem(StringTable.Get(54693)).Value;
					}
				}
				catch { }
			}
			else if (xmlNode.Name == StringTable.Get(53807))
			{
				// Set the filepath.
				dtn.IsImage = true;
				try
				{
					if (xmlNode.Attributes.GetNamedItem(StringTable.Get(11734)) != null)
					{
						if (xmlNode.Attributes.GetNamedItem(StringTable.Get(11734)) != null)
						{
							dtn.Filepath = xmlNode.Attributes.GetNamedItem(StringTable.Get(11734)).Value;
						}
					}
				}
				catch { }
				try
				{
					if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54035)) != null)
					{
						dtn.IsEncrypted = bool.Parse(xmlNode.Attributes.GetNamedItem(StringTable.Get(54035)).Value);
					}
				}
				catch { }
				try
				{
					if (xmlNode.Attributes.GetNamedItem(StringTable.Get(54693)) != null)
					{
						dtn.LinkFilepath = xmlNode.Attributes.GetNamedItem(StringTable.Get(54693)).Value;
					}
				}
				catch { }
			}

			// Set the initial is expanded.
			dtn.InitialIsExpanded = bExpanded;

			// If the parent node is null then add to the root node, otherwise add to the parent node.
			if (parentNode == null)
			{
				// The node joins its parent before any children are added, so each child attaches
				// to a node already in the view.
				int idx = DocumentOrganizer.frmMain.Instance.tvDocuments.Nodes.Add(dtn);
			}
			else
			{
				parentNode.Nodes.Add(dtn);
			}

			// Add the children node.
			for (int iIndex = 0; iIndex < xmlNode.ChildNodes.Count; iIndex++)
			{
				// Only child elements named as one of the five node kinds become tree nodes; the
				// metadata elements and anything else are skipped.
				if (xmlNode.ChildNodes[iIndex].Name == StringTable.Get(18001) || xmlNode.ChildNodes[iIndex].Name == StringTable.Get(17437) || xmlNode.ChildNodes[iIndex].Name == StringTable.Get(53826) || xmlNode.ChildNodes[iIndex].Name == StringTable.Get(53790) || xmlNode.ChildNodes[iIndex].Name == StringTable.Get(53807))
				{
					AddNode(dtn, xmlNode.ChildNodes[iIndex]);
				}
			}
		}

		/// <summary>
		/// Deletes the files of this node and all children nodes.
		/// </summary>
		public static void DeleteDocumentFiles(DocumentOrganizer.DocumentTreeNode dtn)
		{
			// Only a document's own file is deleted; folders, links and images keep their comments
			// files, and the node itself stays in the tree.
			if (dtn.IsDocument)
			{
				// File.Delete does nothing when the file does not exist, but it throws when the
				// folder is missing or the file is in use.
				File.Delete(dtn.FullFilepath);
			}

			for (int iIndex = 0; iIndex < dtn.Nodes.Count; iIndex++)
			{
				// The recursion reaches documents at any depth below the given node, including
				// those under folders.
				DeleteDocumentFiles((DocumentOrganizer.DocumentTreeNode)dtn.Nodes[iIndex]);
			}
		}
	}
}
