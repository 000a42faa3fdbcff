using System;
using System.Windows.Forms;
using Tc3LicReqGenLite.Enums;

namespace Tc3LicReqGenLite.Model
{
    // log view item: icon, date/time and message
    public class LogMessage : ListViewItem
    {
        private int sortid;

        /// <summary>
        /// Columns are the icon (text left blank), the local time in general "G" format, and the
        /// message. The icon value is the image index.
        /// </summary>
        public LogMessage(string message, LogMessageIcon icon)
            : base(new string[] { string.Empty, DateTime.Now.ToString("G"), message }, (int)icon)
        {
        }

        // order of the message in the log
        public int SortId
        {
            get
            {
                return sortid;
            }
            set
            {
                sortid = value;
            }
        }
    }
}
