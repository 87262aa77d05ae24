/*
 * One month of the activity calendar panel: a month grid whose marked days (SelectedDateRange) are
 * the panel's stored dates that fall in the month on screen, and below it the number of marked
 * days. Clicking a day marks or unmarks it in the grid and in the panel's date list; paging the
 * grid with its own arrows marks the stored dates of the new month.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NoteCalendarLib.Win.Controls;
using NoteCalendarLib.Win.Events;

namespace DocumentOrganizer
{
    public class ucActivityCalendar : UserControl
    {
        public FACalendarMonthView faMonthView;
        private ActivityLabelTotals lblDayCount;

        public ucActivityCalendar()
        {
            faMonthView = new FACalendarMonthView();
            faMonthView.Location = new Point(0, 0);
            faMonthView.Size = new Size(190, 184);
            faMonthView.ButtonClicked += new CalendarButtonClickedEventHandler(faMonthView_ButtonClicked);
            faMonthView.MonthChanged += new EventHandler(faMonthView_MonthChanged);
            faMonthView.MouseUp += new MouseEventHandler(faMonthView_MouseUp);
            faMonthView.SetNoneDay();

            lblDayCount = new ActivityLabelTotals();
            lblDayCount.Location = new Point(3, 188);

            this.Controls.Add(faMonthView);
            this.Controls.Add(lblDayCount);
        }

        /// <summary>
        /// Shows how many days of the month on screen are marked.
        /// </summary>
        public void CalculateDayCount()
        {
            lblDayCount.Text = faMonthView.SelectedDateRange.Count.ToString();
        }

        /// <summary>
        /// Toggles the clicked day. The panel's list is kept in date order, since CalculateStats
        /// takes its last element as the latest date.
        /// </summary>
        private void faMonthView_ButtonClicked(object sender, CalendarButtonClickedEventArgs2 e)
        {
            ucActivityCalendarPanel panel = ucActivityCalendarPanel.Instance;
            DateTime day = new DateTime(faMonthView.Year, faMonthView.Month, faMonthView.Day);

            if (faMonthView.SelectedDateRange.Remove(day))
            {
                panel.lstSelectedDates.Remove(day);
            }
            else
            {
                faMonthView.SelectedDateRange.Add(day);
                panel.lstSelectedDates.Add(day);
                panel.lstSelectedDates.Sort();
            }

            panel.DocumentNode.IsDirty = true;
            panel.CalculateStats();
        }

        /// <summary>
        /// Days here are only marked or unmarked, so no day stays selected after a click.
        /// </summary>
        private void faMonthView_MouseUp(object sender, MouseEventArgs e)
        {
            faMonthView.SetNoneDay();
        }

        private void faMonthView_MonthChanged(object sender, EventArgs e)
        {
            faMonthView.SelectedDateRange.Clear();

            foreach (DateTime dCur in ucActivityCalendarPanel.Instance.lstSelectedDates)
            {
                if (dCur.Year == faMonthView.Year && dCur.Month == faMonthView.Month)
                {
                    faMonthView.SelectedDateRange.Add(dCur);
                }
            }

            CalculateDayCount();
        }
    }
}
