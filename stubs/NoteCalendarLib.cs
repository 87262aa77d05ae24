/*
 * Stand-in for NoteCalendarLib (NoteCalendarLib.Win), the third-party month calendar library that
 * ucNoteCalendar and ucActivityCalendar are built on; no package registry serves it. Written from
 * those callers: a month grid whose header arrows move the month, with one selected day (Day,
 * IsNull), per-day note marks (HasNotes) and a set of marked dates (SelectedDateRange).
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using NoteCalendarLib.Win.Enums;
using NoteCalendarLib.Win.Events;

namespace NoteCalendarLib.Win.Enums
{
    public enum ThemeTypes
    {
        Plain,
        Colored
    }
}

namespace NoteCalendarLib.Win.Events
{
    /// <summary>
    /// Raised when a day of the grid is clicked; the clicked day is then the view's Day.
    /// </summary>
    public class CalendarButtonClickedEventArgs2 : EventArgs
    {
    }

    public delegate void CalendarButtonClickedEventHandler(object sender, CalendarButtonClickedEventArgs2 e);
}

namespace NoteCalendarLib.Win.Controls
{
    public class ActivityLabel : Label
    {
    }

    /// <summary>
    /// Dates marked on a month view; every change repaints the view.
    /// </summary>
    public class DateCollection : Collection<DateTime>
    {
        private Control owner;

        public DateCollection(Control owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, DateTime item)
        {
            base.InsertItem(index, item);
            owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            owner.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.Invalidate();
        }
    }

    /// <summary>
    /// A month grid: a header with the month name between two arrows, a row of day names and six
    /// week rows. A mouse up selects the clicked day (or keeps the current one) before the MouseUp
    /// event is raised; the arrows raise MonthChanged, and YearChanged when the year changes too.
    /// Setting the month in code raises neither.
    /// </summary>
    public class FACalendarMonthView : Control
    {
        private const int HeaderHeight = 22;
        private const int DayNamesHeight = 18;

        private int year = DateTime.Today.Year;
        private int month = DateTime.Today.Month;
        private int day = DateTime.Today.Day;
        private bool isNull = false;

        /// <summary>
        /// Indexed by day of month (1 to 31); a marked day is drawn bold with a dot.
        /// </summary>
        public bool[] HasNotes = new bool[32];

        public DateCollection SelectedDateRange;

        public ThemeTypes Theme { get; set; }

        public event EventHandler MonthChanged;
        public event EventHandler YearChanged;
        public event CalendarButtonClickedEventHandler ButtonClicked;

        public FACalendarMonthView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.Size = new Size(166, 150);
            this.BackColor = Color.White;
            SelectedDateRange = new DateCollection(this);
        }

        public int Year
        {
            get { return year; }
        }

        public int Month
        {
            get { return month; }
        }

        public int Day
        {
            get { return day; }
        }

        public int InitialYear
        {
            set { ShowMonth(value, month); }
        }

        public int InitialMonth
        {
            set { ShowMonth(year, value); }
        }

        /// <summary>
        /// True while no day is selected.
        /// </summary>
        public bool IsNull
        {
            get { return isNull; }
            set
            {
                isNull = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Shows the date's month and selects its day.
        /// </summary>
        public DateTime SelectedDateTime
        {
            set
            {
                day = value.Day;
                ShowMonth(value.Year, value.Month);
                IsNull = false;
            }
        }

        public void SetNoneDay()
        {
            IsNull = true;
        }

        private void ShowMonth(int newYear, int newMonth)
        {
            year = newYear;
            month = newMonth;
            day = Math.Min(day, DateTime.DaysInMonth(year, month));
            Invalidate();
        }

        private void ChangeMonth(int months)
        {
            DateTime first = new DateTime(year, month, 1).AddMonths(months);
            bool newYear = first.Year != year;

            ShowMonth(first.Year, first.Month);

            if (MonthChanged != null)
            {
                MonthChanged(this, EventArgs.Empty);
            }
            if (newYear && YearChanged != null)
            {
                YearChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Grid column of the first day of the month, counted from the culture's first day of week.
        /// </summary>
        private int FirstColumn()
        {
            DayOfWeek firstDay = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            return ((int)new DateTime(year, month, 1).DayOfWeek - (int)firstDay + 7) % 7;
        }

        private RectangleF DayBounds(int dayOfMonth)
        {
            float cellWidth = ClientSize.Width / 7f;
            float cellHeight = (ClientSize.Height - HeaderHeight - DayNamesHeight) / 6f;
            int cell = FirstColumn() + dayOfMonth - 1;

            return new RectangleF(cell % 7 * cellWidth, HeaderHeight + DayNamesHeight + cell / 7 * cellHeight,
                cellWidth, cellHeight);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool dayClicked = false;

            if (e.Y < HeaderHeight)
            {
                if (e.X < HeaderHeight)
                {
                    ChangeMonth(-1);
                }
                else if (e.X > ClientSize.Width - HeaderHeight)
                {
                    ChangeMonth(1);
                }
            }
            else
            {
                for (int d = 1; d <= DateTime.DaysInMonth(year, month); d++)
                {
                    if (DayBounds(d).Contains(e.Location))
                    {
                        day = d;
                        dayClicked = true;
                    }
                }
            }

            IsNull = false;

            if (dayClicked && ButtonClicked != null)
            {
                ButtonClicked(this, new CalendarButtonClickedEventArgs2());
            }

            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
            StringFormat center = new StringFormat();
            center.Alignment = StringAlignment.Center;
            center.LineAlignment = StringAlignment.Center;

            g.Clear(BackColor);

            // Header: previous arrow, month and year, next arrow
            g.FillRectangle(Brushes.SteelBlue, 0, 0, ClientSize.Width, HeaderHeight);
            g.DrawString("<", Font, Brushes.White, new RectangleF(0, 0, HeaderHeight, HeaderHeight), center);
            g.DrawString(">", Font, Brushes.White,
                new RectangleF(ClientSize.Width - HeaderHeight, 0, HeaderHeight, HeaderHeight), center);
            g.DrawString(dtf.GetMonthName(month) + " " + year.ToString(), Font, Brushes.White,
                new RectangleF(0, 0, ClientSize.Width, HeaderHeight), center);

            float cellWidth = ClientSize.Width / 7f;
            for (int col = 0; col < 7; col++)
            {
                string dayName = dtf.AbbreviatedDayNames[((int)dtf.FirstDayOfWeek + col) % 7];
                g.DrawString(dayName, Font, Brushes.Gray,
                    new RectangleF(col * cellWidth, HeaderHeight, cellWidth, DayNamesHeight), center);
            }

            using (Font boldFont = new Font(Font, FontStyle.Bold))
            {
                for (int d = 1; d <= DateTime.DaysInMonth(year, month); d++)
                {
                    RectangleF r = DayBounds(d);
                    DateTime date = new DateTime(year, month, d);
                    bool selected = !isNull && d == day;
                    Brush text = date == DateTime.Today ? Brushes.Red : Brushes.Black;

                    if (SelectedDateRange.Contains(date))
                    {
                        g.FillRectangle(Brushes.SeaGreen, r);
                        text = Brushes.White;
                    }
                    else if (selected)
                    {
                        g.FillRectangle(Brushes.LightSkyBlue, r);
                    }

                    if (selected)
                    {
                        g.DrawRectangle(Pens.Navy, r.X, r.Y, r.Width - 1, r.Height - 1);
                    }

                    if (HasNotes[d])
                    {
                        g.DrawString(d.ToString(), boldFont, text, r, center);
                        g.FillEllipse(Brushes.DarkOrange, r.Right - 6, r.Y + 2, 4, 4);
                    }
                    else
                    {
                        g.DrawString(d.ToString(), Font, text, r, center);
                    }
                }
            }
        }
    }
}
