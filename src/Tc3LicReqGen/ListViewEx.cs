/*
 * A ListView that raises Scrolling whenever it processes a scroll bar message.
 */
using System.Windows.Forms;

namespace Tc3LicReqGen
{
    public class ListViewEx : ListView
    {
        private const int WM_HSCROLL = 276;
        private const int WM_VSCROLL = 277;

        public event ScrollingDelegate Scrolling;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // The base class handles the message first, and handlers receive null event args, so
            // they must not read them.
            if ((m.Msg == WM_HSCROLL) || (m.Msg == WM_VSCROLL))
            {
                if (Scrolling != null)
                {
                    Scrolling(this, null);
                }
            }
        }

        public delegate void ScrollingDelegate(object sender, ScrollEventArgs e);
    }
}
