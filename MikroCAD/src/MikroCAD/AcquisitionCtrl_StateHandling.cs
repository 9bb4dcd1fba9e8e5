/*
 * Turns MikroCAD device events into GUI states and status bar updates for the acquisition control.
 * Transition-begin events map device events to GUI states, and transition-completed events map the
 * state the device reached; both pass the sending device to setGUIState. Each sequential scan step
 * sets its own GUI state, then saves that step's heightmap to a .sur file on a background task.
 * Configuration changes save the brightness and refresh the brightness, light and serial bar items
 * through BeginInvoke, so the controls are updated on the UI thread.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace MikroCAD
{
    public partial class AcquisitionCtrl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// These are the states passed to setGUIState. The handlers in this file never choose
        /// Initial, View_Result_2d or View_Result_3d.
        /// </summary>
        public enum GUIState
        {
            // general states
            Initial,
            Sensor_Error,
            Sensor_Disconnected,
            Sensor_Start_Connecting,
            Sensor_Connected,
            Sensor_Connected_Preview,
            Sensor_Connected_Acquiring,
            Acquisition_Done,
            View_Result_2d,
            View_Result_3d,

            // sequential scan
            SequentialScan_Start,
            SequentialScan_Step_Done,

            // calibration states
            InitializeCalibration,
            CalibrationStepDone,
            StartCalibrationPlane,
            StartCalibrationGrid,
            StartCalibrationGroove,
            StartCalibrationAddGroove,
        }

        /// <summary>
        /// Events not matched below change nothing. The sender is cast with as, so a sender that is
        /// not a MikroCADDevice reaches setGUIState as null.
        /// </summary>
        private void MikroCADDevice_TransitionBegin(object sender, MikroCADDevice.TransitionEventArgs e)
        {
            if (e.EventId == MikroCADDevice.Events.Connect)
            {
                setGUIState(GUIState.Sensor_Start_Connecting, sender as MikroCADDevice, null);
            }

            else if (e.EventId == MikroCADDevice.Events.StartAcquisition)
            {
                setGUIState(GUIState.Sensor_Connected_Acquiring, sender as MikroCADDevice, null);
            }

            else if (e.EventId == MikroCADDevice.Events.InitializeCalibration)
            {
                setGUIState(GUIState.InitializeCalibration, sender as MikroCADDevice, null);
            }
            else if (e.EventId == MikroCADDevice.Events.DoPlaneCalibration)
            {
                setGUIState(GUIState.StartCalibrationPlane, sender as MikroCADDevice, null);
            }
            else if (e.EventId == MikroCADDevice.Events.DoGridCalibration)
            {
                setGUIState(GUIState.StartCalibrationGrid, sender as MikroCADDevice, null);
            }
            else if (e.EventId == MikroCADDevice.Events.DoGrooveCalibration)
            {
                setGUIState(GUIState.StartCalibrationGroove, sender as MikroCADDevice, null);
            }
            else if (e.EventId == MikroCADDevice.Events.DoAddGrooveCalibration)
            {
                setGUIState(GUIState.StartCalibrationAddGroove, sender as MikroCADDevice, null);
            }
            else if (e.EventId == MikroCADDevice.Events.StartSerialScan)
            {
                setGUIState(GUIState.SequentialScan_Start, sender as MikroCADDevice, null);
            }
        }

        /// <summary>
        /// Reaching the Acquisition state maps to Acquisition_Done, and CalibrationReady maps to
        /// CalibrationStepDone. Any other state leaves the GUI as it is.
        /// </summary>
        private void MikroCADDevice_TransitionCompletedEvent(object sender, MikroCADDevice.TransitionCompletedEventArgs e)
        {
            if (e.NewStateId == MikroCADDevice.States.Connected)
            {
                setGUIState(GUIState.Sensor_Connected, sender as MikroCADDevice, null);
            }
            else if (e.NewStateId == MikroCADDevice.States.Preview)
            {
                setGUIState(GUIState.Sensor_Connected_Preview, sender as MikroCADDevice, null);
            }
            else if (e.NewStateId == MikroCADDevice.States.Acquisition)
            {
                setGUIState(GUIState.Acquisition_Done, sender as MikroCADDevice, null);
            }
            else if (e.NewStateId == MikroCADDevice.States.Disconnected)
            {
                setGUIState(GUIState.Sensor_Disconnected, sender as MikroCADDevice, null);
            }
            else if (e.NewStateId == MikroCADDevice.States.Error)
            {
                setGUIState(GUIState.Sensor_Error, sender as MikroCADDevice, null);
            }
            else if (e.NewStateId == MikroCADDevice.States.CalibrationReady)
            {
                setGUIState(GUIState.CalibrationStepDone, sender as MikroCADDevice, null);
            }
        }

        private void MikroCADDevice_SequentialScanEvent(object sender, MikroCADDevice.SerialMeasurementStep eventArgs)
        {
            // The GUI state is set before the sender check and without a device, so it changes
            // even when the sender is not a MikroCADDevice. The file is saved only when the sender
            // is one.
            setGUIState(GUIState.SequentialScan_Step_Done, null, eventArgs);

            MikroCADDevice device = sender as MikroCADDevice;
            if (device == null) return;

            var serial = device.Serial.ToString();
            // D4 pads the step number to four digits, so step 7 becomes 0007 and the files sort in
            // step order. The time of day follows the serial in the name.
            var step = eventArgs.Step.ToString("D4");

            string filename = step + "_" + serial + "_" + DateTime.Now.ToString("HH-mm-ss") + ".sur";

            // save in another thread
            Task.Factory.StartNew(() => eventArgs.Map.SaveHeigtmapWithTextureSur(SequentialScanDlg.Folder + "\\" + filename)).ContinueWith(
                (task) =>
                {
                    // Runs after the save whether it succeeded or failed. Wait rethrows a failure
                    // as an AggregateException, and the message of its inner exception is shown in
                    // the FileFailedToSave message box.
                    try
                    {
                        task.Wait();
                    }
                    catch (AggregateException aggregateEx)
                    {
                        var ex = aggregateEx.InnerException;
                        if (ex != null)
                        {
                            XtraMessageBox.Show(string.Format(Errors.FileFailedToSave, ex.Message), "MikroCAD");
                        }
                    }
                });
        }

        private void MikroCADDevice_ConfigChangedEvent(object sender, MikroCADDevice.ConfigChangeEventArgs e)
        {
            var dev = sender as MikroCADDevice;
            if (dev == null) return;

            // Only a brightness change is stored in ScannerSettings, and the settings are written
            // out at once.
            if (e.Config == MikroCADDevice.EConfig.BrightnessInt)
            {
                ScannerSettings.Instance.LastBrightness = dev.Brightness;
                ScannerSettings.Write();
            }

            if (e.Config == MikroCADDevice.EConfig.BrightnessInt || e.Config == MikroCADDevice.EConfig.HDRModeInt)
            {
                // The lambda reads the device's values when it runs on the UI thread, not when the
                // event was raised. HDRMode 2 appends " - HDR", 3 appends " - Super HDR" and any
                // other mode adds nothing. For example, brightness 40 of 100 in mode 2 ends with
                // ": 40/100 - HDR".
                Action brightnessUpdater = () =>
                {
                    barEditItemBrightness.EditValue = dev.Brightness;
                    barStaticItemBrightness.Caption = Messages.Brightness + ": " + dev.Brightness + "/" + dev.MaxBrightness;

                    if (dev.HDRMode == 2)
                    {
                        barStaticItemBrightness.Caption += " - HDR";
                    }

                    if (dev.HDRMode == 3)
                    {
                        barStaticItemBrightness.Caption += " - Super HDR";
                    }
                };

                // BeginInvoke queues the update on the control's UI thread and returns without
                // waiting, so the device callback is not held up.
                BeginInvoke(brightnessUpdater);
            }

            if (e.Config == MikroCADDevice.EConfig.LEDStatusBool)
            {
                Action ledStateUpdater = () =>
                {
                    barCheckItemLight.Checked = dev.LEDStatus;
                };

                BeginInvoke(ledStateUpdater);
            }

            if (e.Config == MikroCADDevice.EConfig.SerialUInt)
            {
                Action serialUpdater = () =>
                {
                    // An invalid serial shows the no-scanner text and also switches the status
                    // icon. A valid serial leaves the icon unchanged.
                    barStaticItemSerial.Caption = dev.Serial != MikroCADDevice.InvalidSerial ? "Scanner: " + dev.Serial.ToString() : Messages.NoScannerSelected;

                    if (dev.Serial == MikroCADDevice.InvalidSerial)
                    {
                        barStaticItemScannerStatus.ImageIndex = 16;
                    }
                };

                BeginInvoke(serialUpdater);
            }
        }
    }
}
