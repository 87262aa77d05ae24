/*
 * A tree node for the document tree that holds one entry's file path, metadata tags and editor
 * state, along with flags for what kind of entry it is. Setting a kind property to true records
 * the kind and picks the node's icon key and its context menu from the main window's instance: the
 * folder menu for folders and folder links, the document menu for all other kinds. The folder,
 * document, sub-document and calendar setters also set or clear the folder and document flags
 * together. FullFilepath turns the stored path into an absolute one. IsEditableDocument combines
 * all the flags.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using App.Resources;

namespace DocumentOrganizer
{
    public partial class DocumentTreeNode : TreeNode
    {
        /// <summary>
        /// May hold a relative path or a placeholder; reading FullFilepath rewrites placeholders in
        /// this field, so afterwards it keeps the expanded form.
        /// </summary>
        public string Filepath = "";
        public string LinkFilepath = "";
        public string ZipBackupFilename = "";
  
	    //Metatags
	    public string Author = "";
        public string DocTitle = "";
	    public string Subject = "";
	    public string Keywords = "";
	    public string Comments = "";
       
	    private bool _IsImage = false;
	    public bool IsDirty = false;  
	    public string Rtf = null;
	    public  string Title = "";
	    public  System.Text.Encoding Encoding = null;
	    public System.Drawing.Point ScrollPoint = Point.Empty;
	    public  int SelectionStart = 0;
        private bool _IsWebpage = false;
        private bool _IsPdfDocument = false;
        private bool _IsFileLink = false;
        private bool _IsFolderLink = false;
        private bool _IsGeneric = false;
        	
        public  bool IsDemo = false;
        public  bool IsMicrosoftWordDocument = false;
        public  bool IsEncrypted = false;
        public  bool IsPlainTxt = false;
        /// <summary>
        /// Written by the IsSubDocument setter; the IsSubDocument getter does not read it.
        /// </summary>
        public  bool _IsSubDocument = false;
        public  bool LoadedSuccessfully = false;
        private bool _IsFolder = false;
        private bool _IsDocument = false;
        private bool _IsActivityCalendar = false;
        private bool _IsNoteCalendar = false;
        /// <summary>
        /// Starts true, so a node counts as expanded unless something sets it otherwise.
        /// </summary>
        public  bool InitialIsExpanded = true;
        public  DocumentTreeNode()
        {
            this.BackColor = Color.White;
      
        }

        public bool IsImage
        {
            get { return _IsImage; }
            set 
            {
                _IsImage = value;
                if (value)
                {
                    ImageKey = "image";
                    SelectedImageKey = "image";

                    // Every kind setter reads frmMain.Instance, so the main window must exist
                    // before any kind is set to true.
                    ContextMenuStrip = frmMain.Instance.cmDocument;
              
                }
            }
        }
        public string FullFilepath
        {
            get
            {
                if (Filepath == string.Empty)
                {
                    return "";
                }
                else
                {
                    // Only webpages and PDFs may keep a web address; for any other kind, a URL
                    // goes on to the placeholder and path steps below.
                    if (IsWebpage || IsPdfDocument)
                    {
                        if (Filepath.ToLower().StartsWith("http://") || Filepath.ToLower().StartsWith("https://"))
                        {
                            return Filepath;
                        }
                    }

                    if (Filepath.IndexOf(@"%App.Documents%") >= 0)
                    {
                        Filepath = Filepath.Replace(@"%App.Documents%", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\");
                    }
                    if (Filepath.IndexOf(@"%User.Documents%") >= 0)
                    {
                        Filepath = Filepath.Replace(@"%User.Documents%", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\");
                    }
                  
                    // Path.GetFullPath resolves relative paths against the process-wide current
                    // directory, so the directory is switched to the data folder and put back in
                    // finally, even if GetFullPath throws.
                    string CurrentDir = Environment.CurrentDirectory;
                    try
                    {
                        Environment.CurrentDirectory = App.Configuration.UserSettings.DataFolder;
                        return System.IO.Path.GetFullPath(Filepath);
                    }
                    finally
                    {
                        Environment.CurrentDirectory = CurrentDir;
                    }
                }
            }
        }

        public bool IsWebpage
        {
            get { return _IsWebpage; }
            set {
                _IsWebpage = value;
                if (value)
                {
                    ImageKey = "internet";
                    SelectedImageKey = "internet";

                    ContextMenuStrip = frmMain.Instance.cmDocument;
                  
                }
            }
        }
        public bool IsPdfDocument
        {
            get { return _IsPdfDocument; }
            set
            {
                _IsPdfDocument = value;
                if (value)
                {
                    ImageKey = "pdf";
                    SelectedImageKey = "pdf";


                    ContextMenuStrip = frmMain.Instance.cmDocument;

                }
            }
        }
        public bool IsFileLink
        {
            get { return _IsFileLink; }
            set
            {
                _IsFileLink = value;
                if (value)
                {
                    ImageKey = "file link";
                    SelectedImageKey = "file link";


                    ContextMenuStrip = frmMain.Instance.cmDocument;

                }
            }
        }
        public bool IsFolderLink
        {
            get { return _IsFolderLink; }
            set
            {
                _IsFolderLink = value;
                if (value)
                {
                    ImageKey = "folder link";
                    SelectedImageKey = "folder link";


                    ContextMenuStrip = frmMain.Instance.cmFolder;

                }
            }
        }
        public bool IsGeneric
        {
            get { return _IsGeneric; }
            set
            {
                _IsGeneric = value;
                if (value)
                {
                    // Reads FullFilepath, so Filepath must be set before IsGeneric is set to true.
                    string fileExt = Path.GetExtension(FullFilepath);
                    string imgKey = "FileIcon" + fileExt;
                   
                    // Icons are cached in the tree's shared image list under one key per
                    // extension. The first file seen with a given extension supplies the icon that
                    // every later file with that extension shows. Icon.ExtractAssociatedIcon
                    // throws if the file does not exist.
                    if (!frmMain.Instance.tvDocuments.ImageList.Images.ContainsKey(imgKey))
                        frmMain.Instance.tvDocuments.ImageList.Images.Add(imgKey, Icon.ExtractAssociatedIcon(FullFilepath));
                    ImageKey = imgKey;
                    SelectedImageKey = imgKey;


                    ContextMenuStrip = frmMain.Instance.cmDocument;

                }
            }
        }
	    /// <summary>
	    /// The getter derives its answer from the tree: it is false for a node with no parent, and
	    /// true when the parent is not a folder. Casting the parent to DocumentTreeNode throws if
	    /// the parent is a plain TreeNode.
	    /// </summary>
	    public bool IsSubDocument
	    {
		    get
		    {
			    DocumentTreeNode P = (DocumentTreeNode)Parent;
            	
			    if(P == null)
				    return false;
			    else
				    return !P.IsFolder;            	
		    }
		    set
		    {
                // Setting true also makes the node a document rather than a folder, and gives it
                // the document icon.
                _IsSubDocument = value;
                if (value)
                {
                    _IsDocument = value;
                    _IsFolder = false;
                    ImageKey = "document";
                    SelectedImageKey = "document";
                    ContextMenuStrip = frmMain.Instance.cmDocument;
                }


		    }
	    }

        public bool IsFolder
        {
            get { return _IsFolder; }
            // Setting false does nothing at all, so the folder flag cannot be cleared through this
            // setter. The same is true of IsDocument.
            set {
                if (value)
                {
                    _IsFolder = value;
                    _IsDocument = false;
                    ImageKey = "folder";
                    SelectedImageKey = "folder";


                    ContextMenuStrip = frmMain.Instance.cmFolder;

                }
            }
        }
        
        public bool IsDocument
        {
            get { return _IsDocument; }
            set
            {
                if (value)
                {
                    _IsDocument = value;
                    _IsFolder = false;
                    ImageKey = "document";
                    SelectedImageKey = "document";


                    ContextMenuStrip = frmMain.Instance.cmDocument;

                }
            }
        }

        /// <summary>
        /// A calendar also counts as a document and as plain text, because the setter sets the
        /// underlying document flag and IsPlainTxt.
        /// </summary>
        public bool IsActivityCalendar
        {
            get { return _IsActivityCalendar; }
            set {
                _IsActivityCalendar = value;
                if (value)
                {
                    _IsDocument = true;
                    _IsFolder = false;
                    IsPlainTxt = true;

                    ImageKey = "activity calendar";
                    SelectedImageKey = "activity calendar";


                    ContextMenuStrip = frmMain.Instance.cmDocument;

                }
            }
        }
        public bool IsNoteCalendar
        {
            get { return _IsNoteCalendar; }
            set
            {
                // Setting false clears only the calendar flag; the document and plain-text flags
                // stay set, and the icon stays as it was.
                _IsNoteCalendar = value;
                if (value)
                {
                    _IsDocument = true;
                    _IsFolder = false;
                    IsPlainTxt = true;

                    ImageKey = "note calendar";
                    SelectedImageKey = "note calendar";


                    ContextMenuStrip = frmMain.Instance.cmDocument;

                }
            }
        }

        /// <summary>
        /// True only for a document of no special kind. An activity calendar has its document flag
        /// set, yet it is excluded here because of the IsActivityCalendar check. A plain document
        /// node returns true.
        /// </summary>
        public bool IsEditableDocument
        {
            get
            {
                return (IsDocument && !IsFolderLink && !IsFileLink && !IsGeneric && 
                    !IsFolder && !IsWebpage && !IsWebpage && !IsActivityCalendar && 
                    !IsNoteCalendar && !IsPdfDocument && !IsImage);
            }
        }
    }
}
