// Stand-in for DevExpress.XtraNavBar.NavBarGroup: one group of the side panel, showing its item
// links or its control container. Written from what the project's designer code and handlers call.
using System.Collections.Generic;

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// Holds one group's settings. Its setters forward to the control's Changed only after AddRange
    /// or a layout has set NavBar, so values set before then take effect at the next layout. Hint
    /// and LargeImageIndex are stored only; neither is drawn or shown as a tooltip here.
    /// </summary>
    public class NavBarGroup
    {
        private readonly NavBarItemLinkCollection itemLinks;
        private string caption;
        private bool expanded;
        private bool visible = true;
        private NavBarGroupStyle groupStyle;
        private NavBarGroupControlContainer controlContainer;
        private int groupClientHeight;

        internal NavBarControl NavBar;

        public NavBarGroup()
        {
            itemLinks = new NavBarItemLinkCollection(this);
        }

        public string Name { get; set; }

        public string Hint { get; set; }

        public int LargeImageIndex { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Changed(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public NavBarGroupStyle GroupStyle
        {
            get { return groupStyle; }
            set { groupStyle = value; Changed(); }
        }

        public NavBarGroupControlContainer ControlContainer
        {
            get { return controlContainer; }
            set { controlContainer = value; Changed(); }
        }

        public int GroupClientHeight
        {
            get { return groupClientHeight; }
            set { groupClientHeight = value; Changed(); }
        }

        public NavBarItemLinkCollection ItemLinks { get { return itemLinks; } }

        /// <summary>Asks the form for the height of the group's control container at each layout.</summary>
        public event NavBarCalcGroupClientHeightEventHandler CalcGroupClientHeight;

        internal void OnCalcGroupClientHeight(NavBarCalcGroupClientHeightEventArgs e)
        {
            if (CalcGroupClientHeight != null) CalcGroupClientHeight(this, e);
        }

        internal void Changed()
        {
            if (NavBar != null) NavBar.Changed();
        }
    }

    /// <summary>The links a group shows, in order.</summary>
    public class NavBarItemLinkCollection
    {
        private readonly NavBarGroup owner;
        internal readonly List<NavBarItemLink> List = new List<NavBarItemLink>();

        internal NavBarItemLinkCollection(NavBarGroup owner)
        {
            this.owner = owner;
        }

        public void AddRange(NavBarItemLink[] links)
        {
            foreach (NavBarItemLink link in links) link.Group = owner;
            List.AddRange(links);
            owner.Changed();
        }
    }

    public enum NavBarGroupStyle
    {
        SmallIconsText,
        SmallIconsList,
        LargeIconsText,
        LargeIconsList,
        ControlContainer
    }
}
