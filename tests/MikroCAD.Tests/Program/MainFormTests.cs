/*
 * Starts the main window against a real device session and checks which toolbar items the
 * acquisition control enables in each state it passes through. RunMainForm prepares the settings
 * and the connector's device, waits for preview, hands the device to the test body, and tears down
 * the window, the video and the log panel's static instance even when the body fails. Private
 * controls and fields are reached by reflection, so the test depends on their field names.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Xunit;
using GUIState = MikroCAD.AcquisitionCtrl.GUIState;

namespace MikroCAD.Tests.Program
{
    // The main window as the program starts it: the acquisition control follows the device's states.
    public class MainFormTests
    {
        /// <summary>
        /// Set by RunMainForm after the window is shown; Item and WaitFor read it, so they only
        /// work inside the job passed to RunMainForm.
        /// </summary>
        private AcquisitionCtrl m_Ctrl;

        /// <summary>
        /// Reads a private instance field declared on the owner's runtime type; the cast throws if
        /// the field holds another type.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private BarItem Item(string name)
        {
            return Field<BarItem>(m_Ctrl, name);
        }

        /// <summary>
        /// Pumps Windows messages between checks so queued callbacks and form events run on this
        /// thread; fails the test once 15 seconds pass without the condition holding.
        /// </summary>
        private static void WaitUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 15000, "the window did not reach the state");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // The control takes a state at once and lays it out through its message queue: wait for both.
        private void WaitFor(GUIState state)
        {
            WaitUntil(() => Field<GUIState>(m_Ctrl, "CurrentState") == state);
            bool applied = false;
            // Queued behind the work the state change posted, so by the time it runs the new
            // layout has been applied.
            m_Ctrl.BeginInvoke(new Action(() => applied = true));
            WaitUntil(() => applied);
        }

        // As a start of the program: the settings name the scanner, the connector's (new) device connects
        // to it, the video shuts down after the window. The log panel keeps its instance in a static field.
        private void RunMainForm(Action<MikroCADDevice> job)
        {
            // The first listed device's serial goes into the settings so the window connects to
            // it; an empty device list throws here.
            ApplicationSettings.Instance.ScannerSerial = MikroCADDevice.UpdateDeviceList()[0];
            ScannerConnector connector = ScannerConnector.Instance;
            var device = new MikroCADDevice();
            // Replaces the connector's private device with a fresh one, so the test holds the same
            // object the window drives.
            typeof(ScannerConnector).GetField("Device", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(connector, device);
            var form = new MainForm();
            try
            {
                form.Show();
                m_Ctrl = Field<AcquisitionCtrl>(form, "acquisitionCtrl");
                WaitFor(GUIState.Sensor_Connected_Preview);
                job(device);
            }
            finally
            {
                // Runs even when an assertion in the job fails, so a later test starts without
                // this window or its video.
                form.Close();
                form.Dispose();
                VideoManager.ShutDown();
                // Clearing the static field lets the next test create its own log panel.
                typeof(Logcontrol).GetField("This", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }

        // One window per process, as in the program (the log panel's list is static).
        [Fact]
        public void Window_FollowsTheDevice_ScanResultThenCalibrationStepsInOrder()
        {
            RunMainForm(device =>
            {
                // In preview, both scan and calibration can be started, but there is no result to
                // discard yet.
                Assert.True(Item("barButtonItemScanStart").Enabled && Item("barButtonItemStartCalibration").Enabled);
                Assert.False(Item("btnDiscardResult").Enabled);
                device.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, MikroCADDevice.EConfig.BrightnessInt, 128));
                device.StartAcquisition();
                WaitFor(GUIState.Acquisition_Done);
                Assert.True(Item("btnDiscardResult").Enabled && Item("barButtonItemSaveResult").Enabled && Item("barCheckItem3d").Enabled);
                Assert.False(Item("barButtonItemScanStart").Enabled);
                device.StartPreview();
                WaitFor(GUIState.Sensor_Connected_Preview);
                Assert.False(Item("btnDiscardResult").Enabled);

                string[] steps = { "barButtonItemGrid", "barButtonItemPlane", "barButtonItemGroove", "barButtonItemSecondGroove", "barButtonItemSaveCalibration" };
                // run and result line up with steps: run[k] starts the step whose button is
                // steps[k], and result[k] turns non-null when that step finishes.
                Action[] run = { device.StartGridCalibration, device.StartPlaneCalibration, device.StartGrooveCalibration, device.StartAddGrooveCalibration };
                Func<object>[] result = { () => device.CalibrationGridResult, () => device.CalibrationPlaneResult,
                    () => device.CalibrationGrooveResult, () => device.CalibrationAddGrooveResult };
                device.StartCalibration();
                // Five passes for four steps: each pass checks the buttons after done finished
                // steps, then starts the next step; the last pass only checks.
                for (int done = 0; done <= run.Length; done++)
                {
                    WaitFor(GUIState.CalibrationStepDone);
                    for (int i = 0; i < steps.Length; i++)
                        Assert.True(Item(steps[i]).Enabled == i <= done, steps[i] + " after " + done + " steps");
                    if (done < run.Length)
                    {
                        run[done]();
                        // done does not change while WaitUntil runs, so this waits for the result
                        // of the step just started.
                        WaitUntil(() => result[done]() != null);
                    }
                }
            });
        }
    }
}
