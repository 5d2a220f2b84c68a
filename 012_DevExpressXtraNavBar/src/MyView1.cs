/*
 * Defines a NavBar view registrator that inherits everything from the Explorer Bar one except its
 * name, MyView1.
 */
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraNavBar.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraNavBar.Frames;

namespace DevExpress.XtraNavBar
{
    public class MyView1 : ExplorerBarViewInfoRegistrator
    {
        public override StyleDefaults[] GetDefaultStyles()
        {
            // Returns the inherited array itself, not a copy.
            return baseDefaultStyles;
        }

        public override string ViewName
        {
            get { return "MyView1"; }
        }
    }
}
