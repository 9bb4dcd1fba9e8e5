/*
 * Drives this control's screen layout from a state machine. setGUIState is the single entry point:
 * it queues work onto the control's UI thread, stops timers, detaches the video listener, resets
 * every toolbar item and panel through SetStandardLayout, closes any wait form, and then runs the
 * branch for the new state. Each branch turns back on only what its state needs, using one of the
 * Set…Layout helpers, InitGUIForDevice or SetCalibrationMode. The result helpers then push a
 * Heightmap into both the camera view and the 3D viewer. The timers and the video listener are
 * shared state that each transition turns off and only some branches restart.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;



namespace MikroCAD
{
    public partial class AcquisitionCtrl : XtraUserControl
    {
        /// <summary>
        /// Switches the control to newState. dev is needed by the connect, preview, acquisition and
        /// calibration branches. sequentialScanStep is read only by the sequential scan branches,
        /// where null means the scan is starting and nothing has been measured yet.
        /// </summary>
        private void setGUIState(GUIState newState, MikroCADDevice dev = null, MikroCADDevice.SerialMeasurementStep sequentialScanStep = null)
        {
            // Control.BeginInvoke queues the body onto the thread that owns the control and
            // returns at once, so device or worker threads can call this method; the body runs
            // later, in call order.
            BeginInvoke(new Action(() =>
                {
                    // Both timers are stopped on every transition; only the preview, result 2d,
                    // acquisition done and calibration step branches restart MouseTickTimer, and
                    // only SetPreviewLayout restarts IdleTimer.
                    IdleTimer.Stop();
                    MouseTickTimer.Stop();

                    // The video listener is detached whenever a device is passed, so a branch that
                    // wants a live image (preview, calibration step) must add it again below; a
                    // null dev leaves any existing subscription as it was.
                    if (dev != null) VideoManager.RemoveListener(dev, Listener);

                    // Resetting to the baseline first means every branch starts from all buttons
                    // disabled and all side panels hidden, and only has to enable what its state
                    // needs.
                    SetStandardLayout();
                    WaitFormManager.Close();

                    switch (newState)
                    {
                        case GUIState.Initial:
                            {
                                cameraImageCtrl.BackgroundImage = Properties.Resources.evdaria_technologies_full_on_dark;
                                break;
                            }

                        case GUIState.Sensor_Start_Connecting:
                            {
                                // Sets the scanner status icon by index into the bar manager's
                                // image list; the other branches use 13, 14 and 16 for their own
                                // states.
                                barStaticItemScannerStatus.ImageIndex = 15;
                                barStaticItemCalibrationMode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                                // With a null dev the text falls back to the generic word
                                // "scanner" instead of a serial number; the Locked argument blocks
                                // the parent form while connecting.
                                WaitFormManager.Show(this, "", "Connecting to " + (dev == null ? "scanner" : dev.Serial.ToString()), ParentFormState.Locked);
                                break;
                            }

                        case GUIState.Sensor_Connected:
                            {
                                // Settings for this serial are loaded before
                                // ApplyLastOrInitialSettings, because that method reads
                                // LastBrightness from the same ScannerSettings instance.
                                ScannerSettings.Instance.Load(dev.Serial);
                                InitGUIForDevice(dev);
                                ApplyLastOrInitialSettings(dev);
                                break;
                            }

                        case GUIState.Sensor_Connected_Acquiring:
                            {
                                WaitFormManager.Show(this, "", "Acquiring", ParentFormState.Locked);
                                break;
                            }

                        case GUIState.Sensor_Connected_Preview:
                            // SetPreviewLayout takes its device from MikroCADDevice.CurrentDevice
                            // rather than from dev, so the layout can be enabled even when this
                            // call passed no device.
                            SetPreviewLayout();

                            if (dev != null)
                            {
                                MouseTickTimer.Start();
                                // Re-attaches the listener that the top of the body removed, so
                                // live frames reach the control again.
                                VideoManager.AddListener(dev, Listener);
                            }
                            
                            if (dev != null)
                                dev.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.PatternInt, (int)MikroCADDevice.PatternType.MeasRange));
                            break;

                        case GUIState.Acquisition_Done:
                            bool correctionApplied;

                            SetResult2dLayout();
                            if (dev != null)
                            {
                                // ApplyCorrection runs before PopulateResult, so the views receive
                                // LastScan after the correction call; its boolean result only
                                // decides whether the info message below is reported.
                                correctionApplied = dev.LastScan.ApplyCorrection(ScannerSettings.Instance.CorrectionFactorX,
                                                                        ScannerSettings.Instance.CorrectionFactorY,
                                                                        ScannerSettings.Instance.CorrectionFactorZ,
                                                                        ScannerSettings.Instance.CorrectionPlane);
                                if (correctionApplied)
                                    Common.Report.Info(MikroCAD.Messages.CorrectionApplied);

                                // The pattern is reset to the measuring range after a scan, the
                                // same as on entering preview.
                                PopulateResult(dev.LastScan);
                                dev.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.PatternInt, (int)MikroCADDevice.PatternType.MeasRange));
                            }                            
                            // MouseTickTimer is restarted even when dev is null, unlike the
                            // preview branch.
                            MouseTickTimer.Start();
                            break;

                        case GUIState.View_Result_2d:
                            SetResult2dLayout();
                            MouseTickTimer.Start();
                            break;

                        case GUIState.View_Result_3d:
                            // No timer is restarted here, so nothing that MouseTickTimer drives
                            // runs while the 3D view is shown.
                            SetResult3dLayout();
                            break;

                        case GUIState.Sensor_Disconnected:
                            cameraImageCtrl.BackgroundImage = Properties.Resources.evdaria_technologies_full_on_dark;
                            // Clearing the acquisition mode items leaves the combo box empty until
                            // InitGUIForDevice refills it on the next connection.
                            repositoryItemComboBoxAcqModes.Items.Clear();
                            barStaticItemScannerStatus.ImageIndex = 16;
                            break;

                        case GUIState.Sensor_Error:
                            cameraImageCtrl.BackgroundImage = Properties.Resources.evdaria_technologies_full_on_dark;
                            repositoryItemComboBoxAcqModes.Items.Clear();
                            barStaticItemScannerStatus.ImageIndex = 14;
                            break;

                        case GUIState.InitializeCalibration:
                            // SetStandardLayout has just hidden this caption, so it must be made
                            // visible again here before the wait form is shown.
                            barStaticItemCalibrationMode.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                            barStaticItemCalibrationMode.Caption = MikroCAD.Messages.InitCalibration;
                            cameraImageCtrl.BackgroundImage = Properties.Resources.evdaria_technologies_full_on_dark;
                            WaitFormManager.Show(this, "", "Initialize calibration", ParentFormState.Locked);
                            break;

                        case GUIState.SequentialScan_Start:
                        case GUIState.SequentialScan_Step_Done:
                            // Start and step-done share one branch; the layout is set first so
                            // PopulateResult draws into the 2D scan view.
                            SetSequentialScanStepLayout();
                            if (sequentialScanStep != null)
                            {
                                PopulateResult(sequentialScanStep.Map);
                                // Step is formatted as Step + 1, so a zero-based counter is shown
                                // starting from 1; for example Step 2 of NumberTotalSteps 5 is
                                // formatted with 3 and 5. The wait form stays Unlocked so the user
                                // can still reach the cancel button that
                                // SetSequentialScanStepLayout enables.
                                WaitFormManager.Show(this, "", String.Format(MikroCAD.Messages.Acquiring_SeqScan, sequentialScanStep.Step + 1, sequentialScanStep.NumberTotalSteps), ParentFormState.Unlocked);
                            }
                            else
                            {
                                // Before the first step there is no step object, so step 1 and the
                                // configured step count from SequentialScanDlg are shown.
                                WaitFormManager.Show(this, "", String.Format(MikroCAD.Messages.Acquiring_SeqScan, 1, SequentialScanDlg.Steps), ParentFormState.Unlocked);
                            }

                            break;

                        case GUIState.CalibrationStepDone:
                            // SetCalibrationMode does its own null check and returns early,
                            // leaving the standard layout in place if dev is null.
                            SetCalibrationMode(dev);
                            if (dev != null)
                            {
                                MouseTickTimer.Start();
                                VideoManager.AddListener(dev, Listener);
                            }
                            break;

                        case GUIState.StartCalibrationPlane:
                            WaitFormManager.Show(this, "", "Plane calibration", ParentFormState.Locked);
                            break;

                        case GUIState.StartCalibrationGrid:
                            WaitFormManager.Show(this, "", "Grid calibration", ParentFormState.Locked);
                            break;

                        case GUIState.StartCalibrationGroove:
                            WaitFormManager.Show(this, "", "Groove calibration", ParentFormState.Locked);
                            break;

                        case GUIState.StartCalibrationAddGroove:
                            WaitFormManager.Show(this, "", "Additional groove calibration", ParentFormState.Locked);
                            break;

                        default:
                            // An unhandled enum value only produces an error report; the control
                            // is then left in the reset standard layout.
                            Common.Report.Error("Unknown GUI state: " + newState.ToString());
                            break;
                    }
                }));

            // CurrentState is assigned on the calling thread right away, before the queued body
            // has run, so code reading it may see the new state while the previous layout is still
            // displayed.
            CurrentState = newState;
        }

        /// <summary>
        /// Baseline for every state: disables all toolbar actions, hides the status captions and
        /// side panels, and shows the 2D layout instead of the 3D viewer.
        /// </summary>
        private void SetStandardLayout()
        {
            barButtonItemInfo.Enabled = false;
            barCheckItemLight.Enabled = false;
            barButtonItemScanStart.Enabled = false;

            barButtonItemLoadOverlay.Enabled = false;
            barButtonItemSaveOverlay.Enabled = false;
            barButtonItemClearOverlay.Enabled = false;
            barEditItemRatio.Enabled = false;

            barButtonItemCross.Enabled = false;
            barButtonItemStripe1.Enabled = false;
            barButtonItemStripes.Enabled = false;
            barButtonItemPatBright.Enabled = false;
            barButtonItemSerialScanStart.Enabled = false;
            barButtonItemSerialScanCancel.Enabled = false;

            barButtonItemSaveResult.Enabled = false;
            barButtonItemMeasure.Enabled = false;
            btnDiscardResult.Enabled = false;
            barCheckItem2d.Enabled = false;
            barCheckItem3d.Enabled = false;
            barCheckItem2d.Checked = false;
            barCheckItem3d.Checked = false;

            barButtonItemAdjustAcqMode.Enabled = false;
            barEditItemSelectedAcqMode.Enabled = false;
            barButtonItemOverflowIndicator.Enabled = false;

            barButtonItemAdjustCalibration.Enabled = false;
            barButtonItemCaliCancel.Enabled = false;
            barButtonItemPlane.Enabled = false;
            barButtonItemGroove.Enabled = false;
            barButtonItemSecondGroove.Enabled = false;
            barButtonItemGrid.Enabled = false;
            barButtonItemSaveCalibration.Enabled = false;
            barButtonItemStartCalibration.Enabled = false;

            barStaticItemCoordinates.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barStaticItemContrast.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barStaticItemBrightness.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barStaticItemZValue.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            // The 2D layout and the 3D viewer are toggled as a pair; SetResult3dLayout is the only
            // shown helper that inverts them.
            layoutControl.Visible = true;
            heigtmapViewer.Visible = false;
            layoutControlZoom.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlIntensity.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            splitterItemZoomProfile.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            splitterItemMainRight.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            splitterItemMainCalibration.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            barStaticItemCalibrationMode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            layoutControlItemCalibration.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // Calibration thumbnails are reset to the placeholder resource, so results from a
            // previous device or session are not left on screen.
            pictureEditGrid.Image = Properties.Resources.evdaria_technologies_cube;
            pictureEditPlane.Image = Properties.Resources.evdaria_technologies_cube;
            pictureEditGroove.Image = Properties.Resources.evdaria_technologies_cube;
            pictureEditAddGroove.Image = Properties.Resources.evdaria_technologies_cube;
            // Removing a handler that is not attached has no effect in C#, so these lines can run
            // on every transition; with the adds in SetCalibrationMode each picture has at most
            // one subscription.
            pictureEditGrid.DoubleClick -= pictureEditCalibration_DoubleClick;
            pictureEditPlane.DoubleClick -= pictureEditCalibration_DoubleClick;
            pictureEditGroove.DoubleClick -= pictureEditCalibration_DoubleClick;
            pictureEditAddGroove.DoubleClick -= pictureEditCalibration_DoubleClick;

            cameraImageCtrl.ShowCrossHair = false;
            cameraImageCtrl.ShowAxes = false;

            barEditItemBrightness.Enabled = false;
        }

        /// <summary>
        /// Copies device properties into the UI after a connect: status icon, LED state,
        /// acquisition modes, camera geometry and scales, and brightness range and value.
        /// </summary>
        private void InitGUIForDevice(MikroCADDevice dev)
        {
            // A null device is logged inside a Common.Report.Quiet scope and the method returns
            // without touching the UI.
            if (dev == null)
            {
                using (new Common.Report.Quiet())
                {
                    Common.Report.Info("Invalid device (null) in InitGUIForDevice");
                }
                return;
            }

            // Sets the status icon index used for a connected scanner.
            barStaticItemScannerStatus.ImageIndex = 13;
            barCheckItemLight.Checked = dev.LEDStatus;

            populateAcqModeComboBox();

            cameraImageCtrl.CamSizeX = dev.CamSizeX;
            cameraImageCtrl.CamSizeY = dev.CamSizeY;
            cameraImageCtrl.ScaleX = dev.ScaleX;
            cameraImageCtrl.ScaleY = dev.ScaleY;

            zoomViewCtrl.ScaleX = dev.ScaleX;

            // The trackbar range is set before EditValue, so the current brightness is assigned
            // against the device's own limits.
            repositoryItemTrackBarBrightness.Minimum = dev.MinBrightness;
            repositoryItemTrackBarBrightness.Maximum = dev.MaxBrightness;
            barEditItemBrightness.EditValue = dev.Brightness;

            // Builds the caption as the Messages.Brightness text followed by current/maximum; for
            // example Brightness 40 and MaxBrightness 100 give ": 40/100" after that text.
            barStaticItemBrightness.Caption = Messages.Brightness + ": " + dev.Brightness + "/" + dev.MaxBrightness;

            // If the device reports no LED control, the light toggle keeps the disabled state set
            // by SetStandardLayout.
            if (dev.LEDStatusAvaible)
            {
                barCheckItemLight.Enabled = true;
                barCheckItemLight.Checked = dev.LEDStatus;
            }

            // The control's own scale fields mirror the device; X and Y also went to
            // cameraImageCtrl above, and only X went to zoomViewCtrl.
            ScaleX = dev.ScaleX;
            ScaleY = dev.ScaleY;
            ScaleZ = dev.ScaleZ;

            // Resets the input timestamp and the sleep flag, so a new connection starts with
            // IsInSleepMode false.
            LastInputEvent = DateTime.Now;
            IsInSleepMode = false;
        }

        /// <summary>
        /// Restores the last saved brightness on the device; in the shown code it is reached only
        /// from the Sensor_Connected branch, after the settings for that serial were loaded.
        /// </summary>
        private void ApplyLastOrInitialSettings(MikroCADDevice dev)
        {
             int lastBrightness = ScannerSettings.Instance.LastBrightness;

            // The bounds are inclusive, and an out-of-range value is ignored, leaving the device
            // at its current brightness; with limits 0 to 255, a saved 255 is applied and a saved
            // 300 is skipped.
            if (lastBrightness >= dev.MinBrightness && lastBrightness <= dev.MaxBrightness)
                dev.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.BrightnessInt, lastBrightness));
        }

         /// <summary>
         /// Shows one heightmap in both views: the full data in heigtmapViewer and its Preview3d
         /// image as the camera control's image, so switching between 2D and 3D shows the same
         /// scan.
         /// </summary>
         private void PopulateResult(Heightmap map)
         {
             heigtmapViewer.DisplayData(map);

             cameraImageCtrl.OriginalImage = map.Preview3d;
         }

         /// <summary>
         /// Builds the calibration layout from the device's stored calibration results and makes
         /// each calibration step available only once the steps it depends on are present.
         /// </summary>
         private void SetCalibrationMode(MikroCADDevice dev)
         {
             // Logs a null device inside a Quiet scope and returns, leaving the standard layout
             // from setGUIState.
             if (dev == null)
             {
                 using (new Common.Report.Quiet())
                 {
                     Common.Report.Info("Invalid device (null) in SetCalibrationMode");
                 }
                 return;
             }

             // Shows the calibration panel and its splitter, which SetStandardLayout hides on
             // every transition.
             layoutControlItemCalibration.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
             splitterItemMainCalibration.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
             barStaticItemCalibrationMode.Caption = MikroCAD.Messages.CalibrationMode;

             // The device's HasAdditionalGroove flag decides whether layoutControlAddGroove is shown.
             if (dev.HasAdditionalGroove)
                 layoutControlAddGroove.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
             else
                 layoutControlAddGroove.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

             // BestFit runs after the additional groove item's visibility has been set, so the
             // panel is sized for the items actually shown.
             layoutControlCalibration.BestFit();

             barButtonItemAdjustCalibration.Enabled = true;
             barButtonItemGrid.Enabled = true;
             barButtonItemCaliCancel.Enabled = true;

             // Handlers are detached before the conditional adds below, so repeated calibration
             // steps never subscribe a picture twice.
             pictureEditGrid.DoubleClick -= pictureEditCalibration_DoubleClick;
             pictureEditPlane.DoubleClick -= pictureEditCalibration_DoubleClick;
             pictureEditGroove.DoubleClick -= pictureEditCalibration_DoubleClick;
             pictureEditAddGroove.DoubleClick -= pictureEditCalibration_DoubleClick;

             // Only pictures with a result get a real image and a double-click handler; the others
             // keep the placeholder from SetStandardLayout and do not react to a double click.
             if (dev.CalibrationGridResult != null)
             {
                 pictureEditGrid.Image = dev.CalibrationGridResult;
                 pictureEditGrid.DoubleClick += pictureEditCalibration_DoubleClick;
             }
             if (dev.CalibrationPlaneResult != null)
             {
                 pictureEditPlane.Image = dev.CalibrationPlaneResult;
                 pictureEditPlane.DoubleClick += pictureEditCalibration_DoubleClick;
             }
             if (dev.CalibrationGrooveResult != null)
             {
                 pictureEditGroove.Image = dev.CalibrationGrooveResult;
                 pictureEditGroove.DoubleClick += pictureEditCalibration_DoubleClick;
             }
             if (dev.CalibrationAddGrooveResult != null)
             {
                 pictureEditAddGroove.Image = dev.CalibrationAddGrooveResult;
                 pictureEditAddGroove.DoubleClick += pictureEditCalibration_DoubleClick;
             }

             // Steps unlock in a chain: plane needs a grid result and groove needs a plane result;
             // the grid button itself is always enabled above.
             barButtonItemPlane.Enabled = dev.CalibrationGridResult != null;
             barButtonItemGroove.Enabled = dev.CalibrationPlaneResult != null;
             // The second groove needs plane and groove results and a device with an additional
             // groove; for example grid and plane present, groove missing and HasAdditionalGroove
             // true enables Plane and Groove but not SecondGroove or Save.
             barButtonItemSecondGroove.Enabled = dev.CalibrationPlaneResult != null && dev.CalibrationGrooveResult != null && dev.HasAdditionalGroove;
             // Saving needs plane, grid and groove results, plus the additional groove result only
             // when the device has one; a device without it can save after three results.
             barButtonItemSaveCalibration.Enabled = dev.CalibrationPlaneResult != null &&
                                                 dev.CalibrationGridResult != null &&
                                                 dev.CalibrationGrooveResult != null &&
                                                 (dev.CalibrationAddGrooveResult != null || !dev.HasAdditionalGroove);

             barStaticItemContrast.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
             barStaticItemBrightness.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
             barStaticItemCoordinates.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
             barStaticItemZValue.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

             barCheckItem2d.Enabled = false;
             barCheckItem3d.Enabled = false;

             heigtmapViewer.Visible = false;
             layoutControl.Visible = true;
             layoutControlZoom.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
             layoutControlIntensity.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
             splitterItemZoomProfile.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
             splitterItemMainRight.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

             groupControl2dView.Text = MikroCAD.Messages.CameraView;

             barCheckItemLight.Enabled = true;
             barButtonItemCross.Enabled = true;
             barButtonItemStripe1.Enabled = true;
             barButtonItemStripes.Enabled = true;
             barButtonItemPatBright.Enabled = true;
             barButtonItemOverflowIndicator.Enabled = true;

             cameraImageCtrl.ShowCrossHair = true;
             cameraImageCtrl.ShowAxes = true;
             // Highlight rendering follows the pressed state of the overflow indicator toggle at
             // the time of the call.
             cameraImageCtrl.RenderHighlights = barButtonItemOverflowIndicator.Down;
             cameraImageCtrl.AxesColor = Color.Yellow;
             barEditItemBrightness.Enabled = true;

             // Calibration mode also switches the projected pattern to the measuring range.
             dev.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.PatternInt, (int)MikroCADDevice.PatternType.MeasRange));
         }
         /// <summary>
         /// Enables the live camera preview tools for MikroCADDevice.CurrentDevice; with no current
         /// device it returns at once and the standard layout stays fully disabled.
         /// </summary>
         private void SetPreviewLayout()
         {
             MikroCADDevice dev = MikroCADDevice.CurrentDevice;
             if (dev == null)
                 return;

             barButtonItemCross.Enabled = true;
             barButtonItemStripe1.Enabled = true;
             barButtonItemStripes.Enabled = true;
             barButtonItemPatBright.Enabled = true;

             barButtonItemScanStart.Enabled = true;
             barButtonItemLoadOverlay.Enabled = true;
             barButtonItemSaveOverlay.Enabled = true;

             barEditItemSelectedAcqMode.Enabled = true;
             barButtonItemAdjustAcqMode.Enabled = true;
             barButtonItemHelpCalibration.Enabled = true;
             barButtonItemOverflowIndicator.Enabled = true;

             barButtonItemSerialScanStart.Enabled = true;

             barStaticItemCoordinates.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
             barStaticItemBrightness.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
             barStaticItemContrast.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
             barStaticItemZValue.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

             barCheckItem2d.Enabled = false;
             barCheckItem3d.Enabled = false;

             heigtmapViewer.Visible = false;
             layoutControl.Visible = true;
             layoutControlZoom.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
             layoutControlIntensity.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
             splitterItemZoomProfile.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
             splitterItemMainRight.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

             groupControl2dView.Text = MikroCAD.Messages.CameraView;

             cameraImageCtrl.ShowCrossHair = true;
             cameraImageCtrl.ShowAxes = true;
             // Unlike the calibration layout, preview turns the overlay display on.
             cameraImageCtrl.ShowOverlay = true;
             cameraImageCtrl.AxesColor = Color.Yellow;
             barEditItemBrightness.Enabled = true;

             cameraImageCtrl.RenderHighlights = barButtonItemOverflowIndicator.Down;

             // LED and simple calibration buttons depend on device capabilities, not on the state.
             barCheckItemLight.Enabled = dev.LEDStatusAvaible;
             barButtonItemStartCalibration.Enabled = dev.IsSimpleCalibration;

             // Clearing the overlay and changing its ratio are offered only while cameraImageCtrl
             // holds an overlay image.
             barButtonItemClearOverlay.Enabled = cameraImageCtrl.Overlayimage != null;
             barEditItemRatio.Enabled = cameraImageCtrl.Overlayimage != null;

             // IdleTimer is restarted only here, so idle handling runs only while the preview
             // layout is active.
             IdleTimer.Start();
         }

        /// <summary>
        /// Result view in 2D: enables save, discard and the 2D/3D toggles, switches the camera
        /// control to a plain scan display with white axes, and marks 2D as checked.
        /// </summary>
        private void SetResult2dLayout()
        {
            barButtonItemSaveResult.Enabled = true;
            // Measuring is offered only when MainForm.AppMainForm reports IsMMapActive at the
            // moment the layout is set.
            barButtonItemMeasure.Enabled = MainForm.AppMainForm.IsMMapActive;
            btnDiscardResult.Enabled = true;
            barCheckItem2d.Enabled = true;
            barCheckItem3d.Enabled = true;

            barStaticItemBrightness.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barStaticItemContrast.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barStaticItemCoordinates.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barStaticItemZValue.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            groupControl2dView.Text = MikroCAD.Messages.ScanResult;
            // Highlights, crosshair and overlay are turned off because the control now shows the
            // scan's preview image, not the camera stream.
            cameraImageCtrl.RenderHighlights = false;
            cameraImageCtrl.ShowCrossHair = false;
            cameraImageCtrl.ShowOverlay = false;
            cameraImageCtrl.ShowAxes = true;
            cameraImageCtrl.AxesColor = Color.White;

            heigtmapViewer.Visible = false;
            layoutControl.Visible = true;
            barCheckItem3d.Checked = false;
            barCheckItem2d.Checked = true;           
        }

        /// <summary>
        /// Same display as SetResult2dLayout, but only the cancel action is enabled, so the partial
        /// result can be viewed while the scan continues but not saved, discarded or switched to
        /// 3D.
        /// </summary>
        private void SetSequentialScanStepLayout()
        {            
            barButtonItemSerialScanCancel.Enabled = true;

            barStaticItemBrightness.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barStaticItemContrast.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barStaticItemCoordinates.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barStaticItemZValue.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            groupControl2dView.Text = MikroCAD.Messages.ScanResult;
            cameraImageCtrl.RenderHighlights = false;
            cameraImageCtrl.ShowCrossHair = false;
            cameraImageCtrl.ShowOverlay = false;
            cameraImageCtrl.ShowAxes = true;
            cameraImageCtrl.AxesColor = Color.White;

            heigtmapViewer.Visible = false;
            layoutControl.Visible = true;
            barCheckItem3d.Checked = false;
            barCheckItem2d.Checked = true;
        }

        /// <summary>
        /// Result view in 3D: same actions as the 2D result, but every status caption is hidden and
        /// the heightmap viewer replaces the 2D layout.
        /// </summary>
        private void SetResult3dLayout()
        {
            barButtonItemSaveResult.Enabled = true;
            barButtonItemMeasure.Enabled = MainForm.AppMainForm.IsMMapActive;
            btnDiscardResult.Enabled = true;
            barCheckItem2d.Enabled = true;
            barCheckItem3d.Enabled = true;

            barStaticItemBrightness.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barStaticItemContrast.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barStaticItemCoordinates.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barStaticItemZValue.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            heigtmapViewer.Visible = true;
            layoutControl.Visible = false;
            // Checks are swapped so the 2D/3D toggles reflect the view that is actually visible.
            barCheckItem3d.Checked = true;
            barCheckItem2d.Checked = false;
        }        
    }
}
