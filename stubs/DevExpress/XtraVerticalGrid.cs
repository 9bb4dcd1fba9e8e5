// Stand-in for DevExpress.XtraVerticalGrid: a property grid of one record; each row shows its caption beside an
// editor made from its repository item, category rows show a caption over their child rows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public enum HitInfoTypeEnum { None, HeaderCell, ValueArea, Empty }
    public enum LayoutViewStyle { BandsView, SingleRecordView, MultiRecordView }

    public class VGridHitInfo
    {
        internal VGridHitInfo(HitInfoTypeEnum type, BaseRow row) { HitInfoType = type; Row = row; }
        public HitInfoTypeEnum HitInfoType { get; }
        public BaseRow Row { get; }
        public int RecordIndex => Row != null ? 0 : -1;
    }

    /// <summary>
    /// Editors stay open; a user's edit raises the repository item's events with the editor as sender and is kept as
    /// the row's value. Mouse events over the editors are raised by the grid in its own coordinates.
    /// </summary>
    public class VGridControl : Control, ISupportInitialize
    {
        const int DefaultRowHeight = 22;
        readonly Panel body = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.Window };
        bool built;

        public VGridControl()
        {
            Controls.Add(body);
            body.MouseDown += (s, e) => OnMouseDown(e);
            body.MouseUp += (s, e) => OnMouseUp(e);
            body.Resize += (s, e) => Arrange();
        }

        /// <summary>
        /// Only stored in this stub and never read: rows are always laid out as one record with
        /// captions on the left. DevExpress arranges rows and records according to this style.
        /// </summary>
        public LayoutViewStyle LayoutStyle { get; set; }
        public int RecordWidth { get; set; } = 100;
        public int RowHeaderWidth { get; set; } = 100;
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public VGridRows Rows { get; } = new VGridRows();
        /// <summary>
        /// Setting FocusedRow or FocusedRecord only stores the value in this stub. DevExpress moves
        /// the focus to that row or record.
        /// </summary>
        public BaseRow FocusedRow { get; set; }
        public int FocusedRecord { get; set; }
        public BaseEdit ActiveEditor { get; private set; }

        IEnumerable<BaseRow> AllRows(IEnumerable<BaseRow> rows) =>
            rows.SelectMany(r => new[] { r }.Concat(r is CategoryRow c ? AllRows(c.ChildRows) : Enumerable.Empty<BaseRow>()));

        public VGridHitInfo CalcHitInfo(Point point)
        {
            foreach (var row in AllRows(Rows))
            {
                if (row.Header == null || !row.Header.Visible) continue;
                var r = body.RectangleToScreen(Rectangle.Union(row.Header.Bounds, row.Editor?.Bounds ?? row.Header.Bounds));
                if (!RectangleToScreen(new Rectangle(point, new Size(1, 1))).IntersectsWith(r)) continue;
                bool value = row.Editor != null && RectangleToScreen(new Rectangle(point, new Size(1, 1))).IntersectsWith(body.RectangleToScreen(row.Editor.Bounds));
                return new VGridHitInfo(value ? HitInfoTypeEnum.ValueArea : HitInfoTypeEnum.HeaderCell, row);
            }
            return new VGridHitInfo(HitInfoTypeEnum.Empty, null);
        }

        /// <summary>
        /// Only points ActiveEditor at the focused row's editor; nothing is opened or focused.
        /// DevExpress opens the in-place editor of the focused cell.
        /// </summary>
        public void ShowEditor() => ActiveEditor = FocusedRow?.Editor;

        /// <summary>Shows every row's value in its editor.</summary>
        public void CloseEditor()
        {
            // DevExpress saves the active editor's value and hides that editor. Here no editor is
            // ever hidden: edits already reach the row's value as they are typed (see EndInit),
            // and this call only copies row values back into the editors.
            foreach (var row in AllRows(Rows)) row.Editor?.SetValueSilently(row.Properties.Value);
        }

        public void BeginInit() { }

        public void EndInit()
        {
            if (built) return;
            built = true;
            foreach (var row in AllRows(Rows))
            {
                row.Grid = this;
                row.Header = new Label
                {
                    Text = row.Properties.Caption, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true,
                    BackColor = row is CategoryRow ? SystemColors.ControlLight : SystemColors.Control,
                    Font = row is CategoryRow ? new Font(Font, FontStyle.Bold) : Font,
                };
                Forward(row.Header);
                body.Controls.Add(row.Header);
                if (row is EditorRow && row.Properties.RowEdit != null)
                {
                    var editor = row.Properties.RowEdit.CreateEditor();
                    editor.SetValueSilently(row.Properties.Value);
                    var r = row;
                    editor.EditValueChanged += (s, e) => r.Properties.SetValue(editor.EditValue, false);
                    editor.Enter += (s, e) => { FocusedRow = r; ActiveEditor = editor; };
                    Forward(editor);
                    row.Editor = editor;
                    body.Controls.Add(editor);
                }
            }
            Arrange();
        }

        /// <summary>Mouse presses on a part of a row are raised as the grid's own.</summary>
        void Forward(Control c)
        {
            MouseEventArgs ToGrid(Control from, MouseEventArgs e) =>
                new MouseEventArgs(e.Button, e.Clicks, PointToClient(from.PointToScreen(e.Location)).X, PointToClient(from.PointToScreen(e.Location)).Y, e.Delta);
            c.MouseDown += (s, e) => OnMouseDown(ToGrid((Control)s, e));
            c.MouseUp += (s, e) => OnMouseUp(ToGrid((Control)s, e));
            foreach (Control inner in c.Controls) Forward(inner);
        }

        /// <summary>Places the shown rows one below the other; the caption takes RowHeaderWidth of RowHeaderWidth + RecordWidth.</summary>
        internal void Arrange()
        {
            if (!built) return;
            int width = body.ClientSize.Width;
            int header = width * RowHeaderWidth / Math.Max(1, RowHeaderWidth + RecordWidth);
            int y = body.AutoScrollPosition.Y;
            void Place(IEnumerable<BaseRow> rows, bool shown)
            {
                foreach (var row in rows)
                {
                    bool visible = shown && row.Visible;
                    int h = row.Height > 0 ? row.Height : DefaultRowHeight;
                    row.Header.Visible = visible;
                    if (row.Editor != null) row.Editor.Visible = visible;
                    if (visible)
                    {
                        if (row.Editor == null) row.Header.SetBounds(0, y, width, h);
                        else
                        {
                            row.Header.SetBounds(12, y, header - 12, h - 1);
                            row.Editor.SetBounds(header, y, width - header, h - 1);
                        }
                        y += h;
                    }
                    if (row is CategoryRow c) Place(c.ChildRows, visible);
                }
            }
            Place(Rows, true);
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        object value;
        internal BaseRow Row;

        public string Caption { get; set; }
        public string FieldName { get; set; }
        public RepositoryItem RowEdit { get; set; }

        /// <summary>The row's value; a value set by code is shown at once.</summary>
        public object Value { get => value; set => SetValue(value, true); }

        internal void SetValue(object v, bool show)
        {
            value = v;
            if (show) Row?.Editor?.SetValueSilently(v);
        }
    }

    public class VGridRows : List<BaseRow> { }

    public class BaseRow
    {
        bool visible = true;
        internal VGridControl Grid;
        internal Label Header;
        internal XtraEditors.BaseEdit Editor;

        public BaseRow() { Properties = new RowProperties { Row = this }; }

        public string Name { get; set; }
        public bool Visible { get => visible; set { visible = value; Grid?.Arrange(); } }
        public int Height { get; set; } = -1;
        public RowProperties Properties { get; }
    }

    /// <summary>
    /// Category rows here have no expand button and cannot be collapsed. DevExpress lets a category
    /// row be collapsed to hide its child rows.
    /// </summary>
    public class CategoryRow : BaseRow
    {
        public VGridRows ChildRows { get; } = new VGridRows();
    }

    public class EditorRow : BaseRow { }
}
