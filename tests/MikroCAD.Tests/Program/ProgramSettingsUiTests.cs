/*
 * Shows the log panel, the settings dialog, the zoom view and the line profile in real forms and
 * drives them through their private controls and handlers, reached by reflection. Host docks a
 * control into a shown form, WaitUntil pumps messages so queued updates land, and Find walks the
 * control tree. The settings test edits through the dialog, reloads from defaults plus the written
 * file, then writes defaults back and deletes the scanner's folder. Tests that create a log panel
 * clear its static This field afterwards so the next panel can register.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid;
using Xunit;
using Report = global::Common.Report;

namespace MikroCAD.Tests.Program
{
    // The log panel, the settings dialog and the line profile, driven through their own controls.
    public class ProgramSettingsUiTests
    {
        /// <summary>
        /// Reads a private instance field by name from the owner's runtime type; the cast throws if
        /// the field holds another type.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Invokes a private or protected instance method by name, for handlers and overrides the
        /// test cannot call directly; an exception inside arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// Yields every descendant of the given type depth first, parent before its children, and
        /// also searches inside the matches.
        /// </summary>
        private static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t) yield return t;
                foreach (T inner in Find<T>(c)) yield return inner;
            }
        }

        /// <summary>
        /// Pumps messages between checks, sleeping 10 ms each time, and fails the test after 10
        /// seconds.
        /// </summary>
        private static void WaitUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "the control did not get there");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The caller owns the returned form; disposing it also disposes the hosted control, which
        /// sits in the form's Controls.
        /// </summary>
        private static Form Host(Control control)
        {
            var form = new Form { Size = new Size(900, 400) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            return form;
        }

        [Fact]
        public void LogPanel_ShowsEachKindAsItHappens_FiltersByKind_Clears_AndSwitchesLayout()
        {
            var log = new Logcontrol();
            using (Form form = Host(log))
            {
                var view = Field<GridView>(log, "gridView1");
                // Clears entries earlier reports left in the panel, so the counts below start from
                // zero.
                Field<SimpleButton>(log, "simpleButtonClearLog").PerformClick();
                Report.Error("disk full");
                Report.Warning("lamp warm");
                Report.Info("scan done");
                Report.Info("saved");
                // Pumps messages until all four rows are shown before any row is inspected.
                WaitUntil(() => view.RowCount == 4);
                // Focus follows the newest entry; each row keeps its kind in the hidden Type column.
                Assert.Equal(3, view.FocusedRowHandle);
                Assert.Equal(new[] { Logentry.ErrorType, Logentry.WarningType, Logentry.InfoType, Logentry.InfoType },
                    Enumerable.Range(0, 4).Select(i => (int)view.GetRowCellValue(i, view.Columns["Type"])));

                // Each filter button replaces the previous one: Errors leaves the one error row,
                // Warnings the one warning, Information the two info rows, and All brings back all
                // four.
                Field<CheckButton>(log, "checkButtonErrors").PerformClick();
                Assert.Equal(1, view.RowCount);
                Field<CheckButton>(log, "checkButtonWarnings").PerformClick();
                Assert.Equal("lamp warm", view.GetRowCellValue(0, view.Columns["Description"]));
                Field<CheckButton>(log, "checkButtonInfomation").PerformClick();
                Assert.Equal(2, view.RowCount);
                Field<CheckButton>(log, "checkButtonAll").PerformClick();
                Assert.Equal(4, view.RowCount);

                // Small mode hides the Date column; SetLargeMode shows it and SetSmallMode hides
                // it again.
                Assert.False(view.Columns["Date"].Visible);
                log.SetLargeMode();
                Assert.True(view.Columns["Date"].Visible);
                log.SetSmallMode();
                Assert.False(view.Columns["Date"].Visible);

                Field<SimpleButton>(log, "simpleButtonClearLog").PerformClick();
                Assert.Equal(0, view.RowCount);
            }
            // Cleared after the using block, so the panel is disposed before its static reference
            // is dropped.
            typeof(Logcontrol).GetField("This", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        // A report before the panel has a window, or after it is gone, is dropped instead of throwing at the reporter.
        [Fact]
        public void LogPanel_WithoutAWindow_DropsReportsWithoutThrowing()
        {
            // No Host call yet, so the first report comes while the panel has no window; the
            // second comes after the hosting form was disposed.
            var log = new Logcontrol();
            Report.Warning("before the window");
            Host(log).Dispose();
            Report.Error("after the window");
            typeof(Logcontrol).GetField("This", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        // Edits in the dialog's editors reach the settings; Close writes them, and a new start reads them back.
        [Fact]
        public void SettingsDialog_EditsAreKeptAfterARestart()
        {
            // A serial used by no other test, so its settings folder can be deleted at the end.
            const uint serial = 987655;
            Directory.CreateDirectory(global::Common.Paths.ApplicationDataPath());
            // Starts from defaults so values left by earlier tests cannot satisfy the assertions
            // by accident.
            ApplicationSettings.CreateDefault();
            ScannerSettings.Instance.Load(serial);
            try
            {
                using (var dlg = new PropertyDlg())
                {
                    dlg.Show();
                    var grid = Field<VGridControl>(dlg, "vGridControl1");
                    // Finds the one grid editor whose Properties object is the dialog's repository
                    // item of that field name; Single fails unless exactly one editor uses it.
                    BaseEdit Editor(string item) =>
                        Find<BaseEdit>(grid).Single(e => e.GetType().GetProperty("Properties").GetValue(e) == Field<RepositoryItem>(dlg, item));
                    ((CheckEdit)Editor("repositoryItemCheckEditGlobFlushLog")).Checked = false;
                    // Spin editors take decimals; 120m reads back as IdleTimeSeconds 120 after the
                    // restart.
                    Editor("repositoryItemSpinEditIdleTime").EditValue = 120m;
                    ((ColorPickEdit)Editor("repositoryItemColorPickEditOverColor")).Color = Color.Orange;
                    ((ColorPickEdit)Editor("repositoryItemColorPickEditUnderColor")).Color = Color.Navy;
                    Editor("repositoryItemSpinEditCorrX").EditValue = 1.05m;
                    Editor("repositoryItemSpinEditCorrZ").EditValue = 0.98m;

                    // A right click on the correction plane opens its menu: with no plane, only Import.
                    var plane = Find<PictureEdit>(grid).Single();
                    // Maps a point 20 px inside the picture editor to grid client coordinates,
                    // because the mouse events are raised on the grid.
                    Point at = grid.PointToClient(plane.PointToScreen(new Point(20, 20)));
                    var click = new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0);
                    // A right button down then up on the grid, over the picture, opens the plane's
                    // context menu.
                    Call(grid, "OnMouseDown", click);
                    Call(grid, "OnMouseUp", click);
                    var menu = Field<ContextMenuStrip>(dlg, "contextMenuStripPictureEdit");
                    Assert.True(menu.Visible);
                    Assert.True(Field<ToolStripMenuItem>(dlg, "toolStripMenuItemLoad").Enabled);
                    Assert.False(Field<ToolStripMenuItem>(dlg, "exportToolStripMenuItem").Enabled);
                    Assert.False(Field<ToolStripMenuItem>(dlg, "toolStripMenuItemClear").Enabled);
                    menu.Close();

                    // Close writes the settings; the reload below shows they were written.
                    Field<SimpleButton>(dlg, "simpleButtonClose").PerformClick();
                }

                // CreateDefault then ReadSettings, so a value can only survive if the dialog's
                // Close wrote it to the file.
                ApplicationSettings.CreateDefault();
                ApplicationSettings.ReadSettings();
                ScannerSettings.Instance.Load(serial);
                Assert.False(ApplicationSettings.Instance.AutoFlushLog);
                Assert.Equal(120, ApplicationSettings.Instance.IdleTimeSeconds);
                Assert.Equal(Color.Orange.ToArgb(), ApplicationSettings.Instance.HighLightOverColor.ToArgb());
                Assert.Equal(Color.Navy.ToArgb(), ApplicationSettings.Instance.HighLightUnderColor.ToArgb());
                Assert.Equal(1.05f, ScannerSettings.Instance.CorrectionFactorX);
                // Y was not edited and keeps its default 1.0.
                Assert.Equal(1.0f, ScannerSettings.Instance.CorrectionFactorY);
                Assert.Equal(0.98f, ScannerSettings.Instance.CorrectionFactorZ);
            }
            finally
            {
                // Writes defaults back, deletes this serial's scanner folder, and Load(0) leaves
                // no scanner loaded.
                ApplicationSettings.CreateDefault();
                ApplicationSettings.Write();
                Directory.Delete(ScannerSettings.Instance.FolderName, true);
                ScannerSettings.Instance.Load(0);
            }
        }

        // A plane file that fails to import leaves the plane that was loaded before, as the row still shows it.
        [Fact]
        public void SettingsDialog_AFailedPlaneImport_KeepsThePlane()
        {
            string bad = Path.Combine(Path.GetTempPath(), "not-a-plane.sur");
            File.WriteAllText(bad, "no surface");
            var plane = new Heightmap();
            // A 2 x 2 plane; the test compares only its identity after the failed import.
            plane.ImportData(new short[] { 1, 2, 3, 4 }, new byte[] { 1, 1, 1, 1 }, null, 2, 2, 0.01, 0.01, 0.001);
            ScannerSettings.Instance.CorrectionPlane = plane;
            using (var dlg = new PropertyDlg())
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                dlg.Show();
                // The file dialog opens the file's folder, then gets the file and is confirmed; the message on the
                // failure is closed. (Mono's dialog starts in the folder of its last use, which may be gone, and
                // then refuses a full path.)
                bool inFolder = false;
                timer.Tick += (s, e) =>
                {
                    // The last opened form is taken as the one on top; ticks still arrive while
                    // the modal dialogs run, because their loops pump messages.
                    Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                    ComboBox name = Find<ComboBox>(top).FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name != null)
                    {
                        // The first tick that finds an editable name box enters the folder and
                        // every later one the full path; inFolder flips after the first.
                        name.Text = inFolder ? bad : Path.GetDirectoryName(bad);
                        inFolder = true;
                        Find<Button>(top).First(b => b.Text.Contains("Open")).PerformClick();
                    }
                    else if (top != dlg)
                        top.Close();
                };
                timer.Start();
                // Blocks in the modal dialogs until the timer has confirmed the file and closed
                // the failure message.
                Call(dlg, "toolStripMenuItemLoad_Click", null, EventArgs.Empty);
            }
            // Same instance, not only equal content: the failed import did not replace the plane.
            Assert.Same(plane, ScannerSettings.Instance.CorrectionPlane);
            ScannerSettings.Instance.CorrectionPlane = null;
            File.Delete(bad);
        }

        // Zoomed so far in that the crop is 2 x 2 pixels in the image's top left corner.
        [Fact]
        public void ZoomView_DrawsACropUnderTenPixels()
        {
            ApplicationSettings.CreateDefault();
            // There is no assertion: the test passes if drawing with this zoom does not throw.
            using (var zoom = new ZoomViewCtrl { Size = new Size(200, 200), ScaleX = 0.01 })
            using (var image = new Bitmap(100, 100))
            using (var target = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(target))
            {
                zoom.SetImage(image, new Point(0, 0));
                // zoomFactor is private, so it is set by reflection before drawing.
                typeof(ZoomViewCtrl).GetField("zoomFactor", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(zoom, 50f);
                zoom.drawZoomView(g);
            }
        }

        // The profile follows a row until the user picks Vertical in the button's menu, then a column.
        [Fact]
        public void LineProfile_SwitchesBetweenRowAndColumn()
        {
            var view = new LineViewCtrl();
            using (Form form = Host(view))
            using (var image = new Bitmap(6, 4))
            {
                // On a 6 x 4 image the row profile is used: CamSize is the width 6 and ImagePos
                // the first position 2.
                view.SetValue(image, 2, 5);
                Assert.Equal(6, Field<int>(view, "CamSize"));
                Assert.Equal(2, Field<int>(view, "ImagePos"));

                // The handler is called directly with null arguments; after SetValue again the
                // column profile is used, so CamSize is the height 4 and ImagePos the second
                // position 5.
                Call(view, "barCheckItemVer_ItemClick", null, null);
                view.SetValue(image, 2, 5);
                Assert.Equal("Vertical", Field<DropDownButton>(view, "dropDownViewWindow").Text);
                Assert.Equal(4, Field<int>(view, "CamSize"));
                Assert.Equal(5, Field<int>(view, "ImagePos"));

                // Back to Horizontal, so CamSize is the width 6 again.
                Call(view, "barCheckItemHor_ItemClick", null, null);
                view.SetValue(image, 2, 5);
                Assert.Equal(6, Field<int>(view, "CamSize"));
            }
        }
    }
}
