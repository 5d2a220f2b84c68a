// Stand-in for DevExpress.XtraNavBar.NavBarGroupControlContainer: the panel a side-panel group
// shows in place of item links (tree views, find boxes, date pickers, ...); the NavBarControl
// places it under its group's caption.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public class NavBarGroupControlContainer : Panel
    {
        public NavBarGroupControlContainer()
        {
            BackColor = Color.White;
        }
    }
}
