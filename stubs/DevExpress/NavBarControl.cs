// Stand-in for DevExpress.XtraNavBar.NavBarControl (the forms' side panel): groups of item links
// that run the form's actions through LinkClicked, and groups that hold a panel of controls.
// Written from what the project's designer code and handlers call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// Lays the groups out as one vertical explorer-style stack, whatever View holds. LayoutGroups
    /// records a rectangle for each caption and visible link in areas; OnPaint draws from that
    /// list, and HitTest answers mouse moves and clicks from it. Group, item and collection setters
    /// call Changed, which lays out and repaints again, except between BeginInit and EndInit. The
    /// designer's many assignments therefore cost one layout, at EndInit. A group's container is
    /// sized by GroupClientHeight, which its CalcGroupClientHeight handlers may change at every
    /// layout.
    /// </summary>
    public class NavBarControl : Control, ISupportInitialize
    {
        private const int CaptionHeight = 24;
        private const int SmallLinkHeight = 22;
        private const int LargeLinkHeight = 40;

        private readonly NavBarGroupCollection groups;
        private readonly NavBarItemCollection items;
        private readonly List<KeyValuePair<Rectangle, object>> areas = new List<KeyValuePair<Rectangle, object>>();
        private readonly ToolTip toolTip = new ToolTip();
        private bool initializing;
        private NavBarItemLink hotLink;
        private ImageList smallImages;
        private ImageList largeImages;
        private bool hideGroupCaptions;
        private int explorerBarGroupOuterIndent = 6;

        public NavBarControl()
        {
            groups = new NavBarGroupCollection(this);
            items = new NavBarItemCollection(this);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.FromArgb(123, 162, 231);
        }

        public NavBarGroupCollection Groups { get { return groups; } }

        public NavBarItemCollection Items { get { return items; } }

        public NavBarGroup ActiveGroup { get; set; }

        /// <summary>
        /// Stored only. DevExpress draws the control in the chosen view (explorer bar, side bar or
        /// navigation pane), while this stub always uses the one stacked layout.
        /// </summary>
        public BaseViewInfoRegistrator View { get; set; }

        /// <summary>
        /// Stored only: this stub draws no border.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }

        public ImageList SmallImages
        {
            get { return smallImages; }
            set { smallImages = value; Changed(); }
        }

        public ImageList LargeImages
        {
            get { return largeImages; }
            set { largeImages = value; Changed(); }
        }

        public bool HideGroupCaptions
        {
            get { return hideGroupCaptions; }
            set { hideGroupCaptions = value; Changed(); }
        }

        public int ExplorerBarGroupOuterIndent
        {
            get { return explorerBarGroupOuterIndent; }
            set { explorerBarGroupOuterIndent = value; Changed(); }
        }

        /// <summary>Raised after the item's own LinkClicked, for a click on any item of this control.</summary>
        public event NavBarLinkEventHandler LinkClicked;

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            Changed();
        }

        internal void Changed()
        {
            if (initializing) return;
            LayoutGroups();
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Changed();
        }

        /// <summary>
        /// Places the groups one under another: a caption bar, then the visible item links or the
        /// group's control container (its height from GroupClientHeight or CalcGroupClientHeight).
        /// </summary>
        private void LayoutGroups()
        {
            areas.Clear();
            int indent = explorerBarGroupOuterIndent;
            int width = Math.Max(0, ClientSize.Width - 2 * indent);
            int y = indent;
            foreach (NavBarGroup group in groups.List)
            {
                group.NavBar = this;
                NavBarGroupControlContainer container = group.ControlContainer;
                bool shown = group.Visible && (group.Expanded || hideGroupCaptions);
                if (group.Visible && !hideGroupCaptions)
                {
                    areas.Add(new KeyValuePair<Rectangle, object>(new Rectangle(indent, y, width, CaptionHeight), group));
                    y += CaptionHeight;
                }
                if (group.GroupStyle == NavBarGroupStyle.ControlContainer)
                {
                    if (container == null) continue;
                    if (!shown)
                    {
                        container.Visible = false;
                        continue;
                    }
                    NavBarCalcGroupClientHeightEventArgs args = new NavBarCalcGroupClientHeightEventArgs(group);
                    args.Height = group.GroupClientHeight;
                    group.OnCalcGroupClientHeight(args);
                    int height = Math.Max(0, args.Height);
                    container.Bounds = new Rectangle(indent + 1, y, Math.Max(0, width - 2), height);
                    container.Visible = true;
                    y += height + 1;
                }
                else if (shown)
                {
                    bool large = group.GroupStyle == NavBarGroupStyle.LargeIconsText ||
                                 group.GroupStyle == NavBarGroupStyle.LargeIconsList;
                    int linkHeight = large ? LargeLinkHeight : SmallLinkHeight;
                    y += 4;
                    foreach (NavBarItemLink link in group.ItemLinks.List)
                    {
                        link.Group = group;
                        link.Item.NavBar = this;
                        if (!link.Item.Visible) continue;
                        areas.Add(new KeyValuePair<Rectangle, object>(new Rectangle(indent, y, width, linkHeight), link));
                        y += linkHeight;
                    }
                    y += 4;
                }
                y += indent;
            }
        }

        private object HitTest(Point p)
        {
            foreach (KeyValuePair<Rectangle, object> area in areas)
                if (area.Key.Contains(p)) return area.Value;
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int indent = explorerBarGroupOuterIndent;
            int width = Math.Max(0, ClientSize.Width - 2 * indent);
            // group bodies: from under the caption to the end of the group's last area
            NavBarGroup current = null;
            Rectangle body = Rectangle.Empty;
            List<Rectangle> bodies = new List<Rectangle>();
            foreach (KeyValuePair<Rectangle, object> area in areas)
            {
                NavBarItemLink link = area.Value as NavBarItemLink;
                if (link == null) continue;
                if (link.Group != current)
                {
                    if (current != null) bodies.Add(body);
                    current = link.Group;
                    body = new Rectangle(indent, area.Key.Top - 4, width, 0);
                }
                body.Height = area.Key.Bottom + 4 - body.Top;
            }
            if (current != null) bodies.Add(body);
            foreach (Rectangle r in bodies)
            {
                g.FillRectangle(Brushes.White, r);
                g.DrawRectangle(Pens.White, r);
            }
            foreach (NavBarGroup group in groups.List)
            {
                if (group.GroupStyle == NavBarGroupStyle.ControlContainer && group.ControlContainer != null &&
                    group.ControlContainer.Visible)
                {
                    Rectangle r = group.ControlContainer.Bounds;
                    r.Inflate(1, 1);
                    g.FillRectangle(Brushes.White, r);
                }
            }

            using (Font bold = new Font(Font, FontStyle.Bold))
            using (Font underline = new Font(Font, FontStyle.Underline))
            {
                foreach (KeyValuePair<Rectangle, object> area in areas)
                {
                    Rectangle r = area.Key;
                    NavBarGroup group = area.Value as NavBarGroup;
                    if (group != null)
                    {
                        using (Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(r, Color.White,
                                   Color.FromArgb(199, 211, 247), 0f))
                            g.FillRectangle(b, r);
                        Rectangle text = new Rectangle(r.Left + 8, r.Top, r.Width - 28, r.Height);
                        TextRenderer.DrawText(g, group.Caption, bold, text, Color.FromArgb(33, 93, 198),
                            TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                        TextRenderer.DrawText(g, group.Expanded ? "\u02C4" : "\u02C5", bold,
                            new Rectangle(r.Right - 20, r.Top, 16, r.Height), Color.FromArgb(33, 93, 198),
                            TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
                        continue;
                    }
                    NavBarItemLink link = (NavBarItemLink)area.Value;
                    NavBarItem item = link.Item;
                    bool large = r.Height == LargeLinkHeight;
                    Image image = null;
                    if (large && largeImages != null && item.LargeImageIndex >= 0 && item.LargeImageIndex < largeImages.Images.Count)
                        image = largeImages.Images[item.LargeImageIndex];
                    else if (item.SmallImage != null)
                        image = item.SmallImage;
                    else if (smallImages != null && item.SmallImageIndex >= 0 && item.SmallImageIndex < smallImages.Images.Count)
                        image = smallImages.Images[item.SmallImageIndex];
                    int imageSize = large ? 32 : 16;
                    if (image != null)
                    {
                        Rectangle ir = new Rectangle(r.Left + 8, r.Top + (r.Height - imageSize) / 2, imageSize, imageSize);
                        if (item.Enabled) g.DrawImage(image, ir);
                        else ControlPaint.DrawImageDisabled(g, image, ir.X, ir.Y, Color.White);
                    }
                    Rectangle tr = new Rectangle(r.Left + 14 + imageSize, r.Top, r.Width - 18 - imageSize, r.Height);
                    Color color = item.Enabled ? Color.FromArgb(33, 93, 198) : SystemColors.GrayText;
                    TextRenderer.DrawText(g, item.Caption, link == hotLink && item.Enabled ? underline : Font, tr, color,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            object hit = HitTest(e.Location);
            NavBarItemLink link = hit as NavBarItemLink;
            Cursor = (hit is NavBarGroup || (link != null && link.Item.Enabled)) ? Cursors.Hand : Cursors.Default;
            if (link == hotLink) return;
            hotLink = link;
            toolTip.SetToolTip(this, link != null ? link.Item.Hint : null);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hotLink == null) return;
            hotLink = null;
            Invalidate();
        }

        /// <summary>
        /// A click on a group caption expands or collapses the group; a click on an enabled, visible
        /// item link raises the item's LinkClicked, then the control's.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left) return;
            object hit = HitTest(e.Location);
            NavBarGroup group = hit as NavBarGroup;
            if (group != null)
            {
                group.Expanded = !group.Expanded;
                return;
            }
            NavBarItemLink link = hit as NavBarItemLink;
            if (link == null || !link.Item.Enabled || !link.Item.Visible) return;
            NavBarLinkEventArgs args = new NavBarLinkEventArgs(link);
            link.Item.OnLinkClicked(args);
            if (LinkClicked != null) LinkClicked(this, args);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>The control's groups, in the order they are shown.</summary>
    public class NavBarGroupCollection
    {
        private readonly NavBarControl owner;
        internal readonly List<NavBarGroup> List = new List<NavBarGroup>();

        internal NavBarGroupCollection(NavBarControl owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Only AddRange exists here; DevExpress's group collection also offers Add, Remove and an
        /// indexer.
        /// </summary>
        public void AddRange(NavBarGroup[] groups)
        {
            foreach (NavBarGroup group in groups) group.NavBar = owner;
            List.AddRange(groups);
            owner.Changed();
        }
    }

    /// <summary>The control's items; groups show them through their item links.</summary>
    public class NavBarItemCollection
    {
        private readonly NavBarControl owner;
        internal readonly List<NavBarItem> List = new List<NavBarItem>();

        internal NavBarItemCollection(NavBarControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(NavBarItem[] items)
        {
            foreach (NavBarItem item in items) item.NavBar = owner;
            List.AddRange(items);
            owner.Changed();
        }
    }
}
