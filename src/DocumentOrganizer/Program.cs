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
using NoteCalendarWin;

namespace DocumentOrganizer
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnFindPrevious;
        private System.Windows.Forms.Button btnNext;
        private DocumentOrganizerMenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
        private System.Windows.Forms.OpenFileDialog openDocumentDialog;
        private System.Windows.Forms.ToolStripMenuItem openFileMenuItem;
        public System.Windows.Forms.ContextMenuStrip cmFolder;
        private System.Windows.Forms.ToolStripMenuItem expandAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem collapseAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        /// <summary>
        /// Read by ApplySelectionFontStyle, where a checked state adds FontStyle.Bold to the style
        /// it builds.
        /// </summary>
        private System.Windows.Forms.CheckBox markerCheckBox;
        private System.Windows.Forms.CheckBox underlineCheckBox;
        private System.Windows.Forms.CheckBox italicCheckBox;
        private System.Windows.Forms.ToolStripMenuItem newFolderMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newDocumentMenuItem;
        private System.Windows.Forms.ToolStripSeparator folderMenuSeparator;
        private System.Windows.Forms.ToolStripMenuItem exportMenuItem;
        public System.Windows.Forms.ContextMenuStrip cmDocument;
        private System.Windows.Forms.ToolStripMenuItem documentOpenMenuItem;
        private System.Windows.Forms.ToolStripSeparator documentMenuSeparator;
        private System.Windows.Forms.ToolStripMenuItem documentRenameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem documentDeleteMenuItem;
        private System.Windows.Forms.NotifyIcon trayIcon;
        private System.Windows.Forms.ToolStripMenuItem trayOpenMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem menuItemSubDocumentOne;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ToolStripMenuItem printMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreviewMenuItem;
        /// <summary>
        /// Every formatting routine below reads and changes this box's selection, and it is public,
        /// so other classes can reach it as well.
        /// </summary>
        public HighlightLineRichTextBox txtDocument;
        private System.Windows.Forms.ToolStripMenuItem redoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusMessageLabel;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ColorDialog colorDialog;
        /// <summary>
        /// These three checkboxes are read only by ApplyParagraphAlignment: chkToggleOne gives
        /// Right, chkToggleTwo gives Center and chkToggleThree gives Left.
        /// </summary>
        private System.Windows.Forms.CheckBox chkToggleOne;
        private System.Windows.Forms.CheckBox chkToggleTwo;
        private System.Windows.Forms.CheckBox chkToggleThree;
        private System.Windows.Forms.CheckBox bulletCheckBox;
        private System.Windows.Forms.ToolStripMenuItem viewToolsMenuItem;
        private System.Windows.Forms.ToolStripSeparator viewSeparator;
        private System.Windows.Forms.ToolStripMenuItem zoomInMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomResetMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colorMenuItem;
        private System.Windows.Forms.ToolStripSeparator fontSeparator;
        private System.Windows.Forms.ToolStripSeparator colorSeparator;
        private System.Windows.Forms.ToolStripMenuItem findMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replaceMenuItem;
        private System.Windows.Forms.ToolStripSeparator findSeparator;
        private System.Windows.Forms.ToolStripMenuItem pageSetupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem marginsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orientationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem paperMenuItem;
        private System.Windows.Forms.ToolStripMenuItem headerMenuItem;
        private System.Windows.Forms.ToolStripSeparator headerSeparator;
        private System.Windows.Forms.ToolStripSeparator pageSeparator;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItemSubDocumentTwo;
        private System.Windows.Forms.ToolStripMenuItem checkUpdatesMenuItem;
        private System.Windows.Forms.FolderBrowserDialog openFolderDialog;
        private System.Windows.Forms.Button btnFindNext;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmTree;
        private System.Windows.Forms.ToolStripMenuItem treeExpandMenuItem;
        private System.Windows.Forms.ToolStripMenuItem treeCollapseMenuItem;
        private System.Windows.Forms.ToolStripMenuItem treeRefreshMenuItem;
        public ucActivityCalendarPanel ActivityCalendarPanel;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ContextMenuStrip cmCalendar;
        private System.Windows.Forms.ToolStripMenuItem calendarAddMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calendarEditMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calendarDeleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calendarTodayMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calendarPrintMenuItem;
        private System.Windows.Forms.ToolStripSeparator calendarSeparatorOne;
        private System.Windows.Forms.ToolStripSeparator calendarSeparatorTwo;
        private System.Windows.Forms.ToolStripMenuItem calendarSettingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calendarHelpMenuItem;
        private System.Windows.Forms.ToolStripSeparator calendarSeparatorThree;
        private System.Windows.Forms.Button btnClearFind;
        private System.Windows.Forms.Button btnCalendarNext;
        private System.Windows.Forms.ContextMenuStrip viewedDocumentsMenu;
        private System.Windows.Forms.Button btnCloseFind;
        private System.Windows.Forms.ToolStripMenuItem noteEditMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noteDeleteMenuItem;
        private System.Windows.Forms.ToolStripSeparator noteSeparator;
        private System.Windows.Forms.ToolStripMenuItem noteExportMenuItem;
        public ucNoteCalendar NoteCalendar;
        private System.Windows.Forms.ToolStripMenuItem noteImportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noteSearchMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noteSortMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noteFilterMenuItem;
        private System.Windows.Forms.ToolStripSeparator noteSeparatorTwo;
        private System.Windows.Forms.ToolStripMenuItem noteTagMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noteColorMenuItem;
        private System.Windows.Forms.ToolStripSeparator noteSeparatorThree;
        private System.Windows.Forms.ToolStripSeparator noteSeparatorFour;
        private System.Windows.Forms.ToolStripMenuItem noteArchiveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noteRestoreMenuItem;
        private System.Windows.Forms.ToolStripSeparator noteSeparatorFive;
        private System.Windows.Forms.ToolStripMenuItem noteLockMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noteUnlockMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notePinMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noteUnpinMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noteShareMenuItem;
        private System.Windows.Forms.ToolStripSeparator shareSeparator;
        private System.Windows.Forms.ToolStripSeparator shareSeparatorTwo;
        private System.Windows.Forms.ToolStripSeparator shareSeparatorThree;
        private System.Windows.Forms.ToolStripMenuItem sharePrintMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shareEmailMenuItem;
        /// <summary>
        /// The constructor takes tvDocuments from this control, so it must already exist when
        /// InitializeComponent returns.
        /// </summary>
        private ucZendaTraView documentTree;
        private System.Windows.Forms.Splitter mainSplitter;
        public System.Windows.Forms.Panel plDocument;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.ToolStripSeparator printSeparator;
        private System.Windows.Forms.ToolStripMenuItem printPreviewItem;
        private System.Windows.Forms.ToolStripMenuItem printSetupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printDuplexMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printCopiesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printRangeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printColorMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printLandscapeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printFooterMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel statusTimeLabel;
        public System.Windows.Forms.CheckBox chkEncrypt;
        private System.Windows.Forms.ToolStripMenuItem encryptMenuItem;
        private System.Windows.Forms.ToolStripMenuItem decryptMenuItem;
        private System.Windows.Forms.ToolStripMenuItem securityMenuItem;
        private System.Windows.Forms.ToolStripSeparator securitySeparator;
        private System.Windows.Forms.ToolStripMenuItem passwordMenuItem;
        private System.Windows.Forms.ToolStripSeparator passwordSeparator;
        private System.Windows.Forms.ToolStripMenuItem lockMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unlockMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keyMenuItem;
        private System.Windows.Forms.ToolStripSeparator keySeparator;
        private System.Windows.Forms.ToolStripMenuItem signMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verifyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem certificateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem certificateImportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem certificateExportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem certificateRemoveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restoreMenuItem;
        private System.Windows.Forms.ToolStripMenuItem syncMenuItem;
        private System.Windows.Forms.ToolStripMenuItem syncNowMenuItem;
        private System.Windows.Forms.ToolStripMenuItem syncSettingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem syncLogMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cloudMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cloudUploadMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cloudDownloadMenuItem;
        public ucCustomPictureBox PicBox;
        public System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Timer timer2;
        public System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.ToolStripMenuItem languageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishMenuItem;
        private System.Windows.Forms.ToolStripMenuItem frenchMenuItem;
        /// <summary>
        /// Read by ApplySelectionFontStyle, where a checked state adds FontStyle.Strikeout to the
        /// style it builds.
        /// </summary>
        private System.Windows.Forms.CheckBox previewCheckBox;
        private System.Windows.Forms.ToolStripMenuItem themeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lightThemeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem darkThemeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem highContrastMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontSizeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smallFontMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wordWrapMenuItem;
        private System.Windows.Forms.ToolStripMenuItem largeFontMenuItem;
        private System.Windows.Forms.ToolStripSeparator fontSizeSeparator;
        private System.Windows.Forms.ToolStripMenuItem autoSaveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoSaveNowMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoSaveOffMenuItem;
        private System.Windows.Forms.ToolStripSeparator autoSaveSeparator;
        public CustomTextBoxLabel txtFind;

        private bool isApplyingFormat = false;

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

        private static int hotKeyMessageId = 786;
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

            // The settings are loaded here so that cnf_MinimizeOnStartup holds the stored value
            // when it is read on the next line.
            AppPaths.Load();

            if (AppPaths.cnf_MinimizeOnStartup)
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
        /// formatting is replaced rather than toggled: with only italicCheckBox checked, bold text
        /// in the selection loses its bold. When nothing is selected, the current line is selected
        /// first. The selection is left as the range that was formatted, so an empty selection ends
        /// up covering the current line afterwards.
        /// </summary>
        private void ApplySelectionFontStyle()
        {
            try
            {
                // Starts from Regular, which has no flags, and each checked box ORs in one flag;
                // with markerCheckBox and underlineCheckBox checked the result is Bold |
                // Underline.
                System.Drawing.FontStyle style = FontStyle.Regular;

                if (markerCheckBox.Checked == true)
                {
                    style = style | FontStyle.Bold;
                }

                if (italicCheckBox.Checked == true)
                {
                    style = style | FontStyle.Italic;
                }

                if (underlineCheckBox.Checked == true)
                {
                    style = style | FontStyle.Underline;
                }

                if (previewCheckBox.Checked == true)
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
                    txtDocument.SelectionFont = new System.Drawing.Font(txtDocument.SelectionFont.FontFamily, (float)txtDocument.SelectionFont.Size, style);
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

                            txtDocument.SelectionFont = new System.Drawing.Font(txtDocument.SelectionFont.FontFamily, (float)txtDocument.SelectionFont.Size, style);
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
            if (chkToggleTwo.Checked == true)
            {
                txtDocument.SelectionAlignment = HorizontalAlignment.Center;
            }
            else if (chkToggleThree.Checked == true)
            {
                txtDocument.SelectionAlignment = HorizontalAlignment.Left;
            }
            // This check is separate from the chain above, so Right overrides it: with
            // chkToggleOne and chkToggleTwo both checked, Center is set first and then replaced by
            // Right.
            if (chkToggleOne.Checked == true)
            {
                txtDocument.SelectionAlignment = HorizontalAlignment.Right;
            }
        }
    }
}
