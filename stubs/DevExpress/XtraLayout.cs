// Stand-in for DevExpress.XtraLayout: a layout control that places its items' controls in rows and columns found
// from the designer rectangles; hidden items give their room to the others and splitter items can be dragged.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
}

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        LayoutVisibility visibility;
        internal LayoutControl Owner;

        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public bool AllowHotTrack { get; set; }
        public Size TextSize { get; set; }
        /// <summary>
        /// Text, TextSize, TextVisible and TextToControlDistance are only stored in this stub: no
        /// caption is ever drawn, and the control fills the item's cell less the indent. In
        /// DevExpress, a layout item with visible text shows that text as a label beside its
        /// control.
        /// </summary>
        public bool TextVisible { get; set; } = true;
        public int TextToControlDistance { get; set; }

        public LayoutVisibility Visibility
        {
            get => visibility;
            set { visibility = value; Owner?.PerformLayout(); }
        }

        internal bool Shown => visibility == LayoutVisibility.Always || visibility == LayoutVisibility.OnlyInRuntime;
        internal Rectangle Bounds => new Rectangle(Location, Size);

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutItemCollection : List<BaseLayoutItem> { }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutItemCollection Items { get; } = new LayoutItemCollection();
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool ExpandButtonVisible { get; set; }
        /// <summary>
        /// Groups in this stub draw no border, no caption and no expand button, and their items are
        /// laid out as if they sat directly in the root (see Leaves). In DevExpress, a group with
        /// visible borders draws a frame with its caption around its items.
        /// </summary>
        public bool GroupBordersVisible { get; set; } = true;
        public Locations TextLocation { get; set; }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem { }

    public class SplitterItem : BaseLayoutItem { }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutControl : Control, ISupportInitialize
    {
        const int Indent = 2;
        bool initialized;
        Node tree;

        public LayoutControl() { SetStyle(ControlStyles.ResizeRedraw, true); }

        public LayoutControlGroup Root { get; set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        /// <summary>Lays the items out anew.</summary>
        public void BestFit() => PerformLayout();

        public void BeginInit() { }

        public void EndInit()
        {
            initialized = true;
            tree = null;
            PerformLayout();
        }

        /// <summary>A row or column of nodes, or one item.</summary>
        class Node
        {
            public BaseLayoutItem Item;
            public bool Horizontal;
            public List<Node> Children = new List<Node>();
            public List<BaseLayoutItem> Items = new List<BaseLayoutItem>();
            public double Weight;
            public Rectangle Bounds;
            public Node Parent;

            public bool Shown => Item != null ? Item.Shown : Children.Any(c => c.Shown);

            /// <summary>Keeps its designer size along x (horizontal) or y: buttons, splitters across that axis, rows of such.</summary>
            public bool Fixed(bool x)
            {
                if (Item != null)
                    return Item is LayoutControlItem ci && ci.Control is ButtonBase
                        || Item is SplitterItem && (x ? Item.Size.Width < Item.Size.Height : Item.Size.Height < Item.Size.Width);
                var shown = Children.Where(c => c.Shown).ToList();
                return x == Horizontal ? shown.Count > 0 && shown.All(c => c.Fixed(x)) : shown.Any(c => c.Fixed(x));
            }

            public int DesignSize(bool x)
            {
                var leaves = Items.Where(i => i.Shown).DefaultIfEmpty(Items.FirstOrDefault()).Where(i => i != null).ToList();
                return leaves.Count == 0 ? 0 : x ? leaves.Max(i => i.Bounds.Right) - leaves.Min(i => i.Bounds.Left)
                                                 : leaves.Max(i => i.Bounds.Bottom) - leaves.Min(i => i.Bounds.Top);
            }
        }

        static IEnumerable<BaseLayoutItem> Leaves(LayoutControlGroup group) =>
            group.Items.SelectMany(i => i is LayoutControlGroup g ? Leaves(g) : new[] { i });

        /// <summary>Splits the items into columns (or rows) at lines that cross no item, recursively.</summary>
        static Node Build(List<BaseLayoutItem> items, Node parent)
        {
            var node = new Node { Items = items, Parent = parent };
            if (items.Count == 1) { node.Item = items[0]; return node; }
            foreach (bool x in new[] { true, false })
            {
                var bands = Split(items, x);
                if (bands.Count > 1)
                {
                    node.Horizontal = x;
                    foreach (var band in bands)
                    {
                        var child = Build(band, node);
                        child.Weight = child.DesignSize(x);
                        node.Children.Add(child);
                    }
                    return node;
                }
            }
            // Overlapping items: stacked top to bottom.
            node.Horizontal = false;
            foreach (var i in items.OrderBy(i => i.Location.Y))
                node.Children.Add(new Node { Item = i, Items = { i }, Parent = node, Weight = i.Size.Height });
            return node;
        }

        static List<List<BaseLayoutItem>> Split(List<BaseLayoutItem> items, bool x)
        {
            int Start(BaseLayoutItem i) => x ? i.Bounds.Left : i.Bounds.Top;
            int End(BaseLayoutItem i) => x ? i.Bounds.Right : i.Bounds.Bottom;
            var bands = new List<List<BaseLayoutItem>>();
            int end = int.MinValue;
            foreach (var i in items.OrderBy(Start))
            {
                if (bands.Count == 0 || Start(i) >= end) bands.Add(new List<BaseLayoutItem>());
                bands[bands.Count - 1].Add(i);
                end = Math.Max(end, End(i));
            }
            return bands;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (!initialized || Root == null) return;
            var leaves = Leaves(Root).ToList();
            if (leaves.Count == 0) return;
            foreach (var i in leaves) i.Owner = this;
            if (tree == null) tree = Build(leaves, null);
            // The root's indent around its items, as in the designer.
            int dx = Math.Max(0, (Root.Size.Width - (leaves.Max(i => i.Bounds.Right) - leaves.Min(i => i.Bounds.Left))) / 2);
            int dy = Math.Max(0, (Root.Size.Height - (leaves.Max(i => i.Bounds.Bottom) - leaves.Min(i => i.Bounds.Top))) / 2);
            if (Root.Size.IsEmpty) dx = dy = 0;
            var r = ClientRectangle;
            r.Inflate(-dx, -dy);
            Place(tree, r);
            // Mono does not always repaint the room that moved items leave.
            Invalidate(true);
            if (IsHandleCreated) Update();
        }

        void Place(Node node, Rectangle r)
        {
            node.Bounds = r;
            if (node.Item != null)
            {
                var item = node.Item;
                if (item is SplitterItem splitter) PlaceSplitter(node, r);
                if (item is LayoutControlItem ci && ci.Control != null)
                {
                    var cr = r;
                    cr.Inflate(-Indent, -Indent);
                    if (ci.Control.Parent != this) Controls.Add(ci.Control);
                    ci.Control.Visible = item.Shown;
                    if (item.Shown) ci.Control.Bounds = cr;
                }
                return;
            }
            bool x = node.Horizontal;
            var shown = node.Children.Where(c => c.Shown).ToList();
            foreach (var c in node.Children.Where(c => !c.Shown)) Place(c, Rectangle.Empty);
            int total = x ? r.Width : r.Height;
            int fixedSum = shown.Where(c => c.Fixed(x)).Sum(c => c.DesignSize(x));
            double weights = shown.Where(c => !c.Fixed(x)).Sum(c => c.Weight);
            int pos = x ? r.Left : r.Top, free = Math.Max(0, total - fixedSum);
            var flexible = shown.Where(c => !c.Fixed(x)).ToList();
            int given = 0;
            foreach (var c in shown)
            {
                int size;
                if (c.Fixed(x)) size = c.DesignSize(x);
                else if (c == flexible.Last()) size = free - given;
                else { size = weights > 0 ? (int)(free * c.Weight / weights) : free / flexible.Count; given += size; }
                Place(c, x ? new Rectangle(pos, r.Top, size, r.Height) : new Rectangle(r.Left, pos, r.Width, size));
                pos += size;
            }
        }

        readonly Dictionary<SplitterItem, Splitter> splitters = new Dictionary<SplitterItem, Splitter>();

        void PlaceSplitter(Node node, Rectangle r)
        {
            var item = (SplitterItem)node.Item;
            if (!splitters.TryGetValue(item, out var s))
            {
                splitters[item] = s = new Splitter(this, node);
                Controls.Add(s);
                s.BringToFront();
            }
            s.Node = node;
            s.Visible = item.Shown;
            if (item.Shown) s.Bounds = r;
        }

        /// <summary>Moves the border between the shown neighbours of a splitter by <paramref name="delta"/> pixels.</summary>
        void Drag(Node splitter, int delta)
        {
            var parent = splitter.Parent;
            if (parent == null) return;
            bool x = parent.Horizontal;
            var shown = parent.Children.Where(c => c.Shown).ToList();
            int at = shown.IndexOf(splitter);
            var before = shown.Take(at).LastOrDefault(c => !c.Fixed(x));
            var after = shown.Skip(at + 1).FirstOrDefault(c => !c.Fixed(x));
            if (before == null || after == null) return;
            int Size(Node n) => x ? n.Bounds.Width : n.Bounds.Height;
            delta = Math.Max(delta, MinSize(before, x) - Size(before));
            delta = Math.Min(delta, Size(after) - MinSize(after, x));
            // Weights become the shown sizes, so the moved border stays where it was dropped.
            foreach (var c in shown.Where(c => !c.Fixed(x))) c.Weight = Size(c);
            before.Weight += delta;
            after.Weight -= delta;
            PerformLayout();
        }

        static int MinSize(Node n, bool x)
        {
            var min = n.Items.OfType<LayoutControlItem>().Where(i => i.Shown && i.Control != null)
                .Select(i => x ? i.Control.MinimumSize.Width : i.Control.MinimumSize.Height).DefaultIfEmpty(0).Max();
            return Math.Max(min + 2 * Indent, 20);
        }

        class Splitter : Control
        {
            readonly LayoutControl owner;
            public Node Node;
            Point start;

            public Splitter(LayoutControl owner, Node node)
            {
                this.owner = owner;
                Node = node;
                BackColor = SystemColors.ControlLight;
            }

            bool Vertical => Node.Parent?.Horizontal ?? true;

            protected override void OnMouseEnter(EventArgs e) { Cursor = Vertical ? Cursors.VSplit : Cursors.HSplit; base.OnMouseEnter(e); }
            protected override void OnMouseDown(MouseEventArgs e) { start = Control.MousePosition; base.OnMouseDown(e); }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                if (e.Button != MouseButtons.Left) return;
                var now = Control.MousePosition;
                int delta = Vertical ? now.X - start.X : now.Y - start.Y;
                if (delta == 0) return;
                int before = Vertical ? Left : Top;
                owner.Drag(Node, delta);
                // Only the distance the splitter really moved counts as done.
                start = Vertical ? new Point(start.X + Left - before, start.Y) : new Point(start.X, start.Y + Top - before);
            }
        }
    }
}
