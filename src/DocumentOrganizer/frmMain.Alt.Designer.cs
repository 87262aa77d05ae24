/*
 * Builds the main window's menus, buttons, editor, tree, status bar and timers, and wires their
 * events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Configuration;

namespace DocumentOrganizer
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Layout is suspended before setup and resumed at the end, so controls lay out once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
            this.MainMenuStrip = new DocumentOrganizerMenuStrip();
            this.MenuFile = new ToolStripMenuItem();
            this.MenuToolsEncrypt = new ToolStripMenuItem();
            this.MenuToolsDecrypt = new ToolStripMenuItem();
            this.SeparatorTools3 = new ToolStripSeparator();
            this.MenuSecurityHistory = new ToolStripMenuItem();
            this.MenuSecurityAudit = new ToolStripMenuItem();
            this.MenuSecurityReset = new ToolStripMenuItem();
            this.MenuSecurityHelp = new ToolStripMenuItem();
            this.MenuSecurityAbout = new ToolStripMenuItem();
            this.MenuSearch = new ToolStripMenuItem();
            this.MenuSearchNext = new ToolStripMenuItem();
            this.MenuSearchWhole = new ToolStripMenuItem();
            this.MenuHelpIndex = new ToolStripMenuItem();
            this.MenuSearchPrevious = new ToolStripMenuItem();
            this.MenuSearchReplace = new ToolStripMenuItem();
            this.MenuSearchAll = new ToolStripMenuItem();
            this.MenuSearchCase = new ToolStripMenuItem();
            this.SeparatorNote3 = new ToolStripSeparator();
            this.MenuSecurityKeys = new ToolStripMenuItem();
            this.MenuSecurityOptions = new ToolStripMenuItem();
            this.SeparatorSecurity3 = new ToolStripSeparator();
            this.MenuNoteCopy = new ToolStripMenuItem();
            this.MenuNotePaste = new ToolStripMenuItem();
            this.MenuNoteCut = new ToolStripMenuItem();
            this.MenuNoteMoveUp = new ToolStripMenuItem();
            this.MenuNoteSelectAll = new ToolStripMenuItem();
            this.MenuNoteMoveDown = new ToolStripMenuItem();
            this.MenuViewTree = new ToolStripMenuItem();
            this.MenuSecurity = new ToolStripMenuItem();
            this.SeparatorFormat1 = new ToolStripSeparator();
            this.MenuFormatAlignRight = new ToolStripMenuItem();
            this.SeparatorNote2 = new ToolStripSeparator();
            this.MenuTools = new ToolStripMenuItem();
            this.MenuToolsOptions = new ToolStripMenuItem();
            this.MenuToolsBackup = new ToolStripMenuItem();
            this.SeparatorTools2 = new ToolStripSeparator();
            this.MenuOpen = new ToolStripMenuItem();
            this.MenuView = new ToolStripMenuItem();
            this.MenuInsert = new ToolStripMenuItem();
            this.SeparatorInsertMenu = new ToolStripSeparator();
            this.MenuInsertImage = new ToolStripMenuItem();
            this.MenuInsertFile = new ToolStripMenuItem();
            this.MenuInsertDate = new ToolStripMenuItem();
            this.MenuHelpContents = new ToolStripMenuItem();
            this.MenuInsertTime = new ToolStripMenuItem();
            this.MenuAutoRevertInterval = new ToolStripMenuItem();
            this.MenuInsertLink = new ToolStripMenuItem();
            this.SeparatorView1 = new ToolStripSeparator();
            this.MenuHelpSearch = new ToolStripMenuItem();
            this.MenuHelpAbout = new ToolStripMenuItem();
            this.SeparatorHelp = new ToolStripSeparator();
            this.MenuViewLineNumbers = new ToolStripMenuItem();
            this.MenuViewStatusBar = new ToolStripMenuItem();
            this.SeparatorTools1 = new ToolStripSeparator();
            this.MenuViewWordWrap = new ToolStripMenuItem();
            this.MenuViewZoomIn = new ToolStripMenuItem();
            this.MenuViewPreview = new ToolStripMenuItem();
            this.SeparatorNote4 = new ToolStripSeparator();
            this.MenuNoteRename = new ToolStripMenuItem();
            this.MenuNoteProperties = new ToolStripMenuItem();
            this.SeparatorNote5 = new ToolStripSeparator();
            this.MenuNoteExport = new ToolStripMenuItem();
            this.MenuFormatColor = new ToolStripMenuItem();
            this.MenuFormatAlignLeft = new ToolStripMenuItem();
            this.MenuViewCalendar = new ToolStripMenuItem();
            this.MenuViewNotes = new ToolStripMenuItem();
            this.MenuFolderNew = new ToolStripMenuItem();
            this.MenuFolderRename = new ToolStripMenuItem();
            this.MenuFolderDelete = new ToolStripMenuItem();
            this.MenuFolderOpen = new ToolStripMenuItem();
            this.MenuFormatStrikethrough = new ToolStripMenuItem();
            this.SeparatorNote6 = new ToolStripSeparator();
            this.MenuNotePrint = new ToolStripMenuItem();
            this.MenuNoteHelp = new ToolStripMenuItem();
            this.MenuNoteSearch = new ToolStripMenuItem();
            this.SeparatorNote7 = new ToolStripSeparator();
            this.MenuViewZoomOut = new ToolStripMenuItem();
            this.MenuNoteImport = new ToolStripMenuItem();
            this.MenuAutoRevertEnable = new ToolStripMenuItem();
            this.MenuFormatUnderline = new ToolStripMenuItem();
            this.MenuFormatNumbering = new ToolStripMenuItem();
            this.MenuFormatIndent = new ToolStripMenuItem();
            this.SeparatorFormat2 = new ToolStripSeparator();
            this.MenuFormatFont = new ToolStripMenuItem();
            this.MenuFormatAlignCenter = new ToolStripMenuItem();
            this.SeparatorFind = new ToolStripSeparator();
            this.MenuFindNext = new ToolStripMenuItem();
            this.MenuFindPrevious = new ToolStripMenuItem();
            this.MenuFormatBullets = new ToolStripMenuItem();
            this.MenuFindAll = new ToolStripMenuItem();
            this.MenuFindCase = new ToolStripMenuItem();
            this.MenuFindWhole = new ToolStripMenuItem();
            this.MenuFindRegex = new ToolStripMenuItem();
            this.MenuFindHighlight = new ToolStripMenuItem();
            this.MenuFindClear = new ToolStripMenuItem();
            this.MenuSpellCheck = new ToolStripMenuItem();
            this.MenuSpellCheckNow = new ToolStripMenuItem();
            this.MenuSpellCheckOptions = new ToolStripMenuItem();
            this.MenuSpellCheckLanguage = new ToolStripMenuItem();
            this.MenuSpellCheckIgnore = new ToolStripMenuItem();
            this.MenuSpellCheckAdd = new ToolStripMenuItem();
            this.SeparatorSpell1 = new ToolStripSeparator();
            this.MenuWindow = new ToolStripMenuItem();
            this.MenuWindowNew = new ToolStripMenuItem();
            this.MenuWindowClose = new ToolStripMenuItem();
            this.MenuWindowCloseAll = new ToolStripMenuItem();
            this.NoteContextMenu = new ContextMenuStrip(this.components);
            this.SeparatorNote8 = new ToolStripSeparator();
            this.CalendarContextMenu = new ContextMenuStrip(this.components);
            this.MenuCalendarToday = new ToolStripMenuItem();
            this.MenuCalendarAdd = new ToolStripMenuItem();
            this.MenuCalendarEdit = new ToolStripMenuItem();
            this.MenuCalendarDelete = new ToolStripMenuItem();
            this.SeparatorCalendar1 = new ToolStripSeparator();
            this.MenuCalendarPrint = new ToolStripMenuItem();
            this.SeparatorCalendar2 = new ToolStripSeparator();
            this.MenuCalendarNext = new ToolStripMenuItem();
            this.MenuCalendarPrevious = new ToolStripMenuItem();
            this.SeparatorCalendar3 = new ToolStripSeparator();
            this.MenuNoteAdd = new ToolStripMenuItem();
            this.MenuNoteEdit = new ToolStripMenuItem();
            this.SeparatorNote1 = new ToolStripSeparator();
            this.cmFolder = new ContextMenuStrip(this.components);
            this.MenuSave = new ToolStripMenuItem();
            this.MenuDocumentMove = new ToolStripMenuItem();
            this.MenuNoteArchive = new ToolStripMenuItem();
            this.MenuDocumentDelete = new ToolStripMenuItem();
            this.MenuSearchRegex = new ToolStripMenuItem();
            this.MenuSearchClear = new ToolStripMenuItem();
            this.MenuSearchHighlight = new ToolStripMenuItem();
            this.MenuToolsRestore = new ToolStripMenuItem();
            this.MenuNoteDelete = new ToolStripMenuItem();
            this.MenuHelp = new ToolStripMenuItem();
            this.MenuEdit = new ToolStripMenuItem();
            this.MenuToolsExport = new ToolStripMenuItem();
            this.SeparatorDocumentMenu = new ToolStripSeparator();
            this.MenuExit = new ToolStripMenuItem();
            this.MenuDocumentNew = new ToolStripMenuItem();
            this.SeparatorSecurity2 = new ToolStripSeparator();
            this.MenuViewFullScreen = new ToolStripMenuItem();
            this.MenuFormatBold = new ToolStripMenuItem();
            this.MenuSecurityDecrypt = new ToolStripMenuItem();
            this.openFileDialog = new OpenFileDialog();
            this.cmDocument = new ContextMenuStrip(this.components);
            this.MenuSecurityLock = new ToolStripMenuItem();
            this.MenuSecurityPassword = new ToolStripMenuItem();
            this.SeparatorSecurity1 = new ToolStripSeparator();
            this.MenuDocumentRename = new ToolStripMenuItem();
            this.MenuDocumentCopy = new ToolStripMenuItem();
            this.MenuToolsPrint = new ToolStripMenuItem();
            this.MenuFolderProperties = new ToolStripMenuItem();
            this.MenuViewToolbar = new ToolStripMenuItem();
            this.MenuFormatItalic = new ToolStripMenuItem();
            this.MenuSecurityEncrypt = new ToolStripMenuItem();
            this.MenuFindReplace = new ToolStripMenuItem();
            this.SeparatorFolderMenu = new ToolStripSeparator();
            this.MenuFormat = new ToolStripMenuItem();
            this.MenuFontSize = new ToolStripMenuItem();
            this.TrayIcon = new NotifyIcon(this.components);
            this.TreeContextMenu = new ContextMenuStrip(this.components);
            this.MenuTreeExpand = new ToolStripMenuItem();
            this.MenuTreeCollapse = new ToolStripMenuItem();
            this.MenuTreeRefresh = new ToolStripMenuItem();
            this.SaveFileDialogDocument = new SaveFileDialog();
            this.HelpToolTip = new ToolTip(this.components);
            this.CheckStrikethrough = new CheckBox();
            this.ButtonClose = new Button();
            this.ButtonNoteAdd = new Button();
            this.ButtonCalendarToday = new Button();
            this.ButtonCalendarNext = new Button();
            this.ButtonPrevious = new Button();
            this.chkEncrypt = new CheckBox();
            this.CheckStrikeout = new CheckBox();
            this.CheckAlignRight = new CheckBox();
            this.CheckAlignCenter = new CheckBox();
            this.CheckAlignLeft = new CheckBox();
            this.ButtonNext = new Button();
            this.CheckUnderline = new CheckBox();
            this.CheckItalic = new CheckBox();
            this.CheckBold = new CheckBox();
            this.ButtonSave = new Button();
            this.ButtonBrowse = new Button();
            this.ColorDialogText = new ColorDialog();
            this.FolderBrowserDialogMain = new FolderBrowserDialog();
            this.TreeSplitter = new Splitter();
            this.timAutoRevert = new Timer(this.components);
            this.plDocument = new Panel();
            this.NoteCalendar = new ucNoteCalendar();
            this.LabelCalendar = new Label();
            this.ActivityCalendarPanel = new ucActivityCalendarPanel();
            this.txtFind = new CustomTextBoxLabel();
            this.StatusBar = new StatusStrip();
            this.StatusLabelMain = new ToolStripStatusLabel();
            this.StatusLabelPosition = new ToolStripStatusLabel();
            this.StatusLabelEncrypt = new ToolStripStatusLabel();
            this.StatusLabelSaved = new ToolStripStatusLabel();
            this.StatusLabelWords = new ToolStripStatusLabel();
            this.ButtonFind = new Button();
            this.txtDocument = new HighlightLineRichTextBox();
            this.ZendaTraPanel = new ucZendaTraView();
            this.timer1 = new Timer(this.components);
            this.timer2 = new Timer(this.components);
            this.timer3 = new Timer(this.components);
            this.MainMenuStrip.SuspendLayout();
            this.NoteContextMenu.SuspendLayout();
            this.CalendarContextMenu.SuspendLayout();
            this.cmFolder.SuspendLayout();
            this.cmDocument.SuspendLayout();
            this.TreeContextMenu.SuspendLayout();
            this.plDocument.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenuStrip
            // 
            this.MainMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.MenuFile,
                this.MenuView,
                this.MenuFormatColor,
                this.MenuViewCalendar,
                this.MenuFolderNew,
                this.MenuFormatUnderline,
                this.MenuFormatBullets,
                this.MenuFindAll,
                this.MenuFindRegex,
                this.MenuSpellCheck});
            resources.ApplyResources(this.MainMenuStrip, StringTable.Get(20400));
            this.MainMenuStrip.Name = StringTable.Get(20400);
            // 
            // MenuFile
            // 
            this.MenuFile.DropDownItems.AddRange(new ToolStripItem[] {
                this.MenuToolsEncrypt,
                this.MenuToolsDecrypt,
                this.SeparatorTools3,
                this.MenuSecurityHistory,
                this.SeparatorNote3,
                this.MenuSecurityKeys,
                this.MenuSecurityOptions,
                this.SeparatorSecurity3,
                this.MenuNoteCopy,
                this.MenuNotePaste,
                this.MenuNoteCut,
                this.MenuNoteMoveUp,
                this.MenuNoteSelectAll,
                this.MenuNoteMoveDown,
                this.MenuViewTree,
                this.MenuSecurity,
                this.SeparatorFormat1,
                this.MenuFormatAlignRight,
                this.SeparatorNote2,
                this.MenuTools,
                this.MenuToolsOptions,
                this.MenuToolsBackup,
                this.SeparatorTools2,
                this.MenuOpen});
            this.MenuFile.Name = StringTable.Get(20413);
            resources.ApplyResources(this.MenuFile, StringTable.Get(20413));
            // 
            // MenuToolsEncrypt
            // 
            this.MenuToolsEncrypt.Image = Icons.save;
            this.MenuToolsEncrypt.Name = StringTable.Get(20456);
            resources.ApplyResources(this.MenuToolsEncrypt, StringTable.Get(20456));
            this.MenuToolsEncrypt.Click += new EventHandler(this.SaveCurrentDocument);
            // 
            // MenuToolsDecrypt
            // 
            this.MenuToolsDecrypt.Image = Icons.SaveAllHS;
            this.MenuToolsDecrypt.Name = StringTable.Get(20477);
            resources.ApplyResources(this.MenuToolsDecrypt, StringTable.Get(20477));
            this.MenuToolsDecrypt.Click += new EventHandler(this.btnSaveAll_Click);
            // 
            // SeparatorTools3
            // 
            this.SeparatorTools3.Name = StringTable.Get(20504);
            resources.ApplyResources(this.SeparatorTools3, StringTable.Get(20504));
            // 
            // MenuSecurityHistory
            // 
            this.MenuSecurityHistory.DropDownItems.AddRange(new ToolStripItem[] {
                this.MenuSecurityAudit,
                this.MenuSecurityReset,
                this.MenuSecurityHelp,
                this.MenuSecurityAbout,
                this.MenuSearch,
                this.MenuSearchNext,
                this.MenuSearchWhole,
                this.MenuHelpIndex,
                this.MenuSearchPrevious,
                this.MenuSearchReplace,
                this.MenuSearchAll,
                this.MenuSearchCase});
            this.MenuSecurityHistory.Image = Icons.@add;
            this.MenuSecurityHistory.Name = StringTable.Get(20541);
            resources.ApplyResources(this.MenuSecurityHistory, StringTable.Get(20541));
            // 
            // MenuSecurityAudit
            // 
            this.MenuSecurityAudit.Image = Icons.document_add;
            this.MenuSecurityAudit.Name = StringTable.Get(20582);
            resources.ApplyResources(this.MenuSecurityAudit, StringTable.Get(20582));
            this.MenuSecurityAudit.Click += new EventHandler(this.ctiAddDocument_Click);
            // 
            // MenuSecurityReset
            // 
            this.MenuSecurityReset.Name = StringTable.Get(20613);
            resources.ApplyResources(this.MenuSecurityReset, StringTable.Get(20613));
            this.MenuSecurityReset.Click += new EventHandler(this.OnOpenDocumentClick);
            // 
            // MenuSecurityHelp
            // 
            this.MenuSecurityHelp.Image = Icons.text;
            this.MenuSecurityHelp.Name = StringTable.Get(20654);
            resources.ApplyResources(this.MenuSecurityHelp, StringTable.Get(20654));
            this.MenuSecurityHelp.Click += new EventHandler(this.OnAddDocumentClick);
            // 
            // MenuSecurityAbout
            // 
            this.MenuSecurityAbout.Name = StringTable.Get(20703);
            resources.ApplyResources(this.MenuSecurityAbout, StringTable.Get(20703));
            this.MenuSecurityAbout.Click += new EventHandler(this.OnNewSubDocumentClick);
            // 
            // MenuSearch
            // 
            this.MenuSearch.Name = StringTable.Get(20734);
            resources.ApplyResources(this.MenuSearch, StringTable.Get(20734));
            this.MenuSearch.Click += new EventHandler(this.AddSubDocument);
            // 
            // MenuSearchNext
            // 
            this.MenuSearchNext.Image = Icons.folder_add;
            this.MenuSearchNext.Name = StringTable.Get(20781);
            resources.ApplyResources(this.MenuSearchNext, StringTable.Get(20781));
            this.MenuSearchNext.Click += new EventHandler(this.ctiFolderAdd_Click);
            // 
            // MenuSearchWhole
            // 
            this.MenuSearchWhole.Image = Icons.link;
            this.MenuSearchWhole.Name = StringTable.Get(20812);
            resources.ApplyResources(this.MenuSearchWhole, StringTable.Get(20812));
            this.MenuSearchWhole.Click += new EventHandler(this.AddLinkNode);
            // 
            // MenuHelpIndex
            // 
            this.MenuHelpIndex.Name = StringTable.Get(20833);
            resources.ApplyResources(this.MenuHelpIndex, StringTable.Get(20833));
            this.MenuHelpIndex.Click += new EventHandler(this.AddFolderLink);
            // 
            // MenuSearchPrevious
            // 
            this.MenuSearchPrevious.Image = Icons.photo_scenery1;
            this.MenuSearchPrevious.Name = StringTable.Get(20894);
            resources.ApplyResources(this.MenuSearchPrevious, StringTable.Get(20894));
            this.MenuSearchPrevious.Click += new EventHandler(this.AddImageNode);
            // 
            // MenuSearchReplace
            // 
            this.MenuSearchReplace.Image = Icons.earth;
            this.MenuSearchReplace.Name = StringTable.Get(20923);
            resources.ApplyResources(this.MenuSearchReplace, StringTable.Get(20923));
            this.MenuSearchReplace.Click += new EventHandler(this.AddWebsiteNode);
            // 
            // MenuSearchAll
            // 
            this.MenuSearchAll.Image = Icons.notebook;
            this.MenuSearchAll.Name = StringTable.Get(20956);
            resources.ApplyResources(this.MenuSearchAll, StringTable.Get(20956));
            this.MenuSearchAll.Click += new EventHandler(this.NewNoteCalendar);
            // 
            // MenuSearchCase
            // 
            this.MenuSearchCase.Image = Icons.calendar_preferences;
            this.MenuSearchCase.Name = StringTable.Get(20999);
            resources.ApplyResources(this.MenuSearchCase, StringTable.Get(20999));
            this.MenuSearchCase.Click += new EventHandler(this.CreateActivityCalendar);
            // 
            // SeparatorNote3
            // 
            this.SeparatorNote3.Name = StringTable.Get(21050);
            resources.ApplyResources(this.SeparatorNote3, StringTable.Get(21050));
            // 
            // MenuSecurityKeys
            // 
            this.MenuSecurityKeys.Image = Icons.flash;
            this.MenuSecurityKeys.Name = StringTable.Get(21089);
            resources.ApplyResources(this.MenuSecurityKeys, StringTable.Get(21089));
            // 
            // MenuSecurityOptions
            // 
            this.MenuSecurityOptions.Name = StringTable.Get(21110);
            resources.ApplyResources(this.MenuSecurityOptions, StringTable.Get(21110));
            // 
            // SeparatorSecurity3
            // 
            this.SeparatorSecurity3.Name = StringTable.Get(21137);
            resources.ApplyResources(this.SeparatorSecurity3, StringTable.Get(21137));
            // 
            // MenuNoteCopy
            // 
            this.MenuNoteCopy.Name = StringTable.Get(21176);
            resources.ApplyResources(this.MenuNoteCopy, StringTable.Get(21176));
            this.MenuNoteCopy.Click += new EventHandler(this.EditNodeClick);
            // 
            // MenuNotePaste
            // 
            this.MenuNotePaste.Name = StringTable.Get(21205);
            resources.ApplyResources(this.MenuNotePaste, StringTable.Get(21205));
            this.MenuNotePaste.Click += new EventHandler(this.ImportFolderTree);
            // 
            // MenuNoteCut
            // 
            this.MenuNoteCut.Image = Icons.folder_delete;
            this.MenuNoteCut.Name = StringTable.Get(21242);
            resources.ApplyResources(this.MenuNoteCut, StringTable.Get(21242));
            this.MenuNoteCut.Click += new EventHandler(this.RemoveFolderClick);
            // 
            // MenuNoteMoveUp
            // 
            this.MenuNoteMoveUp.Image = Icons.document_delete;
            this.MenuNoteMoveUp.Name = StringTable.Get(21279);
            resources.ApplyResources(this.MenuNoteMoveUp, StringTable.Get(21279));
            this.MenuNoteMoveUp.Click += new EventHandler(this.ctiDocRemove_Click);
            // 
            // MenuNoteSelectAll
            // 
            this.MenuNoteSelectAll.Image = Icons.delete2;
            this.MenuNoteSelectAll.Name = StringTable.Get(21310);
            resources.ApplyResources(this.MenuNoteSelectAll, StringTable.Get(21310));
            this.MenuNoteSelectAll.Click += new EventHandler(this.ctiFolderDelete_Click);
            // 
            // MenuNoteMoveDown
            // 
            this.MenuNoteMoveDown.Image = Icons.delete2;
            this.MenuNoteMoveDown.Name = StringTable.Get(21347);
            resources.ApplyResources(this.MenuNoteMoveDown, StringTable.Get(21347));
            this.MenuNoteMoveDown.Click += new EventHandler(this.ctiDocDelete_Click);
            // 
            // MenuViewTree
            // 
            this.MenuViewTree.Image = Icons.pen_blue;
            this.MenuViewTree.Name = StringTable.Get(21378);
            resources.ApplyResources(this.MenuViewTree, StringTable.Get(21378));
            this.MenuViewTree.Click += new EventHandler(this.OnColorToolbarClick);
            // 
            // MenuSecurity
            // 
            this.MenuSecurity.Image = Icons.information;
            this.MenuSecurity.Name = StringTable.Get(21415);
            resources.ApplyResources(this.MenuSecurity, StringTable.Get(21415));
            this.MenuSecurity.Click += new EventHandler(this.ShowNodeInfoClick);
            // 
            // SeparatorFormat1
            // 
            this.SeparatorFormat1.Name = StringTable.Get(21436);
            resources.ApplyResources(this.SeparatorFormat1, StringTable.Get(21436));
            // 
            // MenuFormatAlignRight
            // 
            this.MenuFormatAlignRight.Name = StringTable.Get(21475);
            resources.ApplyResources(this.MenuFormatAlignRight, StringTable.Get(21475));
            this.MenuFormatAlignRight.Click += new EventHandler(this.OnNodeOptionClick);
            // 
            // SeparatorNote2
            // 
            this.SeparatorNote2.Name = StringTable.Get(21506);
            resources.ApplyResources(this.SeparatorNote2, StringTable.Get(21506));
            // 
            // MenuTools
            // 
            this.MenuTools.Image = Icons.printer3;
            this.MenuTools.Name = StringTable.Get(21545);
            resources.ApplyResources(this.MenuTools, StringTable.Get(21545));
            this.MenuTools.Click += new EventHandler(this.PrintDocument);
            // 
            // MenuToolsOptions
            // 
            this.MenuToolsOptions.Name = StringTable.Get(21568);
            resources.ApplyResources(this.MenuToolsOptions, StringTable.Get(21568));
            this.MenuToolsOptions.Click += new EventHandler(this.PrintPreview);
            // 
            // MenuToolsBackup
            // 
            this.MenuToolsBackup.Name = StringTable.Get(21605);
            resources.ApplyResources(this.MenuToolsBackup, StringTable.Get(21605));
            this.MenuToolsBackup.Click += new EventHandler(this.PrintSetup);
            // 
            // SeparatorTools2
            // 
            this.SeparatorTools2.Name = StringTable.Get(21638);
            resources.ApplyResources(this.SeparatorTools2, StringTable.Get(21638));
            // 
            // MenuOpen
            // 
            this.MenuOpen.Image = Icons.exit;
            this.MenuOpen.Name = StringTable.Get(21675);
            resources.ApplyResources(this.MenuOpen, StringTable.Get(21675));
            this.MenuOpen.Click += new EventHandler(this.ExitApplicationClick);
            // 
            // MenuView
            // 
            this.MenuView.DropDownItems.AddRange(new ToolStripItem[] {
                this.MenuInsert,
                this.SeparatorInsertMenu,
                this.MenuInsertImage,
                this.MenuInsertFile,
                this.MenuInsertDate,
                this.MenuHelpContents,
                this.MenuInsertTime,
                this.MenuAutoRevertInterval,
                this.MenuInsertLink,
                this.SeparatorView1,
                this.MenuHelpSearch,
                this.MenuHelpAbout,
                this.SeparatorHelp,
                this.MenuViewLineNumbers,
                this.MenuViewStatusBar,
                this.SeparatorTools1,
                this.MenuViewWordWrap,
                this.MenuViewZoomIn,
                this.MenuViewPreview,
                this.SeparatorNote4,
                this.MenuNoteRename,
                this.MenuNoteProperties,
                this.SeparatorNote5,
                this.MenuNoteExport});
            this.MenuView.Name = StringTable.Get(21696);
            resources.ApplyResources(this.MenuView, StringTable.Get(21696));
            // 
            // MenuInsert
            // 
            this.MenuInsert.Image = Icons.undo;
            this.MenuInsert.Name = StringTable.Get(21739);
            resources.ApplyResources(this.MenuInsert, StringTable.Get(21739));
            this.MenuInsert.Click += new EventHandler(this.UndoEdit);
            // 
            // SeparatorInsertMenu
            // 
            this.SeparatorInsertMenu.Name = StringTable.Get(21760);
            resources.ApplyResources(this.SeparatorInsertMenu, StringTable.Get(21760));
            // 
            // MenuInsertImage
            // 
            this.MenuInsertImage.Image = Icons.cut;
            this.MenuInsertImage.Name = StringTable.Get(21797);
            resources.ApplyResources(this.MenuInsertImage, StringTable.Get(21797));
            this.MenuInsertImage.Click += new EventHandler(this.CutCurrentLine);
            // 
            // MenuInsertFile
            // 
            this.MenuInsertFile.Image = Icons.copy;
            this.MenuInsertFile.Name = StringTable.Get(21816);
            resources.ApplyResources(this.MenuInsertFile, StringTable.Get(21816));
            this.MenuInsertFile.Click += new EventHandler(this.CopyCurrentLine);
            // 
            // MenuInsertDate
            // 
            this.MenuInsertDate.Image = Icons.paste;
            this.MenuInsertDate.Name = StringTable.Get(21837);
            resources.ApplyResources(this.MenuInsertDate, StringTable.Get(21837));
            this.MenuInsertDate.Click += new EventHandler(this.PasteClipboardContent);
            // 
            // MenuHelpContents
            // 
            this.MenuHelpContents.Name = StringTable.Get(21860);
            resources.ApplyResources(this.MenuHelpContents, StringTable.Get(21860));
            this.MenuHelpContents.Click += new EventHandler(this.PasteText);
            // 
            // MenuInsertTime
            // 
            this.MenuInsertTime.Name = StringTable.Get(21915);
            resources.ApplyResources(this.MenuInsertTime, StringTable.Get(21915));
            this.MenuInsertTime.Click += new EventHandler(this.DeleteSelection);
            // 
            // MenuAutoRevertInterval
            // 
            this.MenuAutoRevertInterval.Name = StringTable.Get(21938);
            resources.ApplyResources(this.MenuAutoRevertInterval, StringTable.Get(21938));
            this.MenuAutoRevertInterval.Click += new EventHandler(this.OnAutoRevertIntervalClick);
            // 
            // MenuInsertLink
            // 
            this.MenuInsertLink.Name = StringTable.Get(21971);
            resources.ApplyResources(this.MenuInsertLink, StringTable.Get(21971));
            this.MenuInsertLink.Click += new EventHandler(this.SelectAllText);
            // 
            // SeparatorView1
            // 
            this.SeparatorView1.Name = StringTable.Get(22002);
            resources.ApplyResources(this.SeparatorView1, StringTable.Get(22002));
            // 
            // MenuHelpSearch
            // 
            this.MenuHelpSearch.Name = StringTable.Get(22041);
            resources.ApplyResources(this.MenuHelpSearch, StringTable.Get(22041));
            this.MenuHelpSearch.Click += new EventHandler(this.GoToMoveBackPosition);
            // 
            // MenuHelpAbout
            // 
            this.MenuHelpAbout.Name = StringTable.Get(22110);
            resources.ApplyResources(this.MenuHelpAbout, StringTable.Get(22110));
            this.MenuHelpAbout.Click += new EventHandler(this.GoToMoveStartPosition);
            // 
            // SeparatorHelp
            // 
            this.SeparatorHelp.Name = StringTable.Get(22167);
            resources.ApplyResources(this.SeparatorHelp, StringTable.Get(22167));
            // 
            // MenuViewLineNumbers
            // 
            this.MenuViewLineNumbers.Image = Icons.pen_blue;
            this.MenuViewLineNumbers.Name = StringTable.Get(22206);
            resources.ApplyResources(this.MenuViewLineNumbers, StringTable.Get(22206));
            this.MenuViewLineNumbers.Click += new EventHandler(this.OnColorPickRequested);
            // 
            // MenuViewStatusBar
            // 
            this.MenuViewStatusBar.Name = StringTable.Get(22247);
            resources.ApplyResources(this.MenuViewStatusBar, StringTable.Get(22247));
            this.MenuViewStatusBar.Click += new EventHandler(this.OnHighlightToggleClick);
            // 
            // SeparatorTools1
            // 
            this.SeparatorTools1.Name = StringTable.Get(22278);
            resources.ApplyResources(this.SeparatorTools1, StringTable.Get(22278));
            // 
            // MenuViewWordWrap
            // 
            this.MenuViewWordWrap.Image = Icons.view;
            this.MenuViewWordWrap.Name = StringTable.Get(22315);
            resources.ApplyResources(this.MenuViewWordWrap, StringTable.Get(22315));
            this.MenuViewWordWrap.Click += new EventHandler(this.OnFindClick);
            // 
            // MenuViewZoomIn
            // 
            this.MenuViewZoomIn.Name = StringTable.Get(22336);
            resources.ApplyResources(this.MenuViewZoomIn, StringTable.Get(22336));
            this.MenuViewZoomIn.Click += new EventHandler(this.OnReplaceClick);
            // 
            // MenuViewPreview
            // 
            this.MenuViewPreview.Name = StringTable.Get(22363);
            resources.ApplyResources(this.MenuViewPreview, StringTable.Get(22363));
            this.MenuViewPreview.Click += new EventHandler(this.OnPreviewClick);
            // 
            // SeparatorNote4
            // 
            this.SeparatorNote4.Name = StringTable.Get(22384);
            resources.ApplyResources(this.SeparatorNote4, StringTable.Get(22384));
            // 
            // MenuNoteRename
            // 
            this.MenuNoteRename.Image = Icons.arrow_left_blue;
            this.MenuNoteRename.Name = StringTable.Get(22423);
            resources.ApplyResources(this.MenuNoteRename, StringTable.Get(22423));
            this.MenuNoteRename.Click += new EventHandler(this.ViewPreviousDocument);
            // 
            // MenuNoteProperties
            // 
            this.MenuNoteProperties.Image = Icons.arrow_right_blue;
            this.MenuNoteProperties.Name = StringTable.Get(22458);
            resources.ApplyResources(this.MenuNoteProperties, StringTable.Get(22458));
            this.MenuNoteProperties.Click += new EventHandler(this.ViewNextDocument);
            // 
            // SeparatorNote5
            // 
            this.SeparatorNote5.Name = StringTable.Get(22485);
            resources.ApplyResources(this.SeparatorNote5, StringTable.Get(22485));
            // 
            // MenuNoteExport
            // 
            this.MenuNoteExport.Image = Icons._lock;
            this.MenuNoteExport.Name = StringTable.Get(22524);
            resources.ApplyResources(this.MenuNoteExport, StringTable.Get(22524));
            this.MenuNoteExport.Click += new EventHandler(this.ToggleEncryptCheck);
            // 
            // MenuFormatColor
            // 
            this.MenuFormatColor.DropDownItems.AddRange(new ToolStripItem[] {
                this.MenuFormatAlignLeft});
            this.MenuFormatColor.Name = StringTable.Get(22551);
            resources.ApplyResources(this.MenuFormatColor, StringTable.Get(22551));
            // 
            // MenuFormatAlignLeft
            // 
            this.MenuFormatAlignLeft.Name = StringTable.Get(22594);
            resources.ApplyResources(this.MenuFormatAlignLeft, StringTable.Get(22594));
            this.MenuFormatAlignLeft.Click += new EventHandler(this.OnFormatMenuItemClick);
            // 
            // MenuViewCalendar
            // 
            this.MenuViewCalendar.DropDownItems.AddRange(new ToolStripItem[] {
                this.MenuViewNotes});
            this.MenuViewCalendar.Name = StringTable.Get(22623);
            resources.ApplyResources(this.MenuViewCalendar, StringTable.Get(22623));
            // 
            // MenuViewNotes
            // 
            this.MenuViewNotes.Image = Icons.photo_scenery;
            this.MenuViewNotes.Name = StringTable.Get(22670);
            resources.ApplyResources(this.MenuViewNotes, StringTable.Get(22670));
            this.MenuViewNotes.Click += new EventHandler(this.OnViewNotesClick);
            // 
            // MenuFolderNew
            // 
            this.MenuFolderNew.DropDownItems.AddRange(new ToolStripItem[] {
                this.MenuFolderRename,
                this.MenuFolderDelete,
                this.MenuFolderOpen,
                this.MenuFormatStrikethrough,
                this.SeparatorNote6,
                this.MenuNotePrint,
                this.MenuNoteHelp,
                this.MenuNoteSearch,
                this.SeparatorNote7,
                this.MenuViewZoomOut,
                this.MenuNoteImport,
                this.MenuAutoRevertEnable});
            this.MenuFolderNew.Name = StringTable.Get(22697);
            resources.ApplyResources(this.MenuFolderNew, StringTable.Get(22697));
            // 
            // MenuFolderRename
            // 
            this.MenuFolderRename.Image = Icons.boldhs;
            this.MenuFolderRename.Name = StringTable.Get(22744);
            resources.ApplyResources(this.MenuFolderRename, StringTable.Get(22744));
            this.MenuFolderRename.Click += new EventHandler(this.OnBoldMenuClick);
            // 
            // MenuFolderDelete
            // 
            this.MenuFolderDelete.Image = Icons.ItalicHS;
            this.MenuFolderDelete.Name = StringTable.Get(22769);
            resources.ApplyResources(this.MenuFolderDelete, StringTable.Get(22769));
            this.MenuFolderDelete.Click += new EventHandler(this.OnItalicMenuClick);
            // 
            // MenuFolderOpen
            // 
            this.MenuFolderOpen.Image = Icons.Underline;
            this.MenuFolderOpen.Name = StringTable.Get(22798);
            resources.ApplyResources(this.MenuFolderOpen, StringTable.Get(22798));
            this.MenuFolderOpen.Click += new EventHandler(this.OnUnderlineMenuClick);
            // 
            // MenuFormatStrikethrough
            // 
            this.MenuFormatStrikethrough.Image = Icons.strikethrough_transp_16;
            this.MenuFormatStrikethrough.Name = StringTable.Get(22833);
            resources.ApplyResources(this.MenuFormatStrikethrough, StringTable.Get(22833));
            this.MenuFormatStrikethrough.Click += new EventHandler(this.OnStrikethroughMenuClick);
            // 
            // SeparatorNote6
            // 
            this.SeparatorNote6.Name = StringTable.Get(22894);
            resources.ApplyResources(this.SeparatorNote6, StringTable.Get(22894));
            // 
            // MenuNotePrint
            // 
            this.MenuNotePrint.Image = Icons.text_align_left;
            this.MenuNotePrint.Name = StringTable.Get(22933);
            resources.ApplyResources(this.MenuNotePrint, StringTable.Get(22933));
            this.MenuNotePrint.Click += new EventHandler(this.OnAlignLeftClick);
            // 
            // MenuNoteHelp
            // 
            this.MenuNoteHelp.Image = Icons.text_align_center;
            this.MenuNoteHelp.Name = StringTable.Get(22968);
            resources.ApplyResources(this.MenuNoteHelp, StringTable.Get(22968));
            this.MenuNoteHelp.Click += new EventHandler(this.OnAlignCenterClick);
            // 
            // MenuNoteSearch
            // 
            this.MenuNoteSearch.Image = Icons.text_align_right;
            this.MenuNoteSearch.Name = StringTable.Get(23007);
            resources.ApplyResources(this.MenuNoteSearch, StringTable.Get(23007));
            this.MenuNoteSearch.Click += new EventHandler(this.OnAlignRightClick);
            // 
            // SeparatorNote7
            // 
            this.SeparatorNote7.Name = StringTable.Get(23044);
            resources.ApplyResources(this.SeparatorNote7, StringTable.Get(23044));
            // 
            // MenuViewZoomOut
            // 
            this.MenuViewZoomOut.Image = Icons.font;
            this.MenuViewZoomOut.Name = StringTable.Get(23083);
            resources.ApplyResources(this.MenuViewZoomOut, StringTable.Get(23083));
            this.MenuViewZoomOut.Click += new EventHandler(this.OnSelectionFontClick);
            // 
            // MenuNoteImport
            // 
            this.MenuNoteImport.Image = Icons.palette;
            this.MenuNoteImport.Name = StringTable.Get(23108);
            resources.ApplyResources(this.MenuNoteImport, StringTable.Get(23108));
            this.MenuNoteImport.Click += new EventHandler(this.ChooseTextColor);
            // 
            // MenuAutoRevertEnable
            // 
            this.MenuAutoRevertEnable.Name = StringTable.Get(23143);
            resources.ApplyResources(this.MenuAutoRevertEnable, StringTable.Get(23143));
            this.MenuAutoRevertEnable.Click += new EventHandler(this.OnAutoRevertEnableClick);
            // 
            // MenuFormatUnderline
            // 
            this.MenuFormatUnderline.DropDownItems.AddRange(new ToolStripItem[] {
                this.MenuFormatNumbering,
                this.MenuFormatIndent,
                this.SeparatorFormat2,
                this.MenuFormatFont,
                this.MenuFormatAlignCenter,
                this.SeparatorFind,
                this.MenuFindNext,
                this.MenuFindPrevious});
            this.MenuFormatUnderline.Name = StringTable.Get(23188);
            resources.ApplyResources(this.MenuFormatUnderline, StringTable.Get(23188));
            // 
            // MenuFormatNumbering
            // 
            this.MenuFormatNumbering.Name = StringTable.Get(23233);
            resources.ApplyResources(this.MenuFormatNumbering, StringTable.Get(23233));
            this.MenuFormatNumbering.Click += new EventHandler(this.OnDefaultFontClick);
            // 
            // MenuFormatIndent
            // 
            this.MenuFormatIndent.Name = StringTable.Get(23276);
            resources.ApplyResources(this.MenuFormatIndent, StringTable.Get(23276));
            this.MenuFormatIndent.Click += new EventHandler(this.ShowOptionsDialog);
            // 
            // SeparatorFormat2
            // 
            this.SeparatorFormat2.Name = StringTable.Get(23311);
            resources.ApplyResources(this.SeparatorFormat2, StringTable.Get(23311));
            // 
            // MenuFormatFont
            // 
            this.MenuFormatFont.Name = StringTable.Get(23350);
            resources.ApplyResources(this.MenuFormatFont, StringTable.Get(23350));
            this.MenuFormatFont.Click += new EventHandler(this.OnFormatFontClick);
            // 
            // MenuFormatAlignCenter
            // 
            this.MenuFormatAlignCenter.Name = StringTable.Get(23433);
            resources.ApplyResources(this.MenuFormatAlignCenter, StringTable.Get(23433));
            this.MenuFormatAlignCenter.Click += new EventHandler(this.OnFormatAlignCenterClick);
            // 
            // SeparatorFind
            // 
            this.SeparatorFind.Name = StringTable.Get(23504);
            resources.ApplyResources(this.SeparatorFind, StringTable.Get(23504));
            // 
            // MenuFindNext
            // 
            this.MenuFindNext.Image = Icons._lock;
            this.MenuFindNext.Name = StringTable.Get(23543);
            resources.ApplyResources(this.MenuFindNext, StringTable.Get(23543));
            this.MenuFindNext.Click += new EventHandler(this.EncryptAllDocuments);
            // 
            // MenuFindPrevious
            // 
            this.MenuFindPrevious.Image = Icons.lock_open;
            this.MenuFindPrevious.Name = StringTable.Get(23610);
            resources.ApplyResources(this.MenuFindPrevious, StringTable.Get(23610));
            this.MenuFindPrevious.Click += new EventHandler(this.DecryptAllDocuments);
            // 
            // MenuFormatBullets
            // 
            this.MenuFormatBullets.Name = StringTable.Get(23689);
            resources.ApplyResources(this.MenuFormatBullets, StringTable.Get(23689));
            // 
            // MenuFindAll
            // 
            this.MenuFindAll.DropDownItems.AddRange(new ToolStripItem[] {
                this.MenuFindCase,
                this.MenuFindWhole});
            this.MenuFindAll.Name = StringTable.Get(23772);
            resources.ApplyResources(this.MenuFindAll, StringTable.Get(23772));
            // 
            // MenuFindCase
            // 
            this.MenuFindCase.Name = StringTable.Get(23823);
            resources.ApplyResources(this.MenuFindCase, StringTable.Get(23823));
            // 
            // MenuFindWhole
            // 
            this.MenuFindWhole.Name = StringTable.Get(23878);
            resources.ApplyResources(this.MenuFindWhole, StringTable.Get(23878));
            // 
            // MenuFindRegex
            // 
            this.MenuFindRegex.BackColor = SystemColors.Control;
            this.MenuFindRegex.DropDownItems.AddRange(new ToolStripItem[] {
                this.MenuFindHighlight,
                this.MenuFindClear});
            resources.ApplyResources(this.MenuFindRegex, StringTable.Get(23933));
            this.MenuFindRegex.Name = StringTable.Get(23933);
            // 
            // MenuFindHighlight
            // 
            this.MenuFindHighlight.BackColor = Color.Gold;
            this.MenuFindHighlight.Image = Icons.cart_icon_b_24;
            this.MenuFindHighlight.Name = StringTable.Get(23974);
            resources.ApplyResources(this.MenuFindHighlight, StringTable.Get(23974));
            // 
            // MenuFindClear
            // 
            this.MenuFindClear.Name = StringTable.Get(24037);
            resources.ApplyResources(this.MenuFindClear, StringTable.Get(24037));
            // 
            // MenuSpellCheck
            // 
            this.MenuSpellCheck.DropDownItems.AddRange(new ToolStripItem[] {
                this.MenuSpellCheckNow,
                this.MenuSpellCheckOptions,
                this.MenuSpellCheckLanguage,
                this.MenuSpellCheckIgnore,
                this.MenuSpellCheckAdd,
                this.SeparatorSpell1,
                this.MenuWindow,
                this.MenuWindowNew,
                this.MenuWindowClose,
                this.MenuWindowCloseAll});
            this.MenuSpellCheck.Name = StringTable.Get(24102);
            resources.ApplyResources(this.MenuSpellCheck, StringTable.Get(24102));
            // 
            // MenuSpellCheckNow
            // 
            this.MenuSpellCheckNow.Image = Icons.help2;
            this.MenuSpellCheckNow.Name = StringTable.Get(24141);
            resources.ApplyResources(this.MenuSpellCheckNow, StringTable.Get(24141));
            this.MenuSpellCheckNow.Click += new EventHandler(this.OpenManualLink);
            // 
            // MenuSpellCheckOptions
            // 
            this.MenuSpellCheckOptions.BackColor = Color.Gold;
            resources.ApplyResources(this.MenuSpellCheckOptions, StringTable.Get(24180));
            this.MenuSpellCheckOptions.Name = StringTable.Get(24180);
            this.MenuSpellCheckOptions.Click += new EventHandler(this.OpenTutorialLink);
            // 
            // MenuSpellCheckLanguage
            // 
            resources.ApplyResources(this.MenuSpellCheckLanguage, StringTable.Get(24241));
            this.MenuSpellCheckLanguage.ForeColor = Color.DarkBlue;
            this.MenuSpellCheckLanguage.Name = StringTable.Get(24241);
            this.MenuSpellCheckLanguage.Click += new EventHandler(this.OpenForumLink);
            // 
            // MenuSpellCheckIgnore
            // 
            this.MenuSpellCheckIgnore.Name = StringTable.Get(24328);
            resources.ApplyResources(this.MenuSpellCheckIgnore, StringTable.Get(24328));
            this.MenuSpellCheckIgnore.Click += new EventHandler(this.OpenFeedbackPage);
            // 
            // MenuSpellCheckAdd
            // 
            this.MenuSpellCheckAdd.Name = StringTable.Get(24367);
            resources.ApplyResources(this.MenuSpellCheckAdd, StringTable.Get(24367));
            this.MenuSpellCheckAdd.Click += new EventHandler(this.CheckForUpdates);
            // 
            // SeparatorSpell1
            // 
            this.SeparatorSpell1.Name = StringTable.Get(24438);
            resources.ApplyResources(this.SeparatorSpell1, StringTable.Get(24438));
            // 
            // MenuWindow
            // 
            this.MenuWindow.Image = Icons.youtube_32;
            this.MenuWindow.Name = StringTable.Get(24477);
            resources.ApplyResources(this.MenuWindow, StringTable.Get(24477));
            this.MenuWindow.Click += new EventHandler(this.OpenWebsiteLink);
            // 
            // MenuWindowNew
            // 
            this.MenuWindowNew.Image = Icons.twitter_24;
            this.MenuWindowNew.Name = StringTable.Get(24564);
            resources.ApplyResources(this.MenuWindowNew, StringTable.Get(24564));
            this.MenuWindowNew.Click += new EventHandler(this.OpenSupportLink);
            // 
            // MenuWindowClose
            // 
            this.MenuWindowClose.Image = Icons.earth;
            this.MenuWindowClose.Name = StringTable.Get(24603);
            resources.ApplyResources(this.MenuWindowClose, StringTable.Get(24603));
            this.MenuWindowClose.Click += new EventHandler(this.OpenDonationLink);
            // 
            // MenuWindowCloseAll
            // 
            this.MenuWindowCloseAll.Name = StringTable.Get(24642);
            resources.ApplyResources(this.MenuWindowCloseAll, StringTable.Get(24642));
            this.MenuWindowCloseAll.Click += new EventHandler(this.ShowAboutDialog);
            // 
            // NoteContextMenu
            // 
            this.NoteContextMenu.Items.AddRange(new ToolStripItem[] {
                this.SeparatorNote8});
            this.NoteContextMenu.Name = StringTable.Get(24681);
            resources.ApplyResources(this.NoteContextMenu, StringTable.Get(24681));
            this.NoteContextMenu.Opening += new CancelEventHandler(this.PopulateViewedDocumentsMenu);
            // 
            // SeparatorNote8
            // 
            this.SeparatorNote8.Name = StringTable.Get(24716);
            resources.ApplyResources(this.SeparatorNote8, StringTable.Get(24716));
            // 
            // CalendarContextMenu
            // 
            this.CalendarContextMenu.Items.AddRange(new ToolStripItem[] {
                this.MenuCalendarToday,
                this.MenuCalendarAdd,
                this.MenuCalendarEdit,
                this.MenuCalendarDelete,
                this.SeparatorCalendar1,
                this.MenuCalendarPrint,
                this.SeparatorCalendar2,
                this.MenuCalendarNext,
                this.MenuNoteAdd});
            this.CalendarContextMenu.Name = StringTable.Get(24755);
            resources.ApplyResources(this.CalendarContextMenu, StringTable.Get(24755));
            this.CalendarContextMenu.Opening += new CancelEventHandler(this.OnNodeMenuOpening);
            // 
            // MenuCalendarToday
            // 
            this.MenuCalendarToday.Image = Icons.copy;
            this.MenuCalendarToday.Name = StringTable.Get(24782);
            resources.ApplyResources(this.MenuCalendarToday, StringTable.Get(24782));
            this.MenuCalendarToday.Click += new EventHandler(this.CopyCurrentLine);
            // 
            // MenuCalendarAdd
            // 
            this.MenuCalendarAdd.Image = Icons.paste;
            this.MenuCalendarAdd.Name = StringTable.Get(24803);
            resources.ApplyResources(this.MenuCalendarAdd, StringTable.Get(24803));
            this.MenuCalendarAdd.Click += new EventHandler(this.PasteClipboardContent);
            // 
            // MenuCalendarEdit
            // 
            this.MenuCalendarEdit.Image = Icons.cut;
            this.MenuCalendarEdit.Name = StringTable.Get(24826);
            resources.ApplyResources(this.MenuCalendarEdit, StringTable.Get(24826));
            this.MenuCalendarEdit.Click += new EventHandler(this.CutCurrentLine);
            // 
            // MenuCalendarDelete
            // 
            this.MenuCalendarDelete.Name = StringTable.Get(24845);
            resources.ApplyResources(this.MenuCalendarDelete, StringTable.Get(24845));
            this.MenuCalendarDelete.Click += new EventHandler(this.DeleteSelection);
            // 
            // SeparatorCalendar1
            // 
            this.SeparatorCalendar1.Name = StringTable.Get(24864);
            resources.ApplyResources(this.SeparatorCalendar1, StringTable.Get(24864));
            // 
            // MenuCalendarPrint
            // 
            this.MenuCalendarPrint.Image = Icons.font;
            this.MenuCalendarPrint.Name = StringTable.Get(24901);
            resources.ApplyResources(this.MenuCalendarPrint, StringTable.Get(24901));
            this.MenuCalendarPrint.Click += new EventHandler(this.OnSelectionFontClick);
            // 
            // SeparatorCalendar2
            // 
            this.SeparatorCalendar2.Name = StringTable.Get(24922);
            resources.ApplyResources(this.SeparatorCalendar2, StringTable.Get(24922));
            // 
            // MenuCalendarNext
            // 
            this.MenuCalendarNext.DropDownItems.AddRange(new ToolStripItem[] {
                this.MenuCalendarPrevious,
                this.SeparatorCalendar3});
            this.MenuCalendarNext.Image = Icons.paste;
            this.MenuCalendarNext.Name = StringTable.Get(24959);
            resources.ApplyResources(this.MenuCalendarNext, StringTable.Get(24959));
            // 
            // MenuCalendarPrevious
            // 
            this.MenuCalendarPrevious.Image = Icons.document_new;
            this.MenuCalendarPrevious.Name = StringTable.Get(24994);
            resources.ApplyResources(this.MenuCalendarPrevious, StringTable.Get(24994));
            this.MenuCalendarPrevious.Click += new EventHandler(this.NewSubDocument);
            // 
            // SeparatorCalendar3
            // 
            this.SeparatorCalendar3.Name = StringTable.Get(25057);
            resources.ApplyResources(this.SeparatorCalendar3, StringTable.Get(25057));
            // 
            // MenuNoteAdd
            // 
            this.MenuNoteAdd.DropDownItems.AddRange(new ToolStripItem[] {
                this.MenuNoteEdit,
                this.SeparatorNote1});
            this.MenuNoteAdd.Image = Icons.calendar;
            this.MenuNoteAdd.Name = StringTable.Get(25096);
            resources.ApplyResources(this.MenuNoteAdd, StringTable.Get(25096));
            // 
            // MenuNoteEdit
            // 
            this.MenuNoteEdit.Image = Icons.document_new;
            this.MenuNoteEdit.Name = StringTable.Get(25147);
            resources.ApplyResources(this.MenuNoteEdit, StringTable.Get(25147));
            this.MenuNoteEdit.Click += new EventHandler(this.NewSubDocumentFromMenu);
            // 
            // SeparatorNote1
            // 
            this.SeparatorNote1.Name = StringTable.Get(25210);
            resources.ApplyResources(this.SeparatorNote1, StringTable.Get(25210));
            // 
            // cmFolder
            // 
            this.cmFolder.Items.AddRange(new ToolStripItem[] {
                this.MenuSave,
                this.MenuDocumentMove,
                this.MenuNoteArchive,
                this.MenuDocumentDelete,
                this.MenuSearchRegex,
                this.MenuSearchClear,
                this.MenuSearchHighlight,
                this.MenuToolsRestore,
                this.MenuNoteDelete,
                this.MenuHelp,
                this.MenuEdit,
                this.MenuToolsExport,
                this.SeparatorDocumentMenu,
                this.MenuExit,
                this.MenuDocumentNew,
                this.SeparatorSecurity2,
                this.MenuViewFullScreen,
                this.MenuFormatBold,
                this.MenuSecurityDecrypt});
            this.cmFolder.Name = StringTable.Get(25249);
            resources.ApplyResources(this.cmFolder, StringTable.Get(25249));
            this.cmFolder.Opening += new CancelEventHandler(this.UpdateContextMenuState);
            // 
            // MenuSave
            // 
            this.MenuSave.Image = Icons.document_add;
            this.MenuSave.Name = StringTable.Get(25266);
            resources.ApplyResources(this.MenuSave, StringTable.Get(25266));
            this.MenuSave.Click += new EventHandler(this.ctiAddDocument_Click);
            // 
            // MenuDocumentMove
            // 
            this.MenuDocumentMove.Name = StringTable.Get(25295);
            resources.ApplyResources(this.MenuDocumentMove, StringTable.Get(25295));
            this.MenuDocumentMove.Click += new EventHandler(this.OnOpenDocumentClick);
            // 
            // MenuNoteArchive
            // 
            this.MenuNoteArchive.Image = Icons.text;
            this.MenuNoteArchive.Name = StringTable.Get(25340);
            resources.ApplyResources(this.MenuNoteArchive, StringTable.Get(25340));
            this.MenuNoteArchive.Click += new EventHandler(this.OnAddDocumentClick);
            // 
            // MenuDocumentDelete
            // 
            this.MenuDocumentDelete.Image = Icons.folder_add;
            this.MenuDocumentDelete.Name = StringTable.Get(25383);
            resources.ApplyResources(this.MenuDocumentDelete, StringTable.Get(25383));
            this.MenuDocumentDelete.Click += new EventHandler(this.ctiFolderAdd_Click);
            // 
            // MenuSearchRegex
            // 
            this.MenuSearchRegex.Image = Icons.link;
            this.MenuSearchRegex.Name = StringTable.Get(25420);
            resources.ApplyResources(this.MenuSearchRegex, StringTable.Get(25420));
            this.MenuSearchRegex.Click += new EventHandler(this.AddLinkNode);
            // 
            // MenuSearchClear
            // 
            this.MenuSearchClear.Image = Icons.folder_link;
            this.MenuSearchClear.Name = StringTable.Get(25455);
            resources.ApplyResources(this.MenuSearchClear, StringTable.Get(25455));
            this.MenuSearchClear.Click += new EventHandler(this.AddFolderShortcut);
            // 
            // MenuSearchHighlight
            // 
            this.MenuSearchHighlight.Image = Icons.photo_scenery1;
            this.MenuSearchHighlight.Name = StringTable.Get(25494);
            resources.ApplyResources(this.MenuSearchHighlight, StringTable.Get(25494));
            this.MenuSearchHighlight.Click += new EventHandler(this.AddImageNode);
            // 
            // MenuToolsRestore
            // 
            this.MenuToolsRestore.Image = Icons.earth;
            this.MenuToolsRestore.Name = StringTable.Get(25523);
            resources.ApplyResources(this.MenuToolsRestore, StringTable.Get(25523));
            this.MenuToolsRestore.Click += new EventHandler(this.AddWebsiteNode);
            // 
            // MenuNoteDelete
            // 
            this.MenuNoteDelete.Image = Icons.notebook;
            this.MenuNoteDelete.Name = StringTable.Get(25562);
            resources.ApplyResources(this.MenuNoteDelete, StringTable.Get(25562));
            this.MenuNoteDelete.Click += new EventHandler(this.NewNoteCalendar);
            // 
            // MenuHelp
            // 
            this.MenuHelp.Image = Icons.calendar_preferences;
            this.MenuHelp.Name = StringTable.Get(25611);
            resources.ApplyResources(this.MenuHelp, StringTable.Get(25611));
            this.MenuHelp.Click += new EventHandler(this.CreateActivityCalendar);
            // 
            // MenuEdit
            // 
            this.MenuEdit.Name = StringTable.Get(25668);
            resources.ApplyResources(this.MenuEdit, StringTable.Get(25668));
            this.MenuEdit.Click += new EventHandler(this.EditNodeClick);
            // 
            // MenuToolsExport
            // 
            this.MenuToolsExport.Name = StringTable.Get(25707);
            resources.ApplyResources(this.MenuToolsExport, StringTable.Get(25707));
            this.MenuToolsExport.Click += new EventHandler(this.ImportFolderTree);
            // 
            // SeparatorDocumentMenu
            // 
            this.SeparatorDocumentMenu.Name = StringTable.Get(25750);
            resources.ApplyResources(this.SeparatorDocumentMenu, StringTable.Get(25750));
            // 
            // MenuExit
            // 
            this.MenuExit.Image = Icons.folder_delete;
            this.MenuExit.Name = StringTable.Get(25787);
            resources.ApplyResources(this.MenuExit, StringTable.Get(25787));
            this.MenuExit.Click += new EventHandler(this.RemoveFolderClick);
            // 
            // MenuDocumentNew
            // 
            this.MenuDocumentNew.Image = Icons.delete2;
            this.MenuDocumentNew.Name = StringTable.Get(25818);
            resources.ApplyResources(this.MenuDocumentNew, StringTable.Get(25818));
            this.MenuDocumentNew.Click += new EventHandler(this.ctiFolderDelete_Click);
            // 
            // SeparatorSecurity2
            // 
            this.SeparatorSecurity2.Name = StringTable.Get(25849);
            resources.ApplyResources(this.SeparatorSecurity2, StringTable.Get(25849));
            // 
            // MenuViewFullScreen
            // 
            this.MenuViewFullScreen.Image = Icons.pen_blue;
            this.MenuViewFullScreen.Name = StringTable.Get(25888);
            resources.ApplyResources(this.MenuViewFullScreen, StringTable.Get(25888));
            this.MenuViewFullScreen.Click += new EventHandler(this.OnColorMenuItemClick);
            // 
            // MenuFormatBold
            // 
            this.MenuFormatBold.Name = StringTable.Get(25925);
            resources.ApplyResources(this.MenuFormatBold, StringTable.Get(25925));
            this.MenuFormatBold.Click += new EventHandler(this.OnFormatBoldClick);
            // 
            // MenuSecurityDecrypt
            // 
            this.MenuSecurityDecrypt.Image = Icons.information;
            this.MenuSecurityDecrypt.Name = StringTable.Get(25970);
            resources.ApplyResources(this.MenuSecurityDecrypt, StringTable.Get(25970));
            this.MenuSecurityDecrypt.Click += new EventHandler(this.OnSecurityDecryptClick);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = StringTable.Get(11110);
            // 
            // cmDocument
            // 
            this.cmDocument.Items.AddRange(new ToolStripItem[] {
                this.MenuSecurityLock,
                this.MenuSecurityPassword,
                this.SeparatorSecurity1,
                this.MenuDocumentRename,
                this.MenuDocumentCopy,
                this.MenuToolsPrint,
                this.MenuFolderProperties,
                this.MenuViewToolbar,
                this.MenuFormatItalic,
                this.MenuSecurityEncrypt,
                this.MenuFindReplace,
                this.SeparatorFolderMenu,
                this.MenuFormat,
                this.MenuFontSize});
            this.cmDocument.Name = StringTable.Get(25997);
            resources.ApplyResources(this.cmDocument, StringTable.Get(25997));
            this.cmDocument.Opening += new CancelEventHandler(this.UpdateMenuState);
            // 
            // MenuSecurityLock
            // 
            this.MenuSecurityLock.Image = Icons.flash;
            this.MenuSecurityLock.Name = StringTable.Get(26018);
            resources.ApplyResources(this.MenuSecurityLock, StringTable.Get(26018));
            this.MenuSecurityLock.Click += new EventHandler(this.OnSecurityLockClick);
            // 
            // MenuSecurityPassword
            // 
            this.MenuSecurityPassword.Name = StringTable.Get(26039);
            resources.ApplyResources(this.MenuSecurityPassword, StringTable.Get(26039));
            this.MenuSecurityPassword.Click += new EventHandler(this.OnSecurityPasswordClick);
            // 
            // SeparatorSecurity1
            // 
            this.SeparatorSecurity1.Name = StringTable.Get(26066);
            resources.ApplyResources(this.SeparatorSecurity1, StringTable.Get(26066));
            // 
            // MenuDocumentRename
            // 
            this.MenuDocumentRename.Image = Icons.folder_add;
            this.MenuDocumentRename.Name = StringTable.Get(26105);
            resources.ApplyResources(this.MenuDocumentRename, StringTable.Get(26105));
            this.MenuDocumentRename.Click += new EventHandler(this.ctiFolderAdd_Click);
            // 
            // MenuDocumentCopy
            // 
            this.MenuDocumentCopy.Name = StringTable.Get(26130);
            resources.ApplyResources(this.MenuDocumentCopy, StringTable.Get(26130));
            this.MenuDocumentCopy.Click += new EventHandler(this.OnNewSubDocumentClick);
            // 
            // MenuToolsPrint
            // 
            this.MenuToolsPrint.Name = StringTable.Get(26171);
            resources.ApplyResources(this.MenuToolsPrint, StringTable.Get(26171));
            this.MenuToolsPrint.Click += new EventHandler(this.AddSubDocument);
            // 
            // MenuFolderProperties
            // 
            this.MenuFolderProperties.Name = StringTable.Get(26228);
            resources.ApplyResources(this.MenuFolderProperties, StringTable.Get(26228));
            this.MenuFolderProperties.Click += new EventHandler(this.EditNodeClick);
            // 
            // MenuViewToolbar
            // 
            this.MenuViewToolbar.Image = Icons.pen_blue;
            this.MenuViewToolbar.Name = StringTable.Get(26257);
            resources.ApplyResources(this.MenuViewToolbar, StringTable.Get(26257));
            this.MenuViewToolbar.Click += new EventHandler(this.OnTreeNodeColorPickClick);
            // 
            // MenuFormatItalic
            // 
            this.MenuFormatItalic.Name = StringTable.Get(26288);
            resources.ApplyResources(this.MenuFormatItalic, StringTable.Get(26288));
            this.MenuFormatItalic.Click += new EventHandler(this.OnFormatItalicClick);
            // 
            // MenuSecurityEncrypt
            // 
            this.MenuSecurityEncrypt.Image = Icons.information;
            this.MenuSecurityEncrypt.Name = StringTable.Get(26327);
            resources.ApplyResources(this.MenuSecurityEncrypt, StringTable.Get(26327));
            this.MenuSecurityEncrypt.Click += new EventHandler(this.OnSecurityEncryptClick);
            // 
            // MenuFindReplace
            // 
            this.MenuFindReplace.Name = StringTable.Get(26348);
            resources.ApplyResources(this.MenuFindReplace, StringTable.Get(26348));
            this.MenuFindReplace.Click += new EventHandler(this.ConfigureAutoRevert);
            // 
            // SeparatorFolderMenu
            // 
            this.SeparatorFolderMenu.Name = StringTable.Get(26397);
            resources.ApplyResources(this.SeparatorFolderMenu, StringTable.Get(26397));
            // 
            // MenuFormat
            // 
            this.MenuFormat.Image = Icons.document_delete;
            this.MenuFormat.Name = StringTable.Get(26436);
            resources.ApplyResources(this.MenuFormat, StringTable.Get(26436));
            this.MenuFormat.Click += new EventHandler(this.ctiDocRemove_Click);
            // 
            // MenuFontSize
            // 
            this.MenuFontSize.Image = Icons.delete2;
            this.MenuFontSize.Name = StringTable.Get(26461);
            resources.ApplyResources(this.MenuFontSize, StringTable.Get(26461));
            this.MenuFontSize.Click += new EventHandler(this.ctiDocDelete_Click);
            // 
            // TrayIcon
            // 
            this.TrayIcon.ContextMenuStrip = this.TreeContextMenu;
            resources.ApplyResources(this.TrayIcon, StringTable.Get(26486));
            this.TrayIcon.MouseClick += new MouseEventHandler(this.OnTrayIconClick);
            this.TrayIcon.MouseDoubleClick += new MouseEventHandler(this.OnTrayIconClick);
            // 
            // TreeContextMenu
            // 
            this.TreeContextMenu.Items.AddRange(new ToolStripItem[] {
                this.MenuTreeExpand,
                this.MenuTreeCollapse,
                this.MenuTreeRefresh});
            this.TreeContextMenu.Name = StringTable.Get(26509);
            resources.ApplyResources(this.TreeContextMenu, StringTable.Get(26509));
            this.TreeContextMenu.Click += new EventHandler(this.OnShowMainWindowClick);
            // 
            // MenuTreeExpand
            // 
            this.MenuTreeExpand.Name = StringTable.Get(26534);
            resources.ApplyResources(this.MenuTreeExpand, StringTable.Get(26534));
            this.MenuTreeExpand.Click += new EventHandler(this.HandleRefreshClick);
            // 
            // MenuTreeCollapse
            // 
            this.MenuTreeCollapse.Name = StringTable.Get(26561);
            resources.ApplyResources(this.MenuTreeCollapse, StringTable.Get(26561));
            this.MenuTreeCollapse.Click += new EventHandler(this.RefreshAllClick);
            // 
            // MenuTreeRefresh
            // 
            this.MenuTreeRefresh.Name = StringTable.Get(26596);
            resources.ApplyResources(this.MenuTreeRefresh, StringTable.Get(26596));
            this.MenuTreeRefresh.Click += new EventHandler(this.ExitClick);
            // 
            // CheckStrikethrough
            // 
            resources.ApplyResources(this.CheckStrikethrough, StringTable.Get(26623));
            this.CheckStrikethrough.Image = Icons.strikethrough_transp_16;
            this.CheckStrikethrough.Name = StringTable.Get(26623);
            this.HelpToolTip.SetToolTip(this.CheckStrikethrough, resources.GetString(StringTable.Get(26654)));
            this.CheckStrikethrough.UseVisualStyleBackColor = true;
            this.CheckStrikethrough.CheckedChanged += new EventHandler(this.OnStrikethroughCheckedChanged);
            this.CheckStrikethrough.Click += new EventHandler(this.OnStrikethroughClick);
            // 
            // ButtonClose
            // 
            resources.ApplyResources(this.ButtonClose, StringTable.Get(26701));
            this.ButtonClose.ContextMenuStrip = this.NoteContextMenu;
            this.ButtonClose.Image = Icons.pen_blue;
            this.ButtonClose.Name = StringTable.Get(26701);
            this.HelpToolTip.SetToolTip(this.ButtonClose, resources.GetString(StringTable.Get(26726)));
            this.ButtonClose.UseVisualStyleBackColor = true;
            this.ButtonClose.Click += new EventHandler(this.OnColorButtonClick);
            this.ButtonClose.Enter += new EventHandler(this.OnLoadPlaceholder);
            this.ButtonClose.Leave += new EventHandler(this.OnClosePlaceholder);
            // 
            // ButtonNoteAdd
            // 
            this.ButtonNoteAdd.Image = Icons.navigate_left2;
            resources.ApplyResources(this.ButtonNoteAdd, StringTable.Get(26767));
            this.ButtonNoteAdd.Name = StringTable.Get(26767);
            this.HelpToolTip.SetToolTip(this.ButtonNoteAdd, resources.GetString(StringTable.Get(26798)));
            this.ButtonNoteAdd.UseVisualStyleBackColor = true;
            this.ButtonNoteAdd.Click += new EventHandler(this.ToggleTreePanel);
            // 
            // ButtonCalendarToday
            // 
            resources.ApplyResources(this.ButtonCalendarToday, StringTable.Get(26845));
            this.ButtonCalendarToday.ContextMenuStrip = this.NoteContextMenu;
            this.ButtonCalendarToday.Image = Icons.arrow_left_blue;
            this.ButtonCalendarToday.Name = StringTable.Get(26845);
            this.HelpToolTip.SetToolTip(this.ButtonCalendarToday, resources.GetString(StringTable.Get(26868)));
            this.ButtonCalendarToday.UseVisualStyleBackColor = true;
            this.ButtonCalendarToday.Click += new EventHandler(this.ViewPreviousDocument);
            // 
            // ButtonCalendarNext
            // 
            resources.ApplyResources(this.ButtonCalendarNext, StringTable.Get(26907));
            this.ButtonCalendarNext.ContextMenuStrip = this.NoteContextMenu;
            this.ButtonCalendarNext.Image = Icons.arrow_right_blue;
            this.ButtonCalendarNext.Name = StringTable.Get(26907);
            this.HelpToolTip.SetToolTip(this.ButtonCalendarNext, resources.GetString(StringTable.Get(26922)));
            this.ButtonCalendarNext.UseVisualStyleBackColor = true;
            this.ButtonCalendarNext.Click += new EventHandler(this.ViewNextDocument);
            // 
            // ButtonPrevious
            // 
            this.ButtonPrevious.Image = Icons.refresh;
            resources.ApplyResources(this.ButtonPrevious, StringTable.Get(26953));
            this.ButtonPrevious.Name = StringTable.Get(26953);
            this.HelpToolTip.SetToolTip(this.ButtonPrevious, resources.GetString(StringTable.Get(26974)));
            this.ButtonPrevious.UseVisualStyleBackColor = true;
            this.ButtonPrevious.Click += new EventHandler(this.ReselectCurrentNode);
            // 
            // chkEncrypt
            // 
            resources.ApplyResources(this.chkEncrypt, StringTable.Get(27011));
            this.chkEncrypt.Image = Icons.lock_open;
            this.chkEncrypt.Name = StringTable.Get(27011);
            this.HelpToolTip.SetToolTip(this.chkEncrypt, resources.GetString(StringTable.Get(27032)));
            this.chkEncrypt.UseVisualStyleBackColor = true;
            this.chkEncrypt.CheckedChanged += new EventHandler(this.chkEncrypt_CheckedChanged);
            // 
            // CheckStrikeout
            // 
            resources.ApplyResources(this.CheckStrikeout, StringTable.Get(27069));
            this.CheckStrikeout.Image = Icons.List_BulletsHS;
            this.CheckStrikeout.Name = StringTable.Get(27069);
            this.HelpToolTip.SetToolTip(this.CheckStrikeout, resources.GetString(StringTable.Get(27090)));
            this.CheckStrikeout.UseVisualStyleBackColor = true;
            this.CheckStrikeout.Click += new EventHandler(this.ToggleBullets);
            // 
            // CheckAlignRight
            // 
            resources.ApplyResources(this.CheckAlignRight, StringTable.Get(27127));
            this.CheckAlignRight.Image = Icons.text_align_right;
            this.CheckAlignRight.Name = StringTable.Get(27127);
            this.HelpToolTip.SetToolTip(this.CheckAlignRight, resources.GetString(StringTable.Get(27154)));
            this.CheckAlignRight.UseVisualStyleBackColor = true;
            this.CheckAlignRight.Click += new EventHandler(this.SelectExclusiveCheckBox);
            // 
            // CheckAlignCenter
            // 
            resources.ApplyResources(this.CheckAlignCenter, StringTable.Get(27197));
            this.CheckAlignCenter.Image = Icons.text_align_center;
            this.CheckAlignCenter.Name = StringTable.Get(27197);
            this.HelpToolTip.SetToolTip(this.CheckAlignCenter, resources.GetString(StringTable.Get(27226)));
            this.CheckAlignCenter.UseVisualStyleBackColor = true;
            this.CheckAlignCenter.Click += new EventHandler(this.SelectExclusiveCheckBox);
            // 
            // CheckAlignLeft
            // 
            resources.ApplyResources(this.CheckAlignLeft, StringTable.Get(27271));
            this.CheckAlignLeft.Image = Icons.text_align_left;
            this.CheckAlignLeft.Name = StringTable.Get(27271);
            this.HelpToolTip.SetToolTip(this.CheckAlignLeft, resources.GetString(StringTable.Get(27296)));
            this.CheckAlignLeft.UseVisualStyleBackColor = true;
            this.CheckAlignLeft.Click += new EventHandler(this.SelectExclusiveCheckBox);
            // 
            // ButtonNext
            // 
            resources.ApplyResources(this.ButtonNext, StringTable.Get(27337));
            this.ButtonNext.Image = Icons.palette;
            this.ButtonNext.Name = StringTable.Get(27337);
            this.HelpToolTip.SetToolTip(this.ButtonNext, resources.GetString(StringTable.Get(27362)));
            this.ButtonNext.UseVisualStyleBackColor = true;
            this.ButtonNext.Click += new EventHandler(this.ChooseTextColor);
            // 
            // CheckUnderline
            // 
            resources.ApplyResources(this.CheckUnderline, StringTable.Get(27403));
            this.CheckUnderline.Image = Icons.Underline;
            this.CheckUnderline.Name = StringTable.Get(27403);
            this.HelpToolTip.SetToolTip(this.CheckUnderline, resources.GetString(StringTable.Get(27428)));
            this.CheckUnderline.UseVisualStyleBackColor = true;
            this.CheckUnderline.CheckedChanged += new EventHandler(this.DoNothing1);
            this.CheckUnderline.Click += new EventHandler(this.OnItalicChanged);
            // 
            // CheckItalic
            // 
            resources.ApplyResources(this.CheckItalic, StringTable.Get(27469));
            this.CheckItalic.Image = Icons.ItalicHS;
            this.CheckItalic.Name = StringTable.Get(27469);
            this.HelpToolTip.SetToolTip(this.CheckItalic, resources.GetString(StringTable.Get(27488)));
            this.CheckItalic.UseVisualStyleBackColor = true;
            this.CheckItalic.CheckedChanged += new EventHandler(this.DoNothing2);
            this.CheckItalic.Click += new EventHandler(this.OnUnderlineChanged);
            // 
            // CheckBold
            // 
            resources.ApplyResources(this.CheckBold, StringTable.Get(27523));
            this.CheckBold.Image = Icons.boldhs;
            this.CheckBold.Name = StringTable.Get(27523);
            this.HelpToolTip.SetToolTip(this.CheckBold, resources.GetString(StringTable.Get(27538)));
            this.CheckBold.UseVisualStyleBackColor = true;
            this.CheckBold.CheckedChanged += new EventHandler(this.DoNothing3);
            this.CheckBold.Click += new EventHandler(this.OnBoldChanged);
            // 
            // ButtonSave
            // 
            resources.ApplyResources(this.ButtonSave, StringTable.Get(27569));
            this.ButtonSave.Image = Icons.save;
            this.ButtonSave.Name = StringTable.Get(27569);
            this.HelpToolTip.SetToolTip(this.ButtonSave, resources.GetString(StringTable.Get(27584)));
            this.ButtonSave.UseVisualStyleBackColor = true;
            this.ButtonSave.Click += new EventHandler(this.SaveCurrentDocument);
            // 
            // ButtonBrowse
            // 
            this.ButtonBrowse.Image = Icons.SaveAllHS;
            resources.ApplyResources(this.ButtonBrowse, StringTable.Get(27615));
            this.ButtonBrowse.Name = StringTable.Get(27615);
            this.HelpToolTip.SetToolTip(this.ButtonBrowse, resources.GetString(StringTable.Get(27636)));
            this.ButtonBrowse.UseVisualStyleBackColor = true;
            this.ButtonBrowse.Click += new EventHandler(this.btnSaveAll_Click);
            // 
            // TreeSplitter
            // 
            resources.ApplyResources(this.TreeSplitter, StringTable.Get(27673));
            this.TreeSplitter.Name = StringTable.Get(27673);
            this.TreeSplitter.TabStop = false;
            // 
            // timAutoRevert
            // 
            this.timAutoRevert.Enabled = true;
            this.timAutoRevert.Interval = 60000;
            this.timAutoRevert.Tick += new EventHandler(this.OnAutoRevertTimerTick);
            // 
            // plDocument
            // 
            this.plDocument.Controls.Add(this.CheckStrikethrough);
            this.plDocument.Controls.Add(this.ButtonClose);
            this.plDocument.Controls.Add(this.NoteCalendar);
            this.plDocument.Controls.Add(this.ButtonNoteAdd);
            this.plDocument.Controls.Add(this.ButtonCalendarToday);
            this.plDocument.Controls.Add(this.ButtonCalendarNext);
            this.plDocument.Controls.Add(this.LabelCalendar);
            this.plDocument.Controls.Add(this.ActivityCalendarPanel);
            this.plDocument.Controls.Add(this.ButtonPrevious);
            this.plDocument.Controls.Add(this.chkEncrypt);
            this.plDocument.Controls.Add(this.CheckStrikeout);
            this.plDocument.Controls.Add(this.CheckAlignRight);
            this.plDocument.Controls.Add(this.CheckAlignCenter);
            this.plDocument.Controls.Add(this.CheckAlignLeft);
            this.plDocument.Controls.Add(this.ButtonNext);
            this.plDocument.Controls.Add(this.txtFind);
            this.plDocument.Controls.Add(this.StatusBar);
            this.plDocument.Controls.Add(this.ButtonFind);
            this.plDocument.Controls.Add(this.CheckUnderline);
            this.plDocument.Controls.Add(this.CheckItalic);
            this.plDocument.Controls.Add(this.CheckBold);
            this.plDocument.Controls.Add(this.txtDocument);
            this.plDocument.Controls.Add(this.ButtonSave);
            this.plDocument.Controls.Add(this.ButtonBrowse);
            this.plDocument.DataBindings.Add(new Binding(StringTable.Get(27698), Properties.Settings.Default, StringTable.Get(27707), true, DataSourceUpdateMode.OnPropertyChanged));
            this.plDocument.DataBindings.Add(new Binding(StringTable.Get(27720), Properties.Settings.Default, StringTable.Get(27737), true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.plDocument, StringTable.Get(27758));
            this.plDocument.Location = Properties.Settings.Default.plLocation;
            this.plDocument.Name = StringTable.Get(27758);
            this.plDocument.Size = Properties.Settings.Default.plSize;
            this.plDocument.Resize += new EventHandler(this.OnDocumentPanelResize);
            // 
            // NoteCalendar
            // 
            resources.ApplyResources(this.NoteCalendar, StringTable.Get(27779));
            this.NoteCalendar.BackColor = Color.FromArgb(255, 253, 240);
            this.NoteCalendar.Name = StringTable.Get(27779);
            // 
            // LabelCalendar
            // 
            resources.ApplyResources(this.LabelCalendar, StringTable.Get(27804));
            this.LabelCalendar.BackColor = Color.Transparent;
            this.LabelCalendar.BorderStyle = BorderStyle.FixedSingle;
            this.LabelCalendar.Name = StringTable.Get(27804);
            // 
            // ActivityCalendarPanel
            // 
            resources.ApplyResources(this.ActivityCalendarPanel, StringTable.Get(27821));
            this.ActivityCalendarPanel.Name = StringTable.Get(27821);
            this.ActivityCalendarPanel.MouseMove += new MouseEventHandler(this.FocusActivityCalendar);
            // 
            // txtFind
            // 
            resources.ApplyResources(this.txtFind, StringTable.Get(13998));
            this.txtFind.Caption = StringTable.Get(16663);
            this.txtFind.Name = StringTable.Get(13998);
            this.txtFind.Enter += new EventHandler(this.OnFindEnter);
            this.txtFind.KeyDown += new KeyEventHandler(this.OnFindKeyDown);
            this.txtFind.KeyPress += new KeyPressEventHandler(this.OnFindKeyPress);
            this.txtFind.KeyUp += new KeyEventHandler(this.OnFindKeyUp);
            this.txtFind.Leave += new EventHandler(this.OnFindLeave);
            // 
            // StatusBar
            // 
            resources.ApplyResources(this.StatusBar, StringTable.Get(27864));
            this.StatusBar.Items.AddRange(new ToolStripItem[] {
                this.StatusLabelMain,
                this.StatusLabelPosition,
                this.StatusLabelEncrypt,
                this.StatusLabelSaved,
                this.StatusLabelWords});
            this.StatusBar.Name = StringTable.Get(27864);
            // 
            // StatusLabelMain
            // 
            resources.ApplyResources(this.StatusLabelMain, StringTable.Get(27889));
            this.StatusLabelMain.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.StatusLabelMain.BorderStyle = Border3DStyle.Sunken;
            this.StatusLabelMain.Name = StringTable.Get(27889);
            this.StatusLabelMain.Overflow = ToolStripItemOverflow.Always;
            this.StatusLabelMain.Spring = true;
            // 
            // StatusLabelPosition
            // 
            this.StatusLabelPosition.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.StatusLabelPosition.BorderStyle = Border3DStyle.Sunken;
            this.StatusLabelPosition.IsLink = true;
            this.StatusLabelPosition.LinkBehavior = LinkBehavior.NeverUnderline;
            this.StatusLabelPosition.LinkColor = Color.Black;
            this.StatusLabelPosition.Name = StringTable.Get(27914);
            resources.ApplyResources(this.StatusLabelPosition, StringTable.Get(27914));
            this.StatusLabelPosition.Click += new EventHandler(this.OnStatusPositionClick);
            // 
            // StatusLabelEncrypt
            // 
            this.StatusLabelEncrypt.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.StatusLabelEncrypt.BorderStyle = Border3DStyle.Raised;
            this.StatusLabelEncrypt.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.StatusLabelEncrypt.Image = Icons.information;
            this.StatusLabelEncrypt.IsLink = true;
            this.StatusLabelEncrypt.Name = StringTable.Get(27935);
            resources.ApplyResources(this.StatusLabelEncrypt, StringTable.Get(27935));
            this.StatusLabelEncrypt.Click += new EventHandler(this.OnStatusEncryptClick);
            // 
            // StatusLabelSaved
            // 
            this.StatusLabelSaved.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.StatusLabelSaved.BorderStyle = Border3DStyle.Raised;
            this.StatusLabelSaved.Image = Icons.arrow_down_blue;
            this.StatusLabelSaved.IsLink = true;
            this.StatusLabelSaved.Name = StringTable.Get(27950);
            resources.ApplyResources(this.StatusLabelSaved, StringTable.Get(27950));
            this.StatusLabelSaved.Click += new EventHandler(this.GoToMoveStartPosition);
            // 
            // StatusLabelWords
            // 
            this.StatusLabelWords.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.StatusLabelWords.BorderStyle = Border3DStyle.Raised;
            this.StatusLabelWords.Image = Icons.arrow_up_blue;
            this.StatusLabelWords.IsLink = true;
            this.StatusLabelWords.Name = StringTable.Get(27973);
            resources.ApplyResources(this.StatusLabelWords, StringTable.Get(27973));
            this.StatusLabelWords.Click += new EventHandler(this.GoToMoveBackPosition);
            // 
            // ButtonFind
            // 
            this.ButtonFind.Image = Icons.earth;
            resources.ApplyResources(this.ButtonFind, StringTable.Get(27998));
            this.ButtonFind.Name = StringTable.Get(27998);
            this.ButtonFind.UseVisualStyleBackColor = true;
            this.ButtonFind.Click += new EventHandler(this.OnLoadRichTextClick);
            // 
            // txtDocument
            // 
            this.txtDocument.AcceptsTab = true;
            resources.ApplyResources(this.txtDocument, StringTable.Get(28013));
            this.txtDocument.BackColor = Color.White;
            this.txtDocument.ContextMenuStrip = this.CalendarContextMenu;
            this.txtDocument.DetectUrls = false;
            this.txtDocument.HideSelection = false;
            this.txtDocument.Name = StringTable.Get(28013);
            this.txtDocument.SelectionChanged += new EventHandler(this.OnDocumentSelectionChanged);
            this.txtDocument.TextChanged += new EventHandler(this.txtDocument_TextChanged);
            this.txtDocument.KeyDown += new KeyEventHandler(this.OnDocumentKeyUp);
            this.txtDocument.Leave += new EventHandler(this.OnDocumentLeave);
            this.txtDocument.MouseMove += new MouseEventHandler(this.FocusEditorOnClick);
            // 
            // ZendaTraPanel
            // 
            resources.ApplyResources(this.ZendaTraPanel, StringTable.Get(28036));
            this.ZendaTraPanel.BackColor = SystemColors.Control;
            this.ZendaTraPanel.DataBindings.Add(new Binding(StringTable.Get(27698), Properties.Settings.Default, StringTable.Get(28067), true, DataSourceUpdateMode.OnPropertyChanged));
            this.ZendaTraPanel.DataBindings.Add(new Binding(StringTable.Get(27720), Properties.Settings.Default, StringTable.Get(28080), true, DataSourceUpdateMode.OnPropertyChanged));
            this.ZendaTraPanel.Location = Properties.Settings.Default.tvLocation;
            this.ZendaTraPanel.Name = StringTable.Get(28036);
            this.ZendaTraPanel.Size = Properties.Settings.Default.tvSize;
            this.ZendaTraPanel.Load += new EventHandler(this.OnTreePanelLoad);
            // 
            // timer1
            // 
            this.timer1.Tick += new EventHandler(this.OnTimer1Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new EventHandler(this.OnTimer2Tick);
            // 
            // timer3
            // 
            this.timer3.Tick += new EventHandler(this.OnTimer3Tick);
            // 
            // frmMain
            // 
            resources.ApplyResources(this, StringTable.Get(10596));
            this.Controls.Add(this.plDocument);
            this.Controls.Add(this.TreeSplitter);
            this.Controls.Add(this.ZendaTraPanel);
            this.Controls.Add(this.MainMenuStrip);
            base.MainMenuStrip = this.MainMenuStrip;
            this.Name = StringTable.Get(28101);
            this.WindowState = FormWindowState.Maximized;
            this.Activated += new EventHandler(this.ReRegisterHotKey);
            this.FormClosing += new FormClosingEventHandler(this.MainFormClosing);
            this.Load += new EventHandler(this.MainFormLoad);
            this.Resize += new EventHandler(this.OnFormResize);
            this.MainMenuStrip.ResumeLayout(false);
            this.MainMenuStrip.PerformLayout();
            this.NoteContextMenu.ResumeLayout(false);
            this.CalendarContextMenu.ResumeLayout(false);
            this.cmFolder.ResumeLayout(false);
            this.cmDocument.ResumeLayout(false);
            this.TreeContextMenu.ResumeLayout(false);
            this.plDocument.ResumeLayout(false);
            this.plDocument.PerformLayout();
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
