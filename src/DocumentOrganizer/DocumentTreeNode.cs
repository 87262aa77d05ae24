/*
 * Represents one tree entry as a Windows Forms tree node that also carries the entry's file paths,
 * document metadata, editor view state and auto-revert schedule. Each kind property (folder,
 * document, calendar, link, image and so on) stores its flag and, when set to true, also picks the
 * node's icon key and assigns one of the main form's shared context menus. Because of this,
 * frmMain.Instance and its tree view must exist before any kind is set to true. The path
 * properties turn stored relative paths into absolute ones by briefly changing the process-wide
 * current directory to the data folder and restoring it in a finally block.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;
using System.IO;
using System.Drawing;
using System.Security.Cryptography;
using App.Configuration;

namespace DocumentOrganizer
{
    public class DocumentTreeNode : TreeNode
    {
        /// <summary>
        /// May hold a path relative to the data folder, a path with an AppData or Doc marker, or,
        /// for web pages and PDFs, a URL; callers read the resolved form through FullFilepath.
        /// </summary>
        public string Filepath = "";
        public string LinkFilepath = "";
        public string ZipBackupFilename = "";
        public string Author = "";
        public string DocTitle = "";
        public string Subject = "";
        public string Keywords = "";
        public string Comments = "";
        /// <summary>
        /// The kind flags are private so that they change only through their setters, which keep
        /// the icon and context menu in line with the flag.
        /// </summary>
        bool _IsImage = false;
        public string CommentsFilepath = "";
        public string ImageFilepath = "";
        /// <summary>
        /// IsDirty, Rtf, Encoding, ScrollPoint and SelectionStart hold per-node editor state. Rtf
        /// starts null, unlike the string fields around it, which start empty.
        /// </summary>
        public bool IsDirty = false;
        public string Rtf = null;
        public string Title = "";
        public System.Text.Encoding Encoding = null;
        public System.Drawing.Point ScrollPoint = System.Drawing.Point.Empty;
        public int SelectionStart = 0;
        bool _IsWebpage = false;
        bool _IsPdfDocument = false;
        bool _IsFileLink = false;
        bool _IsFolderLink = false;
        bool _IsGeneric = false;
        /// <summary>
        /// These public flags can be set directly and, unlike the kind properties, never change the
        /// icon or menu.
        /// </summary>
        public bool IsDemo = false;
        public bool IsMicrosoftWordDocument = false;
        public bool IsEncrypted = false;
        public bool IsPlainTxt = false;
        /// <summary>
        /// Written by the IsSubDocument setter, but the getter ignores it and works from the parent
        /// node instead.
        /// </summary>
        public bool _IsSubDocument = false;
        public bool LoadedSuccessfully = false;
        bool _IsFolder = false;
        bool _IsDocument = false;
        bool _IsActivityCalendar = false;
        bool _IsNoteCalendar = false;
        public bool InitialIsExpanded = true;
        public string AutoRevertFilepath = "";
        public string AutoRevertBackupFilename = "";
        public bool AutoRevertKeepBackup = false;
        /// <summary>
        /// Set to the node's construction time, so a new node's next auto-revert time is already
        /// due until a schedule is assigned.
        /// </summary>
        public DateTime NextAutoRevertDateTime = DateTime.Now;
        public string NextAutoRevertDateTimeString = "";
        public int AutoRevertStep = 1;
        public frmAutoRevertSettings.AutoRevertType AutoRevertType = frmAutoRevertSettings.AutoRevertType.None;
        public string AutoRevertDayOfWeek = "";

        // move back after find
        public int MoveBackLine = -1;
        public int MoveBackColumn = 0;
        /// <summary>
        /// Start positions pair with the move-back positions above. Both line fields begin at -1,
        /// while the columns begin at 0.
        /// </summary>
        public int MoveStartLine = -1;
        public int MoveStartColumn = 0;
        public System.Drawing.Point MoveBackScrollPoint = System.Drawing.Point.Empty;
        public System.Drawing.Point MoveStartScrollPoint = System.Drawing.Point.Empty;

        public DocumentTreeNode()
        {
            this.BackColor = Color.White;
        }

        public bool IsImage
        {
            get { return _IsImage; }
            set
            {
                _IsImage = value;
                // Setting false only clears the flag. The icon and menu from an earlier true
                // assignment stay as they were.
                if (_IsImage == true)
                {
                    this.ImageKey = "Picture.png";
                    this.SelectedImageKey = "Picture.png";

                    // Reads the menu from the main form's singleton, so this fails if the form has
                    // not been created yet.
                    this.ContextMenuStrip = frmMain.Instance.cmDocument;
                }
            }
        }

        public string FullFilepath
        {
            // return an absolute path
            get
            {
                if (Filepath == String.Empty)
                {
                    return "";
                }

                // URLs pass through unchanged only for web pages and PDFs. Any other kind with
                // such a value goes on to path resolution.
                if (IsWebpage == true || IsPdfDocument == true)
                {
                    if (Filepath.ToLower().StartsWith(Globals.WEBPAGE_PROTOCOL) == true ||
                        Filepath.ToLower().StartsWith(Globals.WEBPAGE_SECURE_PROTOCOL) == true)
                    {
                        return Filepath;
                    }
                }

                // Rewrites Filepath itself, not a copy, so later reads see the expanded value. For
                // example, "\AppData\x.rtf" becomes the common application data folder, then a
                // separator, then "\x.rtf".
                if (Filepath.IndexOf(System.IO.Path.DirectorySeparatorChar + "AppData") >= 0)
                {
                    Filepath = Filepath.Replace(System.IO.Path.DirectorySeparatorChar + "AppData",
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                        + System.IO.Path.DirectorySeparatorChar);
                }
                // This is a plain substring match, so a segment such as "\Documents" also matches
                // and has its "\Doc" prefix replaced by the user's documents folder.
                if (Filepath.IndexOf(System.IO.Path.DirectorySeparatorChar + "Doc") >= 0)
                {
                    Filepath = Filepath.Replace(System.IO.Path.DirectorySeparatorChar + "Doc",
                        Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                        + System.IO.Path.DirectorySeparatorChar);
                }
                // GetFullPath resolves a relative path against the current directory. The process
                // directory is therefore switched to the data folder for this single call, which
                // affects every thread while it lasts.
                string oldCurDir = Environment.CurrentDirectory;
                try
                {
                    Environment.CurrentDirectory = UserSettings.DataFolder;
                    return System.IO.Path.GetFullPath(Filepath);
                }
                finally
                {
                    // Runs even when GetFullPath throws on an invalid path, so the caller's
                    // current directory is always put back.
                    Environment.CurrentDirectory = oldCurDir;
                }
            }
        }

        public string CommentsFullFilepath
        {
            // return an absolute path
            get
            {
                if (CommentsFilepath == String.Empty)
                {
                    return "";
                }

                // Resolves the same way as FullFilepath but with no URL or marker handling.
                string oldCurDir = Environment.CurrentDirectory;
                try
                {
                    Environment.CurrentDirectory = UserSettings.DataFolder;
                    return System.IO.Path.GetFullPath(CommentsFilepath);
                }
                finally
                {
                    Environment.CurrentDirectory = oldCurDir;
                }
            }
        }

        public string ImageFullFilepath
        {
            // return an absolute path
            get
            {
                if (ImageFilepath == String.Empty)
                {
                    return "";
                }

                string oldCurDir = Environment.CurrentDirectory;
                try
                {
                    Environment.CurrentDirectory = UserSettings.DataFolder;
                    return System.IO.Path.GetFullPath(ImageFilepath);
                }
                finally
                {
                    Environment.CurrentDirectory = oldCurDir;
                }
            }
        }

        public bool IsWebpage
        {
            get { return _IsWebpage; }
            set
            {
                _IsWebpage = value;
                if (_IsWebpage == true)
                {
                    this.ImageKey = "Webpage.png";
                    this.SelectedImageKey = "Webpage.png";

                    this.ContextMenuStrip = frmMain.Instance.cmDocument;
                }
            }
        }

        public bool IsPdfDocument
        {
            get { return _IsPdfDocument; }
            set
            {
                _IsPdfDocument = value;
                if (_IsPdfDocument == true)
                {
                    this.ImageKey = "Webpage.png";
                    this.SelectedImageKey = "Webpage.png";

                    this.ContextMenuStrip = frmMain.Instance.cmDocument;
                }
            }
        }

        public bool IsFileLink
        {
            get { return _IsFileLink; }
            set
            {
                _IsFileLink = value;
                if (_IsFileLink == true)
                {
                    this.ImageKey = "FileLink.png";
                    this.SelectedImageKey = "FileLink.png";

                    this.ContextMenuStrip = frmMain.Instance.cmDocument;
                }
            }
        }

        public bool IsFolderLink
        {
            get { return _IsFolderLink; }
            set
            {
                _IsFolderLink = value;
                if (_IsFolderLink == true)
                {
                    this.ImageKey = "FolderLink.png";
                    this.SelectedImageKey = "FolderLink.png";

                    this.ContextMenuStrip = frmMain.Instance.cmFolder;
                }
            }
        }

        public bool IsGeneric
        {
            get { return _IsGeneric; }
            set
            {
                _IsGeneric = value;
                if (_IsGeneric == true)
                {
                    // Reads FullFilepath, so Filepath must already be set before IsGeneric is set
                    // to true.
                    string extension = System.IO.Path.GetExtension(FullFilepath);

                    // use the document's extension as the key for an icon to use as an
                    // img, so to increase speed we will first check to see if the
                    // image already exists in the imagelist 
                    string s = "GENERIC_" + extension;
                    if (frmMain.Instance.tvDocuments.ImageList.Images.ContainsKey(s) == false)
                    {
                        // The icon is taken from this node's file, and later files with the same
                        // extension reuse it. ExtractAssociatedIcon throws if the file does not
                        // exist.
                        frmMain.Instance.tvDocuments.ImageList.Images.Add(s,
                            Icon.ExtractAssociatedIcon(FullFilepath));
                    }

                    this.ImageKey = s;
                    this.SelectedImageKey = s;

                    this.ContextMenuStrip = frmMain.Instance.cmDocument;
                }
            }
        }

        public bool IsSubDocument
        {
            get
            {
                // Throws InvalidCastException if the parent is a plain TreeNode. A root node
                // counts as not a sub-document.
                DocumentTreeNode parentNode = (DocumentTreeNode)this.Parent;
                if (parentNode == null) return false;
                // Any child of a non-folder counts as a sub-document, whatever its own flags say.
                return !(parentNode.IsFolder);
            }
            set
            {
                _IsSubDocument = value;
                if (_IsSubDocument == true)
                {
                    // Marks the node as a document too, so IsDocument and IsEditableDocument treat
                    // sub-documents as documents.
                    _IsDocument = value;
                    _IsFolder = false;
                    this.ImageKey = "Sub-document.png";
                    this.SelectedImageKey = "Sub-document.png";

                    this.ContextMenuStrip = frmMain.Instance.cmDocument;
                }
            }
        }

        public bool IsFolder
        {
            get { return _IsFolder; }
            set
            {
                // Setting false is ignored, so a node leaves the folder state only when another
                // kind setter clears _IsFolder.
                if (value == true)
                {
                    _IsFolder = value;
                    _IsDocument = false;
                    this.ImageKey = "Folder.png";
                    this.SelectedImageKey = "Folder.png";

                    this.ContextMenuStrip = frmMain.Instance.cmFolder;
                }
            }
        }

        public bool IsDocument
        {
            get { return _IsDocument; }
            set
            {
                if (value == true)
                {
                    _IsDocument = value;
                    _IsFolder = false;
                    this.ImageKey = "Document.png";
                    this.SelectedImageKey = "Document.png";

                    this.ContextMenuStrip = frmMain.Instance.cmDocument;
                }
            }
        }

        public bool IsActivityCalendar
        {
            get { return _IsActivityCalendar; }
            set
            {
                _IsActivityCalendar = value;
                if (_IsActivityCalendar == true)
                {
                    // Calendars count as documents stored as plain text, but IsEditableDocument
                    // still excludes them.
                    _IsDocument = true;
                    _IsFolder = false;
                    IsPlainTxt = true;
                    this.ImageKey = "Activity Calendar.png";
                    this.SelectedImageKey = "Activity Calendar.png";

                    this.ContextMenuStrip = frmMain.Instance.cmDocument;
                }
            }
        }

        public bool IsNoteCalendar
        {
            get { return _IsNoteCalendar; }
            set
            {
                _IsNoteCalendar = value;
                if (_IsNoteCalendar == true)
                {
                    _IsDocument = true;
                    _IsFolder = false;
                    IsPlainTxt = true;
                    this.ImageKey = "Calendar.png";
                    this.SelectedImageKey = "Calendar.png";

                    this.ContextMenuStrip = frmMain.Instance.cmDocument;
                }
            }
        }

        public bool IsEditableDocument
        {
            get
            {
                // True only for a document that has none of the special kinds. For example, a web
                // page whose _IsDocument is also true still returns false.
                return (IsDocument == true && IsFolderLink == false
                    && IsFileLink == false && IsGeneric == false && IsFolder == false
                    && IsWebpage == false && IsWebpage == false && IsActivityCalendar == false
                    && IsNoteCalendar == false && IsPdfDocument == false
                    && IsImage == false);
            }
        }

        public string AutoRevertFullFilepath
        {
            // return an absolute path
            get
            {
                if (AutoRevertFilepath == String.Empty)
                {
                    return "";
                }

                // Resolved against the data folder, like the other path properties.
                string oldCurDir = Environment.CurrentDirectory;
                try
                {
                    Environment.CurrentDirectory = UserSettings.DataFolder;
                    return System.IO.Path.GetFullPath(AutoRevertFilepath);
                }
                finally
                {
                    Environment.CurrentDirectory = oldCurDir;
                }
            }
        }
    }
}
