/*
 * Hosts a Windows Forms control that edits notes for the days of two month calendars and stores
 * each day as an XML fragment. ParseXml loads a calendar document into two parallel lists, one of
 * dates and one of day fragments, and CalculateXml joins the fragments back into one document.
 * When the user clicks a day, GetDayXml first saves the editors into the lists under the previous
 * note date. CalendarDayChanged then refills the message box and the grid of 24 hours by 3 boxes
 * from the new date's fragment. CalendarMarkDays turns the date list into the per-day note marks
 * of each calendar.
 */
namespace DocumentOrganizer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Xml;
    using App.Resources;
    using NoteCalendarLib;
    using NoteCalendarLib.Win.Controls;
    using NoteCalendarLib.Win.Events;

    /// <summary>
    /// Stand alone control that shows a calendar containing entries
    /// for each day.  There is also a free-form entry box for making
    /// a description about the day.
    /// </summary>
    public class ucNoteCalendar : UserControl
    {
        private FACalendarMonthView calThisMonth;
        private System.Windows.Forms.RichTextBox txtMessage;
        private System.Windows.Forms.FlowLayoutPanel flpMain;
        private ActivityLabel lblHour;
        private System.Windows.Forms.TextBox txtProject;
        private System.Windows.Forms.TextBox txtServices;
        private System.Windows.Forms.TextBox txtTime;
        private FACalendarMonthView calNextMonth;
        private NiceLineDemo.NiceLine niceLinePrototype;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnDisplay;

        /// <summary>
        /// While true, the TextChanged handlers do not mark the document dirty, so filling the
        /// editors from stored XML is not taken as a user edit.
        /// </summary>
        private bool _BeingLoaded = false;

        /// <summary>
        /// Set to the full document text at the end of ParseXml; CalculateXml builds its own string
        /// and does not write back here.
        /// </summary>
        public string
            Xml = "";

        /// <summary>
        /// Parallel to lstDayXml: the date at index i belongs to the fragment at index i, so every
        /// add and remove must touch both lists at the same index.
        /// </summary>
        public List<DateTime>
            lstDayXmlDates = new List<DateTime>();

        /// <summary>
        /// One complete n:day element per date that has any non-blank text, kept in insertion order
        /// rather than date order.
        /// </summary>
        public List<string>
            lstDayXml = new List<string>();

        /// <summary>
        /// Points to the most recently constructed control.
        /// </summary>
        public static ucNoteCalendar
            Instance = null;

        /// <summary>
        /// Its IsDirty flag is raised on edits and when an empty document is replaced by a default
        /// root; handlers check it for null before use.
        /// </summary>
        public DocumentTreeNode
            DocumentNode = null;

        public bool
            Loading = true;

        /// <summary>
        /// Indexed as [hour][box]: 24 rows of three TextBoxes, filled by CreateTextBoxes; box 0
        /// copies txtServices, 1 copies txtTime, 2 copies txtProject.
        /// </summary>
        private List<List<TextBox>>
            lstTextBox = new List<List<TextBox>>();

        /// <summary>
        /// The 8:00 hour label and its position, set by CreateTextBoxes for the scroll on Load.
        /// </summary>
        private ActivityLabelTotals scroll = null;
        private int scrollTo = 0;

        #region Primary Class Members
        /// <summary>
        /// This is the DateTime value (without time) associated with the currently-
        /// edited note.
        /// </summary>
        private DateTime _NoteDate = DateTime.Today;
        #endregion Primary Class Members

        #region Protected Members
        /// <summary>
        /// Guard used by the two ButtonClicked handlers: while it is set, either handler returns at
        /// once, so clearing the other calendar's selection cannot re-enter them.
        /// </summary>
        private bool _TriggeredByEvent = false;

        /// <summary>
        /// Infrastructure; do not use this.
        /// </summary>
        private bool _IsFirstCalendar = true;

        private bool _ShowingCalendarMessage = false;

        /// <summary>
        /// Infrastructure; do not use this.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion Protected Members

        #region Public Methods

        public ucNoteCalendar()
        {
            InitializeComponent();

            // Built here rather than on Load: a hidden control loads only when first shown, after
            // the first ParseXml has already filled the hour boxes.
            CreateTextBoxes();

            this.Invalidate();

            Instance = this;  //singleton class
        }

        /// <summary>
        /// Calls GetDayXml first so unsaved editor text is part of the result, then wraps every
        /// stored fragment, in list order, inside one n:calendar root.
        /// </summary>
        public string CalculateXml()
        {
            //First save the editor's contents to the day list
            GetDayXml();

            string xml = "<n:calendar xmlns:n=\"http://www.org.com/notecalendar\"" +
                " xmlns:m=\"http://www.org.com/msgbox\">";

            // Each fragment carries its own namespace declaration, so it stays valid XML when
            // pasted under the root.
            for (int ix = 0; ix < lstDayXml.Count; ix++)
            {
                xml += lstDayXml[ix];
            }

            xml += "</n:calendar>";

            return xml;
        }// CalculateXml

        /// <summary>
        /// Selects today in calThisMonth and the same day one month later in calNextMonth, then
        /// reads every n:day element into the parallel lists and refreshes the marks and editors.
        /// </summary>
        public void ParseXml(string xml)
        {
            // The lists still hold the calendar shown before; this one starts from its own days.
            lstDayXml.Clear();
            lstDayXmlDates.Clear();

            //If demo version, show Nov 1 instead of today
            if (DocumentNode.IsDemo)
            {
                DateTime demoDate = new DateTime(2011, 11, 1);

                // AddMonths clamps to the end of the shorter month, so a selection on day 31 of a
                // 31-day month lands on the last day of the next month.
                calNextMonth.SelectedDateTime = new DateTime(demoDate.AddMonths(1).Year,
                    demoDate.AddMonths(1).Month, demoDate.AddMonths(1).Day);
                calThisMonth.SelectedDateTime = new DateTime(demoDate.Year,
                    demoDate.Month, demoDate.Day);
            }
            else
            {
                // Same month arithmetic as the demo branch, but based on the current clock.
                calNextMonth.SelectedDateTime = new DateTime(DateTime.Now.AddMonths(1).Year,
                    DateTime.Now.AddMonths(1).Month, DateTime.Now.AddMonths(1).Day);
                calThisMonth.SelectedDateTime = new DateTime(DateTime.Now.Year,
                    DateTime.Now.Month, DateTime.Now.Day);
            }

            // We need to trigger the CalendarButtonClicked event in order to
            // highlight/show the contents, when a new calendar is shown
            calThisMonth_ButtonClicked(null, null);

            // Need to mark the markable days
            CalendarMarkDays(calThisMonth);
            CalendarMarkDays(calNextMonth);

            this.calThisMonth.Invalidate();
            this.calNextMonth.Invalidate();

            //Default
            if (xml == string.Empty || xml == null)
            {
                xml = "<n:calendar xmlns:n=\"http://www.org.com/notecalendar\"" +
                " xmlns:m=\"http://www.org.com/msgbox\">";
                xml += "</n:calendar>";

                if (DocumentNode != null)
                {
                    DocumentNode.IsDirty = true;
                }
            }

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, LoadXml fetches no external DTDs or entities.
            xmlDoc.XmlResolver = null;

            xmlDoc.LoadXml(xml);

            XmlNodeList xmlDayNodes = xmlDoc.SelectNodes("//n:day", NoteNamespaces(xmlDoc));

            for (int ix = 0; ix < xmlDayNodes.Count; ix++)
            {
                // On n:day, n is the day of month, m the month and y the year; the same layout
                // GetDayXml writes.
                string day = xmlDayNodes[ix].Attributes["n"].Value;
                string month = xmlDayNodes[ix].Attributes["m"].Value;
                string year = xmlDayNodes[ix].Attributes["y"].Value;

                DateTime dY = new DateTime(int.Parse(year), int.Parse(month),
                    int.Parse(day));

                // The whole element is kept as text; CalendarDayChanged parses it again each time
                // the date is shown.
                lstDayXml.Add(xmlDayNodes[ix].OuterXml);
                lstDayXmlDates.Add(dY);
            }

            this.Xml = xml;

            // Need to mark the markable days
            CalendarMarkDays(calThisMonth);
            this.calThisMonth.Invalidate();

            CalendarMarkDays(calNextMonth);
            this.calNextMonth.Invalidate();


            // Need to refresh the editors after an Xml load
            CalendarDayChanged();
            
        }// ParseXml

        #endregion Public Methods

        #region Events
        /// <summary>
        /// Marks the document dirty only for user typing, not while CalendarDayChanged fills the
        /// box.
        /// </summary>
        private void _txtMessage_TextChanged(object sender, EventArgs e)
        {
            if(DocumentNode != null && !_BeingLoaded)
            {
                DocumentNode.IsDirty = true;
            }
        }

        /// <summary>
        /// Also called directly with null arguments from ParseXml and calThisMonth_MouseUp.
        /// </summary>
        private void calThisMonth_ButtonClicked(object sender, EventArgs e)
        {
            if (_TriggeredByEvent == false)
            {
                try
                {
                    _TriggeredByEvent = true;
                    // Leaves only one calendar with a selected day, so CalendarDayChanged, which
                    // prefers calThisMonth when it is not null, reads the right one.
                    this.calNextMonth.SetNoneDay();
                    this._IsFirstCalendar = true;
                }
                finally
                {
                    _TriggeredByEvent = false;
                }

                // Editors are refilled before _NoteDate changes, so no save may run between here
                // and the next line.
                CalendarDayChanged();

                this._NoteDate = new DateTime(calThisMonth.Year,
                     calThisMonth.Month, calThisMonth.Day);

                _ShowingCalendarMessage = false;
            }
        }

        private void ucNoteCalendar_Load(object sender, EventArgs e)
        {
            // Label positions are read during the loop, before the prototypes are removed; the
            // scroll needs the handle, which a hidden control gets only when first shown. The
            // scroll bar's range may not be set yet, so the position is set through
            // AutoScrollPosition, which keeps it within range.
            flpMain.AutoScrollPosition = new Point(0, scrollTo);
            flpMain.ScrollControlIntoView(scroll);
            flpMain.Focus();
        }

        /// <summary>
        /// Gives the message box the height left above the buttons; with the designer size of 530,
        /// a top of 198 and buttons 30 high this is 530 - 198 - 30 - 14 = 288.
        /// </summary>
        private void ucNoteCalendar_Resize(object sender, EventArgs e)
        {
            txtMessage.Height = this.Height - txtMessage.Top - btnClear.Height - 14;
            flpMain.Height = this.Height - 7;

            if (frmMain.Instance != null)
            {
                // The panel's width follows the main form's txtDocument, less its own left offset
                // and a 7 pixel margin.
                flpMain.Width = frmMain.Instance.txtDocument.Width
                    - flpMain.Left - 7;
            }
        }

        /// <summary>
        /// Boxes tagged calcWidth share a row with the hour label and are narrowed by the label's
        /// width; for a 330 wide panel and a 65 wide label that is 330 - 65 - 40 = 225, while other
        /// boxes and separators get 290.
        /// </summary>
        private void flpMain_Resize(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Control ctl in flpMain.Controls)
            {
                if (ctl.Tag != null && ctl.Tag.ToString() ==
                    "calcWidth")
                {
                    ctl.Width = flpMain.Width
                        - lblHour.Width - 40;
                }
                else if (ctl is TextBox)
                {
                    ctl.Width = flpMain.Width - 40;
                }
                else if (ctl is NiceLineDemo.NiceLine)
                {
                    ctl.Width = flpMain.Width - 40;
                }
            }

            
        }

        /// <summary>
        /// Dynamically add TextBoxes to the flpMain.  Three text boxes
        /// are added for each hour of the day.
        /// </summary>
        private void CreateTextBoxes()
        {
            // Built once by the constructor; each of the 24 passes adds an hour label, three boxes
            // and a separator, copying size and look from the designer prototypes.
            for (int hour = 0; hour < 24; hour++)
            {
                //Add this container to the "super" container
                this.lstTextBox.Add(new List<TextBox>());

                ActivityLabelTotals lbl1 = new ActivityLabelTotals();
                // The loop index is the hour, so labels read 0:00 through 23:00, and the same
                // index becomes the n attribute of saved entries.
                lbl1.Text = hour.ToString() + ":00";
                lbl1.Bounds = lblHour.Bounds;

                flpMain.Controls.Add(lbl1);

                // The 8:00 row is remembered so the panel opens scrolled to the start of a working
                // day.
                if (hour == 8)
                {
                    scroll = lbl1;
                    scrollTo = lbl1.Top;
                }

                TextBox txt1 = new TextBox();
                txt1.Bounds = txtServices.Bounds;
                // The tag lets flpMain_Resize recognise this box as sharing its row with the
                // hour label.
                txt1.Tag = "calcWidth";
                txt1.BorderStyle = txtServices.BorderStyle;
                txt1.BackColor = txtServices.BackColor;
                txt1.MouseMove += new MouseEventHandler(txt_MouseMove);
                this.lstTextBox[hour].Add(txt1);

                flpMain.Controls.Add(txt1);
                // Flow breaks after each box and separator put them on separate lines, so a row
                // reads label and first box, then the second box, the third box and a separator.
                flpMain.SetFlowBreak(txt1, true);

                TextBox txt2 = new TextBox();
                txt2.Bounds = txtTime.Bounds;
                this.lstTextBox[hour].Add(txt2);
                txt2.BorderStyle = txtServices.BorderStyle;
                txt2.BackColor = txtServices.BackColor;
                txt2.MouseMove += new MouseEventHandler(txt_MouseMove);

                flpMain.Controls.Add(txt2);
                flpMain.SetFlowBreak(txt2, true);

                TextBox txt3 = new TextBox();
                txt3.Bounds = txtProject.Bounds;
                this.lstTextBox[hour].Add(txt3);
                txt3.BorderStyle = txtServices.BorderStyle;
                txt3.BackColor = txtServices.BackColor;
                txt3.MouseMove += new MouseEventHandler(txt_MouseMove);

                flpMain.Controls.Add(txt3);
                flpMain.SetFlowBreak(txt3, true);

                NiceLineDemo.NiceLine nl1 = new NiceLineDemo.NiceLine();
                nl1.Width = niceLinePrototype.Width;

                flpMain.Controls.Add(nl1);
                flpMain.SetFlowBreak(nl1, true);

                // Handlers are attached after the boxes are set up, so building them does not mark
                // the document dirty.
                txt1.TextChanged += new EventHandler(txt_TextChanged);
                txt2.TextChanged += new EventHandler(txt_TextChanged);
                txt3.TextChanged += new EventHandler(txt_TextChanged);
            }

            // The designer prototypes are only templates; removing them leaves just the generated
            // rows in the panel.
            flpMain.Controls.Remove(lblHour);
            flpMain.Controls.Remove(txtServices);
            flpMain.Controls.Remove(txtTime);
            flpMain.Controls.Remove(txtProject);
            flpMain.Controls.Remove(niceLinePrototype);
        }// CreateTextBoxes

        private void txt_TextChanged(object sender, EventArgs e)
        {
            if (DocumentNode != null && !_BeingLoaded)
            {
                DocumentNode.IsDirty = true;
            }
        }

        private void txt_MouseMove(object sender, MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Mirrors calThisMonth_ButtonClicked: clears the other calendar's selection under the
        /// guard, reloads the editors, then points _NoteDate at calNextMonth's date.
        /// </summary>
        private void calNextMonth_ButtonClicked(object sender, EventArgs e)
        {
            if (_TriggeredByEvent == false)
            {
                try
                {
                    _TriggeredByEvent = true;
                    this._ShowingCalendarMessage = true;
                    this.calThisMonth.SetNoneDay();
                }
                finally
                {
                    _TriggeredByEvent = false;
                }

                CalendarDayChanged();

                this._NoteDate = new DateTime(calNextMonth.Year,
                     calNextMonth.Month, calNextMonth.Day);

                _IsFirstCalendar = false;
            }// if
        }

        /// <summary>
        /// Saves the editors into the lists under _NoteDate, not under the calendar selection, so
        /// it must run before the selection handlers move _NoteDate.
        /// </summary>
        public void GetDayXml()
        {
            bool hasData = false;
            string day = this._NoteDate.Day.ToString();
            string month = this._NoteDate.Month.ToString();
            string year = this._NoteDate.Year.ToString();

            //Build some XML
            string xml = "<n:day xmlns:n=\"http://www.org.com/notecalendar\"" +
                " y=\"" + year + "\" m=\"" + month + "\" n=\"" +
                day + "\">" + XPathEscaper.EscapeXml(txtMessage.Text);

            // Whitespace alone does not count as data, so a day whose boxes hold only spaces is
            // not stored.
            if (txtMessage.Text.Trim() != string.Empty)
            {
                hasData = true;
            }

            for (int ix = 0; ix < this.lstTextBox.Count; ix++)
            {
                for (int jx = 0; jx < lstTextBox[ix].Count; jx++)
                {
                    if (this.lstTextBox[ix][jx].Text.Trim() != string.Empty)
                    {
                        // On n:entry, n is the hour row and m the box index within that row; blank
                        // boxes write nothing.
                        xml += "<n:entry n=\"" + ix.ToString() +
                        "\" m=\"" + jx.ToString() + "\">" +
                        XPathEscaper.EscapeXml(lstTextBox[ix][jx].Text)
                        + "</n:entry>";

                        hasData = true;
                    }
                }
            }// for

            xml += "</n:day>";

            int foundIndex = 0;

            DateTime d = new DateTime(int.Parse(year),
                int.Parse(month), int.Parse(day));

            foundIndex = lstDayXmlDates.IndexOf(d);

            // Three cases: a new date with data is appended, a stored date is replaced when it
            // still has data, and a stored date with no data is removed from both lists.
            if (foundIndex < 0 && hasData)
            {
                lstDayXmlDates.Add(d);
                lstDayXml.Add(xml);
            }
            else if (foundIndex >= 0)
            {
                if (hasData)
                {
                    lstDayXml[foundIndex] = xml;
                }
                else
                {
                    lstDayXml.RemoveAt(foundIndex);
                    lstDayXmlDates.RemoveAt(foundIndex);
                }
            }

            //Set the calendar showing dot
            if (calThisMonth.Year == d.Year && calThisMonth.Month == d.Month)
            {
                calThisMonth.HasNotes[d.Day] = hasData;

                this.calThisMonth.Invalidate();
            }

            if (calNextMonth.Year == d.Year && calNextMonth.Month == d.Month)
            {
                calNextMonth.HasNotes[d.Day] = hasData;

                this.calNextMonth.Invalidate();
            }
        }// GetDayXml

        /// <summary>
        /// This is called whenever the user clicks on another date in the calendar.
        /// </summary>
        private void CalendarDayChanged()
        {
            // The finally block resets _BeingLoaded on every exit, including the early returns.
            try
            {
                _BeingLoaded = true;

                string day = string.Empty;
                string month = string.Empty;
                string year = string.Empty;

                //Determine which calendar should be used
                if (this.calThisMonth.IsNull == false)
                {
                    day = this.calThisMonth.Day.ToString();
                    month = this.calThisMonth.Month.ToString();
                    year = this.calThisMonth.Year.ToString();
                }
                else if (this.calNextMonth.IsNull == false)
                {
                    day = this.calNextMonth.Day.ToString();
                    month = this.calNextMonth.Month.ToString();
                    year = this.calNextMonth.Year.ToString();
                }
                else
                {
                    return;
                }// if

                DateTime d = new DateTime(int.Parse(year),
                    int.Parse(month), int.Parse(day));

                int foundIndex = lstDayXmlDates.IndexOf(d);

                // Editors are wiped before the lookup, so a date with no stored fragment shows
                // empty boxes.
                WipeTextBoxes();

                String thisXml = "";

                if (foundIndex < 0)
                {
                    this.txtMessage.Text = "";

                    return;
                }

                thisXml = lstDayXml[foundIndex];

                /*
                 * Parse thisXml into the editor panel
                 */
                XmlDocument xmlDoc = new XmlDocument();

                xmlDoc.LoadXml(thisXml);

                //External message entry
                XmlNode xmlMessage = xmlDoc.SelectSingleNode("//n:day", NoteNamespaces(xmlDoc));

                this.txtMessage.Text = MessageText(xmlMessage);

                //ActivityTextBoxes
                XmlNodeList xmlEntries = xmlDoc.SelectNodes("//n:entry", NoteNamespaces(xmlDoc));
                for (int ix = 0; ix < xmlEntries.Count; ix++)
                {
                    // The entry's n and m attributes index straight back into lstTextBox as
                    // [hour][box].
                    int jx = int.Parse(xmlEntries[ix].Attributes["n"].Value);
                    int kx = int.Parse(xmlEntries[ix].Attributes["m"].Value);

                    lstTextBox[jx][kx].Text = xmlEntries[ix].InnerText;
                }// for
            }
            finally
            {
                _BeingLoaded = false;
            }
        }// CalendarDayChanged

        /// <summary>
        /// Binds the n prefix of the XPath queries to the note calendar namespace; without a namespace
        /// manager a prefixed query throws.
        /// </summary>
        private static XmlNamespaceManager NoteNamespaces(XmlDocument xmlDoc)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(xmlDoc.NameTable);
            ns.AddNamespace("n", "http://www.org.com/notecalendar");
            return ns;
        }// NoteNamespaces

        /// <summary>
        /// The message is the text directly inside n:day; its InnerText would add the text of the
        /// n:entry children.
        /// </summary>
        private static string MessageText(XmlNode xmlDay)
        {
            XmlNode text = xmlDay.SelectSingleNode("text()");
            return text == null ? "" : text.Value;
        }// MessageText

        /// <summary>
        /// Clears every hour box; the message box is handled by the caller.
        /// </summary>
        private void WipeTextBoxes()
        {
            for (int ix = 0; ix < this.lstTextBox.Count; ix++)
            {
                for (int jx = 0; jx < lstTextBox[ix].Count; jx++)
                {
                    this.lstTextBox[ix][jx].Text = "";
                }
            }
        }// WipeTextBoxes

        private void calNextMonth_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void calThisMonth_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Saves the day being left before the handler loads the clicked day and moves _NoteDate;
        /// reversing the two calls would file the old text under the new date.
        /// </summary>
        private void calNextMonth_MouseUp(object sender, MouseEventArgs e)
        {
            GetDayXml();
            calNextMonth_ButtonClicked(null, null);
        }

        private void calThisMonth_MouseUp(object sender, MouseEventArgs e)
        {
            GetDayXml();
            calThisMonth_ButtonClicked(null, null);
        }

        #region CalendarMarkDays and CalendarDayMarked
        /// <summary>
        /// HasNotes is indexed by day of month, so slots 1 to 31 are used; all 32 slots are cleared
        /// before the marks for dates in this calendar's month and year are set.
        /// </summary>
        private void CalendarMarkDays(FACalendarMonthView objCalendar)
        {
            int iYear = objCalendar.Year;
            int iMonth = objCalendar.Month;

            //Clear the current calendar
            for (int i = 0; i < 32; i++)
            {
                objCalendar.HasNotes[i] = false;
            }

            for (int i = 0; i < this.lstDayXmlDates.Count; i++)
            {
                if (this.lstDayXmlDates[i].Month == iMonth &&
                    this.lstDayXmlDates[i].Year == iYear)
                {
                    objCalendar.HasNotes[this.lstDayXmlDates[i].Day] = true;
                }
            }
        }// CalendarMarkDays

        #endregion CalendarMarkDays and CalendarDayMarked

        private void calNextMonth_CalendarButtonClicked(object sender, CalendarButtonClickedEventArgs2 e)
        {
        }

        /// <summary>
        /// A new month or year on a calendar changes which stored dates fall inside it, so its
        /// marks are rebuilt.
        /// </summary>
        private void calNextMonth_YearChanged(object sender, EventArgs e)
        {
            CalendarMarkDays(calNextMonth);
            this.calNextMonth.Invalidate();
        }

        private void calNextMonth_MonthChanged(object sender, EventArgs e)
        {
            CalendarMarkDays(calNextMonth);
            this.calNextMonth.Invalidate();
        }

        private void calThisMonth_MonthChanged(object sender, EventArgs e)
        {
            CalendarMarkDays(calThisMonth);
            this.calThisMonth.Invalidate();
        }

        private void calThisMonth_YearChanged(object sender, EventArgs e)
        {
            CalendarMarkDays(calThisMonth);
            this.calThisMonth.Invalidate();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clears only the day being edited, not the whole calendar.
            if(FileHelper.ConfirmMessage("Do you want to clear all your entries?", "Notes Calendar") == DialogResult.Yes)
            {
                this.txtMessage.Text = "";

                for (int ix = 0; ix < this.lstTextBox.Count; ix++)
                {
                    for (int jx = 0; jx < lstTextBox[ix].Count; jx++)
                    {
                        this.lstTextBox[ix][jx].Text = "";
                    }
                }

                // With every editor blank, GetDayXml finds no data and removes the day from both
                // lists and clears its mark; CalendarDayChanged then reloads the now empty day.
                GetDayXml();
                CalendarDayChanged();
            }
        }

        /// <summary>
        /// Shows a text dump of all the notes from today onward.
        /// </summary>
        private void btnDisplay_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder strResult = new System.Text.StringBuilder();

            // Stores the current editor text first so the listing includes it.
            GetDayXml();

            // Today at midnight, so CompareTo >= 0 keeps notes dated today as well as later ones.
            DateTime today = new DateTime(System.DateTime.Now.Year,
                System.DateTime.Now.Month, System.DateTime.Now.Day);

            string tmpStr = "";

            // Dates come out in list order, each as a separator line, the short date in the
            // current culture, the message and then one "hour: text" line per entry.
            for (int fx = 0; fx < lstDayXmlDates.Count; fx++)
            {
                if (lstDayXmlDates[fx].CompareTo(today) >= 0)
                {
                    strResult.AppendLine("=========");
                    strResult.AppendLine(lstDayXmlDates[fx].ToShortDateString());
                    strResult.AppendLine();

                    tmpStr = lstDayXml[fx];

                    XmlDocument xmlDoc = new XmlDocument();

                    xmlDoc.LoadXml(tmpStr);

                    //External message entry
                    XmlNode xmlMessage = xmlDoc.SelectSingleNode("//n:day", NoteNamespaces(xmlDoc));

                    if (MessageText(xmlMessage) != string.Empty)
                    {
                        strResult.AppendLine(MessageText(xmlMessage));
                    }// if

                    //ActivityTextBoxes
                    XmlNodeList xmlEntries = xmlDoc.SelectNodes("//n:entry", NoteNamespaces(xmlDoc));
                    for (int ix = 0; ix < xmlEntries.Count; ix++)
                    {
                        int jx = int.Parse(xmlEntries[ix].Attributes["n"].Value);
                        int kx = int.Parse(xmlEntries[ix].Attributes["m"].Value);

                        if (xmlEntries[ix].InnerText != string.Empty)
                        {
                            strResult.AppendLine(jx.ToString() + ": " + xmlEntries[ix].InnerText);
                        }// if
                    }// for
                }// if
            }// for

            // Shown without blocking, so the user can keep editing while the listing is open.
            frmDateList tmpF = new frmDateList();

            tmpF.txtList.Text = strResult.ToString();
            tmpF.Text = "Calendar Text Dump";

            tmpF.Show();
        }// btnDisplay_Click
        #endregion Events

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Component Designer generated code

        /// <summary>
        /// The prototype label, boxes and separator placed in flpMain here serve only as templates
        /// for CreateTextBoxes, which removes them.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtMessage = new System.Windows.Forms.RichTextBox();
            this.flpMain = new System.Windows.Forms.FlowLayoutPanel();
            this.lblHour = new ActivityLabel();
            this.txtServices = new System.Windows.Forms.TextBox();
            this.txtTime = new System.Windows.Forms.TextBox();
            this.txtProject = new System.Windows.Forms.TextBox();
            this.niceLinePrototype = new NiceLineDemo.NiceLine();
            this.calThisMonth = new NoteCalendarLib.Win.Controls.FACalendarMonthView();
            this.calNextMonth = new NoteCalendarLib.Win.Controls.FACalendarMonthView();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnDisplay = new System.Windows.Forms.Button();
            this.flpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new System.Drawing.Point(16, 198);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(437, 278);
            this.txtMessage.TabIndex = 1;
            this.txtMessage.Text = "";
            this.txtMessage.TextChanged += new System.EventHandler(this._txtMessage_TextChanged);
            // 
            // flpMain
            // 
            this.flpMain.AutoScroll = true;
            this.flpMain.BackColor = System.Drawing.Color.FromArgb(255, 253, 240);
            this.flpMain.Controls.Add(this.lblHour);
            this.flpMain.Controls.Add(this.txtServices);
            this.flpMain.Controls.Add(this.txtTime);
            this.flpMain.Controls.Add(this.txtProject);
            this.flpMain.Controls.Add(this.niceLinePrototype);
            this.flpMain.Location = new System.Drawing.Point(459, 3);
            this.flpMain.Name = "flpMain";
            this.flpMain.Size = new System.Drawing.Size(330, 526);
            this.flpMain.TabIndex = 2;
            this.flpMain.Resize += new System.EventHandler(this.flpMain_Resize);
            // 
            // lblHour
            // 
            this.lblHour.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblHour.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.lblHour.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 14.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.lblHour.Location = new System.Drawing.Point(3, 0);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(65, 23);
            this.lblHour.TabIndex = 0;
            this.lblHour.Text = "0:00";
            // 
            // txtServices
            // 
            this.txtServices.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtServices.BackColor = System.Drawing.Color.FromArgb(255, 253, 240);
            this.txtServices.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtServices.Location = new System.Drawing.Point(74, 5);
            this.txtServices.Name = "txtServices";
            this.txtServices.Size = new System.Drawing.Size(253, 13);
            this.txtServices.TabIndex = 2;
            this.txtServices.Tag = "calcWidth";
            // 
            // txtTime
            // 
            this.txtTime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtTime.BackColor = System.Drawing.Color.FromArgb(255, 253, 240);
            this.txtTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTime.Location = new System.Drawing.Point(3, 26);
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new System.Drawing.Size(324, 13);
            this.txtTime.TabIndex = 3;
            // 
            // txtProject
            // 
            this.txtProject.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtProject.BackColor = System.Drawing.Color.FromArgb(255, 253, 240);
            this.txtProject.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtProject.Location = new System.Drawing.Point(3, 45);
            this.txtProject.Name = "txtProject";
            this.txtProject.Size = new System.Drawing.Size(324, 13);
            this.txtProject.TabIndex = 1;
            // 
            // niceLinePrototype
            // 
            this.niceLinePrototype.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.niceLinePrototype.BackColor = System.Drawing.Color.Transparent;
            this.niceLinePrototype.Location = new System.Drawing.Point(3, 64);
            this.niceLinePrototype.Name = "niceLinePrototype";
            this.niceLinePrototype.Size = new System.Drawing.Size(323, 15);
            this.niceLinePrototype.TabIndex = 4;
            // 
            // calThisMonth
            // 
            this.calThisMonth.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.calThisMonth.IsNull = false;
            this.calThisMonth.Location = new System.Drawing.Point(55, 8);
            this.calThisMonth.Name = "calThisMonth";
            this.calThisMonth.SelectedDateTime = new System.DateTime(2011, 11, 12, 0, 3, 57, 916);
            this.calThisMonth.TabIndex = 0;
            this.calThisMonth.Theme = (NoteCalendarLib.Win.Enums.ThemeTypes)1;
            this.calThisMonth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.calThisMonth_MouseUp);
            this.calThisMonth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.calThisMonth_MouseDown);
            this.calThisMonth.MonthChanged += new System.EventHandler(this.calThisMonth_MonthChanged);
            this.calThisMonth.YearChanged += new System.EventHandler(this.calThisMonth_YearChanged);
            // 
            // calNextMonth
            // 
            this.calNextMonth.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.calNextMonth.IsNull = false;
            this.calNextMonth.Location = new System.Drawing.Point(227, 8);
            this.calNextMonth.Name = "calNextMonth";
            this.calNextMonth.SelectedDateTime = new System.DateTime(2011, 11, 12, 0, 3, 57, 916);
            this.calNextMonth.TabIndex = 3;
            this.calNextMonth.Theme = (NoteCalendarLib.Win.Enums.ThemeTypes)1;
            this.calNextMonth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.calNextMonth_MouseUp);
            this.calNextMonth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.calNextMonth_MouseDown);
            this.calNextMonth.ButtonClicked += new NoteCalendarLib.Win.Events.CalendarButtonClickedEventHandler(this.calNextMonth_CalendarButtonClicked);
            this.calNextMonth.MonthChanged += new System.EventHandler(this.calNextMonth_MonthChanged);
            this.calNextMonth.YearChanged += new System.EventHandler(this.calNextMonth_YearChanged);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(227, 491);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(124, 30);
            this.btnClear.TabIndex = 43;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDisplay
            // 
            this.btnDisplay.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDisplay.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDisplay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDisplay.Location = new System.Drawing.Point(97, 491);
            this.btnDisplay.Name = "btnDisplay";
            this.btnDisplay.Size = new System.Drawing.Size(124, 30);
            this.btnDisplay.TabIndex = 42;
            this.btnDisplay.Text = "Display";
            this.btnDisplay.UseVisualStyleBackColor = true;
            this.btnDisplay.Click += new System.EventHandler(this.btnDisplay_Click);
            // 
            // ucNoteCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(255, 253, 240);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnDisplay);
            this.Controls.Add(this.calNextMonth);
            this.Controls.Add(this.flpMain);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.calThisMonth);
            this.Name = "ucNoteCalendar";
            this.Size = new System.Drawing.Size(790, 530);
            this.Load += new System.EventHandler(this.ucNoteCalendar_Load);
            this.Resize += new System.EventHandler(this.ucNoteCalendar_Resize);
            this.flpMain.ResumeLayout(false);
            this.flpMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }// ucNoteCalendar
}
