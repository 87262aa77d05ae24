/*
 * A label for the totals of the activity calendar: it sizes itself to the text it is given, so
 * a count or a percentage is never cut off by the small size set in the designer.
 */
using System.Windows.Forms;

namespace DocumentOrganizer
{
    public class ActivityLabelTotals : Label
    {
        public ActivityLabelTotals()
        {
            this.AutoSize = true;
        }
    }
}
