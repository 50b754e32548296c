using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using fenlaNex.Connect.TI.Infrastructure.Kim;

namespace fenlaNex.Connect.TI.Infrastructure.Windows.Forms
{
    /// <summary>
    /// Sorts the rows of the inbox and outbox lists by the clicked column: the date column by
    /// date, every other column by its text. Column -1 (the start) leaves the order as it is.
    /// </summary>
    public class EmailListViewItemComparer : IComparer
    {
        public enum EmailListType
        {
            Inbox,
            Outbox
        }

        public int Column { get; set; } = -1;

        public bool SortAscending { get; set; } = true;

        /// <summary>
        /// Set by both forms; the two lists differ in their columns but both show the date in the
        /// fifth, so sorting does not depend on it.
        /// </summary>
        public EmailListType ListType { get; set; }

        private const int DateColumn = 4;

        public int Compare(object x, object y)
        {
            var itemX = (ListViewItem)x;
            var itemY = (ListViewItem)y;
            if (Column < 0 || Column >= itemX.SubItems.Count || Column >= itemY.SubItems.Count)
            {
                return 0;
            }

            var textX = itemX.SubItems[Column].Text;
            var textY = itemY.SubItems[Column].Text;

            int result;
            if (Column == DateColumn
                && DateTime.TryParseExact(textX, EmailShortInfo.DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateX)
                && DateTime.TryParseExact(textY, EmailShortInfo.DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateY))
            {
                result = DateTime.Compare(dateX, dateY);
            }
            else
            {
                result = string.Compare(textX, textY, StringComparison.CurrentCultureIgnoreCase);
            }

            return SortAscending ? result : -result;
        }
    }
}
