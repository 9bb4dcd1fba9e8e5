// Stand-in for DevExpress.XtraGrid: a grid view over a list data source, shown by a virtual-mode DataGridView,
// with generated columns, column filters of the form "[Field] = value" and a per-row style event.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : List<BaseView> { }

    public class GridControl : Control, ISupportInitialize
    {
        object dataSource;
        BaseView mainView;
        /// <summary>
        /// The grid is always read-only and OptionsBehavior.Editable is never read, so cells cannot
        /// be edited, even though DevExpress grids are editable by default.
        /// </summary>
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, VirtualMode = true, ReadOnly = true, RowHeadersVisible = false,
            AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
            BackgroundColor = SystemColors.Window, BorderStyle = BorderStyle.None,
        };

        public GridControl() { Controls.Add(Grid); }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; (mainView as GridView)?.Bind(); }
        }

        public BaseView MainView
        {
            get => mainView;
            set { mainView = value; if (value is GridView v) { v.GridControl = this; v.Bind(); } }
        }

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column filter: no criteria, or "[Field] = value".</summary>
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo() { }
        public ColumnFilterInfo(string filterString) { FilterString = filterString; }
        public string FilterString { get; } = "";

        internal bool Matches(object value)
        {
            var m = Regex.Match(FilterString, @"^\s*\[[^\]]+\]\s*=\s*'?(.*?)'?\s*$");
            // Only one equality criterion is understood, compared as text without case. Any other
            // filter string, such as a range or an OR, lets every row through, whereas DevExpress
            // parses the full criteria language and compares typed values.
            return !m.Success || string.Equals(Convert.ToString(value), m.Groups[1].Value, StringComparison.OrdinalIgnoreCase);
        }
    }

    public class GridColumn
    {
        string caption;
        bool visible = true;
        ColumnFilterInfo filterInfo = new ColumnFilterInfo();
        internal GridView View;
        internal PropertyDescriptor Property;

        public string FieldName { get; set; }
        public string Caption { get => caption ?? FieldName; set { caption = value; View?.Refresh(); } }
        public bool Visible { get => visible; set { visible = value; View?.Refresh(); } }
        public ColumnFilterInfo FilterInfo { get => filterInfo; set { filterInfo = value ?? new ColumnFilterInfo(); View?.Bind(); } }

        /// <summary>Fits the width to the shown values; a hidden column is fitted when it is shown.</summary>
        public void BestFit() { Fitted = true; View?.BestFit(this); }
        internal bool Fitted;
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class GridOptionsBehavior { public bool Editable { get; set; } = true; }
    public class GridOptionsCustomization { public bool AllowFilter { get; set; } = true; }
    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; }
    public class GridOptionsNavigation { public bool AutoFocusNewRow { get; set; } }
    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; }

    public class GridOptionsView
    {
        public int BestFitMaxRowCount { get; set; } = -1;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        /// <summary>
        /// No group panel or filter panel is ever drawn, whatever ShowGroupPanel and
        /// ShowFilterPanelMode say; DevExpress shows the group panel by default.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
    }

    /// <summary>
    /// Rows are the data source's items that pass every column filter; a row handle is the index among them.
    /// RowStyle is raised for each shown row when it is painted.
    /// </summary>
    public class GridView : BaseView
    {
        static readonly Image NoImage = new Bitmap(1, 1);
        GridControl gridControl;
        IList list;
        List<object> rows = new List<object>();
        object focusedRow;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public event RowStyleEventHandler RowStyle;

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                var g = value.Grid;
                g.CellValueNeeded += (s, e) => e.Value = GetRowCellValue(e.RowIndex, ShownColumns[e.ColumnIndex])
                    ?? (g.Columns[e.ColumnIndex] is DataGridViewImageColumn ? NoImage : null);
                g.CellFormatting += (s, e) =>
                {
                    if (e.RowIndex < 0 || e.RowIndex >= rows.Count) return;
                    var a = new AppearanceObject();
                    RowStyle?.Invoke(this, new RowStyleEventArgs(e.RowIndex, a));
                    // Only the appearance's BackColor is applied. ForeColor, font and other
                    // settings a handler sets are dropped, unlike DevExpress, which applies them
                    // to the row.
                    if (!a.BackColor.IsEmpty) e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = a.BackColor;
                    if (!a.BackColor.IsEmpty) e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                };
                // The user's click or key moves the focus; the grid's own choice of a current cell does not.
                g.CellMouseDown += (s, e) => { if (e.RowIndex >= 0 && e.RowIndex < rows.Count) focusedRow = rows[e.RowIndex]; };
                g.KeyUp += (s, e) => { if (g.CurrentCell != null && g.CurrentCell.RowIndex < rows.Count) focusedRow = rows[g.CurrentCell.RowIndex]; g.Invalidate(); };
                g.CurrentCellChanged += (s, e) => g.Invalidate();
                g.VisibleChanged += (s, e) => ShowFocus();
                g.SizeChanged += (s, e) => ShowFocus();
            }
        }

        /// <summary>The index of the focused row among the shown rows, or -1.</summary>
        public int FocusedRowHandle => focusedRow == null ? -1 : rows.IndexOf(focusedRow);
        public int RowCount => rows.Count;

        /// <summary>One column per public property of the data source's items.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            foreach (PropertyDescriptor p in ItemProperties())
                Columns.Add(new GridColumn { FieldName = p.Name, View = this, Property = p });
            Refresh();
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (rowHandle < 0 || rowHandle >= rows.Count || column == null) return null;
            var p = column.Property ?? TypeDescriptor.GetProperties(rows[rowHandle])[column.FieldName];
            return p?.GetValue(rows[rowHandle]);
        }

        PropertyDescriptorCollection ItemProperties()
        {
            var source = gridControl?.DataSource;
            if (source is ITypedList typed) return typed.GetItemProperties(null);
            var itemType = source?.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))?.GetGenericArguments()[0];
            return itemType != null ? TypeDescriptor.GetProperties(itemType) : new PropertyDescriptorCollection(null);
        }

        List<GridColumn> ShownColumns => Columns.Where(c => c.Visible).ToList();

        /// <summary>Follows the grid control's data source and re-filters its rows.</summary>
        internal void Bind()
        {
            var source = (gridControl?.DataSource as IListSource)?.GetList() ?? gridControl?.DataSource as IList;
            if (source != list)
            {
                if (list is IBindingList old) old.ListChanged -= OnListChanged;
                list = source;
                if (list is IBindingList bl) bl.ListChanged += OnListChanged;
            }
            Refresh();
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (gridControl != null && gridControl.InvokeRequired) { gridControl.BeginInvoke(new Action(() => OnListChanged(sender, e))); return; }
            Refresh();
            if (e.ListChangedType == ListChangedType.ItemAdded && OptionsNavigation.AutoFocusNewRow)
            {
                if (rows.Contains(list[e.NewIndex])) focusedRow = list[e.NewIndex];
                ShowFocus();
            }
        }

        /// <summary>Rebuilds the shown columns and rows.</summary>
        internal void Refresh()
        {
            rows = list == null ? new List<object>()
                : list.Cast<object>().Where(r => Columns.All(c => c.FilterInfo.Matches(GetValue(r, c)))).ToList();
            if (FocusedRowHandle < 0) focusedRow = rows.FirstOrDefault();
            var g = gridControl?.Grid;
            if (g == null) return;
            var shown = ShownColumns;
            bool rebuild = g.Columns.Count != shown.Count || shown.Where((c, i) => g.Columns[i].Name != c.FieldName).Any();
            if (rebuild)
            {
                g.RowCount = 0;
                g.Columns.Clear();
                foreach (var c in shown)
                {
                    DataGridViewColumn col = typeof(Image).IsAssignableFrom(c.Property?.PropertyType)
                        ? new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom, DefaultCellStyle = { NullValue = null } }
                        : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    col.Name = c.FieldName;
                    // Header clicks never sort here; a DevExpress grid sorts by a clicked column
                    // unless sorting is turned off.
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    g.Columns.Add(col);
                }
                if (g.Columns.Count > 0) g.Columns[g.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            for (int i = 0; i < shown.Count; i++) g.Columns[i].HeaderText = shown[i].Caption;
            // ShowHorizontalLines set to False removes every cell border, and ShowVerticalLines is
            // never read; DevExpress treats the two kinds of lines separately.
            g.CellBorderStyle = OptionsView.ShowHorizontalLines == DefaultBoolean.False ? DataGridViewCellBorderStyle.None : DataGridViewCellBorderStyle.Single;
            g.RowCount = g.ColumnCount > 0 ? rows.Count : 0;
            if (rebuild) foreach (var c in shown.Where(c => c.Fitted)) BestFit(c);
            ShowFocus();
            g.Invalidate();
        }

        /// <summary>Makes the focused row the grid's current row, which scrolls it into view.</summary>
        void ShowFocus()
        {
            var g = gridControl?.Grid;
            int handle = FocusedRowHandle;
            if (g != null && g.Visible && g.ColumnCount > 0 && handle >= 0 && g.CurrentCell?.RowIndex != handle) g.CurrentCell = g[0, handle];
        }

        static object GetValue(object row, GridColumn c) => (c.Property ?? TypeDescriptor.GetProperties(row)[c.FieldName])?.GetValue(row);

        internal void BestFit(GridColumn column)
        {
            var g = gridControl?.Grid;
            if (g == null || !column.Visible || !g.Columns.Contains(column.FieldName)) return;
            var col = g.Columns[column.FieldName];
            // The last column fills the leftover width and is never fitted. All rows are measured
            // because BestFitMaxRowCount is not read, where DevExpress stops at that many rows
            // when it is positive.
            if (col.AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill) g.AutoResizeColumn(col.Index, DataGridViewAutoSizeColumnMode.AllCells);
        }
    }
}
