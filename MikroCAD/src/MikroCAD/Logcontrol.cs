/*
 * Shows the program's Report info, error and warning messages in a grid, and lets the user filter
 * them by type or clear them. A static constructor subscribes three static handlers to Report
 * events. Each handler marshals onto the UI thread through the newest instance and appends a
 * Logentry to one static BindingList that every instance's grid is bound to. The grid builds its
 * columns from Logentry's public properties. The type constants double as indexes into the shared
 * image collection, and the same type number drives the filter buttons and the row colors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Common;
using DevExpress.XtraGrid.Columns;

namespace MikroCAD
{
  public partial class Logcontrol : DevExpress.XtraEditors.XtraUserControl
  {
    /// <summary>
    /// Static, so every instance's grid shows the same entries. In the shown code it changes only
    /// on the UI thread, through BeginInvoke or the clear button.
    /// </summary>
    private static BindingList<Logentry> listDataSource = new BindingList<Logentry>();
    /// <summary>
    /// Most recently constructed instance; report handlers marshal through it and drop messages
    /// while it is null or has no window handle to marshal through.
    /// </summary>
    private static Logcontrol This;

    /// <summary>
    /// True when the control or one of its parents has a window handle, as BeginInvoke needs.
    /// </summary>
    private static bool HasHandle(Control control)
    {
      // Walks up the Parent chain, so a child whose own handle isn't created yet still qualifies
      // once an ancestor, such as its form, has one.
      return control != null && (control.IsHandleCreated || HasHandle(control.Parent));
    }

    public Logcontrol()
    {
      // Overwrites any earlier instance, so from here on the report handlers marshal and best-fit
      // columns through this one.
      This = this;
      InitializeComponent();
      // Hands every Logentry the designer's icon set, whose order (error, info, warning) matches
      // the type constants 0, 1 and 2 that StatusImage uses as indexes.
      Logentry.Images = imageCollection1;

      this.gridControl1.DataSource = listDataSource;
      this.gridView1.OptionsView.ShowGroupPanel = false;
      this.gridView1.OptionsBehavior.Editable = false;
      this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.gridView1.OptionsMenu.EnableColumnMenu = false;
      this.gridView1.OptionsCustomization.AllowFilter = false;
      this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
      this.gridView1.OptionsView.BestFitMaxRowCount = 50;
      this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
      // Must run after the data source is set, because it creates the columns from Logentry's
      // properties; the lookups by column name below depend on it.
      this.gridView1.PopulateColumns();
      this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
      this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
      this.gridView1.Columns["StatusImage"].Caption = " ";
      // Type stays in the grid but hidden, because the filter buttons and RowStyle both read it by
      // column name.
      this.gridView1.Columns["Type"].Visible = false;
      // Starts in the compact icon-only layout, which also hides Date.
      SetSmallMode();
    }

    /// <summary>
    /// Subscribes once per process, before any instance exists; messages arriving then are
    /// discarded by the handle check in the handlers.
    /// </summary>
    static Logcontrol()
    {
      Report.OnInfoEvent += Report_OnInfoEvent;
      Report.OnErrorEvent += Report_OnErrorEvent;
      Report.OnWarningEvent += Report_OnWarningEvent;
    }

    /// <summary>
    /// Widens the buttons to 75 pixels, steps them 75 apart so they sit edge to edge (All at 125,
    /// Errors at 200), and shows the Date column.
    /// </summary>
    public void SetLargeMode()
    {
      checkButtonInfomation.Location = new System.Drawing.Point(350, 5);
      checkButtonInfomation.Size = new System.Drawing.Size(75, 23);
      checkButtonInfomation.Text = "Info";
      checkButtonWarnings.Location = new System.Drawing.Point(275, 5);
      checkButtonWarnings.Size = new System.Drawing.Size(75, 23);
      checkButtonWarnings.Text = "Warnings";
      checkButtonErrors.Location = new System.Drawing.Point(200, 5);
      checkButtonErrors.Size = new System.Drawing.Size(75, 23);
      checkButtonErrors.Text = "Errors";
      checkButtonAll.Location = new System.Drawing.Point(125, 5);
      checkButtonAll.Size = new System.Drawing.Size(75, 23);
      checkButtonAll.Text = "All";
      simpleButtonClearLog.Location = new System.Drawing.Point(5, 5);
      simpleButtonClearLog.Size = new System.Drawing.Size(75, 23);
      simpleButtonClearLog.Text = "Clear Log";
      gridView1.Columns["Date"].Visible = true;
    }

    /// <summary>
    /// Restores the designer's layout: 23-pixel buttons from x=44 stepping by 23, with Date hidden.
    /// </summary>
    public void SetSmallMode()
    {
      checkButtonInfomation.Location = new System.Drawing.Point(113, 5);
      checkButtonInfomation.Size = new System.Drawing.Size(23, 23);
      checkButtonInfomation.Text = "Info";
      checkButtonWarnings.Location = new System.Drawing.Point(90, 5);
      checkButtonWarnings.Size = new System.Drawing.Size(23, 23);
      checkButtonWarnings.Text = "Warnings";
      checkButtonErrors.Location = new System.Drawing.Point(67, 5);
      checkButtonErrors.Size = new System.Drawing.Size(23, 23);
      checkButtonErrors.Text = "Errors";
      checkButtonAll.Location = new System.Drawing.Point(44, 5);
      checkButtonAll.Size = new System.Drawing.Size(23, 23);
      checkButtonAll.Text = "All";
      simpleButtonClearLog.Location = new System.Drawing.Point(5, 5);
      simpleButtonClearLog.Size = new System.Drawing.Size(23, 23);
      simpleButtonClearLog.Text = "Clear Log";
      gridView1.Columns["Date"].Visible = false;
    }

    private static void Report_OnInfoEvent(object sender, Report.ReportArgs e)
    {
      // Quiet reports never reach the log.
      if (e.Quiet || !HasHandle(This))
        return;
      // BeginInvoke moves the add onto the UI thread, because the BindingList is bound to the grid
      // and reports may be raised from any thread. It needs a window handle on the control or a
      // parent, so reports before one is created or after it is destroyed are dropped.
      This.BeginInvoke(new Action(() =>
      {
        listDataSource.Add(new Logentry(e.Message, Logentry.InfoType));
        // Refits the icon and date columns after each add, so a longer timestamp or a first icon
        // widens them.
        This.gridView1.Columns["StatusImage"].BestFit();
        This.gridView1.Columns["Date"].BestFit();
      }));
    }

    private static void Report_OnErrorEvent(object sender, Report.ReportArgs e)
    {
      if (e.Quiet || !HasHandle(This))
        return;
      // Same path as the info handler; only the stored type differs.
      This.BeginInvoke(new Action(() =>
      {
        listDataSource.Add(new Logentry(e.Message, Logentry.ErrorType));
        This.gridView1.Columns["StatusImage"].BestFit();
        This.gridView1.Columns["Date"].BestFit();
      }));
    }

    private static void Report_OnWarningEvent(object sender, Report.ReportArgs e)
    {
      if (e.Quiet || !HasHandle(This))
        return;
      This.BeginInvoke(new Action(() =>
      {
        listDataSource.Add(new Logentry(e.Message, Logentry.WarningType));
        This.gridView1.Columns["StatusImage"].BestFit();
        This.gridView1.Columns["Date"].BestFit();
      }));
    }

    private void simpleButtonClearLog_Click(object sender, EventArgs e)
    {
      // Empties the shared list, so every instance's grid clears at once.
      listDataSource.Clear();
    }

    private void checkButton_CheckedChanged(object sender, EventArgs e)
    {
      // The four buttons share GroupIndex 1, so only one stays checked, and the first checked one
      // in this order picks the filter. If none is checked, no branch runs and the filter stays as
      // it was.
      GridColumn col = this.gridView1.Columns["Type"];
      if (this.checkButtonAll.Checked)
      {
        // An empty ColumnFilterInfo removes the filter.
        col.FilterInfo = new ColumnFilterInfo();
      }
      else if (this.checkButtonErrors.Checked)
      {
        // Builds a criteria string such as "[Type] = 0", compared against the int Type property.
        col.FilterInfo = new ColumnFilterInfo("[Type] = " + Logentry.ErrorType.ToString());
      }
      else if (this.checkButtonInfomation.Checked)
      {
        col.FilterInfo = new ColumnFilterInfo("[Type] = " + Logentry.InfoType.ToString());
      }
      else if (this.checkButtonWarnings.Checked)
      {
        col.FilterInfo = new ColumnFilterInfo("[Type] = " + Logentry.WarningType.ToString());
      }

    }

    private void gridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
    {
      DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
      // Negative row handles are not data rows, so they are skipped. The int cast holds because
      // Type is an int property.
      if (e.RowHandle >= 0)
      {
        int val = (int)view.GetRowCellValue(e.RowHandle, view.Columns["Type"]);
        if (val == Logentry.InfoType)
        {
          e.Appearance.BackColor = System.Drawing.Color.FromArgb(229, 246, 255);
          e.Appearance.BackColor2 = System.Drawing.Color.FromArgb(229, 246, 255);
        }
        else if (val == Logentry.ErrorType)
        {
          e.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 191, 191);
          e.Appearance.BackColor2 = System.Drawing.Color.FromArgb(255, 191, 191);
        }
        else if (val == Logentry.WarningType)
        {
          e.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 238, 191);
          e.Appearance.BackColor2 = System.Drawing.Color.FromArgb(255, 238, 191);
        }
        var grid = sender as DevExpress.XtraGrid.Views.Grid.GridView;
        // Applied after the type colors, so a focused row shows blue whatever its type.
        if (grid != null && e.RowHandle == grid.FocusedRowHandle)
        {
          e.Appearance.BackColor = System.Drawing.Color.FromArgb(77, 168, 211);
          e.Appearance.BackColor2 = System.Drawing.Color.FromArgb(77, 168, 211);
        }
      }
    }
  }

  /// <summary>
  /// One log row. The grid turns its four public properties into the columns Type, StatusImage,
  /// Date and Description.
  /// </summary>
  public class Logentry
  {
    public const int ErrorType = 0;
    public const int InfoType = 1;
    public const int WarningType = 2;

    public static DevExpress.Utils.ImageCollection Images;

    private DateTime date;
    private string description;
    private int type;

    public Logentry(string desc, int t)
    {
      // Set when the entry is built inside the UI-thread callback, so it records when the row was
      // added, not when the report was raised.
      date = DateTime.Now;
      description = desc;
      type = t;
    }

    public int Type { get { return type; } }
    public Image StatusImage
    {
      get
      {
        // Returns null when Images is unset or has no image at this index, leaving the cell blank
        // instead of throwing while the grid paints.
        try
        {
          return Images.Images[type];
        }
        catch
        {
          return null;
        }

      }
    }
    /// <summary>
    /// Short date, a comma, then the long time, both in the current culture's format.
    /// </summary>
    public string Date { get { return date.ToShortDateString() + ", " + date.ToLongTimeString(); } }
    public string Description { get { return description; } }
  }

}
