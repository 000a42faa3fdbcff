using System.Collections;
using System.Windows.Forms;
using Tc3LicReqGenLite.Model;

namespace Tc3LicReqGenLite.Helper
{
    // orders log messages by sort id in the sort order of their list view
    public class ListViewItemComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            LogMessage messageX = (LogMessage)x;
            LogMessage messageY = (LogMessage)y;

            int res = messageX.SortId.CompareTo(messageY.SortId);

            // Items not yet in a list view sort ascending. Every item must be a LogMessage, or the
            // casts throw.
            if (messageX.ListView != null && messageX.ListView.Sorting == SortOrder.Descending)
            {
                res = -res;
            }

            return res;
        }
    }
}
