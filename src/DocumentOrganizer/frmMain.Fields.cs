/*
 * Declares the main window's controls and shared state, wires the document tree's selection, mouse
 * and drag-and-drop events, and formats text in txtDocument from the states of checkboxes. The
 * constructor builds the controls, points tvDocuments at the tree inside documentTree, subscribes
 * the tree handlers, loads the application settings and may start minimized. The three font-style
 * handlers all run one routine, which reads four checkboxes into a FontStyle and writes it onto
 * the selection, or onto the caret's whole line when nothing is selected. Alignment is chosen from
 * three other checkboxes and applied to the selected paragraphs in one step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Resources;
using DocumentOrganizer.Editor;

namespace DocumentOrganizer
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnSaveAll;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem ctiHelp;
        private System.Windows.Forms.ToolStripSeparator ctiSep15;
        private System.Windows.Forms.ToolStripMenuItem ctiDocumentTypes;
        private System.Windows.Forms.ToolStripSeparator ctiSep16;
        private System.Windows.Forms.ToolStripMenuItem ctiUninstallQuestionnaire;
        private System.Windows.Forms.ToolStripMenuItem ctiAbout;
        private System.Windows.Forms.ToolStripMenuItem ctiResetProperties;
        private System.Windows.Forms.Button BtnTxtRead;
        private DocumentOrganizerMenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem ctiExit;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderAddDocument;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderRemove1;
        private System.Windows.Forms.OpenFileDialog openDocumentDialog;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderAction1;
        public System.Windows.Forms.ContextMenuStrip cmFolder;
        private System.Windows.Forms.ToolStripMenuItem mnuFormat;
        private System.Windows.Forms.ToolStripMenuItem ctiBold;
        private System.Windows.Forms.ToolStripMenuItem ctiItalic;
        private System.Windows.Forms.ToolStripMenuItem ctiUnderline;
        /// <summary>
        /// Read by ApplySelectionFontStyle, where a checked state adds FontStyle.Bold to the style
        /// it builds.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBold;
        private System.Windows.Forms.CheckBox chkUnderline;
        private System.Windows.Forms.CheckBox chkItalic;
        private System.Windows.Forms.ToolStripMenuItem ctiDocRemove1;
        private System.Windows.Forms.ToolStripMenuItem ctiDocDelete1;
        private System.Windows.Forms.ToolStripSeparator ctiDocumentSep;
        private System.Windows.Forms.ToolStripMenuItem ctiDocumentAction1;
        public System.Windows.Forms.ContextMenuStrip cmDocument;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderDelete1;
        private System.Windows.Forms.ToolStripSeparator ctiFolderSep1;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderAdd1;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderImportText;
        private System.Windows.Forms.NotifyIcon ctiTray;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderAddFile;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem ctiAddNotepad1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem ctiFind;
        /// <summary>
        /// Every formatting routine below reads and changes this box's selection, and it is public,
        /// so other classes can reach it as well.
        /// </summary>
        public HighlightLineRichTextBox txtDocument;
        private System.Windows.Forms.ToolStripMenuItem ctiReplace;
        private System.Windows.Forms.ToolStripMenuItem ctiFont;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel Panel1;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Button btnFontColor;
        private System.Windows.Forms.ToolTip HelpBalloon;
        private System.Windows.Forms.ColorDialog ColorDialog1;
        /// <summary>
        /// These three checkboxes are read only by ApplyParagraphAlignment: chkAlignRight gives
        /// Right, chkAlignCenter gives Center and chkAlignLeft gives Left.
        /// </summary>
        private System.Windows.Forms.CheckBox chkAlignRight;
        private System.Windows.Forms.CheckBox chkAlignCenter;
        private System.Windows.Forms.CheckBox chkAlignLeft;
        private System.Windows.Forms.CheckBox chkBullets;
        private System.Windows.Forms.ToolStripMenuItem ctiUndo;
        private System.Windows.Forms.ToolStripSeparator ctiSep7;
        private System.Windows.Forms.ToolStripMenuItem ctiCut;
        private System.Windows.Forms.ToolStripMenuItem ctiCopy;
        private System.Windows.Forms.ToolStripMenuItem ctiPaste;
        private System.Windows.Forms.ToolStripMenuItem ctiDelete;
        private System.Windows.Forms.ToolStripMenuItem ctiSelectAll;
        private System.Windows.Forms.ToolStripSeparator ctiSep9;
        private System.Windows.Forms.ToolStripSeparator ctiSep6;
        private System.Windows.Forms.ToolStripMenuItem ctiPrint;
        private System.Windows.Forms.ToolStripMenuItem ctiPrint1;
        private System.Windows.Forms.ToolStripSeparator ctiSep1;
        private System.Windows.Forms.ToolStripMenuItem ctiDocSave;
        private System.Windows.Forms.ToolStripMenuItem ctiSaveAll;
        private System.Windows.Forms.ToolStripMenuItem ctiEMail;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderWeb;
        private System.Windows.Forms.ToolStripMenuItem ctiDownloadHTML1;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderAction2;
        private System.Windows.Forms.FolderBrowserDialog openFolderDialog;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderPasteActivity;
        private System.Windows.Forms.ContextMenuStrip cmTray;
        private System.Windows.Forms.ToolStripMenuItem ctiTrayAlarm;
        private System.Windows.Forms.ToolStripMenuItem ctiTrayCalculator;
        private System.Windows.Forms.ToolStripMenuItem ctiTrayExit;
        public ucActivityCalendarPanel ActivityCalendarPanel;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ContextMenuStrip cmText;
        private System.Windows.Forms.ToolStripMenuItem ctiTextCopy;
        private System.Windows.Forms.ToolStripMenuItem ctiTextPaste;
        private System.Windows.Forms.ToolStripMenuItem ctiTextCut;
        private System.Windows.Forms.ToolStripMenuItem ctiTextDelete;
        private System.Windows.Forms.ToolStripMenuItem ctiTextFont;
        private System.Windows.Forms.ToolStripSeparator ctiTextSep1;
        private System.Windows.Forms.ToolStripSeparator ctiTextSep2;
        private System.Windows.Forms.ToolStripMenuItem ctiInsertSubDocument;
        private System.Windows.Forms.ToolStripMenuItem ctiNewSubDocument;
        private System.Windows.Forms.ToolStripSeparator ctiSubDocumentSep;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnForward;
        private System.Windows.Forms.ContextMenuStrip viewedDocumentsMenu;
        private System.Windows.Forms.Button btnToggleTree;
        private System.Windows.Forms.ToolStripMenuItem ctiAppendSubDocument;
        private System.Windows.Forms.ToolStripMenuItem ctiNewAppendedDocument;
        private System.Windows.Forms.ToolStripSeparator ctiAppendedDocumentSep;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderPasteNote;
        public ucNoteCalendar NoteCalendar;
        private System.Windows.Forms.ToolStripMenuItem ctiFileAction1;
        private System.Windows.Forms.ToolStripMenuItem ctiFileAction2;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderRemove;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderDelete;
        private System.Windows.Forms.ToolStripSeparator ctiSep5;
        private System.Windows.Forms.ToolStripMenuItem ctiDocRemove;
        private System.Windows.Forms.ToolStripMenuItem ctiDocDelete;
        private System.Windows.Forms.ToolStripSeparator ctiSep2;
        private System.Windows.Forms.ToolStripSeparator ctiSep10;
        private System.Windows.Forms.ToolStripMenuItem ctiBack;
        private System.Windows.Forms.ToolStripMenuItem ctiForward;
        private System.Windows.Forms.ToolStripSeparator ctiSep11;
        private System.Windows.Forms.ToolStripMenuItem ctiEncrypt;
        private System.Windows.Forms.ToolStripMenuItem ctiColor;
        private System.Windows.Forms.ToolStripMenuItem ctiAlignLeft;
        private System.Windows.Forms.ToolStripMenuItem ctiAlignCenter;
        private System.Windows.Forms.ToolStripMenuItem ctiAlignRight;
        private System.Windows.Forms.ToolStripSeparator ctiSep12;
        private System.Windows.Forms.ToolStripSeparator ctiSep13;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderAddPicture;
        /// <summary>
        /// The constructor takes tvDocuments from this control, so it must already exist when
        /// InitializeComponent returns.
        /// </summary>
        private ucZendaTraView documentTree;
        private System.Windows.Forms.Splitter Splitter1;
        public System.Windows.Forms.Panel plDocument;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.ToolStripSeparator ctiSep8;
        private System.Windows.Forms.ToolStripMenuItem ctiHighlightColor;
        private System.Windows.Forms.ToolStripMenuItem ctiHighlightLine;
        private System.Windows.Forms.ToolStripMenuItem ctiOpenFile1;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderOpenFile;
        private System.Windows.Forms.ToolStripMenuItem ctiOpenFile;
        private System.Windows.Forms.ToolStripMenuItem mnuInsert;
        private System.Windows.Forms.ToolStripMenuItem ctiInsertImages;
        private System.Windows.Forms.ToolStripMenuItem ctiGoTo;
        private System.Windows.Forms.ToolStripStatusLabel StatusBarInfo;
        public System.Windows.Forms.CheckBox chkEncrypt;
        private System.Windows.Forms.ToolStripMenuItem ctiInfo;
        private System.Windows.Forms.ToolStripMenuItem ctiOpenWith1;
        private System.Windows.Forms.ToolStripMenuItem ctiOpenExternally1;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem ctiInfo1;
        private System.Windows.Forms.ToolStripSeparator ctiFolderSep2;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderInfo;
        private System.Windows.Forms.ToolStripMenuItem ctiOpenExternally;
        private System.Windows.Forms.ToolStripMenuItem ctiOpenWith;
        private System.Windows.Forms.ToolStripSeparator ctiSep3;
        private System.Windows.Forms.ToolStripMenuItem ctiAdd;
        private System.Windows.Forms.ToolStripMenuItem ctiAddDocument;
        private System.Windows.Forms.ToolStripMenuItem ctiAddFile;
        private System.Windows.Forms.ToolStripMenuItem ctiAddPicture;
        private System.Windows.Forms.ToolStripMenuItem ctiAddNotepad;
        private System.Windows.Forms.ToolStripMenuItem ctiDownloadHTML;
        private System.Windows.Forms.ToolStripMenuItem ctiImportText;
        private System.Windows.Forms.ToolStripMenuItem ctiLink;
        private System.Windows.Forms.ToolStripMenuItem ctiLink1;
        private System.Windows.Forms.ToolStripMenuItem ctiPasteMedia;
        private System.Windows.Forms.ToolStripMenuItem ctiPasteFromClipboard;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderAdd;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderLink;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderMedia;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderFolderLink;
        public ucCustomPictureBox PicBox;
        public System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Timer timer2;
        public System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.ToolStripMenuItem ctiHighlight;
        private System.Windows.Forms.ToolStripMenuItem ctiDeleteLine;
        /// <summary>
        /// Read by ApplySelectionFontStyle, where a checked state adds FontStyle.Strikeout to the
        /// style it builds.
        /// </summary>
        private System.Windows.Forms.CheckBox chkStrikeout;
        private System.Windows.Forms.ToolStripMenuItem ctiStrikethrough;
        private System.Windows.Forms.ToolStripMenuItem ctiFolderNodeTextColor;
        private System.Windows.Forms.ToolStripMenuItem ctiNodeTextColor1;
        private System.Windows.Forms.ToolStripMenuItem mnuView;
        private System.Windows.Forms.ToolStripMenuItem ctiBackup;
        private System.Windows.Forms.ToolStripMenuItem mnuOptions;
        private System.Windows.Forms.ToolStripMenuItem wordWrapMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ctiAutoBackup;
        private System.Windows.Forms.ToolStripSeparator ctiSep4;
        private System.Windows.Forms.ToolStripMenuItem ctiClearDocuments;
        private System.Windows.Forms.ToolStripMenuItem helpLinksMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ctiReferencedDocuments;
        private System.Windows.Forms.ToolStripMenuItem ctiCalendar;
        private System.Windows.Forms.ToolStripSeparator ctiSep14;
        public CustomTextBoxLabel txtFind;

        private bool selectionRestored = false;

        public bool LoadingDocument = false;

        private bool documentsLoaded = false;

        /// <summary>
        /// Public list that starts out empty; SelectedViewedDocument is kept next to it as an
        /// index.
        /// </summary>
        public System.Collections.Generic.List<DocumentTreeNode> ViewedDocuments = new System.Collections.Generic.List<DocumentTreeNode>();

        /// <summary>
        /// Starts at -1, below every valid index, so while ViewedDocuments is empty it refers to no
        /// entry.
        /// </summary>
        public int SelectedViewedDocument = -1;

        private DocumentTreeNode previousNode = null;
        private DocumentTreeNode currentNode = null;

        public KeyboardHook hook = null;

        private bool hotKeyRegistered = false;

        /// <summary>
        /// Stays null until the constructor copies documentTree.tvDocuments into it, so code that
        /// runs before that assignment must not use it.
        /// </summary>
        public TreeView tvDocuments = null;

        private bool initialized = false;

        public bool WbrowserBusy = false;

        public bool IsDragging = false;
        private DocumentTreeNode dragSourceNode = null;

        public DocumentTreeNode LastSelectedNode = null;

        private bool isAppending = false;

        private int lastCaretPosition = 0;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Static reference set in the constructor, so it always holds the most recently
        /// constructed frmMain, or null before the first one exists.
        /// </summary>
        public static frmMain Instance = null;

        public static string FILEPATH = "";

        private static int hotKeyMessageId = WindowsShell.WM_HOTKEY;
        public event EventHandler<KeyPressedEventArgs> KeyPressed;

        /// <summary>
        /// Order matters here: the controls must be created before the tree can be read, and the
        /// settings must be loaded before the startup flag is checked.
        /// </summary>
        public frmMain()
        {
            // Creates the designer-declared controls; documentTree is used on the next lines, so
            // nothing may move above this call.
            InitializeComponent();


            Instance = this;

            // Every handler below is attached to this inner TreeView, not to documentTree itself,
            // so tree events are heard through this one reference.
            tvDocuments = this.documentTree.tvDocuments;

            // BeforeSelect fires before AfterSelect whenever the selection changes, so
            // tvDocuments_BeforeSelect always runs ahead of tvDocuments_AfterSelect for the same
            // change.
            tvDocuments.AfterSelect += new TreeViewEventHandler(tvDocuments_AfterSelect);
            tvDocuments.BeforeSelect += new TreeViewCancelEventHandler(tvDocuments_BeforeSelect);
            // The four drag handlers together cover one drag: ItemDrag starts it, DragEnter and
            // DragOver run while the pointer moves over the tree, and DragDrop ends it.
            tvDocuments.DragDrop += new DragEventHandler(OnTreeViewDragDrop);
            tvDocuments.DragEnter += new DragEventHandler(TreeViewDragEnter);
            tvDocuments.DragOver += new DragEventHandler(TreeViewDragOver);
            tvDocuments.ItemDrag += new ItemDragEventHandler(TreeViewItemDrag);
            tvDocuments.MouseDown += new MouseEventHandler(SelectNodeOnMouseDown);
            tvDocuments.MouseMove += new MouseEventHandler(FocusTreeWhenFindUnfocused);
            tvDocuments.NodeMouseClick += new TreeNodeMouseClickEventHandler(OnDocumentNodeClick);
            tvDocuments.MouseMove += new MouseEventHandler(FocusTreeWhenFindUnfocused);

            // The settings are loaded here so that EnableSpellCheck holds the stored value
            // when it is read on the next line.
            App.Configuration.UserSettings.LoadSettings();

            if (App.Configuration.UserSettings.EnableSpellCheck)
            {
                // The form is not yet shown, so setting WindowState here makes it appear minimized
                // from the start instead of flashing open and then shrinking.
                this.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// Ignores sender and arguments and forwards to ApplySelectionFontStyle, so every event
        /// wired to it gives the same result.
        /// </summary>
        private void HandleFontStyleClick(object sender, EventArgs e)
        {
            ApplySelectionFontStyle();
        }

        /// <summary>
        /// Same forwarding as HandleFontStyleClick; the style is always rebuilt from the checkbox
        /// states, whatever event triggered it.
        /// </summary>
        private void HandleFontStyleChange(object sender, EventArgs e)
        {
            ApplySelectionFontStyle();
        }

        /// <summary>
        /// Third forwarding handler; all three run the same method with no parameters.
        /// </summary>
        private void HandleFontStyleRequest(object sender, EventArgs e)
        {
            ApplySelectionFontStyle();
        }

        /// <summary>
        /// Rebuilds the full style from the checkboxes and writes it over the old one, so
        /// formatting is replaced rather than toggled: with only chkItalic checked, bold text
        /// in the selection loses its bold. When nothing is selected, the current line is selected
        /// first. The selection is left as the range that was formatted, so an empty selection ends
        /// up covering the current line afterwards.
        /// </summary>
        private void ApplySelectionFontStyle()
        {
            try
            {
                // Starts from Regular, which has no flags, and each checked box ORs in one flag;
                // with chkBold and chkUnderline checked the result is Bold |
                // Underline.
                System.Drawing.FontStyle style = FontStyle.Regular;

                if (chkBold.Checked == true)
                {
                    style = style | FontStyle.Bold;
                }

                if (chkItalic.Checked == true)
                {
                    style = style | FontStyle.Italic;
                }

                if (chkUnderline.Checked == true)
                {
                    style = style | FontStyle.Underline;
                }

                if (chkStrikeout.Checked == true)
                {
                    style = style | FontStyle.Strikeout;
                }

                // Called with the box's handle here and with IntPtr.Zero in the finally block, so
                // the release call runs even if formatting throws partway through.
                FileHelper.LockWindowUpdate(txtDocument.Handle);

                // With no selection, the range grows to the caret's whole line, including its line
                // break when a next line exists.
                if (txtDocument.SelectionLength == 0)
                {
                    int firstLineNumberStartChar = txtDocument.GetFirstCharIndexOfCurrentLine();
                    int lineNumber = txtDocument.GetLineFromCharIndex(firstLineNumberStartChar);

                    // For the box's last line there is no next line, so this returns -1 and the
                    // end falls back to the text length. Example with "ab\ncd": a caret in "ab"
                    // gives start 0 and next-line start 3, so the length is 3; a caret in "cd"
                    // gives start 3 and end 5, so the length is 2.
                    int endCharacter = txtDocument.GetFirstCharIndexFromLine(lineNumber + 1);

                    if (endCharacter < 0)
                        endCharacter = txtDocument.Text.Length;

                    txtDocument.SelectionStart = firstLineNumberStartChar;
                    txtDocument.SelectionLength = endCharacter - firstLineNumberStartChar;
                }

                // Saved because the loop below moves the selection one character at a time, and
                // these values are used to restore it at the end.
                int selectionStart = txtDocument.SelectionStart;
                int selectionLength = txtDocument.SelectionLength;

                int selectionEnd = txtDocument.SelectionStart + txtDocument.SelectionLength;

                // Still zero only on an empty line, such as an empty last line, where start and
                // end are equal; setting SelectionFont there sets the style for text typed at the
                // caret.
                if (txtDocument.SelectionLength == 0)
                {
                    txtDocument.SelectionFont = new System.Drawing.Font(txtDocument.SelectionFont.FontFamily, txtDocument.SelectionFont.Size, style);
                }
                else
                {
                    // Setting the font one character at a time keeps each character's own family
                    // and size and changes only its style; a single assignment over the whole
                    // range would give every character the same family and size.
                    for (int x = 0; x < selectionLength; x++)
                    {
                        {
                            // Example: a selection of 3 characters at index 5 is changed as (5,1),
                            // (6,1) and (7,1), each character reading its own current font before
                            // the new one is made.
                            txtDocument.SelectionStart = selectionStart + x;
                            txtDocument.SelectionLength = 1;

                            txtDocument.SelectionFont = new System.Drawing.Font(txtDocument.SelectionFont.FontFamily, txtDocument.SelectionFont.Size, style);
                        }
                    }
                }

                // Restores the saved range, which is the line-wide range when the selection was
                // empty on entry, so the caret does not stay at the last character visited.
                txtDocument.SelectionStart = selectionStart;
                txtDocument.SelectionLength = selectionLength;
            }
            finally
            {
                FileHelper.LockWindowUpdate(IntPtr.Zero);
            }
        }

        /// <summary>
        /// Acts on txtDocument's current selection, and does nothing when none of the three boxes
        /// is checked.
        /// </summary>
        private void ApplyParagraphAlignment()
        {
            // Center and Left are exclusive here, and Center wins when both boxes are checked.
            if (chkAlignCenter.Checked == true)
            {
                txtDocument.SelectionAlignment = HorizontalAlignment.Center;
            }
            else if (chkAlignLeft.Checked == true)
            {
                txtDocument.SelectionAlignment = HorizontalAlignment.Left;
            }
            // This check is separate from the chain above, so Right overrides it: with
            // chkAlignRight and chkAlignCenter both checked, Center is set first and then replaced by
            // Right.
            if (chkAlignRight.Checked == true)
            {
                txtDocument.SelectionAlignment = HorizontalAlignment.Right;
            }
        }
    }
}
