// Stand-in for DevExpress.XtraVerticalGrid: a property grid of rows, each a caption beside the editor of its repository item.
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

    public class VGridControl : Control, ISupportInitialize
    {
        public VGridControl() { }

        public LayoutViewStyle LayoutStyle { get; set; }
        public int RecordWidth { get; set; } = 100;
        public int RowHeaderWidth { get; set; } = 100;
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public VGridRows Rows { get; } = new VGridRows();
        public BaseRow FocusedRow { get; set; }
        public int FocusedRecord { get; set; }
        public BaseEdit ActiveEditor { get; private set; }

        public VGridHitInfo CalcHitInfo(Point point) => new VGridHitInfo(HitInfoTypeEnum.None, null);
        public void ShowEditor() { }
        public void CloseEditor() { }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public RepositoryItem RowEdit { get; set; }
        public object Value { get; set; }
    }

    public class VGridRows : List<BaseRow> { }

    public class BaseRow
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public int Height { get; set; } = -1;
        public RowProperties Properties { get; } = new RowProperties();
    }

    public class CategoryRow : BaseRow
    {
        public VGridRows ChildRows { get; } = new VGridRows();
    }

    public class EditorRow : BaseRow { }
}
