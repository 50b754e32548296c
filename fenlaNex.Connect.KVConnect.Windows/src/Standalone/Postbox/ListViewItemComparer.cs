/*
 * Orders ListView rows for column sorting. Column 3 compares the Date of the MessageInfoWrapper in
 * each row's Tag chronologically. Every other column, and column 3 when either row lacks that
 * wrapper or a date, compares subitem texts as strings.
 */
using fenlaNex.Connect.KVConnect.BL.Wrapper;
using System.Collections;
using System.Windows.Forms;

namespace fenlaNex.Connect.KVConnect.Windows.Standalone.Postbox
{
    internal class ListViewItemComparer : IComparer
    {
        /// <summary>
        /// Index of the subitem compared; 0 with the default constructor.
        /// </summary>
        private int col;
        public ListViewItemComparer()
        {
            col = 0;
        }
        public ListViewItemComparer(int column)
        {
            col = column;
        }
        public int Compare(object x, object y)
        {
            if (col == 3)
            {
                if (x is ListViewItem xItem && y is ListViewItem yItem)
                {
                    if (xItem.Tag is MessageInfoWrapper xRow && yItem.Tag is MessageInfoWrapper yRow)
                    {
                        var xDate = xRow.Date;
                        var yDate = yRow.Date;

                        if(xDate != null && yDate != null && xDate.HasValue && yDate.HasValue)
                        {
                            return System.DateTime.Compare(xDate.Value, yDate.Value);
                        }
                    }
                }
            }

            // The casts are unchecked, so arguments that are not ListViewItems throw. The text
            // comparison is character by character, e.g. "10" sorts before "9".
            return string.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
        }
    }
}
