/*
 * Converts dates to and from an eight-digit year-month-day string, zero-padded to four, two and
 * two digits, so ParseDate reads back what FormatDate writes.
 */
using System;
using System.Windows.Forms;

namespace App.Resources
{
    class DateConverter
    {
         public static string FormatDate(DateTime date)
        {
            return date.Year.ToString("0000") +
                date.Month.ToString("00") +
                date.Day.ToString("00");
        }
        public static DateTime ParseDate(string date)
        {
            return new DateTime(int.Parse(date.Substring(0, 4)), int.Parse(date.Substring(4, 2)), int.Parse(date.Substring(6, 2)));
        }
    }
}
