/*
 * Runs the scanner acquisition workspace: a ribbon user control whose button handlers pass
 * commands and settings to the shared MikroCADDevice.CurrentDevice. A mouse timer turns the cursor
 * position over the camera image into millimetre coordinates, a grey or scan value and a contrast
 * figure for the status bar. The constructor subscribes to the device's static transition,
 * configuration and sequential-scan events, restores stored view settings, applies the initial GUI
 * state and starts the ScannerConnector; Dispose writes settings back and detaches what the
 * constructor attached. File handlers save the last scan, or convert a loaded SUR or OMC
 * heightmap, picking the writer from the dialog's one-based filter index. Overlay handlers load,
 * save and clear a 32-bit ARGB image drawn over the camera view.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Common;
using System.Reflection;
using System.Management;
using DevExpress.XtraBars;
using DevExpress.Utils;

namespace MikroCAD
{
    public partial class AcquisitionCtrl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Makes the settings ribbon group visible; no method in this class sets it back to hidden,
        /// so the change lasts for the life of the control.
        /// </summary>
        internal void ShowHiddenSettings()
        {
            ribbonPageGroupSettings.Visible = true;
        }

        /// <summary>
        /// Initialised when the control is built, so it holds a valid time before any input has
        /// been recorded.
        /// </summary>
        DateTime LastInputEvent = DateTime.Now;

        /// <summary>
        /// Millimetres per camera pixel, used only to turn the pointer position into the status-bar
        /// coordinates; X grows to the right from the left image edge.
        /// </summary>
        double ScaleX;
        double ScaleY;
        double ScaleZ;

        bool IsInSleepMode = false;

        /// <summary>
        /// Selects what the mouse readout shows: in live preview or after a calibration step, the
        /// raw pixel value and the image contrast; in any other state, the value from the last
        /// scan.
        /// </summary>
        GUIState CurrentState;

        /// <summary>
        /// Refreshes the status bar, the profile line view and the zoom view from the pixel under
        /// the pointer on each timer tick; it returns at once while the camera control holds no
        /// image.
        /// </summary>
        void OnTimedEventMousePos_Tick(object sender, EventArgs e)
        {
            // Pointer position in image pixel coordinates, which can be negative or past the far
            // edge when the pointer is outside the picture.
            System.Drawing.Point Point = cameraImageCtrl.imagePoint();
            
            Bitmap BMP = cameraImageCtrl.OriginalImage;
            if (BMP == null)
                return;

            String PosTxt;
            String ZValueTxt;
            // Stays "-" in every state except live preview and a finished calibration step.
            String ContrastTxt = "-";

            if (CurrentState == GUIState.Sensor_Connected_Preview
                || CurrentState == GUIState.CalibrationStepDone)
            {
                // Contrast is computed over the whole bitmap on every tick, not just the pixel
                // under the pointer, and formatted with one decimal.
                ContrastTxt = Messages.Contrast + ": " + String.Format("{0:0.0}", VideoUtility.Contrast(BMP));
            }

            // The valid range comes from the current device's camera size, not from the bitmap: X
            // must be within 0..CamSizeX-1 and Y within 0..CamSizeY-1, and a hidden control counts
            // as out of range.
            if (Visible == false
                || Point.X < 0
                || Point.Y < 0
                || Point.X >= MikroCADDevice.CurrentDevice.CamSizeX
                || Point.Y >= MikroCADDevice.CurrentDevice.CamSizeY)
            {
                // Out of range falls back to the image centre so the zoom and profile views still
                // show a region; a 1280 x 1024 camera gives (640, 512).
                Point = new System.Drawing.Point(MikroCADDevice.CurrentDevice.CamSizeX / 2, MikroCADDevice.CurrentDevice.CamSizeY / 2);
                PosTxt = "-/-";
                ZValueTxt = "-";
                lineViewCtrl.SetValue(null, 0, 0);
            }
            else
            {
                // Formatted with two decimals; with ScaleX 0.01 and pixel X 320 the text reads "X:
                // 3.20mm".
                PosTxt = "X: " + String.Format("{0:0.00}", ScaleX * Point.X) + "mm ";
                // Y is measured from the bottom edge because image rows grow downward: height 480,
                // row 80 and ScaleY 0.01 give (480 - 80) x 0.01 = 4.00 mm.
                PosTxt += "Y: " + String.Format("{0:0.00}", ScaleY * (BMP.Height - Point.Y)) + "mm ";
                if (CurrentState == GUIState.Sensor_Connected_Preview
                    || CurrentState == GUIState.CalibrationStepDone)
                {
                    // Only the red channel of the pixel is shown as the value, as an integer
                    // 0..255.
                    ZValueTxt = "Value: " + BMP.GetPixel(Point.X, Point.Y).R.ToString();
                }
                else
                {
                    // Outside preview, the text comes from the last scan's own formatting of the
                    // value at that pixel.
                    ZValueTxt = MikroCADDevice.CurrentDevice.LastScan.Value(Point.X, Point.Y); 
                }
            }
                        // The profile and zoom views get the bitmap on every tick, with the real
                        // pointer position or the centre fallback.
                        lineViewCtrl.SetValue(BMP, Point.Y, Point.X);
            zoomViewCtrl.SetImage(BMP, Point);


            // The three captions are set together after all texts are decided, so the status bar
            // never mixes values from two ticks.
            barStaticItemCoordinates.Caption = PosTxt;
            barStaticItemZValue.Caption = ZValueTxt;
            barStaticItemContrast.Caption = ContrastTxt;
         }

        /// <summary>
        /// One sequential-scan dialog is created with the control and kept in this field.
        /// </summary>
        SequentialScanDialog SequentialScanDlg = new SequentialScanDialog();

        /// <summary>
        /// Frames may arrive on a thread other than the UI thread; BeginInvoke queues the
        /// assignment onto the control's own thread and returns without waiting, so the sender is
        /// not blocked and the image control is only touched from the thread that owns it.
        /// </summary>
        void Listener(Bitmap bmp)
        {
            BeginInvoke
                ( 
                    (Action)
                    delegate()
                    { 
                        cameraImageCtrl.OriginalImage = bmp;
                    } 
                );
        }

        /// <summary>
        /// Event wiring comes first, the initial GUI state after it, and the scanner connector is
        /// started last, so handlers are in place before the connector runs.
        /// </summary>
        public AcquisitionCtrl()
        {
            InitializeComponent();
            // These device events are static, so the subscriptions keep this control reachable
            // until Dispose removes them.
            MikroCADDevice.TransitionCompletedEvent +=MikroCADDevice_TransitionCompletedEvent;
            MikroCADDevice.TransitionBeginEvent += MikroCADDevice_TransitionBegin;
            MikroCADDevice.ConfigChangedEvent += MikroCADDevice_ConfigChangedEvent;
            MikroCADDevice.SequentialScanEvent += MikroCADDevice_SequentialScanEvent;

            barEditItemRatio.Edit.EditValueChanging += ratioEdit_EditValueChanging;
            barEditItemBrightness.Edit.EditValueChanging += brightnessEdit_EditValueChanging;

            // Creating and discarding a Graphics object forces the window handle to exist, which
            // BeginInvoke in Listener needs before it can queue work.
            CreateGraphics().Dispose();
            // The slider shows the inverse of the overlay ratio in percent: a ratio of 0.25 gives
            // 100 - 25 = 75, and ratioEdit_EditValueChanging maps 75 back to 1 - 0.75 = 0.25.
            barEditItemRatio.EditValue = 100 - (int)(100 * cameraImageCtrl.OverlayRatio);
            barStaticItemVersion.Caption = "MikroCAD " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            cameraImageCtrl.ZoomChanged += new EventHandler<ImageCtrl.ZoomEventArgs>(zoomViewCtrl.cameraImageCtrl_ZoomChanged);
            var tooltipController = ToolTipController.DefaultController;
            tooltipController.HyperlinkClick += new HyperlinkClickEventHandler(defaultTooltipController_HyperlinkClick);
            var serial = ApplicationSettings.Instance.ScannerSerial;
            // Shows the stored serial unless it equals the device's InvalidSerial marker, in which
            // case the no-scanner message is shown instead.
            barStaticItemSerial.Caption = serial != MikroCADDevice.InvalidSerial ? "Scanner: " + serial.ToString() : Messages.NoScannerSelected;
            // The blown-highlight toggle and the camera control's highlight rendering start from
            // the same stored flag; Dispose saves the toggle's state back.
            barButtonItemOverflowIndicator.Down = ApplicationSettings.Instance.Cameras_LiveView_ShowBlownHighlight;
            cameraImageCtrl.RenderHighlights = ApplicationSettings.Instance.Cameras_LiveView_ShowBlownHighlight;
            
            // In the designer the constructor stops here, so no log panel, GUI state or scanner
            // connection is created while a form is being edited.
            if (CommonTools.isInDesignMode)
                return;

            var logctrl = new Logcontrol();
            logctrl.Dock = DockStyle.Fill;
            dockPanelLog.ControlContainer.Controls.Add(logctrl);

            // The initial GUI state is applied before the scanner connector is started.
            setGUIState(GUIState.Initial);
            ScannerConnector.Instance.Start();
            // Attached last; Dispose removes it from the same control.
            AddMouseMoveHandler(this);
        }


        /// <summary>
        /// Saving the overflow toggle and detaching every handler run whatever the value of
        /// disposing; only disposing the designer container depends on it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ApplicationSettings.Instance.Cameras_LiveView_ShowBlownHighlight = barButtonItemOverflowIndicator.Down;
            ApplicationSettings.Write();
            RemoveMouseMoveHandler(this);
            var tooltipController = ToolTipController.DefaultController;
            // A new delegate built from the same target and method compares equal to the one
            // added, so this removes the handler attached in the constructor.
            tooltipController.HyperlinkClick -= new HyperlinkClickEventHandler(defaultTooltipController_HyperlinkClick);
            cameraImageCtrl.ZoomChanged -= new EventHandler<ImageCtrl.ZoomEventArgs>(zoomViewCtrl.cameraImageCtrl_ZoomChanged);
            barEditItemRatio.Edit.EditValueChanging -= ratioEdit_EditValueChanging;
            barEditItemBrightness.Edit.EditValueChanging -= brightnessEdit_EditValueChanging;
            MikroCADDevice.TransitionCompletedEvent -= MikroCADDevice_TransitionCompletedEvent;
            MikroCADDevice.TransitionBeginEvent -= MikroCADDevice_TransitionBegin;
            MikroCADDevice.ConfigChangedEvent -= MikroCADDevice_ConfigChangedEvent;
            MikroCADDevice.SequentialScanEvent -= MikroCADDevice_SequentialScanEvent;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The line and zoom views are repainted so they redraw at the new size.
        /// </summary>
        private void AcquisitionCtrl_Resize(object sender, EventArgs e)
        {
            lineViewCtrl.Invalidate();
            zoomViewCtrl.Invalidate();       
        }

        /// <summary>
        /// Fills the acquisition-mode combo from the device and selects the saved mode; entries are
        /// appended to whatever the combo already holds.
        /// </summary>
        void populateAcqModeComboBox()
        {
            var device = MikroCADDevice.CurrentDevice;

            var acqModes = device.AcqModes;

            // A null mode list means no scanner: a placeholder entry is added and selected, and
            // the device's mode is not changed.
            if (acqModes == null)
            {
                // No scanner connected
                repositoryItemComboBoxAcqModes.Items.Add(Messages.NoAcqMode);
                barEditItemSelectedAcqMode.EditValue = Messages.NoAcqMode;
            }
            else
            {
                for (int amIx = 0; amIx < acqModes.Count(); amIx++)
                    repositoryItemComboBoxAcqModes.Items.Add(acqModes[amIx]);

                String currentAcqmode = ApplicationSettings.Instance.CurrentAcquisitionMode;
                try
                {
                    // Matching upper-cases both sides, so a saved "fine" matches an entry "FINE";
                    // a null saved mode or a non-string entry throws here and ends in the catch
                    // below.
                    bool amFound = false;
                    for (int amIx = 0; amIx < repositoryItemComboBoxAcqModes.Items.Count; amIx++)
                        if (((string)repositoryItemComboBoxAcqModes.Items[amIx]).ToUpper() == currentAcqmode.ToUpper())
                        {
                            amFound = true;
                            break;
                        }

                    if (amFound)
                    {
                        // The saved spelling, not the combo entry's, is written to both the device
                        // and the editor.
                        barEditItemSelectedAcqMode.EditValue = device.AcqisitionMode = currentAcqmode;
                    }
                    else
                        if (repositoryItemComboBoxAcqModes.Items.Count > 0)
                        {
                            // Take the first in the list as default mode in this case.
                            currentAcqmode = (String)repositoryItemComboBoxAcqModes.Items[0];
                            // When the saved mode is not in the list, the first entry becomes the
                            // mode of the editor, the settings and the device in one chained
                            // assignment, and settings are saved at once; with an empty list
                            // nothing is selected.
                            barEditItemSelectedAcqMode.EditValue = ApplicationSettings.Instance.CurrentAcquisitionMode = device.AcqisitionMode = currentAcqmode;
                            ApplicationSettings.Write();
                        }
                }
                catch (Exception t)
                {
                    // The error is reported inside a Report.Quiet scope, and the combo stays
                    // filled even if no mode got selected.
                    using (new Report.Quiet())
                        Report.Error("Got exception while setting def acquisition in combo box: " + t.Message);
                }
            }
        }



        /// <summary>
        /// The connector is stopped and the device disconnected before the selection dialog opens;
        /// the finally restarts the connector on every exit, including cancel and exceptions.
        /// </summary>
        private void barButtonItemScannerList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ScannerConnector.Instance.Stop();
                MikroCADDevice.CurrentDevice.Disconnect();

                SelectScannerDlg dlg = new SelectScannerDlg();
                dlg.ShowDialog(this);
                if (dlg.DialogResult != DialogResult.OK)
                    return;

                // Only a different serial is saved to the settings and sent to the device as
                // SerialUInt; picking the current one leaves the configuration as it was.
                if (dlg.SelectedSerial != MikroCADDevice.CurrentDevice.Serial)
                {
                    ApplicationSettings.Instance.ScannerSerial = dlg.SelectedSerial;
                    ApplicationSettings.Write();
                    MikroCADDevice.CurrentDevice.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.SerialUInt, dlg.SelectedSerial));
                }
            }
            finally
            {
                ScannerConnector.Instance.Start();
            }
        }

        private void barButtonItemScanStart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MikroCADDevice.CurrentDevice.StartAcquisition();
        }

        /// <summary>
        /// Saves the last scan in the format chosen by the dialog's one-based FilterIndex: 2 OMC, 3
        /// OBJ, 4 binary STL, 5 ASCII STL, and 1 or any other value SUR with texture.
        /// </summary>
        private void barButtonItemSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = Messages.FileDialogFilter_SURF_OMC_OBJ_STL;
            fileDialog.FilterIndex = 1;
            if (fileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                return;

            try
            {
                using (new GHourGlass())
                {
                    if (fileDialog.FilterIndex == 2)
                        MikroCADDevice.CurrentDevice.LastScan.SaveHeigtmapWithTextureOMC(fileDialog.FileName);
                    else if (fileDialog.FilterIndex == 3)
                        MikroCADDevice.CurrentDevice.LastScan.SaveHeigtmapWithTextureOBJ(fileDialog.FileName);
                    else if (fileDialog.FilterIndex == 4)
                        MikroCADDevice.CurrentDevice.LastScan.SaveHeigtmapSTLBinary(fileDialog.FileName);
                    else if (fileDialog.FilterIndex == 5)
                        MikroCADDevice.CurrentDevice.LastScan.SaveHeigtmapSTLAscii(fileDialog.FileName);
                    else
                        MikroCADDevice.CurrentDevice.LastScan.SaveHeigtmapWithTextureSur(fileDialog.FileName);
                }
                // Preview restarts only after the save succeeded; if it throws, StartPreview is
                // skipped and the error message is shown.
                MikroCADDevice.CurrentDevice.StartPreview();
            }
            catch (System.Exception exp)
            {
                XtraMessageBox.Show(String.Format(Errors.FileFailedToSave, exp.Message), "MikroCAD");
            }
        }

        private void barButtonItemImportOMC_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // No file dialog opens unless MainForm reports IsMMapActive; the imported heightmap is
            // sent straight on and not kept in this control.
            if (!MainForm.AppMainForm.IsMMapActive)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, Messages.NoMountainsMap, "MikroCAD");
                return;
            }

            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = Messages.FileDialogFilter_OMC;
            fileDialog.FilterIndex = 1;
            if (fileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                return;

            try
            {
                var hm = new Heightmap();
                hm.ImportOMC(fileDialog.FileName);
                MainForm.AppMainForm.SendDataToMMap(hm);
            }
            catch (System.Exception exp)
            {
                XtraMessageBox.Show(String.Format(Errors.FileFailedToLoad, exp.Message), "MikroCAD");
            }
        }

        /// <summary>
        /// Converts a file by loading and then saving it; a load failure shows a message and
        /// returns before the save dialog opens.
        /// </summary>
        private void barButtonItemConvertFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            fileDialog.Filter = Messages.FileDialogFilter_SUR_OMC;
            fileDialog.FilterIndex = 1;
            if (fileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                return;


            Heightmap Map;

            try
            {
                Map = new Heightmap();
                // Filter 1 reads the file as SUR, any other filter as OMC.
                if (fileDialog.FilterIndex == 1)
                    Map.ImportSUR(fileDialog.FileName);
                else
                    Map.ImportOMC(fileDialog.FileName);
            }
            catch (System.Exception exp)
            {
                XtraMessageBox.Show(String.Format(Errors.FileFailedToLoad, exp.Message), "MikroCAD");
                return;
            }



            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = Messages.FileDialogFilter_SURF_OMC_OBJ_STL;
            // The save dialog preselects the other format: a SUR input gets index 2 (OMC), an OMC
            // input index 1 (SUR).
            saveFileDialog.FilterIndex = fileDialog.FilterIndex == 1 ? 2 : 1;
            if (saveFileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                return;

            try
            {
                using (new GHourGlass())
                {
                    // Same index-to-writer mapping as barButtonItemSave_ItemClick, so the two must
                    // change together if the filter list changes.
                    if (saveFileDialog.FilterIndex == 2)
                        Map.SaveHeigtmapWithTextureOMC(saveFileDialog.FileName);
                    else if (saveFileDialog.FilterIndex == 3)
                        Map.SaveHeigtmapWithTextureOBJ(saveFileDialog.FileName);
                    else if (saveFileDialog.FilterIndex == 4)
                        Map.SaveHeigtmapSTLBinary(saveFileDialog.FileName);
                    else if (saveFileDialog.FilterIndex == 5)
                        Map.SaveHeigtmapSTLAscii(saveFileDialog.FileName);
                    else
                        Map.SaveHeigtmapWithTextureSur(saveFileDialog.FileName);
                }
            }
            catch (System.Exception exp)
            {
                XtraMessageBox.Show(String.Format(Errors.FileFailedToSave, exp.Message), "MikroCAD");
            }
        }

        /// <summary>
        /// Hands the last scan to MainForm, then returns the device to live preview.
        /// </summary>
        private void btnMeasure_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MainForm.AppMainForm.SendDataToMMap(MikroCADDevice.CurrentDevice.LastScan);
            MikroCADDevice.CurrentDevice.StartPreview();
        }

        /// <summary>
        /// The result is dropped by returning to preview without sending or saving it.
        /// </summary>
        private void btnDismissResult_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MikroCADDevice.CurrentDevice.StartPreview(); 
        }
  
        /// <summary>
        /// Bounds are inclusive and read from the device on every change: with a range of 10..200,
        /// 5 and 201 are cancelled, which keeps the slider at its old value, while 10 and 200 are
        /// sent as BrightnessInt.
        /// </summary>
        private void brightnessEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            int NewValue = Convert.ToInt32(e.NewValue);
            if (NewValue < MikroCADDevice.CurrentDevice.CurrentPossibleMinBrightness)
            {
                e.Cancel = true;
                return;
            }
            if (NewValue > MikroCADDevice.CurrentDevice.CurrentPossibleMaxBrightness)
            {
                e.Cancel = true;
                return;
            } 
            MikroCADDevice.CurrentDevice.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.BrightnessInt, NewValue));
        }
      
        /// <summary>
        /// Maps the slider inversely onto the overlay ratio: 0 gives 1.0, 40 gives 0.6 and 100
        /// gives 0.0.
        /// </summary>
        private void ratioEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            int NewValue = Convert.ToInt32(e.NewValue);  
            this.cameraImageCtrl.OverlayRatio = 1.0f - 0.01f * NewValue;
        }

        /// <summary>
        /// Loads a PNG as the camera overlay and enables the clear button and ratio slider once it
        /// is set.
        /// </summary>
        private void barButtonItemLoadOverlay_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = Messages.FileDialogFilter_PNG;
            fileDialog.FilterIndex = 1;
            if (fileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                return;

            try
            {
                Bitmap image = new Bitmap(fileDialog.FileName);

                // Any image that is not 32-bit ARGB is redrawn into a new ARGB bitmap of the same
                // size and the original is disposed, so the overlay always carries an alpha
                // channel.
                if (image.PixelFormat != PixelFormat.Format32bppArgb)
                {
                    Bitmap newImage = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
                    using (Graphics gr = Graphics.FromImage(newImage))
                    {
                        gr.DrawImage(image, new Rectangle(0, 0, newImage.Width,  newImage.Height));
                    }
                    image.Dispose();
                    image = newImage;
                }

                // The clear button and ratio slider are enabled only after the image has been
                // assigned, so a failed load leaves them unchanged.
                cameraImageCtrl.Overlayimage = image;
                barButtonItemClearOverlay.Enabled = true;
                barEditItemRatio.Enabled = true;
            }
            catch (Exception e1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(String.Format(Errors.FileFailedToLoad, e1.Message));
            }
        }

        /// <summary>
        /// Saves the current camera image, not the overlay, as PNG, with a default name built from
        /// the scanner serial such as "Overlay_1234.png"; a missing image ends in the error
        /// message.
        /// </summary>
        private void barButtonItemSaveOverlay_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = Messages.FileDialogFilter_PNG;
            fileDialog.FileName = "Overlay_" + MikroCADDevice.CurrentDevice.Serial.ToString() + ".png";
            fileDialog.FilterIndex = 1;
            if (fileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                return;

            try
            {
                cameraImageCtrl.OriginalImage.Save(fileDialog.FileName, ImageFormat.Png);
            }
            catch (Exception e1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(String.Format(Messages.CannotSaveFile, e1.Message));
            }
        }

        /// <summary>
        /// Removing the overlay also disables the clear button and ratio slider, reversing what
        /// loading an overlay enabled.
        /// </summary>
        private void barButtonItemClearOverlay_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            cameraImageCtrl.Overlayimage = null;
            barButtonItemClearOverlay.Enabled = false;
            barEditItemRatio.Enabled = false;
        }

        private void barButtonItemOpenLog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Process.Start with a file path opens the log in the program associated with its
            // extension.
            Process.Start(ApplicationTracker.LogFileName);
        }

        private void barButtonItemDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            XtraMessageBox.Show("Sorry, currently no documentation.");
        }

        /// <summary>
        /// Collects support information into the chosen ZIP file; any exception is shown as a
        /// cannot-save message.
        /// </summary>
        private void barButtonItemSupportInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = Messages.FileDialogFilter_ZIP;
            if (fileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            try
            {
                SupportInfo.Collect(fileDialog.FileName); 
            }
            catch (Exception e1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(String.Format(Messages.CannotSaveFile, e1.Message));
            }
        }

        private void barButtonItemAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AboutDlg dlg = new AboutDlg();
            dlg.ShowDialog();
        }

        /// <summary>
        /// The pattern handlers send the device's PatternType values (MeasRange, Half, StripesIncr,
        /// Bright) as PatternInt.
        /// </summary>
        private void btnCross_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MikroCADDevice.CurrentDevice.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.PatternInt, (int)MikroCADDevice.PatternType.MeasRange));
        }

        private void btnHalf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MikroCADDevice.CurrentDevice.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.PatternInt, (int)MikroCADDevice.PatternType.Half));
        }

        private void btnStripes_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MikroCADDevice.CurrentDevice.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.PatternInt, (int)MikroCADDevice.PatternType.StripesIncr));
        }

        private void barButtonItemPatBright_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MikroCADDevice.CurrentDevice.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.PatternInt, (int)MikroCADDevice.PatternType.Bright));
        }

        /// <summary>
        /// Designer container; Dispose releases it only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl;
        private DevExpress.Utils.ImageCollection imageCollection_16x16;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpScan;
        private DevExpress.Utils.ImageCollection imageCollection_48x48;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpHelp;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDoc;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAbout;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupHelp;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupInfo;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSupportInfo;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupControl;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupScan;
        private DevExpress.XtraBars.BarButtonItem barButtonItemScanStart;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar statusbar;
        private DevExpress.XtraBars.BarStaticItem barStaticItemScannerStatus;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemOpenLog;
        private DevExpress.XtraBars.BarButtonItem btnScannerSelect;
        private System.Windows.Forms.Timer IdleTimer;
        private DevExpress.XtraBars.BarButtonItem barButtonItemInfo;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCross;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageAdvanced;
        private DevExpress.XtraBars.BarEditItem barEditItemBrightness;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarBrightness;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLoadOverlay;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSaveOverlay;
        private DevExpress.XtraBars.BarButtonItem barButtonItemClearOverlay;
        /// <summary>
        /// Shows 100 minus the overlay ratio in percent; enabled when an overlay is loaded and
        /// disabled when it is cleared.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem barEditItemRatio;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarRatio;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupOverlay;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupPatterns;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStripe1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStripes;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupLive;
        private System.Windows.Forms.Timer MouseTickTimer;
        private DevExpress.XtraEditors.GroupControl groupControlZoom;
        private DevExpress.XtraEditors.GroupControl groupControlIntensity;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlIntensity;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlZoom;
        private LineViewCtrl lineViewCtrl;
        private ZoomViewCtrl zoomViewCtrl;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMeasure;
        private DevExpress.XtraBars.BarButtonItem btnDiscardResult;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupResult;
        private DevExpress.XtraBars.BarButtonItem btnEditSettings;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSettings;
        private DevExpress.XtraBars.BarStaticItem barStaticItemSerial;
        private DevExpress.XtraBars.BarStaticItem barStaticItemVersion;
        private DevExpress.XtraBars.BarStaticItem barStaticItemCoordinates;
        private HeigtmapViewer heigtmapViewer;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupView;
        private DevExpress.XtraEditors.GroupControl groupControl2dView;
        /// <summary>
        /// Supplies the image, pointer position, overlay and zoom used throughout this control;
        /// Listener writes new frames into it on the UI thread.
        /// </summary>
        private CameraImageCtrl cameraImageCtrl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMain;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSaveResult;
        private DevExpress.XtraBars.BarStaticItem barStaticItemZValue;
        private DevExpress.XtraBars.BarCheckItem barCheckItemLight;
        private DevExpress.XtraBars.BarCheckItem barCheckItem2d;
        private DevExpress.XtraBars.BarCheckItem barCheckItem3d;
        private DevExpress.XtraBars.BarStaticItem barStaticItemContrast;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupCalibration;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCaliCancel;
        private DevExpress.XtraLayout.SplitterItem splitterItemMainRight;
        private DevExpress.XtraLayout.SplitterItem splitterItemZoomProfile;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpCalibration;
        private DevExpress.XtraBars.BarStaticItem barStaticItemCalibrationMode;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAdjustAcqMode;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupAcqMode;
        private DevExpress.XtraBars.BarEditItem barEditItemSelectedAcqMode;
        /// <summary>
        /// Item list filled by populateAcqModeComboBox; its entries are read back as strings when
        /// the saved mode is matched.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxAcqModes;
        private DevExpress.XtraBars.BarButtonItem barButtonItemGroove;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPlane;
        private DevExpress.XtraBars.BarButtonItem barButtonItemGrid;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSecondGroove;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSaveCalibration;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAdjustCalibration;
        private DevExpress.XtraLayout.LayoutControl layoutControlCalibration;
        private DevExpress.XtraEditors.GroupControl groupControlGrid;
        private DevExpress.XtraEditors.PictureEdit pictureEditAddGroove;
        private DevExpress.XtraEditors.GroupControl groupControlAddGroove;
        private DevExpress.XtraEditors.PictureEdit pictureEditGroove;
        private DevExpress.XtraEditors.GroupControl groupControlCalPlane;
        private DevExpress.XtraEditors.PictureEdit pictureEditGrid;
        private DevExpress.XtraEditors.GroupControl groupControlGroove;
        private DevExpress.XtraEditors.PictureEdit pictureEditPlane;
        private DevExpress.XtraLayout.LayoutControlGroup CalibrationRoot;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlGroove;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlAddGroove;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCalibration;
        private DevExpress.XtraLayout.SplitterItem splitterItemMainCalibration;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStartCalibration;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPatBright;
        private DevExpress.XtraBars.BarStaticItem barStaticItemBrightness;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImportOMC;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupImport;
        /// <summary>
        /// Its Down state mirrors the blown-highlight setting, read in the constructor and written
        /// back in Dispose.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonItemOverflowIndicator;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelLog;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.BarButtonItem barButtonItemConvertFile;
        private DevExpress.XtraBars.Docking.AutoHideContainer hideContainerLeft;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSerialScanCancel;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSerialScanStart;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSerialScan;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHDR;
        private DevExpress.XtraBars.BarSubItem barSubItemHDR;
        private DevExpress.XtraBars.BarCheckItem barCheckItemNoHDR;
        private DevExpress.XtraBars.BarCheckItem barCheckItemHDR;
        private DevExpress.XtraBars.BarCheckItem barCheckItemSuperHDR;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlCalPlane;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlGrid;
    }
}
