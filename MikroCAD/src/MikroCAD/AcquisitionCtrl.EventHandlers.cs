/*
 * Event handlers for the acquisition control's toolbars, docking panels, idle timer and
 * calibration preview. Most handlers act on MikroCADDevice.CurrentDevice, either by calling a
 * start, save or cancel method directly or by calling SetConfig with a ConfigChangeEventArgs that
 * names a setting and its new value. Idle handling works through shared state: MouseMoveHandler,
 * attached recursively to the control tree, calls WakeUp, which updates LastInputEvent and leaves
 * sleep mode. OnIdleTimer_Tick compares the time since LastInputEvent with the configured limit
 * and enters sleep mode. The HDR handler picks a mode code and then keeps the brightness inside
 * the device's allowed range.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using Common;
using MikroCAD.GUI;
using MikroCAD.Properties;
namespace MikroCAD
{
	/// <summary>
	/// Interactions logic for acquisition controller.
	/// </summary>
	/// 
	public partial class AcquisitionCtrl : XtraUserControl
	{
        #region event handling

        #region config bar

        
        /// <summary>
        /// The settings dialog is shown modally, and the using block disposes it after it closes.
        /// </summary>
        private void btnEditSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (PropertyDlg dlg = new PropertyDlg())
                dlg.ShowDialog(this);
        }

        /// <summary>
        /// The new LED state is the negation of the device's current LEDStatus, so the toggle
        /// follows the device rather than the check item's own state.
        /// </summary>
        private void barCheckItemLight_ItemClick(object sender, ItemClickEventArgs e)
        {
            MikroCADDevice.CurrentDevice.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.LEDStatusBool, !MikroCADDevice.CurrentDevice.LEDStatus));
        }
        #endregion

        #region 2d 3d result bar
    
        /// <summary>
        /// Both view buttons only switch the control's layout through setGUIState.
        /// </summary>
        private void btnView3d_ItemClick(object sender, ItemClickEventArgs e)
        {
            setGUIState(GUIState.View_Result_3d);
        }

        private void btnView2d_ItemClick(object sender, ItemClickEventArgs e)
        {
            setGUIState(GUIState.View_Result_2d);
        }


        #endregion


        private void barButtonItemHelpCalibration_ItemClick(object sender, ItemClickEventArgs e)
        {
            var calibhelpdlg = new CalibrationHelpDlg();
            calibhelpdlg.ShowDialog(this);
        }

        /// <summary>
        /// The scanner driver is stopped and the device disconnected while AcqModeDialog is open;
        /// the finally block restarts the driver even if disconnecting or the dialog throws.
        /// </summary>
        private void barButtonItemSelectAcqMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            try {
                // Stop device communication and scanner driver
                ScannerConnector.Instance.Stop();
                MikroCADDevice.CurrentDevice.Disconnect();

                var dlg = new MikroCAD.GUI.AcqModeDialog
                              (MikroCADDevice.CurrentDevice.Serial.ToString(),
                               MikroCADDevice.CurrentDevice.InternalDevice);
                dlg.ShowDialog(this);
            }
            finally {
                // Restart device communication and scanner driver
                ScannerConnector.Instance.Start();
            }
        }

        private void barEditItemSelectedAcqMode_EditValueChanged(object sender, EventArgs e)
        {
            string mode = (string)barEditItemSelectedAcqMode.EditValue;
            // The placeholder entry NoAcqMode is ignored, so it never reaches the device or the
            // settings.
            if (mode == Messages.NoAcqMode)
                return;

            // The device receives the chosen mode on every change, even when the stored setting
            // already matches.
            MikroCADDevice.CurrentDevice.AcqisitionMode = mode;

            // Both sides are upper-cased, so a case-only difference such as "fast" against "FAST"
            // does not count as a change. Settings are written to storage only on a real change.
            if (mode.ToUpper() != ApplicationSettings.Instance.CurrentAcquisitionMode.ToUpper()) {
                ApplicationSettings.Instance.CurrentAcquisitionMode = mode;
                ApplicationSettings.Write();
            }
        }

        private void defaultTooltipController_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            // The clicked hyperlink from the tooltip is opened as a web page.
            CommonTools.openWebpage(e.Link);
        }

        private void barButtonItemStartCalibration_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Calibration starts only when the user answers Yes.
            var dlgresult = XtraMessageBox.Show(Messages.StartCalibration, "MikroCAD", MessageBoxButtons.YesNo);
            if (dlgresult == DialogResult.No)
                return;
            MikroCADDevice.CurrentDevice.StartCalibration();
        }

        private void barButtonItemAdjustCalibration_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var dlg = new CalibrationSettingsDialog(MikroCADDevice.CurrentDevice))
                dlg.ShowDialog(this);
        }

        private void barButtonItemPlane_ItemClick(object sender, ItemClickEventArgs e)
        {
            MikroCADDevice.CurrentDevice.StartPlaneCalibration();
        }

        private void barButtonItemGroove_ItemClick(object sender, ItemClickEventArgs e)
        {
            MikroCADDevice.CurrentDevice.StartGrooveCalibration();
        }

        private void barButtonItemGrooveAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
            MikroCADDevice.CurrentDevice.StartAddGrooveCalibration();
        }

        private void barButtonItemGrid_ItemClick(object sender, ItemClickEventArgs e)
        {
            MikroCADDevice.CurrentDevice.StartGridCalibration();
        }

        private void barButtonItemSaveCalibration_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // On failure, the error goes to the log and to a message box, and the method
                // returns with the device still connected. On success, a confirmation is shown and
                // the device is then disconnected.
                MikroCADDevice.CurrentDevice.SaveCalibration();
            }
            catch (Exception ex)
            {
                Report.Error(Messages.SaveCalibrationFailed, ex.Message);
                // SaveCalibrationFailed serves as a format string that takes the exception
                // message.
                XtraMessageBox.Show(String.Format(Messages.SaveCalibrationFailed, ex.Message), "MikroCAD");
                return;
            }
            XtraMessageBox.Show(Messages.CalibrationSaved, "MikroCAD");
            MikroCADDevice.CurrentDevice.Disconnect();
        }

        private void barButtonItemCaliCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            var dlgresult = XtraMessageBox.Show(Messages.QueryCancelCalibration, "MikroCAD", MessageBoxButtons.YesNo);
            // Any answer other than Yes leaves calibration running. On Yes, the handler only
            // disconnects the device.
            if (dlgresult != DialogResult.Yes)
                return;

            MikroCADDevice.CurrentDevice.Disconnect();
        }

        private void barButtonItemOverflowIndicator_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The toggle button's Down state is copied to RenderHighlights, so the overflow
            // highlights follow the button.
            cameraImageCtrl.RenderHighlights = barButtonItemOverflowIndicator.Down;
        }

        private void OnIdleTimer_Tick(object sender, EventArgs e)
        {
            // An IdleTimeSeconds of zero or less turns sleep mode off. Example: with a limit of
            // 300, the last input 301 seconds ago and no sleep yet, the LED is switched off and a
            // gray image is projected.
            if (ApplicationSettings.Instance.IdleTimeSeconds > 0)
                if (DateTime.Now.Subtract(LastInputEvent).TotalSeconds > ApplicationSettings.Instance.IdleTimeSeconds &&
                    !IsInSleepMode)
                {
                    // Enter sleep mode
                    MikroCADDevice.CurrentDevice.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.LEDStatusBool, false));
                    try
                    {
                        MikroCADDevice.CurrentDevice.ProjectGray();
                    }
                    catch (Exception ex)
                    {
                        // If ProjectGray throws, the error is logged and IsInSleepMode stays
                        // false, so the next tick tries again.
                        Report.Error(Errors.ProjectError, ex.Message);
                        return;
                    }

                    // The flag is set only after the gray projection succeeds.
                    IsInSleepMode = true;
                }
        }

        /// <summary>
        /// Wakes a scanner from sleep mode and resets input event timer.
        /// </summary>
        internal void WakeUp()
        {
            // The timestamp is refreshed on every call, even when not sleeping, which restarts the
            // idle countdown.
            LastInputEvent = DateTime.Now;

            if (IsInSleepMode)
            {
                // Leaving sleep turns the LED back on and sets the pattern to MeasRange, whatever
                // pattern was active before.
                IsInSleepMode = false;
                MikroCADDevice.CurrentDevice.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.LEDStatusBool, true));
                MikroCADDevice.CurrentDevice.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.PatternInt, (int)MikroCADDevice.PatternType.MeasRange));        
            }
        }

        /// <summary>
        /// The handler is attached to the control and to all of its descendants, so mouse movement
        /// anywhere inside wakes the scanner. Controls added later are covered only if this is
        /// called again for them.
        /// </summary>
        private void AddMouseMoveHandler(Control c)
        {
            c.MouseMove += MouseMoveHandler;
            if (c.Controls.Count > 0)
                foreach (Control cc in c.Controls)
                    AddMouseMoveHandler(cc);
        }

        /// <summary>
        /// This mirrors AddMouseMoveHandler over the same tree. Removing a handler that was never
        /// attached has no effect on a .NET event.
        /// </summary>
        private void RemoveMouseMoveHandler(Control c)
        {
            c.MouseMove -= MouseMoveHandler;
            if (c.Controls.Count > 0)
                foreach (Control cc in c.Controls)
                    RemoveMouseMoveHandler(cc);
        }

        private void MouseMoveHandler(object sender, MouseEventArgs e)
        {
            WakeUp();
        }

        private void barCheckItemLight_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            var item = sender as BarCheckItem;
            if (item == null)
                return;
            // The brightness editor is enabled only while the light item is checked. A sender that
            // is not a BarCheckItem is ignored.
            barEditItemBrightness.Enabled = item.Checked; 
        }

        private void dockManager1_EndDocking(object sender, EndDockingEventArgs e)
        {
            // This expects the log panel's container to hold at least one child. Layout is
            // adjusted only when the first child is a Logcontrol.
            var childControl = dockPanelLog.ControlContainer.Controls[0];
            var logView = childControl as Logcontrol;
            if (logView == null)
                return;


            // The dock style is read from the panel that finished docking, e.Panel. Left or right
            // gives the narrow log layout; every other style gives the large one.
            if (e.Panel.Dock == DockingStyle.Left || e.Panel.Dock == DockingStyle.Right)
            {
                logView.SetSmallMode();
            }
            else
            {
                logView.SetLargeMode();
            }
        }

        #endregion

        private void barCheckItemHDRMode_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Mode codes are 1 for off, 2 for standard HDR and 3 for super HDR. If both items are
            // checked, standard HDR takes precedence.
            int mode = 1; //off
            if (barCheckItemHDR.Checked)
            {
                Report.Info(Messages.HDR_SetToStandard);
                mode = 2;
            }
            else if (barCheckItemSuperHDR.Checked)
            {
                Report.Info(Messages.HDR_SetToSuper);
                mode = 3;
            }
            else 
                Report.Info(Messages.HDR_SetToNo);
            MikroCADDevice.CurrentDevice.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.HDRModeInt, mode));

            // Brightness limits are read after the HDR mode has been sent. Example: with a minimum
            // of 20 and a brightness of 10, the brightness is set to 20.
            if (mode == 2 || mode == 3)
            {
                int currentBrightness = MikroCADDevice.CurrentDevice.Brightness;
                if (currentBrightness < MikroCADDevice.CurrentDevice.CurrentPossibleMinBrightness)
                {
                    //set to lowest possible brighness
                    MikroCADDevice.CurrentDevice.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.BrightnessInt, MikroCADDevice.CurrentDevice.CurrentPossibleMinBrightness));
                }
                else if (currentBrightness > MikroCADDevice.CurrentDevice.CurrentPossibleMaxBrightness)
                {
                    //set to highest possible brightness
                    MikroCADDevice.CurrentDevice.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.BrightnessInt, MikroCADDevice.CurrentDevice.CurrentPossibleMaxBrightness));
                }
            }
        }

        /// <summary>
        /// SequentialScanDlg is a field reused across clicks. A scan starts only on OK, using the
        /// Steps from that confirmed dialog.
        /// </summary>
        private void barButtonItemSerialScanStart_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Ask user for steps to use
            if (SequentialScanDlg.ShowDialog(this) != DialogResult.OK)
                return;

            // Start process
            MikroCADDevice.CurrentDevice.StartSerialScan(SequentialScanDlg.Steps);
        }

        private void barButtonItemSerialScanCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The device handles cancelling the serial scan; nothing else is done here.
            MikroCADDevice.CurrentDevice.CancelSerialScan();
        }

        private void pictureEditCalibration_DoubleClick(object sender, EventArgs e)
        {
            // Only a PictureEdit sender is handled.
            var ctrl = sender as PictureEdit;
            if (ctrl == null)
                return;

            var dlg = new ImageZoomDlg();
            dlg.ZoomImage = ctrl.Image;
            var groupCtrl = ctrl.Parent as GroupControl;
            // The zoom dialog takes its title from the enclosing GroupControl, or uses "Zoom" when
            // the parent is not a GroupControl.
            dlg.Text = groupCtrl == null ? "Zoom" : groupCtrl.Text;
            dlg.ShowDialog(this);
        }
    }
}
