// Stand-in for DevExpress.XtraBars.Ribbon: a ribbon shown as tab pages holding groups of large item buttons.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonPageGroupItemLinkCollection : List<LinkPersistInfo>
    {
        public void Add(BarItem item) => Add(new LinkPersistInfo(item));
        /// <summary>
        /// beginGroup is ignored here, so no separator starts a new run of links, unlike
        /// DevExpress, which begins a new group before the item when it is true.
        /// </summary>
        public void Add(BarItem item, bool beginGroup) => Add(new LinkPersistInfo(item));
    }

    public class RibbonPageGroup : Component
    {
        bool visible = true;
        public RibbonPageGroupItemLinkCollection ItemLinks { get; } = new RibbonPageGroupItemLinkCollection();
        public string Name { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Only stored: this stub draws no caption button, while DevExpress shows a button in the
        /// group's caption when this is true.
        /// </summary>
        public bool ShowCaptionButton { get; set; }
        public bool Visible { get => visible; set { visible = value; VisibleChanged?.Invoke(this, EventArgs.Empty); } }
        internal event EventHandler VisibleChanged;
    }

    public class RibbonPageGroupCollection : List<RibbonPageGroup> { }

    public class RibbonPage : Component
    {
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class RibbonPageCollection : List<RibbonPage> { }

    /// <summary>
    /// Docked at the top; shows one tab per page, on it the page's groups side by side with their items as large
    /// buttons (check items and check-style buttons stay pressed), edit items as caption and editor, sub items as
    /// buttons with a drop-down menu. ItemClick is raised only by a click.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        const int ItemHeight = 80, CaptionHeight = 16;
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        readonly ToolTip tips = new ToolTip();
        readonly Dictionary<BarSubItem, ContextMenuStrip> subMenus = new Dictionary<BarSubItem, ContextMenuStrip>();

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            BackColor = SystemColors.Control;
            Height = ItemHeight + CaptionHeight + 34;
            Controls.Add(tabs);
            ExpandCollapseItem = new BarButtonItem { Name = "ExpandCollapseItem", Visibility = BarItemVisibility.Never };
        }

        /// <summary>
        /// The ExpandCollapseItem is hidden and never placed on the ribbon, so this stub offers no
        /// button to collapse the ribbon, unlike DevExpress.
        /// </summary>
        public BarItem ExpandCollapseItem { get; }
        public object Images { get; set; }
        public BarItems Items { get; } = new BarItems();
        public int MaxItemId { get; set; }
        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        /// <summary>
        /// The quick access toolbar, its location and its customize item are only stored; this stub
        /// shows no toolbar, while DevExpress shows it above or below the ribbon.
        /// </summary>
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        /// <summary>
        /// BeginInit does nothing, and EndInit builds the tabs once from Pages. Pages, groups or
        /// links added later are not shown until EndInit runs again, while DevExpress shows such
        /// changes at once.
        /// </summary>
        public void BeginInit() { }

        public void EndInit()
        {
            tabs.TabPages.Clear();
            foreach (var page in Pages)
            {
                // Explicit colours: with visual styles a tab page is transparent, which Mono paints black.
                var tab = new TabPage(page.Text) { Name = page.Name, UseVisualStyleBackColor = false, BackColor = BackColor };
                var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Padding = new Padding(0), Margin = new Padding(0), BackColor = BackColor, AutoScroll = true };
                foreach (var group in page.Groups) flow.Controls.Add(CreateGroup(group));
                tab.Controls.Add(flow);
                tabs.TabPages.Add(tab);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (tabs.TabPages.Count > 0) FitHeight();
        }

        Control CreateGroup(RibbonPageGroup group)
        {
            var view = new GroupView(group) { Height = ItemHeight + CaptionHeight + 4, BackColor = BackColor };
            view.SizeChanged += (s, e) => FitHeight();
            foreach (var link in group.ItemLinks) view.Controls.Add(CreateItem(link.Item));
            group.VisibleChanged += (s, e) => view.Visible = group.Visible;
            view.Visible = group.Visible;
            return view;
        }

        Control CreateItem(BarItem item)
        {
            Control c;
            if (item is BarEditItem edit)
            {
                var panel = new Panel { Width = Math.Max(edit.Width, 60), Height = ItemHeight };
                var editor = edit.CreateEditor();
                editor.SetBounds(0, 20, panel.Width, 30);
                panel.Controls.Add(editor);
                var caption = new Label { Dock = DockStyle.Top, Height = 18, TextAlign = ContentAlignment.MiddleCenter };
                panel.Controls.Add(caption);
                item.Follow(() => panel, () => { caption.Text = item.Caption; panel.Enabled = item.Enabled; panel.Visible = item.IsVisible; });
                c = panel;
            }
            else
            {
                var box = new CheckBox
                {
                    Appearance = Appearance.Button, AutoCheck = false, FlatStyle = FlatStyle.Flat,
                    TextImageRelation = TextImageRelation.ImageAboveText, ImageAlign = ContentAlignment.TopCenter,
                    TextAlign = ContentAlignment.BottomCenter, Height = ItemHeight,
                };
                box.FlatAppearance.BorderSize = 0;
                box.FlatAppearance.BorderColor = BackColor;
                // Every item except a check item with a visible check box is drawn large here,
                // whatever its RibbonStyle. DevExpress picks large or small buttons by
                // RibbonStyle.
                if (item is BarCheckItem ci && ci.CheckBoxVisibility != CheckBoxVisibility.None)
                {
                    box.Appearance = Appearance.Normal;
                    box.TextImageRelation = TextImageRelation.ImageBeforeText;
                    box.CheckAlign = box.TextAlign = ContentAlignment.MiddleLeft;
                    box.Height = 24;
                }
                box.Click += (s, e) =>
                {
                    if (item is BarSubItem sub) ShowSubMenu(sub, box);
                    else item.PerformClick();
                };
                item.Follow(() => box, () =>
                {
                    box.Text = item.Caption;
                    box.Image = ImageCollection.GetImage(Images, item.ImageIndex);
                    box.Width = ButtonWidth(item.Caption ?? "", box.Font, box.Appearance == Appearance.Button);
                    box.Checked = item is BarCheckItem ck ? ck.Checked : item is BarButtonItem b && b.Down;
                    box.BackColor = box.Checked && box.Appearance == Appearance.Button ? Color.FromArgb(190, 210, 235) : SystemColors.Control;
                    box.Enabled = item.Enabled;
                    box.Visible = item.IsVisible;
                    tips.SetToolTip(box, item.ToolTipText ?? item.Caption);
                });
                c = box;
            }
            c.Tag = item;
            c.Margin = new Padding(1);
            return c;
        }

        /// <summary>As high as the tab headers and the highest group (the groups grow when the form scales its fonts).</summary>
        void FitHeight()
        {
            var views = tabs.TabPages.Cast<TabPage>().Select(t => t.Controls[0].Controls.Cast<Control>().ToList()).ToList();
            int groups = views.SelectMany(v => v).Select(g => g.Height).DefaultIfEmpty(0).Max();
            // Room for the scroll bar of a page whose groups are wider than the ribbon.
            bool scroll = views.Any(v => v.Sum(g => g.Width) > tabs.DisplayRectangle.Width);
            Height = tabs.Height - tabs.DisplayRectangle.Height + groups + 2 + (scroll ? SystemInformation.HorizontalScrollBarHeight : 0);
        }

        /// <summary>Wide enough for the caption's longest word, and for the caption on two lines.</summary>
        static int ButtonWidth(string caption, Font font, bool large)
        {
            int full = TextRenderer.MeasureText(caption, font).Width;
            if (!large) return full + 24;
            int word = caption.Split(' ').Select(w => TextRenderer.MeasureText(w, font).Width).DefaultIfEmpty(0).Max();
            return Math.Max(56, Math.Max(word, full / 2) + 16);
        }

        void ShowSubMenu(BarSubItem sub, Control at)
        {
            if (!subMenus.TryGetValue(sub, out var menu))
            {
                subMenus[sub] = menu = new ContextMenuStrip();
                foreach (var link in sub.LinksPersistInfo) menu.Items.Add(link.Item.CreateToolStripItem(Images, true));
            }
            menu.Show(at, new Point(0, at.Height));
        }

        /// <summary>A group: its shown items side by side, its caption below them and a separator at its right.</summary>
        class GroupView : Panel
        {
            readonly RibbonPageGroup group;
            public GroupView(RibbonPageGroup group) { this.group = group; Margin = new Padding(0); SetStyle(ControlStyles.ResizeRedraw, true); }

            static bool Shown(Control c) => !(c.Tag is BarItem i) || i.IsVisible;

            protected override void OnLayout(LayoutEventArgs e)
            {
                // Large items side by side; small ones stacked up to three in a column.
                int x = 3, y = 2, column = 0;
                foreach (Control c in Controls)
                {
                    if (!Shown(c)) continue;
                    if (c.Height > ItemHeight / 3)
                    {
                        x += column;
                        column = 0;
                        c.Location = new Point(x, 2);
                        x += c.Width;
                        continue;
                    }
                    if (column > 0 && y + c.Height > ItemHeight) { x += column; column = 0; }
                    if (column == 0) y = 2;
                    c.Location = new Point(x, y);
                    y += c.Height + 2;
                    column = Math.Max(column, c.Width);
                }
                x += column;
                int w = TextRenderer.MeasureText(group.Text ?? "", Font).Width + 10;
                // Items touch each other and the separator: Mono leaves gaps between them unpainted (black) after the form scales.
                Width = x == 3 ? 0 : Math.Max(x + 1, w);
                int items = Controls.Cast<Control>().Where(Shown).Select(c => c.Bottom).DefaultIfEmpty(ItemHeight).Max();
                Height = Math.Max(items, ItemHeight) + CaptionHeight + 4;
                // Moved items leave areas that Mono does not repaint by itself.
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(BackColor);
                var r = new Rectangle(0, Height - CaptionHeight - 2, Width - 3, CaptionHeight);
                TextRenderer.DrawText(e.Graphics, group.Text, Font, r, SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                e.Graphics.DrawLine(SystemPens.ControlDark, Width - 1, 4, Width - 1, Height - 4);
            }
        }
    }
}
