/*
 * Tests that note calendars and activity calendars keep what is marked and written on them across
 * restarts of the program. Each calendar is created through a menu item that answers the save
 * dialog with a file in the data folder, and the test then edits it by raising mouse releases over
 * day cells of FACalendarMonthView controls. Controls are reached by their private names through
 * TestApp.Get. Each test closes and restarts the main form several times, either with the calendar
 * selected, so that it reopens by itself, or with the root selected, so that it is reopened by
 * selecting its node by text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NoteCalendarLib.Win.Controls;
using Xunit;

namespace DocumentOrganizer.Tests
{
    public class CalendarTests
    {
        // Creates a calendar through its menu item, answering the save dialog with a file in
        // the data folder; the new node is selected and its panel shown.
        static DocumentTreeNode New(frmMain main, string item, string file)
        {
            // The folder is created first so that the path typed into the save dialog points into
            // a folder that exists.
            Directory.CreateDirectory(TestApp.DataFolder);
            main.tvDocuments.SelectedNode = TestApp.Root(main);
            SaveFileDialog dialog = TestApp.Get<SaveFileDialog>(main, "saveFileDialog");
            // fileNameComboBox and openSaveButton are private controls of the file dialog; filling
            // the box and pressing the button accepts the path as a user would.
            TestApp.OnDialog<Form>(f =>
            {
                TestApp.Get<ComboBox>(dialog, "fileNameComboBox").Text = Path.Combine(TestApp.DataFolder, file);
                TestApp.Get<Button>(dialog, "openSaveButton").PerformClick();
            });
            TestApp.Click(main, item);
            return (DocumentTreeNode)main.tvDocuments.SelectedNode;
        }

        static void Select(frmMain main, string text)
        {
            // A null text selects the root. Otherwise Single needs exactly one top-level node with
            // that text and throws on none or on two.
            main.tvDocuments.SelectedNode = text == null ? TestApp.Root(main)
                : TestApp.Root(main).Nodes.Cast<TreeNode>().Single(n => n.Text == text);
            // DoEvents lets the selection handlers run, so the calendar panel is shown before the
            // test reads it.
            Application.DoEvents();
        }

        // A left click released over the day's cell, or over the header's arrow.
        static void Click(FACalendarMonthView view, int day)
        {
            // DayBounds gives the day's cell, and the release goes to its centre; a cell at X 10
            // with Width 20 is hit at x 20.
            RectangleF cell = (RectangleF)TestApp.Call(view, "DayBounds", day);
            MouseUp(view, (int)(cell.X + cell.Width / 2), (int)(cell.Y + cell.Height / 2));
        }

        static void MouseUp(FACalendarMonthView view, int x, int y)
        {
            // OnMouseUp is protected on Control, so it is invoked by reflection. The view's own
            // override then handles a release with no mouse down before it.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
            Application.DoEvents();
        }

        static int[] Marked(FACalendarMonthView view)
        {
            // HasNotes is indexed by day number, so it must accept 1 to 31 whatever the month.
            return Enumerable.Range(1, 31).Where(d => view.HasNotes[d]).ToArray();
        }

        static string DateList()
        {
            // Exactly one report window must be open. Closing it after reading lets the next call
            // find one again.
            frmDateList list = Application.OpenForms.OfType<frmDateList>().Single();
            string text = list.txtList.Text;
            list.Close();
            return text;
        }

        [Fact]
        public void NoteCalendarKeepsNotesAndClearedDaysAcrossRestarts()
        {
            frmMain main = TestApp.Start();
            // The .ncal.xml name makes a note calendar.
            Assert.True(New(main, "ctiPasteMedia", "Notes.ncal.xml").IsNoteCalendar);
            ucNoteCalendar calendar = main.NoteCalendar;
            FACalendarMonthView thisMonth = TestApp.Get<FACalendarMonthView>(calendar, "calThisMonth");
            FACalendarMonthView nextMonth = TestApp.Get<FACalendarMonthView>(calendar, "calNextMonth");
            RichTextBox message = TestApp.Get<RichTextBox>(calendar, "txtMessage");
            // lstTextBox holds the hour text boxes as a list of rows; hours[8][0] is the first box
            // of the ninth row.
            List<List<TextBox>> hours = TestApp.Get<List<List<TextBox>>>(calendar, "lstTextBox");
            Assert.True(calendar.Visible);

            Click(thisMonth, 3);
            message.Text = "third";
            hours[8][0].Text = "meeting";
            // Moving to day 5 must keep day 3's message and hour entry, which is checked on
            // return.
            Click(thisMonth, 5);
            message.Text = "fifth";
            // Day 10 is in the next month's view, so its note is marked there and not on this
            // month's 10.
            Click(nextMonth, 10);
            message.Text = "tenth";
            Click(thisMonth, 3);
            Assert.Equal("third", message.Text);
            Assert.Equal("meeting", hours[8][0].Text);
            Assert.Equal(new[] { 3, 5 }, Marked(thisMonth));
            Assert.Equal(new[] { 10 }, Marked(nextMonth));
            // btnDisplay opens the date list, which includes the note written on the next month's
            // day.
            TestApp.Click(calendar, "btnDisplay");
            Assert.Contains("tenth", DateList());
            TestApp.Close(main);

            // The calendar was selected at close, so this start opens it again; a day is cleared.
            main = TestApp.Restart();
            calendar = main.NoteCalendar;
            thisMonth = TestApp.Get<FACalendarMonthView>(calendar, "calThisMonth");
            Assert.True(calendar.Visible);
            Assert.Equal(new[] { 3, 5 }, Marked(thisMonth));
            Click(thisMonth, 5);
            // Yes answers the confirmation of the clear.
            TestApp.OnDialog<Form>(f => f.DialogResult = DialogResult.Yes);
            TestApp.Click(calendar, "btnClear");
            Assert.Equal(new[] { 3 }, Marked(thisMonth));
            // The root is selected before closing, so the next start does not open the calendar by
            // itself and it is reopened by selecting its node.
            Select(main, null);
            TestApp.Close(main);

            main = TestApp.Restart();
            // The node text is the file name without .ncal.xml.
            Select(main, "Notes");
            calendar = main.NoteCalendar;
            thisMonth = TestApp.Get<FACalendarMonthView>(calendar, "calThisMonth");
            Assert.Equal(new[] { 3 }, Marked(thisMonth));
            Assert.Equal(new[] { 10 }, Marked(TestApp.Get<FACalendarMonthView>(calendar, "calNextMonth")));
            Click(thisMonth, 3);
            Assert.Equal("third", TestApp.Get<RichTextBox>(calendar, "txtMessage").Text);
            Assert.Equal("meeting", TestApp.Get<List<List<TextBox>>>(calendar, "lstTextBox")[8][0].Text);
            TestApp.Close(main);
        }

        [Fact]
        public void ActivityCalendarKeepsMarkedDaysAcrossRestarts()
        {
            frmMain main = TestApp.Start();
            // The .acal.xml name makes an activity calendar.
            Assert.True(New(main, "ctiPasteFromClipboard", "Gym.acal.xml").IsActivityCalendar);
            ucActivityCalendarPanel panel = main.ActivityCalendarPanel;
            // calMonth1 shows last month and calMonth2 this month, as the dates asserted below
            // show.
            FACalendarMonthView lastMonth = TestApp.Get<ucActivityCalendar>(panel, "calMonth1").faMonthView;
            FACalendarMonthView thisMonth = TestApp.Get<ucActivityCalendar>(panel, "calMonth2").faMonthView;
            Assert.True(panel.Visible);

            Click(lastMonth, 4);
            Click(lastMonth, 11);
            Click(lastMonth, 12);
            // A second click on day 12 unmarks it, leaving 4 and 11 marked last month.
            Click(lastMonth, 12);
            Click(thisMonth, 1);
            TestApp.Get<RichTextBox>(panel, "txtNotes").Text = "leg day";
            DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // The dates are in click order: AddDays(3) from last month's first is the 4th,
            // AddDays(10) the 11th, then this month's 1st.
            Assert.Equal(new[] { first.AddMonths(-1).AddDays(3), first.AddMonths(-1).AddDays(10), first }, panel.lstSelectedDates);
            Assert.Equal("3", TestApp.Get<Label>(panel, "label3").Text);
            // label12 shows the whole days from the first of this month to now; on the 15th that
            // is 14.
            Assert.Equal(DateTime.Now.Subtract(first).Days.ToString(), TestApp.Get<Label>(panel, "label12").Text);

            // The arrows move all six months by three.
            TestApp.Click(panel, "button7");
            // After button7, the first view shows the month two after this one, three on from last
            // month.
            Assert.Equal(first.AddMonths(2).Month, lastMonth.Month);
            Assert.Empty(lastMonth.SelectedDateRange);
            TestApp.Click(panel, "button5");
            // button5 moves back, and the first view again shows last month with its two marked
            // days.
            Assert.Equal(2, lastMonth.SelectedDateRange.Count);
            TestApp.Click(panel, "button1");
            string report = DateList();
            Assert.Contains(first.ToShortDateString(), report);
            // The report shows dates as plain text, with no RTF control words in it.
            Assert.DoesNotContain(@"\par", report);
            TestApp.Close(main);

            // The calendar was selected at close; this start shows it again and a day is unmarked.
            main = TestApp.Restart();
            panel = main.ActivityCalendarPanel;
            Assert.True(panel.Visible);
            Assert.Equal(3, panel.lstSelectedDates.Count);
            Assert.Equal("leg day", TestApp.Get<RichTextBox>(panel, "txtNotes").Text);
            // Clicking the marked 11th unmarks it.
            Click(TestApp.Get<ucActivityCalendar>(panel, "calMonth1").faMonthView, 11);
            Select(main, null);
            TestApp.Close(main);

            main = TestApp.Restart();
            Select(main, "Gym");
            panel = main.ActivityCalendarPanel;
            Assert.Equal(new[] { first.AddMonths(-1).AddDays(3), first }, panel.lstSelectedDates);
            // Yes answers the confirmation of the clear, which empties the list, the month view
            // and the count in label3.
            TestApp.OnDialog<Form>(f => f.DialogResult = DialogResult.Yes);
            TestApp.Click(panel, "btnClear");
            Assert.Empty(panel.lstSelectedDates);
            Assert.Empty(TestApp.Get<ucActivityCalendar>(panel, "calMonth1").faMonthView.SelectedDateRange);
            Assert.Equal("0", TestApp.Get<Label>(panel, "label3").Text);
            TestApp.Close(main);

            // the clearing was saved
            main = TestApp.Restart();
            Select(main, "Gym");
            Assert.Empty(main.ActivityCalendarPanel.lstSelectedDates);
            TestApp.Close(main);
        }
    }
}
