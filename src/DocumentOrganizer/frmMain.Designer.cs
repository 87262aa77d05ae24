using DocumentOrganizer.Editor;
namespace DocumentOrganizer
{
    public partial class frmMain
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.MainMenu = new DocumentOrganizerMenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiDocSave = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSaveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiAddDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiAddPicture = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiAddNotepad = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiDownloadHTML = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiImportText = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiLink = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiLink1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiPasteMedia = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiPasteFromClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiOpenExternally = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiOpenWith = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiFileAction1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFileAction2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiDocRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiDocDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiClearDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep5 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiPrint1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiEMail = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep6 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep7 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiDeleteLine = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep8 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiHighlightColor = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiHighlightLine = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep9 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiFind = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiGoTo = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep10 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiBack = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiForward = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep11 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiEncrypt = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.wordWrapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiInsertImages = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiBold = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiItalic = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiUnderline = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiStrikethrough = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep12 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiAlignLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiAlignCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiAlignRight = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep13 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiFont = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiColor = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiHighlight = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiReferencedDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiCalendar = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep14 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiAutoBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.helpLinksMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep15 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiDocumentTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSep16 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiUninstallQuestionnaire = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiResetProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.viewedDocumentsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.cmText = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctiTextCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiTextPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiTextCut = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiTextDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiTextSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiTextFont = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiTextSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiInsertSubDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiNewSubDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiSubDocumentSep = new System.Windows.Forms.ToolStripSeparator();
            this.ctiAppendSubDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiNewAppendedDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiAppendedDocumentSep = new System.Windows.Forms.ToolStripSeparator();
            this.cmFolder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctiFolderAddDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderAddPicture = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderImportText = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderLink = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderFolderLink = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderMedia = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderPasteNote = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderPasteActivity = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderAction1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderAction2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiFolderRemove1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderDelete1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiFolderOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderNodeTextColor = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiFolderInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.openDocumentDialog = new System.Windows.Forms.OpenFileDialog();
            this.cmDocument = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctiOpenExternally1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiOpenWith1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.ctiFolderAdd1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiAddNotepad1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiDownloadHTML1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiDocumentAction1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiOpenFile1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiNodeTextColor1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiInfo1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiDocumentSep = new System.Windows.Forms.ToolStripSeparator();
            this.ctiDocRemove1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiDocDelete1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctiTrayAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiTrayCalculator = new System.Windows.Forms.ToolStripMenuItem();
            this.ctiTrayExit = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.HelpBalloon = new System.Windows.Forms.ToolTip(this.components);
            this.btnColor = new System.Windows.Forms.Button();
            this.btnToggleTree = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnForward = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.chkEncrypt = new System.Windows.Forms.CheckBox();
            this.chkBullets = new System.Windows.Forms.CheckBox();
            this.chkAlignRight = new System.Windows.Forms.CheckBox();
            this.chkAlignCenter = new System.Windows.Forms.CheckBox();
            this.chkAlignLeft = new System.Windows.Forms.CheckBox();
            this.btnFontColor = new System.Windows.Forms.Button();
            this.chkUnderline = new System.Windows.Forms.CheckBox();
            this.chkItalic = new System.Windows.Forms.CheckBox();
            this.chkBold = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveAll = new System.Windows.Forms.Button();
            this.chkStrikeout = new System.Windows.Forms.CheckBox();
            this.ColorDialog1 = new System.Windows.Forms.ColorDialog();
            this.openFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.Splitter1 = new System.Windows.Forms.Splitter();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.plDocument = new System.Windows.Forms.Panel();
            this.PicBox = new ucCustomPictureBox();
            this.NoteCalendar = new ucNoteCalendar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.ActivityCalendarPanel = new ucActivityCalendarPanel();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.txtFind = new CustomTextBoxLabel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.Panel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusBarInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.BtnTxtRead = new System.Windows.Forms.Button();
            this.txtDocument = new HighlightLineRichTextBox();
            this.documentTree = new ucZendaTraView();
            this.MainMenu.SuspendLayout();
            this.viewedDocumentsMenu.SuspendLayout();
            this.cmText.SuspendLayout();
            this.cmFolder.SuspendLayout();
            this.cmDocument.SuspendLayout();
            this.cmTray.SuspendLayout();
            this.plDocument.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuOptions,
            this.mnuInsert,
            this.mnuFormat,
            this.mnuView,
            this.helpLinksMenuItem,
            this.mnuHelp});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(1008, 24);
            this.MainMenu.TabIndex = 8;
            this.MainMenu.Text = "MainMenu";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctiDocSave,
            this.ctiSaveAll,
            this.ctiSep1,
            this.ctiAdd,
            this.ctiSep2,
            this.ctiOpenExternally,
            this.ctiOpenWith,
            this.ctiSep3,
            this.ctiFileAction1,
            this.ctiFileAction2,
            this.ctiFolderRemove,
            this.ctiDocRemove,
            this.ctiFolderDelete,
            this.ctiDocDelete,
            this.ctiOpenFile,
            this.ctiInfo,
            this.ctiSep4,
            this.ctiClearDocuments,
            this.ctiSep5,
            this.ctiPrint,
            this.ctiPrint1,
            this.ctiEMail,
            this.ctiSep6,
            this.ctiExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(37, 20);
            this.mnuFile.Text = "&File";
            // 
            // ctiDocSave
            // 
            this.ctiDocSave.Image = global::App.Resources.Resources2.save;
            this.ctiDocSave.Name = "ctiDocSave";
            this.ctiDocSave.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiDocSave.Size = new System.Drawing.Size(265, 22);
            this.ctiDocSave.Text = "Riport Ment";
            this.ctiDocSave.Click += new System.EventHandler(this.SaveCurrentDocument_Click);
            // 
            // ctiSaveAll
            // 
            this.ctiSaveAll.Image = global::App.Resources.Resources2.SaveAllHS;
            this.ctiSaveAll.Name = "ctiSaveAll";
            this.ctiSaveAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.ctiSaveAll.Size = new System.Drawing.Size(265, 22);
            this.ctiSaveAll.Text = "Mindent Ment";
            this.ctiSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
            // 
            // ctiSep1
            // 
            this.ctiSep1.Name = "ctiSep1";
            this.ctiSep1.Size = new System.Drawing.Size(262, 6);
            // 
            // ctiAdd
            // 
            this.ctiAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctiAddDocument,
            this.ctiAddFile,
            this.ctiAddPicture,
            this.ctiAddNotepad,
            this.ctiDownloadHTML,
            this.ctiImportText,
            this.ctiFolderAdd,
            this.ctiLink,
            this.ctiLink1,
            this.ctiPasteMedia,
            this.ctiPasteFromClipboard});
            this.ctiAdd.Image = global::App.Resources.Resources2.add;
            this.ctiAdd.Name = "ctiAdd";
            this.ctiAdd.Size = new System.Drawing.Size(265, 22);
            this.ctiAdd.Text = "Hozzáadás";
            // 
            // ctiAddDocument
            // 
            this.ctiAddDocument.Image = global::App.Resources.Resources2.document_add;
            this.ctiAddDocument.Name = "ctiAddDocument";
            this.ctiAddDocument.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.ctiAddDocument.Size = new System.Drawing.Size(291, 22);
            this.ctiAddDocument.Text = "Új riport";
            this.ctiAddDocument.Click += new System.EventHandler(this.ctiAddDocument_Click);
            // 
            // ctiAddFile
            // 
            this.ctiAddFile.Name = "ctiAddFile";
            this.ctiAddFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Alt)));
            this.ctiAddFile.Size = new System.Drawing.Size(291, 22);
            this.ctiAddFile.Text = "Új fájl/könyvjelző";
            this.ctiAddFile.Click += new System.EventHandler(this.AddDocument);
            // 
            // ctiAddPicture
            // 
            this.ctiAddPicture.Image = global::App.Resources.Resources2.text;
            this.ctiAddPicture.Name = "ctiAddPicture";
            this.ctiAddPicture.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiAddPicture.Size = new System.Drawing.Size(291, 22);
            this.ctiAddPicture.Text = "Kép beillesztése";
            this.ctiAddPicture.Click += new System.EventHandler(this.OpenDocumentClick);
            // 
            // ctiAddNotepad
            // 
            this.ctiAddNotepad.Name = "ctiAddNotepad";
            this.ctiAddNotepad.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiAddNotepad.Size = new System.Drawing.Size(291, 22);
            this.ctiAddNotepad.Text = "Jegyzettömb beillesztése";
            this.ctiAddNotepad.Click += new System.EventHandler(this.AddEmptySubDocument);
            // 
            // ctiDownloadHTML
            // 
            this.ctiDownloadHTML.Name = "ctiDownloadHTML";
            this.ctiDownloadHTML.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiDownloadHTML.Size = new System.Drawing.Size(291, 22);
            this.ctiDownloadHTML.Text = "Weboldal letöltése Webstripperrel";
            this.ctiDownloadHTML.Click += new System.EventHandler(this.OnAddSubDocumentClick);
            // 
            // ctiImportText
            // 
            this.ctiImportText.Image = global::App.Resources.Resources2.folder_add;
            this.ctiImportText.Name = "ctiImportText";
            this.ctiImportText.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiImportText.Size = new System.Drawing.Size(291, 22);
            this.ctiImportText.Text = "Riport(ok) importálása fájllal";
            this.ctiImportText.Click += new System.EventHandler(this.ctiFolderAdd_Click);
            // 
            // ctiFolderAdd
            // 
            this.ctiFolderAdd.Image = global::App.Resources.Resources2.link;
            this.ctiFolderAdd.Name = "ctiFolderAdd";
            this.ctiFolderAdd.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiFolderAdd.Size = new System.Drawing.Size(291, 22);
            this.ctiFolderAdd.Text = "Hivatkozás beillesztése";
            this.ctiFolderAdd.Click += new System.EventHandler(this.AddFileLink);
            // 
            // ctiLink
            // 
            this.ctiLink.Image = global::App.Resources.Resources2.photo_scenery1;
            this.ctiLink.Name = "ctiLink";
            this.ctiLink.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiLink.Size = new System.Drawing.Size(291, 22);
            this.ctiLink.Text = "Médiafájl vagy mappa beillesztése";
            this.ctiLink.Click += new System.EventHandler(this.AddImageFromDialog);
            // 
            // ctiLink1
            // 
            this.ctiLink1.Image = global::App.Resources.Resources2.earth;
            this.ctiLink1.Name = "ctiLink1";
            this.ctiLink1.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiLink1.Size = new System.Drawing.Size(291, 22);
            this.ctiLink1.Text = "Weboldal beillesztése";
            this.ctiLink1.Click += new System.EventHandler(this.OnNewWebpageClick);
            // 
            // ctiPasteMedia
            // 
            this.ctiPasteMedia.Image = global::App.Resources.Resources2.notebook;
            this.ctiPasteMedia.Name = "ctiPasteMedia";
            this.ctiPasteMedia.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiPasteMedia.Size = new System.Drawing.Size(291, 22);
            this.ctiPasteMedia.Text = "Jegyzetlap beillesztése";
            this.ctiPasteMedia.Click += new System.EventHandler(this.OnNewNoteCalendarClick);
            // 
            // ctiPasteFromClipboard
            // 
            this.ctiPasteFromClipboard.Image = global::App.Resources.Resources2.calendar_preferences;
            this.ctiPasteFromClipboard.Name = "ctiPasteFromClipboard";
            this.ctiPasteFromClipboard.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiPasteFromClipboard.Size = new System.Drawing.Size(291, 22);
            this.ctiPasteFromClipboard.Text = "Aktivitásnapló beillesztése";
            this.ctiPasteFromClipboard.Click += new System.EventHandler(this.OnNewActivityCalendarClick);
            // 
            // ctiSep2
            // 
            this.ctiSep2.Name = "ctiSep2";
            this.ctiSep2.Size = new System.Drawing.Size(262, 6);
            // 
            // ctiOpenExternally
            // 
            this.ctiOpenExternally.Image = global::App.Resources.Resources2.flash;
            this.ctiOpenExternally.Name = "ctiOpenExternally";
            this.ctiOpenExternally.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiOpenExternally.Size = new System.Drawing.Size(265, 22);
            this.ctiOpenExternally.Text = global::App.Resources.StringResources3.GetString(18294);
            this.ctiOpenExternally.Click += new System.EventHandler(this.OpenDocumentExternally);
            // 
            // ctiOpenWith
            // 
            this.ctiOpenWith.Name = "ctiOpenWith";
            this.ctiOpenWith.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiOpenWith.Size = new System.Drawing.Size(265, 22);
            this.ctiOpenWith.Text = global::App.Resources.StringResources3.GetString(18332);
            this.ctiOpenWith.Click += new System.EventHandler(this.OpenDocumentWith);
            // 
            // ctiSep3
            // 
            this.ctiSep3.Name = "ctiSep3";
            this.ctiSep3.Size = new System.Drawing.Size(262, 6);
            // 
            // ctiFileAction1
            // 
            this.ctiFileAction1.Name = "ctiFileAction1";
            this.ctiFileAction1.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiFileAction1.Size = new System.Drawing.Size(265, 22);
            this.ctiFileAction1.Text = global::App.Resources.StringResources3.GetString(18417);
            this.ctiFileAction1.Click += new System.EventHandler(this.RenameDocument_Click);
            // 
            // ctiFileAction2
            // 
            this.ctiFileAction2.Name = "ctiFileAction2";
            this.ctiFileAction2.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiFileAction2.Size = new System.Drawing.Size(265, 22);
            this.ctiFileAction2.Text = global::App.Resources.StringResources3.GetString(18475);
            this.ctiFileAction2.Click += new System.EventHandler(this.OnImportFolderClick);
            // 
            // ctiFolderRemove
            // 
            this.ctiFolderRemove.Image = global::App.Resources.Resources2.folder_delete;
            this.ctiFolderRemove.Name = "ctiFolderRemove";
            this.ctiFolderRemove.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiFolderRemove.Size = new System.Drawing.Size(265, 22);
            this.ctiFolderRemove.Text = global::App.Resources.StringResources3.GetString(18541);
            this.ctiFolderRemove.Click += new System.EventHandler(this.UnlinkDocument_Click);
            // 
            // ctiDocRemove
            // 
            this.ctiDocRemove.Image = global::App.Resources.Resources2.document_delete;
            this.ctiDocRemove.Name = "ctiDocRemove";
            this.ctiDocRemove.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiDocRemove.Size = new System.Drawing.Size(265, 22);
            this.ctiDocRemove.Text = "Riport kivétele a tárból";
            this.ctiDocRemove.Click += new System.EventHandler(this.ctiDocRemove_Click);
            // 
            // ctiFolderDelete
            // 
            this.ctiFolderDelete.Image = global::App.Resources.Resources2.delete2;
            this.ctiFolderDelete.Name = "ctiFolderDelete";
            this.ctiFolderDelete.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiFolderDelete.Size = new System.Drawing.Size(265, 22);
            this.ctiFolderDelete.Text = "Ág eltávolítása";
            this.ctiFolderDelete.Click += new System.EventHandler(this.ctiFolderDelete_Click);
            // 
            // ctiDocDelete
            // 
            this.ctiDocDelete.Image = global::App.Resources.Resources2.delete2;
            this.ctiDocDelete.Name = "ctiDocDelete";
            this.ctiDocDelete.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiDocDelete.Size = new System.Drawing.Size(265, 22);
            this.ctiDocDelete.Text = "Riport eltávolítása";
            this.ctiDocDelete.Click += new System.EventHandler(this.ctiDocDelete_Click);
            // 
            // ctiOpenFile
            // 
            this.ctiOpenFile.Image = global::App.Resources.Resources2.pen_blue;
            this.ctiOpenFile.Name = "ctiOpenFile";
            this.ctiOpenFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.ctiOpenFile.Size = new System.Drawing.Size(265, 22);
            this.ctiOpenFile.Text = "Fájl megnyitása/Megjelenítés";
            this.ctiOpenFile.Click += new System.EventHandler(this.ChooseTreeNodeColorFromToolbar);
            // 
            // ctiInfo
            // 
            this.ctiInfo.Image = global::App.Resources.Resources2.information;
            this.ctiInfo.Name = "ctiInfo";
            this.ctiInfo.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiInfo.Size = new System.Drawing.Size(265, 22);
            this.ctiInfo.Text = "Riport statisztikája";
            this.ctiInfo.Click += new System.EventHandler(this.OnDocumentInfoClick);
            // 
            // ctiSep4
            // 
            this.ctiSep4.Name = "ctiSep4";
            this.ctiSep4.Size = new System.Drawing.Size(262, 6);
            // 
            // ctiClearDocuments
            // 
            this.ctiClearDocuments.Name = "ctiClearDocuments";
            this.ctiClearDocuments.Size = new System.Drawing.Size(265, 22);
            this.ctiClearDocuments.Text = global::App.Resources.StringResources3.GetString(18958);
            this.ctiClearDocuments.Click += new System.EventHandler(this.ConfirmClearDocuments);
            // 
            // ctiSep5
            // 
            this.ctiSep5.Name = "ctiSep5";
            this.ctiSep5.Size = new System.Drawing.Size(262, 6);
            // 
            // ctiPrint
            // 
            this.ctiPrint.Image = global::App.Resources.Resources2.printer3;
            this.ctiPrint.Name = "ctiPrint";
            this.ctiPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.ctiPrint.Size = new System.Drawing.Size(265, 22);
            this.ctiPrint.Text = "Riport nyomtatása";
            this.ctiPrint.Click += new System.EventHandler(this.OnQuickPrintClick);
            // 
            // ctiPrint1
            // 
            this.ctiPrint1.Name = "ctiPrint1";
            this.ctiPrint1.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiPrint1.Size = new System.Drawing.Size(265, 22);
            this.ctiPrint1.Text = "Képek nyomtatása";
            this.ctiPrint1.Click += new System.EventHandler(this.OnPrintPreviewClick);
            // 
            // ctiEMail
            // 
            this.ctiEMail.Name = "ctiEMail";
            this.ctiEMail.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiEMail.Size = new System.Drawing.Size(265, 22);
            this.ctiEMail.Text = "E-mail küldése";
            this.ctiEMail.Click += new System.EventHandler(this.OnPrintClick);
            // 
            // ctiSep6
            // 
            this.ctiSep6.Name = "ctiSep6";
            this.ctiSep6.Size = new System.Drawing.Size(262, 6);
            // 
            // ctiExit
            // 
            this.ctiExit.Image = global::App.Resources.Resources2.exit;
            this.ctiExit.Name = "ctiExit";
            this.ctiExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control)));
            this.ctiExit.Size = new System.Drawing.Size(265, 22);
            this.ctiExit.Text = "Kilépés";
            this.ctiExit.Click += new System.EventHandler(this.ExitApplication_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctiUndo,
            this.ctiSep7,
            this.ctiCut,
            this.ctiCopy,
            this.ctiPaste,
            this.ctiDelete,
            this.ctiDeleteLine,
            this.ctiSelectAll,
            this.ctiSep8,
            this.ctiHighlightColor,
            this.ctiHighlightLine,
            this.ctiSep9,
            this.ctiFind,
            this.ctiReplace,
            this.ctiGoTo,
            this.ctiSep10,
            this.ctiBack,
            this.ctiForward,
            this.ctiSep11,
            this.ctiEncrypt});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(39, 20);
            this.mnuEdit.Text = "&Edit";
            // 
            // ctiUndo
            // 
            this.ctiUndo.Image = global::App.Resources.Resources2.undo;
            this.ctiUndo.Name = "ctiUndo";
            this.ctiUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control)));
            this.ctiUndo.Size = new System.Drawing.Size(290, 22);
            this.ctiUndo.Text = "Visszavonás";
            this.ctiUndo.Click += new System.EventHandler(this.UndoEdit);
            // 
            // ctiSep7
            // 
            this.ctiSep7.Name = "ctiSep7";
            this.ctiSep7.Size = new System.Drawing.Size(287, 6);
            // 
            // ctiCut
            // 
            this.ctiCut.Image = global::App.Resources.Resources2.cut;
            this.ctiCut.Name = "ctiCut";
            this.ctiCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.ctiCut.Size = new System.Drawing.Size(290, 22);
            this.ctiCut.Text = "Kivágás";
            this.ctiCut.Click += new System.EventHandler(this.CutCurrentLine);
            // 
            // ctiCopy
            // 
            this.ctiCopy.Image = global::App.Resources.Resources2.copy;
            this.ctiCopy.Name = "ctiCopy";
            this.ctiCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.ctiCopy.Size = new System.Drawing.Size(290, 22);
            this.ctiCopy.Text = "Másolás";
            this.ctiCopy.Click += new System.EventHandler(this.CopyCurrentLine);
            // 
            // ctiPaste
            // 
            this.ctiPaste.Image = global::App.Resources.Resources2.paste;
            this.ctiPaste.Name = "ctiPaste";
            this.ctiPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.ctiPaste.Size = new System.Drawing.Size(290, 22);
            this.ctiPaste.Text = "Beillesztés";
            this.ctiPaste.Click += new System.EventHandler(this.PasteClipboardFiles);
            // 
            // ctiDelete
            // 
            this.ctiDelete.Name = "ctiDelete";
            this.ctiDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.ctiDelete.Size = new System.Drawing.Size(290, 22);
            this.ctiDelete.Text = "Törlés";
            this.ctiDelete.Click += new System.EventHandler(this.DeleteSelection);
            // 
            // ctiDeleteLine
            // 
            this.ctiDeleteLine.Name = "ctiDeleteLine";
            this.ctiDeleteLine.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.ctiDeleteLine.Size = new System.Drawing.Size(290, 22);
            this.ctiDeleteLine.Text = global::App.Resources.StringResources3.GetString(19537);
            this.ctiDeleteLine.Click += new System.EventHandler(this.DeleteCurrentLine);
            // 
            // ctiSelectAll
            // 
            this.ctiSelectAll.Name = "ctiSelectAll";
            this.ctiSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
            this.ctiSelectAll.Size = new System.Drawing.Size(290, 22);
            this.ctiSelectAll.Text = global::App.Resources.StringResources3.GetString(19593);
            this.ctiSelectAll.Click += new System.EventHandler(this.SelectAllText);
            // 
            // ctiSep8
            // 
            this.ctiSep8.Name = "ctiSep8";
            this.ctiSep8.Size = new System.Drawing.Size(287, 6);
            // 
            // ctiHighlightColor
            // 
            this.ctiHighlightColor.Image = global::App.Resources.Resources2.pen_blue;
            this.ctiHighlightColor.Name = "ctiHighlightColor";
            this.ctiHighlightColor.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Alt)));
            this.ctiHighlightColor.Size = new System.Drawing.Size(290, 22);
            this.ctiHighlightColor.Text = global::App.Resources.StringResources3.GetString(19696);
            this.ctiHighlightColor.Click += new System.EventHandler(this.ChooseHighlightColor);
            // 
            // ctiHighlightLine
            // 
            this.ctiHighlightLine.Name = "ctiHighlightLine";
            this.ctiHighlightLine.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.ctiHighlightLine.Size = new System.Drawing.Size(290, 22);
            this.ctiHighlightLine.Text = global::App.Resources.StringResources3.GetString(19760);
            this.ctiHighlightLine.Click += new System.EventHandler(this.ToggleLineBackColor);
            // 
            // ctiSep9
            // 
            this.ctiSep9.Name = "ctiSep9";
            this.ctiSep9.Size = new System.Drawing.Size(287, 6);
            // 
            // ctiFind
            // 
            this.ctiFind.Image = global::App.Resources.Resources2.view;
            this.ctiFind.Name = "ctiFind";
            this.ctiFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control)));
            this.ctiFind.Size = new System.Drawing.Size(290, 22);
            this.ctiFind.Text = "Keresés";
            this.ctiFind.Click += new System.EventHandler(this.ShowFindDialog);
            // 
            // ctiReplace
            // 
            this.ctiReplace.Name = "ctiReplace";
            this.ctiReplace.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control)));
            this.ctiReplace.Size = new System.Drawing.Size(290, 22);
            this.ctiReplace.Text = "Következő cserélése";
            this.ctiReplace.Click += new System.EventHandler(this.ShowReplaceDialog);
            // 
            // ctiGoTo
            // 
            this.ctiGoTo.Name = "ctiGoTo";
            this.ctiGoTo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
            this.ctiGoTo.Size = new System.Drawing.Size(290, 22);
            this.ctiGoTo.Text = "Utasítás végrehajtása";
            this.ctiGoTo.Click += new System.EventHandler(this.ShowGoToLine);
            // 
            // ctiSep10
            // 
            this.ctiSep10.Name = "ctiSep10";
            this.ctiSep10.Size = new System.Drawing.Size(287, 6);
            // 
            // ctiBack
            // 
            this.ctiBack.Image = global::App.Resources.Resources2.arrow_left_blue;
            this.ctiBack.Name = "ctiBack";
            this.ctiBack.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiBack.Size = new System.Drawing.Size(290, 22);
            this.ctiBack.Text = "Riport vissza";
            this.ctiBack.Click += new System.EventHandler(this.SelectPreviousViewedDocument);
            // 
            // ctiForward
            // 
            this.ctiForward.Image = global::App.Resources.Resources2.arrow_right_blue;
            this.ctiForward.Name = "ctiForward";
            this.ctiForward.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiForward.Size = new System.Drawing.Size(290, 22);
            this.ctiForward.Text = "Riport tovább";
            this.ctiForward.Click += new System.EventHandler(this.SelectNextViewedDocument);
            // 
            // ctiSep11
            // 
            this.ctiSep11.Name = "ctiSep11";
            this.ctiSep11.Size = new System.Drawing.Size(287, 6);
            // 
            // ctiEncrypt
            // 
            this.ctiEncrypt.Image = global::App.Resources.Resources2._lock;
            this.ctiEncrypt.Name = "ctiEncrypt";
            this.ctiEncrypt.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiEncrypt.Size = new System.Drawing.Size(290, 22);
            this.ctiEncrypt.Text = "Titkosítás be/ki";
            this.ctiEncrypt.Click += new System.EventHandler(this.ToggleEncryptCheckBox);
            // 
            // mnuOptions
            // 
            this.mnuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wordWrapMenuItem});
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Size = new System.Drawing.Size(44, 20);
            this.mnuOptions.Text = global::App.Resources.StringResources3.GetString(20295);
            // 
            // wordWrapMenuItem
            // 
            this.wordWrapMenuItem.Name = "wordWrapMenuItem";
            this.wordWrapMenuItem.Size = new System.Drawing.Size(134, 22);
            this.wordWrapMenuItem.Text = "Sortörés";
            this.wordWrapMenuItem.Click += new System.EventHandler(this.ToggleWordWrap);
            // 
            // mnuInsert
            // 
            this.mnuInsert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctiInsertImages});
            this.mnuInsert.Name = "mnuInsert";
            this.mnuInsert.Size = new System.Drawing.Size(48, 20);
            this.mnuInsert.Text = global::App.Resources.StringResources3.GetString(20403);
            // 
            // ctiInsertImages
            // 
            this.ctiInsertImages.Image = global::App.Resources.Resources2.photo_scenery;
            this.ctiInsertImages.Name = "ctiInsertImages";
            this.ctiInsertImages.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control)));
            this.ctiInsertImages.Size = new System.Drawing.Size(152, 22);
            this.ctiInsertImages.Text = global::App.Resources.StringResources3.GetString(20445);
            this.ctiInsertImages.Click += new System.EventHandler(this.PasteImagesFromFiles);
            // 
            // mnuFormat
            // 
            this.mnuFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctiBold,
            this.ctiItalic,
            this.ctiUnderline,
            this.ctiStrikethrough,
            this.ctiSep12,
            this.ctiAlignLeft,
            this.ctiAlignCenter,
            this.ctiAlignRight,
            this.ctiSep13,
            this.ctiFont,
            this.ctiColor,
            this.ctiHighlight});
            this.mnuFormat.Name = "mnuFormat";
            this.mnuFormat.Size = new System.Drawing.Size(57, 20);
            this.mnuFormat.Text = "F&ormat";
            // 
            // ctiBold
            // 
            this.ctiBold.Image = global::App.Resources.Resources2.boldhs;
            this.ctiBold.Name = "ctiBold";
            this.ctiBold.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Control)));
            this.ctiBold.Size = new System.Drawing.Size(214, 22);
            this.ctiBold.Text = "Félkövér";
            this.ctiBold.Click += new System.EventHandler(this.ToggleBold_Click);
            // 
            // ctiItalic
            // 
            this.ctiItalic.Image = global::App.Resources.Resources2.ItalicHS;
            this.ctiItalic.Name = "ctiItalic";
            this.ctiItalic.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.ctiItalic.Size = new System.Drawing.Size(214, 22);
            this.ctiItalic.Text = "Dőlt";
            this.ctiItalic.Click += new System.EventHandler(this.ToggleItalic_Click);
            // 
            // ctiUnderline
            // 
            this.ctiUnderline.Image = global::App.Resources.Resources2.Underline;
            this.ctiUnderline.Name = "ctiUnderline";
            this.ctiUnderline.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control)));
            this.ctiUnderline.Size = new System.Drawing.Size(214, 22);
            this.ctiUnderline.Text = global::App.Resources.StringResources3.GetString(20635);
            this.ctiUnderline.Click += new System.EventHandler(this.ToggleUnderline_Click);
            // 
            // ctiStrikethrough
            // 
            this.ctiStrikethrough.Image = global::App.Resources.Resources2.strikethrough_transp_16;
            this.ctiStrikethrough.Name = "ctiStrikethrough";
            this.ctiStrikethrough.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiStrikethrough.Size = new System.Drawing.Size(214, 22);
            this.ctiStrikethrough.Text = "Áthúzott";
            this.ctiStrikethrough.Click += new System.EventHandler(this.ToggleStrikeout_Click);
            // 
            // ctiSep12
            // 
            this.ctiSep12.Name = "ctiSep12";
            this.ctiSep12.Size = new System.Drawing.Size(211, 6);
            // 
            // ctiAlignLeft
            // 
            this.ctiAlignLeft.Image = global::App.Resources.Resources2.text_align_left;
            this.ctiAlignLeft.Name = "ctiAlignLeft";
            this.ctiAlignLeft.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiAlignLeft.Size = new System.Drawing.Size(214, 22);
            this.ctiAlignLeft.Text = "Balra zárás";
            this.ctiAlignLeft.Click += new System.EventHandler(this.OnAlignLeftClick);
            // 
            // ctiAlignCenter
            // 
            this.ctiAlignCenter.Image = global::App.Resources.Resources2.text_align_center;
            this.ctiAlignCenter.Name = "ctiAlignCenter";
            this.ctiAlignCenter.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiAlignCenter.Size = new System.Drawing.Size(214, 22);
            this.ctiAlignCenter.Text = "Középre igazítás";
            this.ctiAlignCenter.Click += new System.EventHandler(this.OnAlignCenterClick);
            // 
            // ctiAlignRight
            // 
            this.ctiAlignRight.Image = global::App.Resources.Resources2.text_align_right;
            this.ctiAlignRight.Name = "ctiAlignRight";
            this.ctiAlignRight.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiAlignRight.Size = new System.Drawing.Size(214, 22);
            this.ctiAlignRight.Text = "Jobbra zárás";
            this.ctiAlignRight.Click += new System.EventHandler(this.OnAlignRightClick);
            // 
            // ctiSep13
            // 
            this.ctiSep13.Name = "ctiSep13";
            this.ctiSep13.Size = new System.Drawing.Size(211, 6);
            // 
            // ctiFont
            // 
            this.ctiFont.Image = global::App.Resources.Resources2.font;
            this.ctiFont.Name = "ctiFont";
            this.ctiFont.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiFont.Size = new System.Drawing.Size(214, 22);
            this.ctiFont.Text = "Betűtípus ...";
            this.ctiFont.Click += new System.EventHandler(this.ChangeSelectionFont);
            // 
            // ctiColor
            // 
            this.ctiColor.Image = global::App.Resources.Resources2.palette;
            this.ctiColor.Name = "ctiColor";
            this.ctiColor.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiColor.Size = new System.Drawing.Size(214, 22);
            this.ctiColor.Text = "Háttérszín";
            this.ctiColor.Click += new System.EventHandler(this.ChooseTextColor);
            // 
            // ctiHighlight
            // 
            this.ctiHighlight.Name = "ctiHighlight";
            this.ctiHighlight.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control)));
            this.ctiHighlight.Size = new System.Drawing.Size(214, 22);
            this.ctiHighlight.Text = "Kiemelés";
            this.ctiHighlight.Click += new System.EventHandler(this.ToggleLineTextColor);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctiReferencedDocuments,
            this.ctiCalendar,
            this.ctiSep14,
            this.ctiBackup,
            this.ctiAutoBackup});
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(47, 20);
            this.mnuView.Text = "&View";
            // 
            // ctiReferencedDocuments
            // 
            this.ctiReferencedDocuments.Name = "ctiReferencedDocuments";
            this.ctiReferencedDocuments.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiReferencedDocuments.Size = new System.Drawing.Size(213, 22);
            this.ctiReferencedDocuments.Text = "Hivatkozott adatok";
            this.ctiReferencedDocuments.Click += new System.EventHandler(this.ChangeDefaultFont);
            // 
            // ctiCalendar
            // 
            this.ctiCalendar.Name = "ctiCalendar";
            this.ctiCalendar.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiCalendar.Size = new System.Drawing.Size(213, 22);
            this.ctiCalendar.Text = "Muló idő";
            this.ctiCalendar.Click += new System.EventHandler(this.OnOptionsClick);
            // 
            // ctiSep14
            // 
            this.ctiSep14.Name = "ctiSep14";
            this.ctiSep14.Size = new System.Drawing.Size(210, 6);
            // 
            // ctiBackup
            // 
            this.ctiBackup.Name = "ctiBackup";
            this.ctiBackup.Size = new System.Drawing.Size(213, 22);
            this.ctiBackup.Text = global::App.Resources.StringResources3.GetString(21486);
            this.ctiBackup.Click += new System.EventHandler(this.ShowBackupDialog);
            // 
            // ctiAutoBackup
            // 
            this.ctiAutoBackup.Name = "ctiAutoBackup";
            this.ctiAutoBackup.Size = new System.Drawing.Size(213, 22);
            this.ctiAutoBackup.Text = global::App.Resources.StringResources3.GetString(21596);
            this.ctiAutoBackup.Click += new System.EventHandler(this.ShowBackupDialogAuto);
            // 
            // helpLinksMenuItem
            // 
            this.helpLinksMenuItem.Name = "helpLinksMenuItem";
            this.helpLinksMenuItem.Size = new System.Drawing.Size(178, 20);
            this.helpLinksMenuItem.Text = global::App.Resources.StringResources3.GetString(21724);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctiHelp,
            this.ctiSep15,
            this.ctiDocumentTypes,
            this.ctiSep16,
            this.ctiUninstallQuestionnaire,
            this.ctiAbout,
            this.ctiResetProperties});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(44, 20);
            this.mnuHelp.Text = "&Help";
            // 
            // ctiHelp
            // 
            this.ctiHelp.Image = global::App.Resources.Resources2.help2;
            this.ctiHelp.Name = "ctiHelp";
            this.ctiHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.ctiHelp.Size = new System.Drawing.Size(230, 22);
            this.ctiHelp.Text = "Help?";
            this.ctiHelp.Click += new System.EventHandler(this.OpenHelpPage);
            // 
            // ctiSep15
            // 
            this.ctiSep15.Name = "ctiSep15";
            this.ctiSep15.Size = new System.Drawing.Size(227, 6);
            // 
            // ctiDocumentTypes
            // 
            this.ctiDocumentTypes.Name = "ctiDocumentTypes";
            this.ctiDocumentTypes.Size = new System.Drawing.Size(230, 22);
            this.ctiDocumentTypes.Text = "Document Types";
            this.ctiDocumentTypes.Click += new System.EventHandler(this.ctiDocumentTypes_Click);
            // 
            // ctiSep16
            // 
            this.ctiSep16.Name = "ctiSep16";
            this.ctiSep16.Size = new System.Drawing.Size(227, 6);
            // 
            // ctiUninstallQuestionnaire
            // 
            this.ctiUninstallQuestionnaire.Image = global::App.Resources.Resources2.edit;
            this.ctiUninstallQuestionnaire.Name = "ctiUninstallQuestionnaire";
            this.ctiUninstallQuestionnaire.Size = new System.Drawing.Size(230, 22);
            this.ctiUninstallQuestionnaire.Text = global::App.Resources.StringResources3.GetString(22118);
            this.ctiUninstallQuestionnaire.Click += new System.EventHandler(this.ShowUninstallQuestionnaire);
            // 
            // ctiAbout
            // 
            this.ctiAbout.Name = "ctiAbout";
            this.ctiAbout.Size = new System.Drawing.Size(230, 22);
            this.ctiAbout.Text = "About ZendaTra";
            this.ctiAbout.Click += new System.EventHandler(this.OnAboutClick);
            // 
            // ctiResetProperties
            // 
            this.ctiResetProperties.Name = "ctiResetProperties";
            this.ctiResetProperties.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Alt)));
            this.ctiResetProperties.Size = new System.Drawing.Size(230, 22);
            this.ctiResetProperties.Text = "Beállítások alaphelyzetbe";
            this.ctiResetProperties.Visible = false;
            this.ctiResetProperties.Click += new System.EventHandler(this.ScanLinesForMarker);
            // 
            // viewedDocumentsMenu
            // 
            this.viewedDocumentsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripSeparator13});
            this.viewedDocumentsMenu.Name = "viewedDocumentsMenu";
            this.viewedDocumentsMenu.Size = new System.Drawing.Size(61, 10);
            this.viewedDocumentsMenu.Opening += new System.ComponentModel.CancelEventHandler(this.PopulateViewedDocumentsMenu);
            // 
            // ToolStripSeparator13
            // 
            this.ToolStripSeparator13.Name = "ToolStripSeparator13";
            this.ToolStripSeparator13.Size = new System.Drawing.Size(57, 6);
            // 
            // cmText
            // 
            this.cmText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctiTextCopy,
            this.ctiTextPaste,
            this.ctiTextCut,
            this.ctiTextDelete,
            this.ctiTextSep1,
            this.ctiTextFont,
            this.ctiTextSep2,
            this.ctiInsertSubDocument,
            this.ctiAppendSubDocument});
            this.cmText.Name = "cmText";
            this.cmText.Size = new System.Drawing.Size(280, 170);
            this.cmText.Opening += new System.ComponentModel.CancelEventHandler(this.OnMoveMenuOpening);
            // 
            // ctiTextCopy
            // 
            this.ctiTextCopy.Image = global::App.Resources.Resources2.copy;
            this.ctiTextCopy.Name = "ctiTextCopy";
            this.ctiTextCopy.Size = new System.Drawing.Size(279, 22);
            this.ctiTextCopy.Text = "Másolás";
            this.ctiTextCopy.Click += new System.EventHandler(this.CopyCurrentLine);
            // 
            // ctiTextPaste
            // 
            this.ctiTextPaste.Image = global::App.Resources.Resources2.paste;
            this.ctiTextPaste.Name = "ctiTextPaste";
            this.ctiTextPaste.Size = new System.Drawing.Size(279, 22);
            this.ctiTextPaste.Text = "Beillesztés";
            this.ctiTextPaste.Click += new System.EventHandler(this.PasteClipboardFiles);
            // 
            // ctiTextCut
            // 
            this.ctiTextCut.Image = global::App.Resources.Resources2.cut;
            this.ctiTextCut.Name = "ctiTextCut";
            this.ctiTextCut.Size = new System.Drawing.Size(279, 22);
            this.ctiTextCut.Text = "Kivágás";
            this.ctiTextCut.Click += new System.EventHandler(this.CutCurrentLine);
            // 
            // ctiTextDelete
            // 
            this.ctiTextDelete.Name = "ctiTextDelete";
            this.ctiTextDelete.Size = new System.Drawing.Size(279, 22);
            this.ctiTextDelete.Text = global::App.Resources.StringResources3.GetString(22470);
            this.ctiTextDelete.Click += new System.EventHandler(this.DeleteSelection);
            // 
            // ctiTextSep1
            // 
            this.ctiTextSep1.Name = "ctiTextSep1";
            this.ctiTextSep1.Size = new System.Drawing.Size(276, 6);
            // 
            // ctiTextFont
            // 
            this.ctiTextFont.Image = global::App.Resources.Resources2.font;
            this.ctiTextFont.Name = "ctiTextFont";
            this.ctiTextFont.Size = new System.Drawing.Size(279, 22);
            this.ctiTextFont.Text = "Betűtípus ...";
            this.ctiTextFont.Click += new System.EventHandler(this.ChangeSelectionFont);
            // 
            // ctiTextSep2
            // 
            this.ctiTextSep2.Name = "ctiTextSep2";
            this.ctiTextSep2.Size = new System.Drawing.Size(276, 6);
            // 
            // ctiInsertSubDocument
            // 
            this.ctiInsertSubDocument.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctiNewSubDocument,
            this.ctiSubDocumentSep});
            this.ctiInsertSubDocument.Image = global::App.Resources.Resources2.paste;
            this.ctiInsertSubDocument.Name = "ctiInsertSubDocument";
            this.ctiInsertSubDocument.Size = new System.Drawing.Size(279, 22);
            this.ctiInsertSubDocument.Text = global::App.Resources.StringResources3.GetString(22615);
            // 
            // ctiNewSubDocument
            // 
            this.ctiNewSubDocument.Image = global::App.Resources.Resources2.document_new;
            this.ctiNewSubDocument.Name = "ctiNewSubDocument";
            this.ctiNewSubDocument.Size = new System.Drawing.Size(176, 22);
            this.ctiNewSubDocument.Text = global::App.Resources.StringResources3.GetString(22719);
            this.ctiNewSubDocument.Click += new System.EventHandler(this.AddSubDocument);
            // 
            // ctiSubDocumentSep
            // 
            this.ctiSubDocumentSep.Name = "ctiSubDocumentSep";
            this.ctiSubDocumentSep.Size = new System.Drawing.Size(173, 6);
            // 
            // ctiAppendSubDocument
            // 
            this.ctiAppendSubDocument.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctiNewAppendedDocument,
            this.ctiAppendedDocumentSep});
            this.ctiAppendSubDocument.Image = global::App.Resources.Resources2.calendar;
            this.ctiAppendSubDocument.Name = "ctiAppendSubDocument";
            this.ctiAppendSubDocument.Size = new System.Drawing.Size(279, 22);
            this.ctiAppendSubDocument.Text = global::App.Resources.StringResources3.GetString(22842);
            // 
            // ctiNewAppendedDocument
            // 
            this.ctiNewAppendedDocument.Image = global::App.Resources.Resources2.document_new;
            this.ctiNewAppendedDocument.Name = "ctiNewAppendedDocument";
            this.ctiNewAppendedDocument.Size = new System.Drawing.Size(176, 22);
            this.ctiNewAppendedDocument.Text = global::App.Resources.StringResources3.GetString(22719);
            this.ctiNewAppendedDocument.Click += new System.EventHandler(this.AddAppendedSubDocument);
            // 
            // ctiAppendedDocumentSep
            // 
            this.ctiAppendedDocumentSep.Name = "ctiAppendedDocumentSep";
            this.ctiAppendedDocumentSep.Size = new System.Drawing.Size(173, 6);
            // 
            // cmFolder
            // 
            this.cmFolder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctiFolderAddDocument,
            this.ctiFolderAddFile,
            this.ctiFolderAddPicture,
            this.ctiFolderImportText,
            this.ctiFolderLink,
            this.ctiFolderFolderLink,
            this.ctiFolderMedia,
            this.ctiFolderWeb,
            this.ctiFolderPasteNote,
            this.ctiFolderPasteActivity,
            this.ctiFolderAction1,
            this.ctiFolderAction2,
            this.ctiFolderSep1,
            this.ctiFolderRemove1,
            this.ctiFolderDelete1,
            this.ctiFolderSep2,
            this.ctiFolderOpenFile,
            this.ctiFolderNodeTextColor,
            this.ctiFolderInfo});
            this.cmFolder.Name = "cmFolder";
            this.cmFolder.Size = new System.Drawing.Size(223, 390);
            this.cmFolder.Opening += new System.ComponentModel.CancelEventHandler(this.OnFolderMenuOpening);
            // 
            // ctiFolderAddDocument
            // 
            this.ctiFolderAddDocument.Image = global::App.Resources.Resources2.document_add;
            this.ctiFolderAddDocument.Name = "ctiFolderAddDocument";
            this.ctiFolderAddDocument.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderAddDocument.Text = "Új riport";
            this.ctiFolderAddDocument.Click += new System.EventHandler(this.ctiAddDocument_Click);
            // 
            // ctiFolderAddFile
            // 
            this.ctiFolderAddFile.Name = "ctiFolderAddFile";
            this.ctiFolderAddFile.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderAddFile.Text = "Új fájl/könyvjelző";
            this.ctiFolderAddFile.Click += new System.EventHandler(this.AddDocument);
            // 
            // ctiFolderAddPicture
            // 
            this.ctiFolderAddPicture.Image = global::App.Resources.Resources2.text;
            this.ctiFolderAddPicture.Name = "ctiFolderAddPicture";
            this.ctiFolderAddPicture.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderAddPicture.Text = "Kép beillesztése";
            this.ctiFolderAddPicture.Click += new System.EventHandler(this.OpenDocumentClick);
            // 
            // ctiFolderImportText
            // 
            this.ctiFolderImportText.Image = global::App.Resources.Resources2.folder_add;
            this.ctiFolderImportText.Name = "ctiFolderImportText";
            this.ctiFolderImportText.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderImportText.Text = "Riport(ok) importálása fájllal";
            this.ctiFolderImportText.Click += new System.EventHandler(this.ctiFolderAdd_Click);
            // 
            // ctiFolderLink
            // 
            this.ctiFolderLink.Image = global::App.Resources.Resources2.link;
            this.ctiFolderLink.Name = "ctiFolderLink";
            this.ctiFolderLink.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.ctiFolderLink.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderLink.Text = "Hivatkozás beillesztése";
            this.ctiFolderLink.Click += new System.EventHandler(this.AddFileLink);
            // 
            // ctiFolderFolderLink
            // 
            this.ctiFolderFolderLink.Image = global::App.Resources.Resources2.folder_link;
            this.ctiFolderFolderLink.Name = "ctiFolderFolderLink";
            this.ctiFolderFolderLink.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderFolderLink.Text = global::App.Resources.StringResources3.GetString(23260);
            this.ctiFolderFolderLink.Click += new System.EventHandler(this.AddFolderLink);
            // 
            // ctiFolderMedia
            // 
            this.ctiFolderMedia.Image = global::App.Resources.Resources2.photo_scenery1;
            this.ctiFolderMedia.Name = "ctiFolderMedia";
            this.ctiFolderMedia.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.ctiFolderMedia.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderMedia.Text = "Médiafájl vagy mappa beillesztése";
            this.ctiFolderMedia.Click += new System.EventHandler(this.AddImageFromDialog);
            // 
            // ctiFolderWeb
            // 
            this.ctiFolderWeb.Image = global::App.Resources.Resources2.earth;
            this.ctiFolderWeb.Name = "ctiFolderWeb";
            this.ctiFolderWeb.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderWeb.Text = "Weboldal beillesztése";
            this.ctiFolderWeb.Click += new System.EventHandler(this.OnNewWebpageClick);
            // 
            // ctiFolderPasteNote
            // 
            this.ctiFolderPasteNote.Image = global::App.Resources.Resources2.notebook;
            this.ctiFolderPasteNote.Name = "ctiFolderPasteNote";
            this.ctiFolderPasteNote.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderPasteNote.Text = "Jegyzetlap beillesztése";
            this.ctiFolderPasteNote.Click += new System.EventHandler(this.OnNewNoteCalendarClick);
            // 
            // ctiFolderPasteActivity
            // 
            this.ctiFolderPasteActivity.Image = global::App.Resources.Resources2.calendar_preferences;
            this.ctiFolderPasteActivity.Name = "ctiFolderPasteActivity";
            this.ctiFolderPasteActivity.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderPasteActivity.Text = "Aktivitásnapló beillesztése";
            this.ctiFolderPasteActivity.Click += new System.EventHandler(this.OnNewActivityCalendarClick);
            // 
            // ctiFolderAction1
            // 
            this.ctiFolderAction1.Name = "ctiFolderAction1";
            this.ctiFolderAction1.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderAction1.Text = global::App.Resources.StringResources3.GetString(18417);
            this.ctiFolderAction1.Click += new System.EventHandler(this.RenameDocument_Click);
            // 
            // ctiFolderAction2
            // 
            this.ctiFolderAction2.Name = "ctiFolderAction2";
            this.ctiFolderAction2.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderAction2.Text = global::App.Resources.StringResources3.GetString(18475);
            this.ctiFolderAction2.Click += new System.EventHandler(this.OnImportFolderClick);
            // 
            // ctiFolderSep1
            // 
            this.ctiFolderSep1.Name = "ctiFolderSep1";
            this.ctiFolderSep1.Size = new System.Drawing.Size(219, 6);
            // 
            // ctiFolderRemove1
            // 
            this.ctiFolderRemove1.Image = global::App.Resources.Resources2.folder_delete;
            this.ctiFolderRemove1.Name = "ctiFolderRemove1";
            this.ctiFolderRemove1.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderRemove1.Text = global::App.Resources.StringResources3.GetString(18541);
            this.ctiFolderRemove1.Click += new System.EventHandler(this.UnlinkDocument_Click);
            // 
            // ctiFolderDelete1
            // 
            this.ctiFolderDelete1.Image = global::App.Resources.Resources2.delete2;
            this.ctiFolderDelete1.Name = "ctiFolderDelete1";
            this.ctiFolderDelete1.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderDelete1.Text = "Ág eltávolítása";
            this.ctiFolderDelete1.Click += new System.EventHandler(this.ctiFolderDelete_Click);
            // 
            // ctiFolderSep2
            // 
            this.ctiFolderSep2.Name = "ctiFolderSep2";
            this.ctiFolderSep2.Size = new System.Drawing.Size(219, 6);
            // 
            // ctiFolderOpenFile
            // 
            this.ctiFolderOpenFile.Image = global::App.Resources.Resources2.pen_blue;
            this.ctiFolderOpenFile.Name = "ctiFolderOpenFile";
            this.ctiFolderOpenFile.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderOpenFile.Text = "Fájl megnyitása/Megjelenítés";
            this.ctiFolderOpenFile.Click += new System.EventHandler(this.ChooseTreeNodeColorFromMenu);
            // 
            // ctiFolderNodeTextColor
            // 
            this.ctiFolderNodeTextColor.Name = "ctiFolderNodeTextColor";
            this.ctiFolderNodeTextColor.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderNodeTextColor.Text = global::App.Resources.StringResources3.GetString(23769);
            this.ctiFolderNodeTextColor.Click += new System.EventHandler(this.ChooseNodeTextColor);
            // 
            // ctiFolderInfo
            // 
            this.ctiFolderInfo.Image = global::App.Resources.Resources2.information;
            this.ctiFolderInfo.Name = "ctiFolderInfo";
            this.ctiFolderInfo.Size = new System.Drawing.Size(222, 22);
            this.ctiFolderInfo.Text = global::App.Resources.StringResources3.GetString(23829);
            this.ctiFolderInfo.Click += new System.EventHandler(this.OnInfoToolClick);
            // 
            // openDocumentDialog
            // 
            this.openDocumentDialog.FileName = global::App.Resources.StringResources3.GetString(11125);
            // 
            // cmDocument
            // 
            this.cmDocument.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctiOpenExternally1,
            this.ctiOpenWith1,
            this.ToolStripSeparator22,
            this.ctiFolderAdd1,
            this.ctiAddNotepad1,
            this.ctiDownloadHTML1,
            this.ctiDocumentAction1,
            this.ctiOpenFile1,
            this.ctiNodeTextColor1,
            this.ctiInfo1,
            this.ctiDocumentSep,
            this.ctiDocRemove1,
            this.ctiDocDelete1});
            this.cmDocument.Name = "cmDocument";
            this.cmDocument.Size = new System.Drawing.Size(218, 258);
            this.cmDocument.Opening += new System.ComponentModel.CancelEventHandler(this.UpdateSubDocumentMenus);
            // 
            // ctiOpenExternally1
            // 
            this.ctiOpenExternally1.Image = global::App.Resources.Resources2.flash;
            this.ctiOpenExternally1.Name = "ctiOpenExternally1";
            this.ctiOpenExternally1.Size = new System.Drawing.Size(217, 22);
            this.ctiOpenExternally1.Text = global::App.Resources.StringResources3.GetString(18294);
            this.ctiOpenExternally1.Click += new System.EventHandler(this.OpenDocumentExternally);
            // 
            // ctiOpenWith1
            // 
            this.ctiOpenWith1.Name = "ctiOpenWith1";
            this.ctiOpenWith1.Size = new System.Drawing.Size(217, 22);
            this.ctiOpenWith1.Text = global::App.Resources.StringResources3.GetString(18332);
            this.ctiOpenWith1.Click += new System.EventHandler(this.OpenDocumentWith);
            // 
            // ToolStripSeparator22
            // 
            this.ToolStripSeparator22.Name = "ToolStripSeparator22";
            this.ToolStripSeparator22.Size = new System.Drawing.Size(214, 6);
            // 
            // ctiFolderAdd1
            // 
            this.ctiFolderAdd1.Image = global::App.Resources.Resources2.folder_add;
            this.ctiFolderAdd1.Name = "ctiFolderAdd1";
            this.ctiFolderAdd1.Size = new System.Drawing.Size(217, 22);
            this.ctiFolderAdd1.Text = "Riport(ok) importálása fájllal";
            this.ctiFolderAdd1.Click += new System.EventHandler(this.ctiFolderAdd_Click);
            // 
            // ctiAddNotepad1
            // 
            this.ctiAddNotepad1.Name = "ctiAddNotepad1";
            this.ctiAddNotepad1.Size = new System.Drawing.Size(217, 22);
            this.ctiAddNotepad1.Text = "Jegyzettömb beillesztése";
            this.ctiAddNotepad1.Click += new System.EventHandler(this.AddEmptySubDocument);
            // 
            // ctiDownloadHTML1
            // 
            this.ctiDownloadHTML1.Name = "ctiDownloadHTML1";
            this.ctiDownloadHTML1.Size = new System.Drawing.Size(217, 22);
            this.ctiDownloadHTML1.Text = "Weboldal letöltése Webstripperrel";
            this.ctiDownloadHTML1.Click += new System.EventHandler(this.OnAddSubDocumentClick);
            // 
            // ctiDocumentAction1
            // 
            this.ctiDocumentAction1.Name = "ctiDocumentAction1";
            this.ctiDocumentAction1.Size = new System.Drawing.Size(217, 22);
            this.ctiDocumentAction1.Text = global::App.Resources.StringResources3.GetString(18417);
            this.ctiDocumentAction1.Click += new System.EventHandler(this.RenameDocument_Click);
            // 
            // ctiOpenFile1
            // 
            this.ctiOpenFile1.Image = global::App.Resources.Resources2.pen_blue;
            this.ctiOpenFile1.Name = "ctiOpenFile1";
            this.ctiOpenFile1.Size = new System.Drawing.Size(217, 22);
            this.ctiOpenFile1.Text = "Fájl megnyitása/Megjelenítés";
            this.ctiOpenFile1.Click += new System.EventHandler(this.ChooseTreeNodeColor);
            // 
            // ctiNodeTextColor1
            // 
            this.ctiNodeTextColor1.Name = "ctiNodeTextColor1";
            this.ctiNodeTextColor1.Size = new System.Drawing.Size(217, 22);
            this.ctiNodeTextColor1.Text = global::App.Resources.StringResources3.GetString(23769);
            this.ctiNodeTextColor1.Click += new System.EventHandler(this.ShowNodeColorDialog);
            // 
            // ctiInfo1
            // 
            this.ctiInfo1.Image = global::App.Resources.Resources2.information;
            this.ctiInfo1.Name = "ctiInfo1";
            this.ctiInfo1.Size = new System.Drawing.Size(217, 22);
            this.ctiInfo1.Text = global::App.Resources.StringResources3.GetString(23829);
            this.ctiInfo1.Click += new System.EventHandler(this.OnInfoMenuClick);
            // 
            // ctiDocumentSep
            // 
            this.ctiDocumentSep.Name = "ctiDocumentSep";
            this.ctiDocumentSep.Size = new System.Drawing.Size(214, 6);
            // 
            // ctiDocRemove1
            // 
            this.ctiDocRemove1.Image = global::App.Resources.Resources2.document_delete;
            this.ctiDocRemove1.Name = "ctiDocRemove1";
            this.ctiDocRemove1.Size = new System.Drawing.Size(217, 22);
            this.ctiDocRemove1.Text = "Riport kivétele a tárból";
            this.ctiDocRemove1.Click += new System.EventHandler(this.ctiDocRemove_Click);
            // 
            // ctiDocDelete1
            // 
            this.ctiDocDelete1.Image = global::App.Resources.Resources2.delete2;
            this.ctiDocDelete1.Name = "ctiDocDelete1";
            this.ctiDocDelete1.Size = new System.Drawing.Size(217, 22);
            this.ctiDocDelete1.Text = "Riport eltávolítása";
            this.ctiDocDelete1.Click += new System.EventHandler(this.ctiDocDelete_Click);
            // 
            // ctiTray
            // 
            this.ctiTray.ContextMenuStrip = this.cmTray;
            this.ctiTray.Icon = ((System.Drawing.Icon)(resources.GetObject("ctiTray.Icon")));
            this.ctiTray.Text = "ZendaTra";
            this.ctiTray.Visible = true;
            this.ctiTray.MouseClick += new System.Windows.Forms.MouseEventHandler(this.RestoreFromTray);
            this.ctiTray.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.RestoreFromTray);
            // 
            // cmTray
            // 
            this.cmTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctiTrayAlarm,
            this.ctiTrayCalculator,
            this.ctiTrayExit});
            this.cmTray.Name = "cmTray";
            this.cmTray.Size = new System.Drawing.Size(117, 70);
            this.cmTray.Click += new System.EventHandler(this.OnTrayMenuClick);
            // 
            // ctiTrayAlarm
            // 
            this.ctiTrayAlarm.Name = "ctiTrayAlarm";
            this.ctiTrayAlarm.Size = new System.Drawing.Size(116, 22);
            this.ctiTrayAlarm.Text = global::App.Resources.StringResources3.GetString(18294);
            this.ctiTrayAlarm.Click += new System.EventHandler(this.OnTrayRestoreClick);
            // 
            // ctiTrayCalculator
            // 
            this.ctiTrayCalculator.Name = "ctiTrayCalculator";
            this.ctiTrayCalculator.Size = new System.Drawing.Size(116, 22);
            this.ctiTrayCalculator.Text = "Calculator";
            this.ctiTrayCalculator.Click += new System.EventHandler(this.OnTrayOptionsClick);
            // 
            // ctiTrayExit
            // 
            this.ctiTrayExit.Name = "ctiTrayExit";
            this.ctiTrayExit.Size = new System.Drawing.Size(116, 22);
            this.ctiTrayExit.Text = "Kilépés";
            this.ctiTrayExit.Click += new System.EventHandler(this.OnExitClick);
            // 
            // btnColor
            // 
            this.btnColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnColor.ContextMenuStrip = this.viewedDocumentsMenu;
            this.btnColor.Image = global::App.Resources.Resources2.pen_blue;
            this.btnColor.Location = new System.Drawing.Point(258, 5);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(34, 24);
            this.btnColor.TabIndex = 30;
            this.HelpBalloon.SetToolTip(this.btnColor, "Open");
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.ShowColorChooser);
            this.btnColor.Enter += new System.EventHandler(this.OnReservedClick);
            this.btnColor.Leave += new System.EventHandler(this.OnReservedLoad);
            // 
            // btnToggleTree
            // 
            this.btnToggleTree.Image = global::App.Resources.Resources2.navigate_left2;
            this.btnToggleTree.Location = new System.Drawing.Point(8, 3);
            this.btnToggleTree.Name = "btnToggleTree";
            this.btnToggleTree.Size = new System.Drawing.Size(34, 24);
            this.btnToggleTree.TabIndex = 28;
            this.HelpBalloon.SetToolTip(this.btnToggleTree, "Previous");
            this.btnToggleTree.UseVisualStyleBackColor = true;
            this.btnToggleTree.Click += new System.EventHandler(this.ToggleTreePanel);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.ContextMenuStrip = this.viewedDocumentsMenu;
            this.btnBack.Image = global::App.Resources.Resources2.arrow_left_blue;
            this.btnBack.Location = new System.Drawing.Point(183, 4);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(34, 24);
            this.btnBack.TabIndex = 27;
            this.HelpBalloon.SetToolTip(this.btnBack, "Where are you?");
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.SelectPreviousViewedDocument);
            // 
            // btnForward
            // 
            this.btnForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnForward.ContextMenuStrip = this.viewedDocumentsMenu;
            this.btnForward.Image = global::App.Resources.Resources2.arrow_right_blue;
            this.btnForward.Location = new System.Drawing.Point(218, 4);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(34, 24);
            this.btnForward.TabIndex = 26;
            this.HelpBalloon.SetToolTip(this.btnForward, "Next");
            this.btnForward.UseVisualStyleBackColor = true;
            this.btnForward.Click += new System.EventHandler(this.SelectNextViewedDocument);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::App.Resources.Resources2.refresh;
            this.btnRefresh.Location = new System.Drawing.Point(85, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(34, 24);
            this.btnRefresh.TabIndex = 23;
            this.HelpBalloon.SetToolTip(this.btnRefresh, "Refresh");
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.ReloadSelectedDocument);
            // 
            // chkEncrypt
            // 
            this.chkEncrypt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkEncrypt.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkEncrypt.AutoSize = true;
            this.chkEncrypt.Image = global::App.Resources.Resources2.lock_open;
            this.chkEncrypt.Location = new System.Drawing.Point(558, 6);
            this.chkEncrypt.Name = "chkEncrypt";
            this.chkEncrypt.Size = new System.Drawing.Size(22, 22);
            this.chkEncrypt.TabIndex = 22;
            this.HelpBalloon.SetToolTip(this.chkEncrypt, "Encrypt/Decrypt");
            this.chkEncrypt.UseVisualStyleBackColor = true;
            this.chkEncrypt.CheckedChanged += new System.EventHandler(this.chkEncrypt_CheckedChanged);
            // 
            // chkBullets
            // 
            this.chkBullets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkBullets.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBullets.AutoSize = true;
            this.chkBullets.Image = global::App.Resources.Resources2.List_BulletsHS;
            this.chkBullets.Location = new System.Drawing.Point(531, 7);
            this.chkBullets.Name = "chkBullets";
            this.chkBullets.Size = new System.Drawing.Size(22, 22);
            this.chkBullets.TabIndex = 21;
            this.HelpBalloon.SetToolTip(this.chkBullets, "Bullets and Numbering");
            this.chkBullets.UseVisualStyleBackColor = true;
            this.chkBullets.Click += new System.EventHandler(this.ToggleBulletList);
            // 
            // chkAlignRight
            // 
            this.chkAlignRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAlignRight.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAlignRight.AutoSize = true;
            this.chkAlignRight.Image = global::App.Resources.Resources2.text_align_right;
            this.chkAlignRight.Location = new System.Drawing.Point(504, 7);
            this.chkAlignRight.Name = "chkAlignRight";
            this.chkAlignRight.Size = new System.Drawing.Size(22, 22);
            this.chkAlignRight.TabIndex = 20;
            this.HelpBalloon.SetToolTip(this.chkAlignRight, "Right Align");
            this.chkAlignRight.UseVisualStyleBackColor = true;
            this.chkAlignRight.Click += new System.EventHandler(this.SelectExclusiveAlignment);
            // 
            // chkAlignCenter
            // 
            this.chkAlignCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAlignCenter.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAlignCenter.AutoSize = true;
            this.chkAlignCenter.Image = global::App.Resources.Resources2.text_align_center;
            this.chkAlignCenter.Location = new System.Drawing.Point(477, 7);
            this.chkAlignCenter.Name = "chkAlignCenter";
            this.chkAlignCenter.Size = new System.Drawing.Size(22, 22);
            this.chkAlignCenter.TabIndex = 19;
            this.HelpBalloon.SetToolTip(this.chkAlignCenter, "Center");
            this.chkAlignCenter.UseVisualStyleBackColor = true;
            this.chkAlignCenter.Click += new System.EventHandler(this.SelectExclusiveAlignment);
            // 
            // chkAlignLeft
            // 
            this.chkAlignLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAlignLeft.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAlignLeft.AutoSize = true;
            this.chkAlignLeft.Image = global::App.Resources.Resources2.text_align_left;
            this.chkAlignLeft.Location = new System.Drawing.Point(449, 7);
            this.chkAlignLeft.Name = "chkAlignLeft";
            this.chkAlignLeft.Size = new System.Drawing.Size(22, 22);
            this.chkAlignLeft.TabIndex = 18;
            this.HelpBalloon.SetToolTip(this.chkAlignLeft, "Left Align");
            this.chkAlignLeft.UseVisualStyleBackColor = true;
            this.chkAlignLeft.Click += new System.EventHandler(this.SelectExclusiveAlignment);
            // 
            // btnFontColor
            // 
            this.btnFontColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFontColor.Image = global::App.Resources.Resources2.palette;
            this.btnFontColor.Location = new System.Drawing.Point(410, 6);
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.Size = new System.Drawing.Size(34, 24);
            this.btnFontColor.TabIndex = 17;
            this.HelpBalloon.SetToolTip(this.btnFontColor, "Choose Font Color");
            this.btnFontColor.UseVisualStyleBackColor = true;
            this.btnFontColor.Click += new System.EventHandler(this.ChooseTextColor);
            // 
            // chkUnderline
            // 
            this.chkUnderline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkUnderline.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkUnderline.AutoSize = true;
            this.chkUnderline.Image = global::App.Resources.Resources2.Underline;
            this.chkUnderline.Location = new System.Drawing.Point(382, 6);
            this.chkUnderline.Name = "chkUnderline";
            this.chkUnderline.Size = new System.Drawing.Size(22, 22);
            this.chkUnderline.TabIndex = 11;
            this.HelpBalloon.SetToolTip(this.chkUnderline, "Hide/Show Excerpts References");
            this.chkUnderline.UseVisualStyleBackColor = true;
            this.chkUnderline.CheckedChanged += new System.EventHandler(this.DoNothingA);
            this.chkUnderline.Click += new System.EventHandler(this.HandleFontStyleChange);
            // 
            // chkItalic
            // 
            this.chkItalic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkItalic.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkItalic.AutoSize = true;
            this.chkItalic.Image = global::App.Resources.Resources2.ItalicHS;
            this.chkItalic.Location = new System.Drawing.Point(354, 6);
            this.chkItalic.Name = "chkItalic";
            this.chkItalic.Size = new System.Drawing.Size(22, 22);
            this.chkItalic.TabIndex = 10;
            this.HelpBalloon.SetToolTip(this.chkItalic, "Italic Style");
            this.chkItalic.UseVisualStyleBackColor = true;
            this.chkItalic.CheckedChanged += new System.EventHandler(this.DoNothingB);
            this.chkItalic.Click += new System.EventHandler(this.HandleFontStyleRequest);
            // 
            // chkBold
            // 
            this.chkBold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkBold.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBold.AutoSize = true;
            this.chkBold.Image = global::App.Resources.Resources2.boldhs;
            this.chkBold.Location = new System.Drawing.Point(326, 6);
            this.chkBold.Name = "chkBold";
            this.chkBold.Size = new System.Drawing.Size(22, 22);
            this.chkBold.TabIndex = 9;
            this.HelpBalloon.SetToolTip(this.chkBold, "Bold Style");
            this.chkBold.UseVisualStyleBackColor = true;
            this.chkBold.CheckedChanged += new System.EventHandler(this.DoNothingC);
            this.chkBold.Click += new System.EventHandler(this.HandleFontStyleClick);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Image = global::App.Resources.Resources2.save;
            this.btnSave.Location = new System.Drawing.Point(183, 15);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(34, 24);
            this.btnSave.TabIndex = 7;
            this.HelpBalloon.SetToolTip(this.btnSave, "Save Document");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.SaveCurrentDocument_Click);
            // 
            // btnSaveAll
            // 
            this.btnSaveAll.Image = global::App.Resources.Resources2.SaveAllHS;
            this.btnSaveAll.Location = new System.Drawing.Point(46, 3);
            this.btnSaveAll.Name = "btnSaveAll";
            this.btnSaveAll.Size = new System.Drawing.Size(34, 24);
            this.btnSaveAll.TabIndex = 6;
            this.HelpBalloon.SetToolTip(this.btnSaveAll, "Save All Documents");
            this.btnSaveAll.UseVisualStyleBackColor = true;
            this.btnSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
            // 
            // chkStrikeout
            // 
            this.chkStrikeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkStrikeout.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkStrikeout.Image = global::App.Resources.Resources2.strikethrough_transp_16;
            this.chkStrikeout.Location = new System.Drawing.Point(298, 6);
            this.chkStrikeout.Name = "chkStrikeout";
            this.chkStrikeout.Size = new System.Drawing.Size(22, 22);
            this.chkStrikeout.TabIndex = 32;
            this.HelpBalloon.SetToolTip(this.chkStrikeout, "Bold Style");
            this.chkStrikeout.UseVisualStyleBackColor = true;
            this.chkStrikeout.CheckedChanged += new System.EventHandler(this.NoOpClickFour);
            this.chkStrikeout.Click += new System.EventHandler(this.HandleStrikeoutClick);
            // 
            // Splitter1
            // 
            this.Splitter1.Location = new System.Drawing.Point(255, 24);
            this.Splitter1.Name = "Splitter1";
            this.Splitter1.Size = new System.Drawing.Size(10, 708);
            this.Splitter1.TabIndex = 12;
            this.Splitter1.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.NoOpClickOne);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 40000;
            this.timer2.Tick += new System.EventHandler(this.NoOpClickTwo);
            // 
            // timer3
            // 
            this.timer3.Enabled = true;
            this.timer3.Interval = 30000;
            this.timer3.Tick += new System.EventHandler(this.NoOpClickThree);
            // 
            // plDocument
            // 
            this.plDocument.Controls.Add(this.chkStrikeout);
            this.plDocument.Controls.Add(this.PicBox);
            this.plDocument.Controls.Add(this.btnColor);
            this.plDocument.Controls.Add(this.NoteCalendar);
            this.plDocument.Controls.Add(this.btnToggleTree);
            this.plDocument.Controls.Add(this.btnBack);
            this.plDocument.Controls.Add(this.btnForward);
            this.plDocument.Controls.Add(this.lblStatus);
            this.plDocument.Controls.Add(this.ActivityCalendarPanel);
            this.plDocument.Controls.Add(this.btnRefresh);
            this.plDocument.Controls.Add(this.chkEncrypt);
            this.plDocument.Controls.Add(this.chkBullets);
            this.plDocument.Controls.Add(this.chkAlignRight);
            this.plDocument.Controls.Add(this.chkAlignCenter);
            this.plDocument.Controls.Add(this.chkAlignLeft);
            this.plDocument.Controls.Add(this.btnFontColor);
            this.plDocument.Controls.Add(this.webBrowser);
            this.plDocument.Controls.Add(this.txtFind);
            this.plDocument.Controls.Add(this.statusStrip);
            this.plDocument.Controls.Add(this.BtnTxtRead);
            this.plDocument.Controls.Add(this.chkUnderline);
            this.plDocument.Controls.Add(this.chkItalic);
            this.plDocument.Controls.Add(this.chkBold);
            this.plDocument.Controls.Add(this.txtDocument);
            this.plDocument.Controls.Add(this.btnSave);
            this.plDocument.Controls.Add(this.btnSaveAll);
            this.plDocument.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DocumentOrganizer.Properties.Settings.Default, "plBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.plDocument.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::DocumentOrganizer.Properties.Settings.Default, "plForeColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.plDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plDocument.Location = global::DocumentOrganizer.Properties.Settings.Default.plLocation;
            this.plDocument.Name = "plDocument";
            this.plDocument.Size = global::DocumentOrganizer.Properties.Settings.Default.plSize;
            this.plDocument.TabIndex = 10;
            this.plDocument.Resize += new System.EventHandler(this.LayoutDocumentPanel);
            // 
            // PicBox
            // 
            this.PicBox.Location = new System.Drawing.Point(282, 32);
            this.PicBox.Name = "PicBox";
            this.PicBox.Size = new System.Drawing.Size(24, 16);
            this.PicBox.TabIndex = 31;
            this.PicBox.Visible = false;
            // 
            // NoteCalendar
            // 
            this.NoteCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NoteCalendar.BackColor = System.Drawing.Color.FromArgb(255, 253, 240);
            this.NoteCalendar.Location = new System.Drawing.Point(165, 31);
            this.NoteCalendar.Name = "NoteCalendar";
            this.NoteCalendar.Size = new System.Drawing.Size(26, 8);
            this.NoteCalendar.TabIndex = 29;
            this.NoteCalendar.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStatus.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.lblStatus.Location = new System.Drawing.Point(127, 4);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(59, 22);
            this.lblStatus.TabIndex = 25;
            this.lblStatus.Text = "-";
            // 
            // ActivityCalendarPanel
            // 
            this.ActivityCalendarPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ActivityCalendarPanel.Location = new System.Drawing.Point(223, 13);
            this.ActivityCalendarPanel.Name = "ActivityCalendarPanel";
            this.ActivityCalendarPanel.Size = new System.Drawing.Size(23, 18);
            this.ActivityCalendarPanel.TabIndex = 24;
            this.ActivityCalendarPanel.Visible = false;
            this.ActivityCalendarPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FocusActivityCalendar);
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(21, 29);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.Size = new System.Drawing.Size(41, 20);
            this.webBrowser.TabIndex = 16;
            this.webBrowser.Visible = false;
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WebBrowserDocumentCompleted);
            // 
            // txtFind
            // 
            this.txtFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFind.Caption = "Find";
            this.txtFind.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.txtFind.Location = new System.Drawing.Point(597, 8);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(143, 20);
            this.txtFind.TabIndex = 15;
            this.txtFind.Enter += new System.EventHandler(this.LockDocument);
            this.txtFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NoOpKeyDownOne);
            this.txtFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FindNextOnEnter);
            this.txtFind.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NoOpKeyDownTwo);
            this.txtFind.Leave += new System.EventHandler(this.UnlockDocument);
            // 
            // statusStrip
            // 
            this.statusStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statusStrip.AutoSize = false;
            this.statusStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Panel1,
            this.statusLabel,
            this.StatusBarInfo});
            this.statusStrip.Location = new System.Drawing.Point(3, 686);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(743, 22);
            this.statusStrip.TabIndex = 14;
            this.statusStrip.Text = "statusStrip";
            // 
            // Panel1
            // 
            this.Panel1.AutoSize = false;
            this.Panel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.Panel1.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.Panel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.Panel1.Name = "Panel1";
            this.Panel1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Always;
            this.Panel1.Size = new System.Drawing.Size(684, 17);
            this.Panel1.Spring = true;
            this.Panel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusLabel
            // 
            this.statusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(44, 17);
            this.statusLabel.Text = "Documents";
            this.statusLabel.Click += new System.EventHandler(this.OnGoToLineClick);
            // 
            // StatusBarInfo
            // 
            this.StatusBarInfo.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.StatusBarInfo.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.StatusBarInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.StatusBarInfo.Image = global::App.Resources.Resources2.information;
            this.StatusBarInfo.Name = "StatusBarInfo";
            this.StatusBarInfo.Size = new System.Drawing.Size(20, 17);
            this.StatusBarInfo.Click += new System.EventHandler(this.ShowDocumentInfo);
            // 
            // BtnTxtRead
            // 
            this.BtnTxtRead.Image = global::App.Resources.Resources2.earth;
            this.BtnTxtRead.Location = new System.Drawing.Point(68, 30);
            this.BtnTxtRead.Name = "BtnTxtRead";
            this.BtnTxtRead.Size = new System.Drawing.Size(110, 19);
            this.BtnTxtRead.TabIndex = 12;
            this.BtnTxtRead.Text = "BtnTxtRead";
            this.BtnTxtRead.UseVisualStyleBackColor = true;
            this.BtnTxtRead.Visible = false;
            this.BtnTxtRead.Click += new System.EventHandler(this.LoadDocumentText);
            // 
            // txtDocument
            // 
            this.txtDocument.AcceptsTab = true;
            this.txtDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDocument.BackColor = System.Drawing.Color.White;
            this.txtDocument.ContextMenuStrip = this.cmText;
            this.txtDocument.DetectUrls = false;
            this.txtDocument.HideSelection = false;
            this.txtDocument.Location = new System.Drawing.Point(0, 37);
            this.txtDocument.Name = "txtDocument";
            this.txtDocument.Size = new System.Drawing.Size(743, 646);
            this.txtDocument.TabIndex = 8;
            this.txtDocument.Text = "";
            this.txtDocument.SelectionChanged += new System.EventHandler(this.UpdateFormatControls);
            this.txtDocument.TextChanged += new System.EventHandler(this.txtDocument_TextChanged);
            this.txtDocument.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFindKeyUp);
            this.txtDocument.Leave += new System.EventHandler(this.CaptureDocumentText);
            this.txtDocument.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FocusDocumentText);
            // 
            // documentTree
            // 
            this.documentTree.AutoScroll = true;
            this.documentTree.BackColor = System.Drawing.SystemColors.Control;
            this.documentTree.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DocumentOrganizer.Properties.Settings.Default, "plBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.documentTree.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::DocumentOrganizer.Properties.Settings.Default, "plForeColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.documentTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.documentTree.Location = global::DocumentOrganizer.Properties.Settings.Default.tvLocation;
            this.documentTree.Name = "documentTree";
            this.documentTree.Size = global::DocumentOrganizer.Properties.Settings.Default.tvSize;
            this.documentTree.TabIndex = 11;
            this.documentTree.Load += new System.EventHandler(this.OnEmptyPanelClick);
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(1008, 732);
            this.Controls.Add(this.plDocument);
            this.Controls.Add(this.Splitter1);
            this.Controls.Add(this.documentTree);
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.Name = "ZendaTra";
            this.Text = "ZendaTra";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.ReregisterHotKeyOnActivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            this.Load += new System.EventHandler(this.LoadMainForm);
            this.Resize += new System.EventHandler(this.HandleFormResize);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.viewedDocumentsMenu.ResumeLayout(false);
            this.cmText.ResumeLayout(false);
            this.cmFolder.ResumeLayout(false);
            this.cmDocument.ResumeLayout(false);
            this.cmTray.ResumeLayout(false);
            this.plDocument.ResumeLayout(false);
            this.plDocument.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
