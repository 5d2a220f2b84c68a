// Stand-in for the DevExpress.XtraNavBar event types: the clicked link for LinkClicked handlers,
// and the group whose container height a CalcGroupClientHeight handler sets.
// Written from what the project's handlers read and set.
using System;

namespace DevExpress.XtraNavBar
{
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarLinkEventArgs : EventArgs
    {
        private readonly NavBarItemLink link;

        internal NavBarLinkEventArgs(NavBarItemLink link)
        {
            this.link = link;
        }

        public NavBarItemLink Link { get { return link; } }
    }

    public class NavBarGroupEventArgs : EventArgs
    {
        private readonly NavBarGroup group;

        internal NavBarGroupEventArgs(NavBarGroup group)
        {
            this.group = group;
        }

        public NavBarGroup Group { get { return group; } }
    }

    public delegate void NavBarCalcGroupClientHeightEventHandler(object sender, NavBarCalcGroupClientHeightEventArgs e);

    public class NavBarCalcGroupClientHeightEventArgs : NavBarGroupEventArgs
    {
        internal NavBarCalcGroupClientHeightEventArgs(NavBarGroup group)
            : base(group)
        {
        }

        public int Height { get; set; }
    }
}
