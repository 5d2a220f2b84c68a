// Stand-in for DevExpress.XtraNavBar.NavBarItem and NavBarItemLink: a side-panel action whose
// LinkClicked runs the form's handler; Enabled and Visible decide whether it can be clicked.
// Written from what the project's designer code and handlers call.
using System.Drawing;

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// Setting Caption, Enabled, Visible or an image property passes the change to the owning
    /// NavBarControl once NavBar is set, and OnLinkClicked calls any LinkClicked handlers with the
    /// item as sender.
    /// </summary>
    public class NavBarItem
    {
        private string caption;
        private bool enabled = true;
        private bool visible = true;
        private Image smallImage;
        private int smallImageIndex = -1;
        private int largeImageIndex = -1;

        internal NavBarControl NavBar;

        public string Name { get; set; }

        public string Hint { get; set; }

        public object Tag { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Changed(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public Image SmallImage
        {
            get { return smallImage; }
            set { smallImage = value; Changed(); }
        }

        public int SmallImageIndex
        {
            get { return smallImageIndex; }
            set { smallImageIndex = value; Changed(); }
        }

        public int LargeImageIndex
        {
            get { return largeImageIndex; }
            set { largeImageIndex = value; Changed(); }
        }

        public event NavBarLinkEventHandler LinkClicked;

        internal void OnLinkClicked(NavBarLinkEventArgs e)
        {
            if (LinkClicked != null) LinkClicked(this, e);
        }

        private void Changed()
        {
            if (NavBar != null) NavBar.Changed();
        }
    }

    /// <summary>An item as shown in one group.</summary>
    public class NavBarItemLink
    {
        private readonly NavBarItem item;

        internal NavBarGroup Group;

        public NavBarItemLink(NavBarItem item)
        {
            this.item = item;
        }

        public NavBarItem Item { get { return item; } }
    }
}
