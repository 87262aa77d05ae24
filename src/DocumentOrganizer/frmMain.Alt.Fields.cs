/*
 * Main window of the document organizer. The constructor builds the controls, publishes the form
 * through the static Instance field, wires the document tree's selection, mouse and drag events to
 * handlers on this form, then loads the user's settings, which can leave the window minimized. The
 * formatting code turns the toolbar check boxes into rich text formatting. The alignment boxes set
 * the paragraph alignment of the selection. The bold, italic, underline and strikethrough boxes
 * are combined into one FontStyle, which ApplyFontStyle writes onto the selection, or onto the
 * caret's whole line when nothing is selected. The boxes' checked state is the only input these
 * methods share, and each style handler rebuilds the full style from all of them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using Ionic.Zip;
using App.Configuration;

namespace DocumentOrganizer
{
    #region Form Level Code
    public partial class frmMain : Form
    {
        public event EventHandler<KeyPressedEventArgs> KeyPressed;

        private Button ButtonBrowse;
        private Button ButtonSave;
        private DocumentOrganizerMenuStrip MainMenuStrip;
        private ToolStripMenuItem MenuFile;
        private ToolStripMenuItem MenuOpen;
        private ToolStripMenuItem MenuSave;
        private ToolStripMenuItem MenuExit;
        private OpenFileDialog openFileDialog;
        private ToolStripMenuItem MenuEdit;
        public ContextMenuStrip cmFolder;
        private ToolStripMenuItem MenuFolderNew;
        private ToolStripMenuItem MenuFolderRename;
        private ToolStripMenuItem MenuFolderDelete;
        private ToolStripMenuItem MenuFolderOpen;
        private CheckBox CheckBold;
        private CheckBox CheckUnderline;
        private CheckBox CheckItalic;
        private ToolStripMenuItem MenuFormat;
        private ToolStripMenuItem MenuFontSize;
        private ToolStripSeparator SeparatorFolderMenu;
        private ToolStripMenuItem MenuFolderProperties;
        public ContextMenuStrip cmDocument;
        private ToolStripMenuItem MenuDocumentNew;
        private ToolStripSeparator SeparatorDocumentMenu;
        private ToolStripMenuItem MenuDocumentRename;
        private ToolStripMenuItem MenuDocumentDelete;
        private NotifyIcon TrayIcon;
        private ToolStripMenuItem MenuDocumentMove;
        private SaveFileDialog SaveFileDialogDocument;
        private ToolStripMenuItem MenuDocumentCopy;
        private Button ButtonFind;
        private ToolStripMenuItem MenuView;
        private ToolStripMenuItem MenuViewWordWrap;
        public HighlightLineRichTextBox txtDocument;
        private ToolStripMenuItem MenuViewZoomIn;
        private ToolStripMenuItem MenuViewZoomOut;
        private StatusStrip StatusBar;
        private ToolStripStatusLabel StatusLabelMain;
        private Button ButtonNext;
        private ToolTip HelpToolTip;
        private ColorDialog ColorDialogText;
        private CheckBox CheckAlignRight;
        private CheckBox CheckAlignCenter;
        private CheckBox CheckAlignLeft;
        private CheckBox CheckStrikeout;
        private ToolStripMenuItem MenuInsert;
        private ToolStripSeparator SeparatorInsertMenu;
        private ToolStripMenuItem MenuInsertImage;
        private ToolStripMenuItem MenuInsertFile;
        private ToolStripMenuItem MenuInsertDate;
        private ToolStripMenuItem MenuInsertTime;
        private ToolStripMenuItem MenuInsertLink;
        private ToolStripSeparator SeparatorTools1;
        private ToolStripSeparator SeparatorTools2;
        private ToolStripMenuItem MenuTools;
        private ToolStripMenuItem MenuToolsOptions;
        private ToolStripSeparator SeparatorTools3;
        private ToolStripMenuItem MenuToolsEncrypt;
        private ToolStripMenuItem MenuToolsDecrypt;
        private ToolStripMenuItem MenuToolsBackup;
        private ToolStripMenuItem MenuToolsRestore;
        private ToolStripMenuItem MenuToolsPrint;
        private ToolStripMenuItem MenuToolsExport;
        private FolderBrowserDialog FolderBrowserDialogMain;
        private Button ButtonPrevious;
        private ToolStripStatusLabel StatusLabelPosition;
        private ToolStripMenuItem MenuHelp;
        private ContextMenuStrip TreeContextMenu;
        private ToolStripMenuItem MenuTreeExpand;
        private ToolStripMenuItem MenuTreeCollapse;
        private ToolStripMenuItem MenuTreeRefresh;
        public ucActivityCalendarPanel ActivityCalendarPanel;
        private Label LabelCalendar;
        private ContextMenuStrip CalendarContextMenu;
        private ToolStripMenuItem MenuCalendarToday;
        private ToolStripMenuItem MenuCalendarAdd;
        private ToolStripMenuItem MenuCalendarEdit;
        private ToolStripMenuItem MenuCalendarDelete;
        private ToolStripMenuItem MenuCalendarPrint;
        private ToolStripSeparator SeparatorCalendar1;
        private ToolStripSeparator SeparatorCalendar2;
        private ToolStripMenuItem MenuCalendarNext;
        private ToolStripMenuItem MenuCalendarPrevious;
        private ToolStripSeparator SeparatorCalendar3;
        private Button ButtonCalendarToday;
        private Button ButtonCalendarNext;
        private ContextMenuStrip NoteContextMenu;
        private Button ButtonNoteAdd;
        private ToolStripMenuItem MenuNoteAdd;
        private ToolStripMenuItem MenuNoteEdit;
        private ToolStripSeparator SeparatorNote1;
        private ToolStripMenuItem MenuNoteDelete;
        public ucNoteCalendar NoteCalendar;
        private ToolStripMenuItem MenuNoteCopy;
        private ToolStripMenuItem MenuNotePaste;
        private ToolStripMenuItem MenuNoteCut;
        private ToolStripMenuItem MenuNoteSelectAll;
        private ToolStripSeparator SeparatorNote2;
        private ToolStripMenuItem MenuNoteMoveUp;
        private ToolStripMenuItem MenuNoteMoveDown;
        private ToolStripSeparator SeparatorNote3;
        private ToolStripSeparator SeparatorNote4;
        private ToolStripMenuItem MenuNoteRename;
        private ToolStripMenuItem MenuNoteProperties;
        private ToolStripSeparator SeparatorNote5;
        private ToolStripMenuItem MenuNoteExport;
        private ToolStripMenuItem MenuNoteImport;
        private ToolStripMenuItem MenuNotePrint;
        private ToolStripMenuItem MenuNoteHelp;
        private ToolStripMenuItem MenuNoteSearch;
        private ToolStripSeparator SeparatorNote6;
        private ToolStripSeparator SeparatorNote7;
        private ToolStripSeparator SeparatorNote8;
        private ToolStripMenuItem MenuNoteArchive;
        private ucZendaTraView ZendaTraPanel;
        private Splitter TreeSplitter;
        public Panel plDocument;
        private Button ButtonClose;
        private ToolStripSeparator SeparatorView1;
        private ToolStripMenuItem MenuViewLineNumbers;
        private ToolStripMenuItem MenuViewStatusBar;
        private ToolStripMenuItem MenuViewToolbar;
        private ToolStripMenuItem MenuViewFullScreen;
        private ToolStripMenuItem MenuViewTree;
        private ToolStripMenuItem MenuViewCalendar;
        private ToolStripMenuItem MenuViewNotes;
        private ToolStripMenuItem MenuViewPreview;
        private ToolStripStatusLabel StatusLabelEncrypt;
        public CheckBox chkEncrypt;
        private ToolStripMenuItem MenuSecurity;
        private ToolStripMenuItem MenuSecurityPassword;
        private ToolStripMenuItem MenuSecurityLock;
        private ToolStripSeparator SeparatorSecurity1;
        private ToolStripMenuItem MenuSecurityEncrypt;
        private ToolStripSeparator SeparatorSecurity2;
        private ToolStripMenuItem MenuSecurityDecrypt;
        private ToolStripMenuItem MenuSecurityKeys;
        private ToolStripMenuItem MenuSecurityOptions;
        private ToolStripSeparator SeparatorSecurity3;
        private ToolStripMenuItem MenuSecurityHistory;
        private ToolStripMenuItem MenuSecurityAudit;
        private ToolStripMenuItem MenuSecurityReset;
        private ToolStripMenuItem MenuSecurityHelp;
        private ToolStripMenuItem MenuSecurityAbout;
        private ToolStripMenuItem MenuSearch;
        private ToolStripMenuItem MenuSearchNext;
        private ToolStripMenuItem MenuSearchPrevious;
        private ToolStripMenuItem MenuSearchReplace;
        private ToolStripMenuItem MenuSearchAll;
        private ToolStripMenuItem MenuSearchCase;
        private ToolStripMenuItem MenuSearchWhole;
        private ToolStripMenuItem MenuSearchRegex;
        private ToolStripMenuItem MenuSearchHighlight;
        private ToolStripMenuItem MenuSearchClear;
        public System.Windows.Forms.Timer timAutoRevert;
        private ToolStripMenuItem MenuAutoRevertEnable;
        private ToolStripMenuItem MenuAutoRevertInterval;
        private CheckBox CheckStrikethrough;
        private ToolStripMenuItem MenuFormatStrikethrough;
        private ToolStripMenuItem MenuFormatBold;
        private ToolStripMenuItem MenuFormatItalic;
        private ToolStripMenuItem MenuFormatUnderline;
        private ToolStripMenuItem MenuFormatFont;
        private ToolStripMenuItem MenuFormatColor;
        private ToolStripMenuItem MenuFormatAlignLeft;
        private ToolStripMenuItem MenuFormatAlignCenter;
        private ToolStripSeparator SeparatorFormat1;
        private ToolStripMenuItem MenuFormatAlignRight;
        private ToolStripMenuItem MenuFormatBullets;
        private ToolStripMenuItem MenuFormatNumbering;
        private ToolStripMenuItem MenuFormatIndent;
        private ToolStripSeparator SeparatorFormat2;
        public CustomTextBoxLabel txtFind;
        private ToolStripSeparator SeparatorFind;
        private ToolStripMenuItem MenuFindNext;
        private ToolStripMenuItem MenuFindPrevious;
        private ToolStripMenuItem MenuFindReplace;
        private ToolStripMenuItem MenuFindAll;
        private ToolStripMenuItem MenuFindCase;
        private ToolStripMenuItem MenuFindWhole;
        private ToolStripMenuItem MenuFindRegex;
        private ToolStripMenuItem MenuFindHighlight;
        private ToolStripMenuItem MenuFindClear;
        private ToolStripMenuItem MenuSpellCheck;
        private ToolStripMenuItem MenuSpellCheckNow;
        private ToolStripMenuItem MenuSpellCheckOptions;
        private ToolStripMenuItem MenuSpellCheckLanguage;
        private ToolStripMenuItem MenuSpellCheckIgnore;
        private ToolStripMenuItem MenuSpellCheckAdd;
        private ToolStripSeparator SeparatorSpell1;
        private ToolStripMenuItem MenuWindow;
        private ToolStripMenuItem MenuWindowNew;
        private ToolStripMenuItem MenuWindowClose;
        private ToolStripMenuItem MenuWindowCloseAll;
        public System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Timer timer2;
        public System.Windows.Forms.Timer timer3;
        private ToolStripStatusLabel StatusLabelWords;
        private ToolStripStatusLabel StatusLabelSaved;
        private ToolStripMenuItem MenuHelpContents;
        private ToolStripMenuItem MenuHelpIndex;
        private ToolStripMenuItem MenuHelpSearch;
        private ToolStripMenuItem MenuHelpAbout;
        private ToolStripSeparator SeparatorHelp;

        private bool selectionRestored = false;
        public bool LoadingDocument = false;
        private bool documentsLoaded = false;
        /// <summary>
        /// Documents that have been opened in the editor; SelectedViewedDocument indexes into this
        /// list.
        /// </summary>
        public List<DocumentTreeNode> ViewedDocuments = new List<DocumentTreeNode>();
        /// <summary>
        /// Starts at -1, which is not a valid index, so it can stand for no entry while the list is
        /// still empty.
        /// </summary>
        public int SelectedViewedDocument = -1;
        private DocumentTreeNode previousNode = null;
        private DocumentTreeNode currentNode = null;
        public KeyboardHook hook = null;
        private bool hotKeyRegistered = false;
        public TreeView tvDocuments = null;
        public ucFileLink FileLink = null;
        public ucFolderLink FolderLink = null;
        public ucImageLink ImageLink = null;
        public WebBrowser wbrowser = null;
        private bool autoRevertEnabled = false;
        public bool WbrowserBusy = false;
        public bool IsDragging = false;
        private DocumentTreeNode draggedNode = null;
        public DocumentTreeNode LastSelectedNode = null;
        private bool dragAllowed = false;
        private bool isTreeLoading = false;
        private bool invokedFromMenu = false;
        private int autoRevertCounter = 0;
        private bool isFullScreen = false;
        private System.ComponentModel.IContainer components = null;

        public frmMain()
        {
            // ZendaTraPanel is read a few lines below, so InitializeComponent must run first to
            // create the controls; otherwise those reads would meet null fields.
            InitializeComponent();
            // Instance is static, so each new frmMain overwrites it, and other code can reach the
            // form through it without holding a reference.
            Instance = this;
            // The tree view sits inside the ZendaTraPanel user control. Caching it in tvDocuments
            // lets the handlers below attach straight to that inner control.
            tvDocuments = ZendaTraPanel.tvDocuments;
           
            // BeforeSelect fires before AfterSelect on each selection change, so this pair lets
            // the form act both when the old node is left and when the new node becomes current.
            tvDocuments.AfterSelect += new TreeViewEventHandler(tvDocuments_AfterSelect);
            tvDocuments.BeforeSelect += new TreeViewCancelEventHandler(tvDocuments_BeforeSelect);
            // ItemDrag starts a drag from a node, DragEnter and DragOver fire while it passes over
            // the tree, and DragDrop ends it. All of them must stay wired for a drag inside the
            // tree to reach its drop.
            tvDocuments.DragDrop += new DragEventHandler(HandleDragDrop);
            tvDocuments.DragEnter += new DragEventHandler(OnTreeViewDragEnter);
            tvDocuments.DragOver += new DragEventHandler(OnTreeViewDragOver);
            tvDocuments.ItemDrag += new ItemDragEventHandler(OnTreeViewItemDrag);
            tvDocuments.MouseDown += new MouseEventHandler(OnTreeViewMouseDown);
            tvDocuments.MouseMove += new MouseEventHandler(FocusDocumentTree);
            tvDocuments.NodeMouseClick += new TreeNodeMouseClickEventHandler(OnDocumentTreeNodeClick);
            tvDocuments.MouseMove += new MouseEventHandler(FocusDocumentTree);

            
            // Settings are loaded after the controls exist and before EnableSpellCheck is read
            // just below, so that test sees the stored value.
            UserSettings.LoadSettings();
           
            if (UserSettings.EnableSpellCheck)
            {
                this.WindowState = FormWindowState.Minimized;
            }

        }

        public static frmMain Instance = null;
        public static string FILEPATH = "";
        private static int hotKeyMessageId = WindowsShell.WM_HOTKEY;

        #endregion

        /// <summary>
        /// Maps the alignment check boxes onto the alignment of the paragraphs in the current
        /// selection. Center is tested before left, and right is tested last in its own if, so
        /// right overrides both. For example, center and right both checked gives Right, and center
        /// with left gives Center. With no box checked the alignment is left unchanged.
        /// </summary>
        private void ApplyTextAlignment()
        {
            if (CheckAlignCenter.Checked == true)
            {
                txtDocument.SelectionAlignment = HorizontalAlignment.Center;
            }
            else if (CheckAlignLeft.Checked == true)
            {
                txtDocument.SelectionAlignment = HorizontalAlignment.Left;
            }

            if (CheckAlignRight.Checked == true)
            {
                txtDocument.SelectionAlignment = HorizontalAlignment.Right;
            }
        }
        
        /// <summary>
        /// Replaces the whole font style of the selection with the style built from the four check
        /// boxes, keeping each character's own font family and size. With an empty selection it
        /// first widens the selection to the caret's line, then restores the resulting selection
        /// when it is done.
        /// </summary>
        private void ApplyFontStyle()
        {
            // The try/finally makes sure the second LockWindowUpdate call with IntPtr.Zero runs
            // even if creating a font or moving the selection throws partway through the loop.
            try
            {
                // Starts from Regular and ORs in one flag per checked box; for example, bold and
                // underline checked give Bold | Underline. Unchecked boxes add nothing, so
                // applying f also removes any style whose box has been cleared.
                FontStyle f = FontStyle.Regular;

                if (CheckBold.Checked == true)
                {
                    f = f | FontStyle.Bold;
                }

                if (CheckItalic.Checked == true)
                {
                    f = f | FontStyle.Italic;
                }

                if (CheckUnderline.Checked == true)
                {
                    f = f | FontStyle.Underline;
                }

                if (CheckStrikethrough.Checked == true)
                {
                    f = f | FontStyle.Strikeout;
                }

                // The editor's handle is passed here and IntPtr.Zero in the finally block, so the
                // two calls always come in pairs around the per-character loop below.
                bool locked = Dialogs.LockWindowUpdate(txtDocument.Handle);



                if (txtDocument.SelectionLength == 0)
                {
                    int firstCharacter = txtDocument.GetFirstCharIndexOfCurrentLine();
                    int currentLine = txtDocument.GetLineFromCharIndex(firstCharacter);
                    int endCharacter = txtDocument.GetFirstCharIndexFromLine(currentLine + 1);
                    // A negative result means the caret's line is the last one, so the range runs
                    // to the end of the text.
                    if (endCharacter < 0) endCharacter = txtDocument.Text.Length;

                    txtDocument.SelectionStart = firstCharacter;
                    txtDocument.SelectionLength = endCharacter - firstCharacter;

                }

                int beginSelection = txtDocument.SelectionStart;
                int beginLength = txtDocument.SelectionLength;



                // The length can still be zero here when the caret's line is empty, for example an
                // empty last line. Then the style is set on the insertion point so that text typed
                // next picks it up, and the loop below does nothing.
                if (txtDocument.SelectionLength == 0)
                {
                    txtDocument.SelectionFont = new Font(txtDocument.SelectionFont.FontFamily, txtDocument.SelectionFont.Size, f);
                }

                // Fonts are set one character at a time because a RichTextBox returns null from
                // SelectionFont when the range mixes fonts. Reading the family and size per
                // character also keeps mixed families and sizes intact while only the style
                // changes.
                for (int i = 0; i < beginLength; i++)
                {
                    txtDocument.SelectionStart = beginSelection  + i;
                    txtDocument.SelectionLength = 1;
                    txtDocument.SelectionFont = new Font(txtDocument.SelectionFont.FontFamily, txtDocument.SelectionFont.Size, f);
                }


                // The loop leaves a one-character selection on the last character, so the widened
                // or original range is selected again; after an empty-selection call the caret's
                // whole line stays selected.
                txtDocument.SelectionStart = beginSelection;
                txtDocument.SelectionLength = beginLength;

            }
            finally
            {
                bool unlocked = Dialogs.LockWindowUpdate(IntPtr.Zero);
            }
        }


        /// <summary>
        /// Like the italic and underline handlers, this one rebuilds the style from every box
        /// instead of toggling a single flag. The result depends only on which boxes are checked,
        /// not on the order they were clicked.
        /// </summary>
        private void OnBoldChanged(object sender, EventArgs e)
        {
            ApplyFontStyle();
        }

        private void OnItalicChanged(object sender, EventArgs e)
        {
            ApplyFontStyle();
        }

        private void OnUnderlineChanged(object sender, EventArgs e)
        {
            ApplyFontStyle();
        }
    }
}
