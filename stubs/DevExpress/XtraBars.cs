// Stand-in for DevExpress.XtraBars: bar items, the bar manager (its bars are shown as tool/status strips) and popup menus.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum CheckBoxVisibility { None, BeforeText, AfterText }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A command shown by ribbons, bars and menus; every shown copy follows its properties at once.</summary>
    public class BarItem : Component
    {
        string caption;
        bool enabled = true;
        int imageIndex = -1;
        BarItemVisibility visibility;

        public string Caption { get => caption; set { caption = value; OnChanged(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public int ImageIndex { get => imageIndex; set { imageIndex = value; OnChanged(); } }
        public bool Enabled { get => enabled; set { enabled = value; OnChanged(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; OnChanged(); } }
        public SuperToolTip SuperTip { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }

        /// <summary>Raised only when a user clicks the item.</summary>
        public event ItemClickEventHandler ItemClick;

        internal event EventHandler Changed;
        internal BarItems Owner;
        internal bool IsVisible => visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;

        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        /// <summary>A user's click.</summary>
        internal virtual void PerformClick()
        {
            if (enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        internal string ToolTipText => SuperTip != null ? SuperTip.ToString() : null;

        /// <summary>Runs <paramref name="apply"/> now and after every change of the item, on <paramref name="host"/>'s thread, and repaints.</summary>
        internal void Follow(Func<Control> hostOf, Action apply)
        {
            apply();
            Changed += (s, e) =>
            {
                var host = hostOf();
                if (host == null) { apply(); return; }
                if (host.IsDisposed) return;
                if (host.InvokeRequired) { host.BeginInvoke(apply); return; }
                apply();
                if (host.IsHandleCreated) host.Update();
            };
        }

        /// <summary>The item as an entry of a menu or strip.</summary>
        internal ToolStripItem CreateToolStripItem(object images, bool inMenu)
        {
            ToolStripItem t;
            if (this is BarStaticItem && !inMenu)
                t = new ToolStripStatusLabel { BorderSides = ToolStripStatusLabelBorderSides.Right, BorderStyle = Border3DStyle.Etched };
            else if (inMenu)
                t = new ToolStripMenuItem();
            else
                t = new ToolStripButton();
            // A sub item gets its drop-down only inside a menu. On a tool strip it becomes a plain
            // ToolStripButton whose click raises ItemClick, unlike DevExpress, where a sub item on
            // a bar opens its links.
            if (this is BarSubItem sub && t is ToolStripMenuItem m)
                foreach (var link in sub.LinksPersistInfo) m.DropDownItems.Add(link.Item.CreateToolStripItem(images, true));
            else
                t.Click += (s, e) => PerformClick();
            Follow(() => t.Owner, () =>
            {
                t.Text = Caption;
                t.Image = ImageCollection.GetImage(images, ImageIndex);
                t.Enabled = Enabled;
                t.Visible = IsVisible;
                t.ToolTipText = ToolTipText;
                if (this is BarStaticItem st && t is ToolStripStatusLabel l)
                    l.TextAlign = st.TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight
                        : st.TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
                if (t is ToolStripMenuItem mi) mi.Checked = this is BarCheckItem c ? c.Checked : this is BarButtonItem b && b.Down;
                if (t is ToolStripButton tb) tb.Checked = this is BarCheckItem c2 ? c2.Checked : this is BarButtonItem b2 && b2.Down;
            });
            return t;
        }
    }

    public class BarButtonItem : BarItem
    {
        bool down;
        public BarButtonStyle ButtonStyle { get; set; }
        public bool Down { get => down; set { down = value; OnChanged(); } }

        /// <summary>A check-style button toggles Down before ItemClick is raised.</summary>
        internal override void PerformClick()
        {
            if (!Enabled) return;
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = !Down;
            base.PerformClick();
        }
    }

    /// <summary>A check item; items of one collection with the same GroupIndex (not 0) form a radio group.</summary>
    public class BarCheckItem : BarItem
    {
        bool isChecked;

        public int GroupIndex { get; set; }
        public CheckBoxVisibility CheckBoxVisibility { get; set; }

        /// <summary>Raised on every change of Checked, also by code.</summary>
        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                var unchecked_ = new List<BarCheckItem>();
                if (value && GroupIndex != 0 && Owner != null)
                    foreach (var other in Owner.OfType<BarCheckItem>())
                        if (other != this && other.GroupIndex == GroupIndex && other.isChecked)
                        {
                            other.isChecked = false;
                            other.OnChanged();
                            unchecked_.Add(other);
                        }
                isChecked = value;
                OnChanged();
                // Every state of the group is final before the first handler runs.
                foreach (var other in unchecked_) other.CheckedChanged?.Invoke(other, new ItemClickEventArgs(other));
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        internal override void PerformClick()
        {
            if (!Enabled) return;
            if (GroupIndex == 0 || !Checked) Checked = !Checked;
            base.PerformClick();
        }
    }

    /// <summary>An item that shows an editor made from Edit; EditValue follows the editor and the editor follows EditValue.</summary>
    public class BarEditItem : BarItem
    {
        object editValue;
        bool syncing;
        readonly List<BaseEdit> editors = new List<BaseEdit>();

        public RepositoryItem Edit { get; set; }
        public int Width { get; set; } = 100;
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                syncing = true;
                try { foreach (var ed in editors) if (!ed.IsDisposed) ed.EditValue = value; }
                finally { syncing = false; }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>A new editor control for this item.</summary>
        internal BaseEdit CreateEditor()
        {
            var ed = (Edit ?? new RepositoryItemTextEdit()).CreateEditor();
            ed.EditValue = editValue;
            ed.EditValueChanged += (s, e) => { if (!syncing) EditValue = ed.EditValue; };
            editors.Add(ed);
            return ed;
        }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
    }

    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
    }

    public class BarToggleSwitchItem : BarItem
    {
        /// <summary>
        /// Checked is a plain property here with no event. The ribbon and the strips show this item
        /// as an ordinary button that a click does not toggle, unlike DevExpress, which draws a
        /// toggle switch.
        /// </summary>
        public bool Checked { get; set; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class LinksInfo : List<LinkPersistInfo> { }

    /// <summary>The items of a ribbon or bar manager.</summary>
    public class BarItems : List<BarItem>
    {
        public new void Add(BarItem item) { item.Owner = this; base.Add(item); }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
    }

    public class OptionsBar
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public OptionsBar OptionsBar { get; } = new OptionsBar();
        public string Text { get; set; }
    }

    public class Bars : List<Bar> { }

    /// <summary>The place at one side of the form where the bars of that side are shown.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl() { TabStop = false; }
    }

    public class BarDockControls : List<BarDockControl> { }

    /// <summary>Shows its bars as strips in the BarDockControl of their side (the status bar at the bottom).</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { }
        public BarManager(IContainer container) { container?.Add(this); }

        /// <summary>
        /// The customization flags are only stored: the strips built here cannot be moved, closed
        /// or customized at runtime.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public Bars Bars { get; } = new Bars();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public Docking.DockManager DockManager { get; set; }
        public Control Form { get; set; }
        public object Images { get; set; }
        public BarItems Items { get; } = new BarItems();
        public int MaxItemId { get; set; }
        public Bar StatusBar { get; set; }

        public void BeginInit() { }

        /// <summary>
        /// Bars are turned into strips once, here, so links added later are not shown. DockRow,
        /// DockCol, CanDockStyle and OptionsBar are not used. Standalone bars are docked at the
        /// bottom too, while DevExpress places them in a standalone dock control.
        /// </summary>
        public void EndInit()
        {
            foreach (var bar in Bars)
            {
                ToolStrip strip = bar == StatusBar ? new StatusStrip { SizingGrip = false } : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                foreach (var link in bar.LinksPersistInfo)
                    strip.Items.Add(link.Item.CreateToolStripItem(Images, false));
                var side = bar.DockStyle == BarDockStyle.Top ? DockStyle.Top : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left
                    : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Bottom;
                var host = DockControls.FirstOrDefault(d => d.Dock == side);
                if (host == null)
                {
                    strip.Dock = side;
                    Form?.Controls.Add(strip);
                    continue;
                }
                strip.Dock = DockStyle.Fill;
                host.Controls.Add(strip);
                if (side == DockStyle.Top || side == DockStyle.Bottom) host.Height = strip.PreferredSize.Height;
                else host.Width = strip.PreferredSize.Width;
            }
        }
    }

    /// <summary>A context menu of item links.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip menu;

        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }

        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarManager Manager { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The menu is built on the first call only, so links added afterwards never appear, while
        /// DevExpress shows the current links each time.
        /// </summary>
        public void ShowPopup(Point screenPoint)
        {
            if (menu == null)
            {
                menu = new ContextMenuStrip();
                foreach (var link in LinksPersistInfo)
                    menu.Items.Add(link.Item.CreateToolStripItem(Manager?.Images, true));
            }
            menu.Show(screenPoint);
        }

        public void HidePopup() => menu?.Close();

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu?.Dispose();
            base.Dispose(disposing);
        }
    }
}
