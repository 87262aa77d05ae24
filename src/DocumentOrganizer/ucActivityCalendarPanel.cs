/*
 * Keeps a list of activity dates and a notes text for one document node, stores them as XML, and
 * shows them on six month calendars that display consecutive months. ParseXml reads the XML into
 * lstSelectedDates and txtNotes, then selects in each calendar the dates that fall in its month.
 * CalculateXml writes that state back out in the same layout. The arrow buttons move the six-month
 * window by three months and select the stored dates again. After a load or a move, CalculateStats
 * fills the count, percentage, days-since and missed-month labels. While Loading is true, note
 * edits do not mark the node dirty.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using App.Resources;

namespace DocumentOrganizer
{
	public partial class ucActivityCalendarPanel : UserControl
	{
		/// <summary>
		/// xml string
		/// </summary>
		public string Xml = "";
		/// <summary>
		/// Holds every stored date, including dates outside the six months on screen; the calendars
		/// only show the ones that fall in their month.
		/// </summary>
		public List<DateTime> lstSelectedDates = new List<DateTime> ();
		/// <summary>
		/// May be null: ParseXml checks for null, but txtNotes_TextChanged and button1_Click use it
		/// without a check, so it must be set before notes are edited or the list is shown.
		/// </summary>
		public DocumentTreeNode DocumentNode = null;
		/// <summary>
		/// Starts true, so note changes made before the first ParseXml finishes do not mark the
		/// node dirty.
		/// </summary>
		public bool Loading = true;
		public ucActivityCalendarPanel(string xml)
		{
			InitializeComponent ();
			Xml = xml;
			// Points the static Instance at the panel that was built most recently.
			Instance = this;
		}
		/// <summary>
		/// Passes an empty string, which ParseXml later replaces with the default XML.
		/// </summary>
		public ucActivityCalendarPanel() : this("") {}

		public static ucActivityCalendarPanel Instance = null;

		/// <summary>
		/// Rebuilds the calendars, notes and date list from xml, then recalculates the labels;
		/// Loading stays true throughout so filling txtNotes does not count as an edit.
		/// </summary>
		public void ParseXml(string xml)
		{
			try
			{
				Loading = true;
				if(xml == String.Empty || xml == null)
				{
					// With no XML, the window starts one month before now and the document has no
					// dates; the node is marked dirty so this default gets saved.
					xml = @"<ROOT><Goal c=""3272""><Start>" + DateConverter.FormatDate(DateTime.Now.AddMonths(-1)) + "</Start></Goal><Notes /></ROOT>";
					if (DocumentNode != null)
					{
						DocumentNode.IsDirty = true;
					}
				}

				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);
				// Goal's only child is Start, so the InnerText of Goal is the start date text.
				XmlNode nStart = doc.SelectSingleNode("/ROOT/Goal");
				DateTime start = DateTime.Now;
				try
				{
					// Tries DateConverter's format first; if it throws, DateTime.Parse reads the
					// text in the current culture, and a failure there ends the load.
					start = DateConverter.ParseDate(nStart.InnerText);
				}
				catch { start = DateTime.Parse(nStart.InnerText); }

				// Calendar n shows the month start plus n-1 months. For example, a start in
				// November gives November through April, and the years come from AddMonths.
				calMonth1.faMonthView.SelectedDateRange.Add(start);
				calMonth2.faMonthView.SelectedDateRange.Add(start.AddMonths(1));
				calMonth3.faMonthView.SelectedDateRange.Add(start.AddMonths(2));
				calMonth4.faMonthView.SelectedDateRange.Add(start.AddMonths(3));
				calMonth5.faMonthView.SelectedDateRange.Add(start.AddMonths(4));
				calMonth6.faMonthView.SelectedDateRange.Add(start.AddMonths(5));

				calMonth1.faMonthView.InitialYear = start.Year;
				calMonth2.faMonthView.InitialYear = start.AddMonths(1).Year;
				calMonth3.faMonthView.InitialYear = start.AddMonths(2).Year;
				calMonth4.faMonthView.InitialYear = start.AddMonths(3).Year;
				calMonth5.faMonthView.InitialYear = start.AddMonths(4).Year;
				calMonth6.faMonthView.InitialYear = start.AddMonths(5).Year;

				calMonth1.faMonthView.InitialMonth = start.Month;
				calMonth2.faMonthView.InitialMonth = start.AddMonths(1).Month;
				calMonth3.faMonthView.InitialMonth = start.AddMonths(2).Month;
				calMonth4.faMonthView.InitialMonth = start.AddMonths(3).Month;
				calMonth5.faMonthView.InitialMonth = start.AddMonths(4).Month;
				calMonth6.faMonthView.InitialMonth = start.AddMonths(5).Month;


				// Drops the selections added above, so only stored dates stay selected.
				calMonth1.faMonthView.SelectedDateRange.Clear ();
				calMonth2.faMonthView.SelectedDateRange.Clear ();
				calMonth3.faMonthView.SelectedDateRange.Clear ();
				calMonth4.faMonthView.SelectedDateRange.Clear ();
				calMonth5.faMonthView.SelectedDateRange.Clear ();
				calMonth6.faMonthView.SelectedDateRange.Clear ();

				lstSelectedDates.Clear ();

				XmlNode nNotes = doc.SelectSingleNode("/ROOT/Notes");
				txtNotes.Text = nNotes.InnerText;

				// A missing Dates element gives an empty node list, and the list stays empty.
				XmlNodeList dates = doc.SelectNodes ("/ROOT/Dates/Date");
				foreach (XmlNode date in dates)
				{
					DateTime dCur = DateTime.Now;
					try
					{
						dCur = DateConverter.ParseDate(date.InnerText);
					}
					catch { dCur = DateTime.Parse(date.InnerText); }


					lstSelectedDates.Add (dCur);

					// Compares against each view's Year and Month, which reflect the initial
					// values set above. A date outside all six months is kept only in
					// lstSelectedDates.
					if (dCur.Year == calMonth1.faMonthView.Year && dCur.Month == calMonth1.faMonthView.Month)
					{
						calMonth1.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth2.faMonthView.Year && dCur.Month == calMonth2.faMonthView.Month)
					{
						calMonth2.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth3.faMonthView.Year && dCur.Month == calMonth3.faMonthView.Month)
					{
						calMonth3.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth4.faMonthView.Year && dCur.Month == calMonth4.faMonthView.Month)
					{
						calMonth4.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth5.faMonthView.Year && dCur.Month == calMonth5.faMonthView.Month)
					{
						calMonth5.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth6.faMonthView.Year && dCur.Month == calMonth6.faMonthView.Month)
					{
						calMonth6.faMonthView.SelectedDateRange.Add (dCur);
					}
				}
				// Keeps the XML that was actually parsed, including the default when the input was
				// empty.
				Xml = xml;
				lblTitle.Text = "";
				CalculateStats ();
			}
			finally
			{
				// Clears the flag even if parsing throws; the Invalidate below runs only on
				// success.
				Loading = false;
			}
			this.Invalidate();
		}

		/// <summary>
		/// Calculates the xml.
		/// </summary>
		/// <returns>The xml.</returns>
		public string CalculateXml()
		{
			// Writes the same layout that ParseXml reads. Start is the first day of the month
			// calMonth1 shows, so paging moves the saved start.
			string xml = @"<ROOT><Goal c=""3272"">";
			xml += @"<Start>" + DateConverter.FormatDate (new DateTime( calMonth1.faMonthView.Year,calMonth1.faMonthView.Month,1)) + "</Start>";
			xml += "</Goal>";
			// Notes are escaped because the user types free text, while dates come from
			// DateConverter.FormatDate.
			xml += @"<Notes>" + XPathEscaper.EscapeXml (txtNotes.Text) + @"</Notes>";
			xml += "<Dates>";

			// Writes dates in list order. An empty list gives an empty Dates element, which
			// ParseXml reads back as no dates.
			for (int i=0; i< lstSelectedDates.Count; i++)
			{
				xml += @"<Date>" + DateConverter.FormatDate (lstSelectedDates[i]) + "</Date>";
			}

			xml += "</Dates>";
			xml += "</ROOT>";

			return xml;
		}

		private void ucActivityCalendarPanel_Paint (object sender, PaintEventArgs e)
		{

		}

		/// <summary>
		/// Wired to the control's Load event, so the stored Xml is parsed when the panel first
		/// loads.
		/// </summary>
		private void ucActivityCalendarPanel_Load (object sender, EventArgs e)
		{
			ParseXml (Xml);
			CalculateStats ();
		}

		//Calculates the stuffs
		public void CalculateDayCounts()
		{
			// Hands the count to each of the six calendars in turn.
			calMonth1.CalculateDayCount ();
			calMonth2.CalculateDayCount ();
			calMonth3.CalculateDayCount ();
			calMonth4.CalculateDayCount ();
			calMonth5.CalculateDayCount ();
			calMonth6.CalculateDayCount ();
		}

		/// <summary>
		/// Counts stored dates in three windows. The past year and the past six months both include
		/// their boundaries and skip future dates. The calendar year counts every date in the
		/// current year, including future ones.
		/// </summary>
		public void CalculateStats()
		{
			DateTime oneYear = DateTime.Now.AddYears (-1);
			DateTime sixMonths = DateTime.Now.AddMonths (-6);
			int totalOneYear = 0;
			int total6Months = 0;
			int totalYear = 0;
			// tsOneYear.Days is 365 or 366, and tsSixMonths.Days is about 181 to 184, so neither
			// divisor can be zero.
			TimeSpan tsSixMonths = DateTime.Now.Subtract (sixMonths);
			TimeSpan tsOneYear = DateTime.Now.Subtract (oneYear);

			// Counts days since January 1; this is zero on January 1, which is why Math.Max is
			// used below.
			TimeSpan ts = DateTime.Now.Subtract (new DateTime(DateTime.Now.Year,1,1));

			for (int i = 0; i < lstSelectedDates.Count; i++)
			{
				if (lstSelectedDates [i].Year == DateTime.Now.Year)
				{
					totalYear++;
				}
				if (lstSelectedDates [i].CompareTo (sixMonths) >= 0 && lstSelectedDates[i].CompareTo (DateTime.Now) <= 0)
				{
					total6Months++;
				}
				if (lstSelectedDates [i].CompareTo (oneYear) >= 0 && lstSelectedDates[i].CompareTo (DateTime.Now) <= 0)
				{
					totalOneYear++;
				}
			}
			label9.Text = totalYear.ToString ();
			label3.Text = totalOneYear.ToString ();
			label5.Text = total6Months.ToString ();

			// Each count is multiplied by 7 and divided by the window's days. For example, 26
			// dates over 365 days gives 182/365 ≈ 0.4986, and "P" formats that as about 49.86 %.
			decimal days = (decimal)(totalOneYear * 7) / (decimal)tsOneYear.Days;

			label7.Text=days.ToString ("P");

			days = (decimal)(total6Months * 7) / (decimal)tsSixMonths.Days;
			label10.Text=days.ToString ("P");

			days = (decimal)(totalYear * 7) / (decimal)Math.Max (ts.Days, 1);
			label11.Text=days.ToString ("P");

			if(lstSelectedDates.Count == 0)
			{
				label12.Text = "N/A";
				label13.Text = "N/A";
			}
			else
			{

				// Takes the final list element as the latest entry, so the list order decides
				// which date this is.
				DateTime lastDate = lstSelectedDates [lstSelectedDates.Count - 1];
				TimeSpan sinceLastDate = DateTime.Now.Subtract (lastDate);

				label12.Text = sinceLastDate.Days.ToString ();

				// Divides by 31 to get a count that never goes past now. The loop then adds whole
				// months while one more still fits. For example, 95 days after the 15th of January
				// gives 3, which steps to the 15th of April. Adding a month gives the 15th of May,
				// which is after the 20th of April, so the result stays 3.
				int totalMissedMonths = sinceLastDate.Days/ 31;

				lastDate = lastDate.AddMonths (totalMissedMonths);

				while (lastDate.AddMonths (1) <= DateTime.Now)
				{
					totalMissedMonths++;
					lastDate = lastDate.AddMonths (1);
				}

				label13.Text = totalMissedMonths.ToString ();
			}
			CalculateDayCounts ();
		}

		/// <summary>
		/// Moves the window back three months from the first day of calMonth1's month. If March is
		/// shown, next is December of the year before, and the views show December through May. It
		/// follows the same add, set, clear and reselect order as ParseXml.
		/// </summary>
		private void button5_Click (object sender, EventArgs e)
		{
			try
			{
				Loading = true;
				DateTime next = new DateTime (calMonth1.faMonthView.Year, calMonth1.faMonthView.Month, 1).AddMonths (-3);

				calMonth1.faMonthView.SelectedDateRange.Clear ();
				calMonth2.faMonthView.SelectedDateRange.Clear ();
				calMonth3.faMonthView.SelectedDateRange.Clear ();
				calMonth4.faMonthView.SelectedDateRange.Clear ();
				calMonth5.faMonthView.SelectedDateRange.Clear ();
				calMonth6.faMonthView.SelectedDateRange.Clear ();

				calMonth1.faMonthView.SelectedDateRange.Add (next);
				calMonth2.faMonthView.SelectedDateRange.Add (next.AddMonths (1));
				calMonth3.faMonthView.SelectedDateRange.Add (next.AddMonths (2));
				calMonth4.faMonthView.SelectedDateRange.Add (next.AddMonths (3));
				calMonth5.faMonthView.SelectedDateRange.Add (next.AddMonths (4));
				calMonth6.faMonthView.SelectedDateRange.Add (next.AddMonths (5));

				calMonth1.faMonthView.SelectedDateRange.Clear ();
				calMonth2.faMonthView.SelectedDateRange.Clear ();
				calMonth3.faMonthView.SelectedDateRange.Clear ();
				calMonth4.faMonthView.SelectedDateRange.Clear ();
				calMonth5.faMonthView.SelectedDateRange.Clear ();
				calMonth6.faMonthView.SelectedDateRange.Clear ();
			
				calMonth1.faMonthView.InitialYear = next.Year;
				calMonth2.faMonthView.InitialYear = next.AddMonths (1).Year;
				calMonth3.faMonthView.InitialYear = next.AddMonths (2).Year;
				calMonth4.faMonthView.InitialYear = next.AddMonths (3).Year;
				calMonth5.faMonthView.InitialYear = next.AddMonths (4).Year;
				calMonth6.faMonthView.InitialYear = next.AddMonths (5).Year;

				calMonth1.faMonthView.InitialMonth = next.Month;
				calMonth2.faMonthView.InitialMonth = next.AddMonths (1).Month;
				calMonth3.faMonthView.InitialMonth = next.AddMonths (2).Month;
				calMonth4.faMonthView.InitialMonth = next.AddMonths (3).Month;
				calMonth5.faMonthView.InitialMonth = next.AddMonths (4).Month;
				calMonth6.faMonthView.InitialMonth = next.AddMonths (5).Month;

				foreach (DateTime dCur in lstSelectedDates)
				{
					if (dCur.Year == calMonth1.faMonthView.Year && dCur.Month == calMonth1.faMonthView.Month)
					{
						calMonth1.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth2.faMonthView.Year && dCur.Month == calMonth2.faMonthView.Month)
					{
						calMonth2.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth3.faMonthView.Year && dCur.Month == calMonth3.faMonthView.Month)
					{
						calMonth3.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth4.faMonthView.Year && dCur.Month == calMonth4.faMonthView.Month)
					{
						calMonth4.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth5.faMonthView.Year && dCur.Month == calMonth5.faMonthView.Month)
					{
						calMonth5.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth6.faMonthView.Year && dCur.Month == calMonth6.faMonthView.Month)
					{
						calMonth6.faMonthView.SelectedDateRange.Add (dCur);
					}
				}
				// The stored dates are unchanged, so the counts only change if now has moved on.
				CalculateStats ();
			}
			finally
			{
				Loading = false;
			}
			this.Invalidate();
		}

		/// <summary>
		/// Mirrors button5_Click, moving three months forward instead: if March is shown, the views
		/// show June through November.
		/// </summary>
		private void button7_Click (object sender, EventArgs e)
		{
			try
			{
				Loading = true;
				DateTime next = new DateTime (calMonth1.faMonthView.Year, calMonth1.faMonthView.Month, 1).AddMonths (3);

				calMonth1.faMonthView.SelectedDateRange.Clear ();
				calMonth2.faMonthView.SelectedDateRange.Clear ();
				calMonth3.faMonthView.SelectedDateRange.Clear ();
				calMonth4.faMonthView.SelectedDateRange.Clear ();
				calMonth5.faMonthView.SelectedDateRange.Clear ();
				calMonth6.faMonthView.SelectedDateRange.Clear ();

				calMonth1.faMonthView.SelectedDateRange.Add (next);
				calMonth2.faMonthView.SelectedDateRange.Add (next.AddMonths (1));
				calMonth3.faMonthView.SelectedDateRange.Add (next.AddMonths (2));
				calMonth4.faMonthView.SelectedDateRange.Add (next.AddMonths (3));
				calMonth5.faMonthView.SelectedDateRange.Add (next.AddMonths (4));
				calMonth6.faMonthView.SelectedDateRange.Add (next.AddMonths (5));

				calMonth1.faMonthView.SelectedDateRange.Clear ();
				calMonth2.faMonthView.SelectedDateRange.Clear ();
				calMonth3.faMonthView.SelectedDateRange.Clear ();
				calMonth4.faMonthView.SelectedDateRange.Clear ();
				calMonth5.faMonthView.SelectedDateRange.Clear ();
				calMonth6.faMonthView.SelectedDateRange.Clear ();

				calMonth1.faMonthView.InitialYear = next.Year;
				calMonth2.faMonthView.InitialYear = next.AddMonths (1).Year;
				calMonth3.faMonthView.InitialYear = next.AddMonths (2).Year;
				calMonth4.faMonthView.InitialYear = next.AddMonths (3).Year;
				calMonth5.faMonthView.InitialYear = next.AddMonths (4).Year;
				calMonth6.faMonthView.InitialYear = next.AddMonths (5).Year;

				calMonth1.faMonthView.InitialMonth = next.Month;
				calMonth2.faMonthView.InitialMonth = next.AddMonths (1).Month;
				calMonth3.faMonthView.InitialMonth = next.AddMonths (2).Month;
				calMonth4.faMonthView.InitialMonth = next.AddMonths (3).Month;
				calMonth5.faMonthView.InitialMonth = next.AddMonths (4).Month;
				calMonth6.faMonthView.InitialMonth = next.AddMonths (5).Month;

				foreach (DateTime dCur in lstSelectedDates)
				{
					if (dCur.Year == calMonth1.faMonthView.Year && dCur.Month == calMonth1.faMonthView.Month)
					{
						calMonth1.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth2.faMonthView.Year && dCur.Month == calMonth2.faMonthView.Month)
					{
						calMonth2.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth3.faMonthView.Year && dCur.Month == calMonth3.faMonthView.Month)
					{
						calMonth3.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth4.faMonthView.Year && dCur.Month == calMonth4.faMonthView.Month)
					{
						calMonth4.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth5.faMonthView.Year && dCur.Month == calMonth5.faMonthView.Month)
					{
						calMonth5.faMonthView.SelectedDateRange.Add (dCur);
					}
					if(dCur.Year == calMonth6.faMonthView.Year && dCur.Month == calMonth6.faMonthView.Month)
					{
						calMonth6.faMonthView.SelectedDateRange.Add (dCur);
					}
				}
				CalculateStats ();
			}
			finally
			{
				Loading = false;
			}
			this.Invalidate();
		}

		/// <summary>
		/// Marks the node dirty only for user edits, not for text set by ParseXml.
		/// </summary>
		private void txtNotes_TextChanged (object sender, EventArgs e)
		{
			if (!Loading)
			{
				DocumentNode.IsDirty = true;
			}
		}

		/// <summary>
		/// Stretches the notes box to 7 pixels above the bottom edge, with the same margin on the
		/// right as it has on the left.
		/// </summary>
		private void Panel_Resize (object sender, EventArgs e)
		{
			txtNotes.Height = this.Height - txtNotes.Top - 7;
			txtNotes.Width = this.Width - 2 * txtNotes.Left;
		}

		/// <summary>
		/// Builds an RTF header with the document title, then adds one line per date in list order.
		/// Each date uses ToShortDateString, so the current culture decides its format. The result
		/// is shown in a non-modal frmDateList.
		/// </summary>
		private void button1_Click (object sender, EventArgs e)
		{
			frmDateList frm = new frmDateList ();
			StringBuilder sb = new StringBuilder ();

			sb.AppendLine (@"{\rtf1\ansi\ansicpg1252\deff0\deflang1033");
			sb.AppendLine (@"{\fonttbl{\f0\fswiss\fcharset0 Arial;}}{\colortbl ;\red0\green0\blue255;}");
			sb.AppendLine (@"{\*\generator Msftedit 5.41.21.2510;}\viewkind4\uc1\pard\cf1\lang9\f0\fs18 REPORT FOR " + DocumentNode.Title + @"\par");

			sb.AppendLine ();
			for(int i = 0; i < lstSelectedDates.Count; i++)
			{
				sb.AppendLine ((lstSelectedDates[i].ToShortDateString ()) + @"\par");
			}
			sb.AppendLine ("}");

			frm.txtList.Rtf = sb.ToString ();
			frm.Show ();
		}

		/// <summary>
		/// Only a Yes answer empties the date list and every calendar's selection; the notes and
		/// window position stay unchanged.
		/// </summary>
		private void btnClear_Click (object sender, EventArgs e)
		{
			DialogResult result = FileHelper.ConfirmMessage ("Are you sure you wish to clear those workouts?", "Clear Workouts");
			if (result == DialogResult.Yes)
			{
				lstSelectedDates.Clear ();
				calMonth1.faMonthView.SelectedDateRange.Clear ();
				calMonth2.faMonthView.SelectedDateRange.Clear ();
				calMonth3.faMonthView.SelectedDateRange.Clear ();
				calMonth4.faMonthView.SelectedDateRange.Clear ();
				calMonth5.faMonthView.SelectedDateRange.Clear ();
				calMonth6.faMonthView.SelectedDateRange.Clear ();
				DocumentNode.IsDirty = true;
				CalculateStats ();
				this.Invalidate ();
			}
		}
	}
}
