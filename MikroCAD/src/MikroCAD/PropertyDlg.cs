/*
 * Shows application and scanner settings in a vertical property grid and writes each edit straight
 * back into the ApplicationSettings and ScannerSettings singletons. The constructor copies the
 * current values into the grid rows, and each editor's EditValueChanged handler pushes changes
 * back at once; the Close button then saves both singletons to storage. The correction plane row
 * shows a preview image with its own context menu: a right mouse-down on that row opens its
 * editor, mouse-up shows the menu, and opening the menu enables Export and Delete only when a
 * plane is loaded. Import and export go through file dialogs, picking SUR or OMC by the chosen
 * filter index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors;
using MikroCAD.Properties;

namespace MikroCAD
{
    public partial class PropertyDlg : XtraForm
    {
        public PropertyDlg()
        {
            InitializeComponent();
            // The scanner rows still receive their values below even when the category is hidden,
            // so the grid always holds the current factors.
            categoryScanner.Visible = ScannerSettings.Instance.IsLoaded;
            rowCorrX.Properties.Value = ScannerSettings.Instance.CorrectionFactorX;
            rowCorrY.Properties.Value = ScannerSettings.Instance.CorrectionFactorY;
            rowCorrZ.Properties.Value = ScannerSettings.Instance.CorrectionFactorZ;
            // A null value makes the picture editor show its NullText prompt in place of a
            // preview.
            rowCorrectionPlane.Properties.Value = ScannerSettings.Instance.CorrectionPlane == null ? null : ScannerSettings.Instance.CorrectionPlane.Preview3d;

            rowGlobalAutoFlushLog.Properties.Value = ApplicationSettings.Instance.AutoFlushLog;
            rowGlobalIdleTime.Properties.Value = ApplicationSettings.Instance.IdleTimeSeconds;
            rowGlobalHighlightOverColor.Properties.Value = ApplicationSettings.Instance.HighLightOverColor;
            rowGlobalHighlightUnderColor.Properties.Value = ApplicationSettings.Instance.HighLightUnderColor;
        }

        /// <summary>
        /// Edits are already applied to the singletons in memory as they happen; this button only
        /// writes them out. If either Write throws, the hourglass is still disposed but Close is
        /// never reached.
        /// </summary>
        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            using (GHourGlass hourglass = new GHourGlass())
            {
                ApplicationSettings.Write();
                ScannerSettings.Write();
            }
            Close();
        }
        #region value changed

        /// <summary>
        /// The sender is the in-place editor control, not the repository item, so it is cast to
        /// CheckEdit; any other sender is ignored.
        /// </summary>
        private void repositoryItemCheckEditGlobFlushLog_EditValueChanged(object sender, EventArgs e)
        {
            var edit = sender as DevExpress.XtraEditors.CheckEdit;
            if (edit == null)
                return;
            ApplicationSettings.Instance.AutoFlushLog = edit.Checked;
        }

        /// <summary>
        /// The factor is stored as a float, so typing 1.25 sets CorrectionFactorX to 1.25f. If
        /// EditValue cannot be converted, both the setting and the row fall back to 1 and the
        /// editor is closed, so the grid shows the reset value.
        /// </summary>
        private void repositoryItemSpinEditCorrX_EditValueChanged(object sender, EventArgs e)
        {
            var edit = sender as DevExpress.XtraEditors.SpinEdit;
            if (edit == null)
                return;
            try
            {
                ScannerSettings.Instance.CorrectionFactorX = Convert.ToSingle(edit.EditValue);
            }
            catch
            {
                ScannerSettings.Instance.CorrectionFactorX = 1f;
                rowCorrX.Properties.Value = 1f;
                vGridControl1.CloseEditor();
            }
        }

        /// <summary>
        /// Same conversion and fallback to 1 as the X factor, applied to Y.
        /// </summary>
        private void repositoryItemSpinEditCorrY_EditValueChanged(object sender, EventArgs e)
        {
            var edit = sender as DevExpress.XtraEditors.SpinEdit;
            if (edit == null)
                return;
            try
            {
                ScannerSettings.Instance.CorrectionFactorY = Convert.ToSingle(edit.EditValue);
            }
            catch
            {
                ScannerSettings.Instance.CorrectionFactorY = 1f;
                rowCorrY.Properties.Value = 1f;
                vGridControl1.CloseEditor();
            }
        }

        /// <summary>
        /// Same conversion and fallback to 1 as the X factor, applied to Z.
        /// </summary>
        private void repositoryItemSpinEditCorrZ_EditValueChanged(object sender, EventArgs e)
        {
            var edit = sender as DevExpress.XtraEditors.SpinEdit;
            if (edit == null)
                return;
            try
            {
                ScannerSettings.Instance.CorrectionFactorZ = Convert.ToSingle(edit.EditValue);
            }
            catch
            {
                ScannerSettings.Instance.CorrectionFactorZ = 1f;
                rowCorrZ.Properties.Value = 1f;
                vGridControl1.CloseEditor();
            }
        }

        /// <summary>
        /// The state is read from the singleton rather than the row, so Export never runs on a
        /// missing plane as long as this check holds.
        /// </summary>
        private void contextMenuStripPictureEdit_Opening(object sender, CancelEventArgs e)
        {
            exportToolStripMenuItem.Enabled = ScannerSettings.Instance.CorrectionPlane != null;
            toolStripMenuItemClear.Enabled = ScannerSettings.Instance.CorrectionPlane != null;
        }
        /// <summary>
        /// FilterIndex 1 imports as SUR; any other index imports as OMC.
        /// </summary>
        private void toolStripMenuItemLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = Messages.FileDialogFilter_SUR_OMC;
            openFileDialog1.FilterIndex = 1;

            if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                Heightmap correctionPlane;
                using (GHourGlass hourglass = new GHourGlass())
                {
                    correctionPlane = new Heightmap();
                    if (openFileDialog1.FilterIndex == 1)
                        correctionPlane.ImportSUR(openFileDialog1.FileName);
                    else
                        correctionPlane.ImportOMC(openFileDialog1.FileName);
                    rowCorrectionPlane.Properties.Value = correctionPlane.Preview3d;
                    vGridControl1.CloseEditor();
                    // The plane is stored only after the import and preview succeed; if either
                    // throws, the plane loaded before stays, as the row still shows it.
                    ScannerSettings.Instance.CorrectionPlane = correctionPlane;
                }
            }
            catch (Exception ex)
            {
                // Any failure from the dialog file, the import or the preview lands here; only a
                // message is shown and the setting is not touched.
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    string.Format(Errors.FileFailedToLoad, ex.Message),
                    "MikroCAD"
                    );
            }
        }

        /// <summary>
        /// Answering Yes clears the plane both in the settings and in the row; the removal is saved
        /// only when Close writes the settings.
        /// </summary>
        private void toolStripMenuItemClear_Click(object sender, EventArgs e)
        {
            DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(Messages.DeleteCorrectionPlane, "MikroCAD", MessageBoxButtons.YesNo);
            if (result == DialogResult.No)
                return;

            ScannerSettings.Instance.CorrectionPlane = null;
            rowCorrectionPlane.Properties.Value = null;
            vGridControl1.CloseEditor();
        }

        /// <summary>
        /// FilterIndex 2 saves as OMC and any other index as SUR, which keeps index 1 as SUR like
        /// the import. The menu item is only enabled while a plane exists, so CorrectionPlane is
        /// set here.
        /// </summary>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = Messages.FileDialogFilter_SUR_OMC;
            saveFileDialog1.FilterIndex = 1;

            if (saveFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                using (GHourGlass hourglass = new GHourGlass())
                {
                    if (saveFileDialog1.FilterIndex == 2)
                        ScannerSettings.Instance.CorrectionPlane.SaveHeigtmapWithTextureOMC(saveFileDialog1.FileName);
                    else
                        ScannerSettings.Instance.CorrectionPlane.SaveHeigtmapWithTextureSur(saveFileDialog1.FileName);
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    string.Format(Errors.FileFailedToSave, ex.Message),
                    "MikroCAD"
                    );
            }
        }

        /// <summary>
        /// The spin editor allows whole numbers up to 1000000, and 0 disables the idle timer. A
        /// failed conversion stores 300 seconds, but unlike the correction factors the row itself
        /// is not reset.
        /// </summary>
        private void repositoryItemSpinEditIdleTime_EditValueChanged(object sender, EventArgs e)
        {
            var edit = sender as DevExpress.XtraEditors.SpinEdit;
            if (edit == null)
                return;
            try
            {
                ApplicationSettings.Instance.IdleTimeSeconds = Convert.ToInt32(edit.EditValue);
            }
            catch
            {
                ApplicationSettings.Instance.IdleTimeSeconds = 300;
            }
        }

        /// <summary>
        /// If reading the color fails, the over color falls back to red.
        /// </summary>
        private void repositoryItemColorPickEditOverColor_EditValueChanged(object sender, EventArgs e)
        {
            var edit = sender as DevExpress.XtraEditors.ColorPickEdit;
            if (edit == null)
                return;
            try
            {
                ApplicationSettings.Instance.HighLightOverColor = edit.Color;
            }
            catch
            {
                ApplicationSettings.Instance.HighLightOverColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// If reading the color fails, the under color falls back to blue.
        /// </summary>
        private void repositoryItemColorPickEditUnderColor_EditValueChanged(object sender, EventArgs e)
        {
            var edit = sender as DevExpress.XtraEditors.ColorPickEdit;
            if (edit == null)
                return;
            try
            {
                ApplicationSettings.Instance.HighLightUnderColor = edit.Color;
            }
            catch
            {
                ApplicationSettings.Instance.HighLightUnderColor = System.Drawing.Color.Blue;
            }
        }

        #endregion value changed

        /// <summary>
        /// Only a right-click on the value cell of the row whose FieldName is "Correction plane"
        /// reacts; that name is set in the designer, so renaming it there stops this handler from
        /// matching.
        /// </summary>
        private void vGridControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (vGridControl1.CalcHitInfo(e.Location).HitInfoType == DevExpress.XtraVerticalGrid.HitInfoTypeEnum.ValueArea &&
                e.Button == System.Windows.Forms.MouseButtons.Right &&
                vGridControl1.CalcHitInfo(e.Location).Row.Properties.FieldName == "Correction plane")
            {
                this.vGridControl1.FocusedRow = this.vGridControl1.CalcHitInfo(e.Location).Row;
                int numFocusedRecord = vGridControl1.CalcHitInfo(e.Location).RecordIndex;
                // highlight a record in a multi-record row at the mouse cursor position.
                this.vGridControl1.FocusedRecord = numFocusedRecord;
                this.vGridControl1.ShowEditor();    //must do this or else the RepositoryItemPictureEdit doesn't have its EditValue set again properly.
            }
        }

        /// <summary>
        /// After the right-click handled above, the active editor is the plane's PictureEdit, so
        /// releasing the mouse shows the import/export/delete menu at the cursor.
        /// </summary>
        private void vGridControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (vGridControl1.ActiveEditor is DevExpress.XtraEditors.PictureEdit)
            {
                this.contextMenuStripPictureEdit.Show(this.vGridControl1, e.Location);
            }
        }

    }
}
