// Stand-in for the DevExpress view registrators (DevExpress.XtraNavBar.ViewInfo) that the forms
// assign to NavBarControl.View and that 012's MyView1 derives from; the stand-in draws every view
// the same way. Also the one DevExpress.XtraEditors enum the designer code sets.
using DevExpress.Utils;

namespace DevExpress.XtraNavBar.ViewInfo
{
    public abstract class BaseViewInfoRegistrator
    {
        protected StyleDefaults[] baseDefaultStyles = new StyleDefaults[0];

        public abstract string ViewName { get; }

        public virtual StyleDefaults[] GetDefaultStyles()
        {
            return baseDefaultStyles;
        }
    }

    public class ExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator
    {
        public override string ViewName { get { return "ExplorerBar"; } }
    }

    public class XPExplorerBarViewInfoRegistrator : ExplorerBarViewInfoRegistrator
    {
        public override string ViewName { get { return "XPExplorerBar"; } }
    }

    public class XP1ViewInfoRegistrator : BaseViewInfoRegistrator
    {
        public override string ViewName { get { return "XP1View"; } }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        HideFrame,
        Office2003
    }
}
