/*
 * Drives a connected MikroCADDevice through preview settings, single and serial scans, and
 * calibration, and checks the states it reaches. Each test starts with a device connected to the
 * first serial from UpdateDeviceList and already in Preview, and ends by disconnecting it. The
 * static TransitionCompletedEvent feeds this device's states into a blocking queue. Next takes one
 * state with a 10 s limit, and WaitFor skips ahead to a wanted state, failing on Error.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;
using States = MikroCAD.MikroCADDevice.States;
using EConfig = MikroCAD.MikroCADDevice.EConfig;

namespace MikroCAD.Tests.Program
{
    // The program's device jobs: MikroCADDevice with its state machine and the sensor stand-in.
    public class DeviceTests : IDisposable
    {
        /// <summary>
        /// Filled from whatever thread raises the event and emptied by the test thread.
        /// </summary>
        private readonly BlockingCollection<States> m_States = new BlockingCollection<States>();
        private readonly MikroCADDevice m_Device;

        public DeviceTests()
        {
            ApplicationSettings.Instance.ScannerSerial = MikroCADDevice.UpdateDeviceList()[0];
            // Subscribed before Connect, so the first transitions are not missed.
            MikroCADDevice.TransitionCompletedEvent += OnTransitionCompleted;
            m_Device = new MikroCADDevice();
            m_Device.Connect();
            // Connect passes through these three states in this order.
            Assert.Equal(new[] { States.Connecting, States.Connected, States.Preview },
                new[] { Next(), Next(), Next() });
        }

        public void Dispose()
        {
            m_Device.Disconnect();
            // Waits for Disconnected before unsubscribing, so the disconnect has finished when the
            // test ends.
            WaitFor(States.Disconnected);
            MikroCADDevice.TransitionCompletedEvent -= OnTransitionCompleted;
        }

        private void OnTransitionCompleted(object sender, MikroCADDevice.TransitionCompletedEventArgs e)
        {
            // The event is static and shared by all devices, so only this test's device is
            // recorded.
            if (sender == m_Device)
                m_States.Add(e.NewStateId);
        }

        private States Next()
        {
            States state;
            // Fails after 10 s without a transition.
            Assert.True(m_States.TryTake(out state, 10000), "no transition");
            return state;
        }

        private void WaitFor(States expected)
        {
            States state;
            // Intermediate states are dropped. Error fails the test unless Error is the state
            // asked for, because the equality check runs first.
            while ((state = Next()) != expected)
                Assert.NotEqual(States.Error, state);
        }

        private void Set(EConfig config, int value)
        {
            m_Device.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, config, value));
        }

        private double MeanOfCameraImage()
        {
            Bitmap bmp = null;
            m_Device.CaptureVideoImage(ref bmp);
            // The capture fills the ref bitmap as an 8-bit indexed image at camera size.
            Assert.Equal(PixelFormat.Format8bppIndexed, bmp.PixelFormat);
            Assert.Equal(new Size(m_Device.CamSizeX, m_Device.CamSizeY), bmp.Size);
            long sum = 0;
            // Every fourth pixel in both directions, one in 16, is sampled; for 640 x 480 that is
            // 160 * 120 = 19200 samples, equal to 640 * 480 / 16. The red channel of each palette
            // colour is summed.
            for (int y = 0; y < bmp.Height; y += 4)
                for (int x = 0; x < bmp.Width; x += 4)
                    sum += bmp.GetPixel(x, y).R;
            return sum / (bmp.Width * bmp.Height / 16.0);
        }

        [Fact]
        public void Connect_ReadsTheSensorsSettings()
        {
            // Right after Connect: LED on, HDR mode 1, brightness within the sensor's range, and
            // simple calibration.
            Assert.True(m_Device.LEDStatus);
            Assert.Equal(1, m_Device.HDRMode);
            Assert.InRange(m_Device.Brightness, m_Device.MinBrightness, m_Device.MaxBrightness);
            Assert.True(m_Device.IsSimpleCalibration);
        }

        [Fact]
        public void Preview_CameraImageFollowsPatternAndLight()
        {
            Set(EConfig.PatternInt, (int)MikroCADDevice.PatternType.Bright);
            double bright = MeanOfCameraImage();
            Set(EConfig.PatternInt, (int)MikroCADDevice.PatternType.Half);
            double half = MeanOfCameraImage();
            Set(EConfig.PatternInt, (int)MikroCADDevice.PatternType.MeasRange);
            double cross = MeanOfCameraImage();
            // Each pattern lights less of the image, from full to half to the measuring-range
            // cross, which is still above zero.
            Assert.True(bright > half && half > cross && cross > 0, bright + " " + half + " " + cross);
            Assert.Equal(MikroCADDevice.PatternType.MeasRange, m_Device.Pattern);

            // The LED status takes a bool, so this call uses the args constructor with a bool
            // rather than Set.
            m_Device.SetConfig(new MikroCADDevice.ConfigChangeEventArgs(this, EConfig.LEDStatusBool, false));
            // With the LED off, every sampled pixel is black.
            Assert.Equal(0, MeanOfCameraImage());
        }

        [Fact]
        public void Brightness_RangeShrinksInTheHdrModes()
        {
            int min = m_Device.MinBrightness, max = m_Device.MaxBrightness;
            // In HDR mode 1 the full range is available.
            Assert.Equal(min, m_Device.CurrentPossibleMinBrightness);
            Assert.Equal(max, m_Device.CurrentPossibleMaxBrightness);
            Set(EConfig.HDRModeInt, 2);
            int standardMin = m_Device.CurrentPossibleMinBrightness;
            Assert.True(standardMin > min);
            // HDR mode 2 moves both ends inward by the same step: with min 0, max 100 and a new
            // minimum of 10, the new maximum is 90.
            Assert.Equal(max - (standardMin - min), m_Device.CurrentPossibleMaxBrightness);
            Set(EConfig.HDRModeInt, 3);
            // Mode 3 raises the minimum further.
            Assert.True(m_Device.CurrentPossibleMinBrightness > standardMin);

            // max - 1 is stored as given while mode 3 is set.
            Set(EConfig.BrightnessInt, max - 1);
            Assert.Equal(max - 1, m_Device.Brightness);
        }

        [Fact]
        public void AcquisitionMode_IsChosenFromTheSensorsPrograms()
        {
            string[] modes = m_Device.AcqModes;
            Assert.True(modes.Length > 1);
            // A fresh connection uses the default mode; choosing modes[1] by name sets the index
            // to 1.
            Assert.Equal(m_Device.DefaultAcqisitionMode, m_Device.AcqisitionMode);
            m_Device.AcqisitionMode = modes[1];
            Assert.Equal(modes[1], m_Device.AcqisitionMode);
            Assert.Equal(1, m_Device.AcqisitionModeIndex);
        }

        [Fact]
        public void Scan_GivesTheHeightmap_DiscardReturnsToPreview()
        {
            m_Device.StartAcquisition();
            // The scan ends in the Acquisition state, where LastScan holds the result.
            WaitFor(States.Acquisition);
            Heightmap scan = m_Device.LastScan;
            Assert.Equal((uint)m_Device.CamSizeX, scan.Width);
            Assert.Equal((uint)m_Device.CamSizeY, scan.Height);
            // Some pixels are valid, but not all of them.
            Assert.InRange(scan.ValidCount, 1u, scan.PixelCount - 1);
            Assert.True(scan.Has_Texture);
            // The height scale is the device's ScaleZ cast to float.
            Assert.Equal((float)m_Device.ScaleZ, scan.Fz);
            // The corner pixel (0,0) is invalid in this scan.
            Assert.Equal(Messages.Invalid, scan.Value(0, 0));
            // Invariant culture makes the decimal separator a point; the setting stays on the test
            // thread afterwards.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Row-major index of the middle pixel: for 640 x 480 it is 240 * 640 + 320 = 153920.
            int center = (int)(scan.Height / 2 * scan.Width + scan.Width / 2);
            // Value gives the raw height times Fz, with two decimals and an "mm" suffix.
            Assert.Equal((scan.Fz * scan.Data[center]).ToString("0.00") + "mm", scan.Value((int)scan.Width / 2, (int)scan.Height / 2));

            m_Device.StartPreview();
            // StartPreview leaves the scan and returns to Preview.
            WaitFor(States.Preview);
        }

        [Fact]
        public void SerialScan_DeliversEveryStep_CancelStopsAfterTheCurrentOne()
        {
            var steps = new List<MikroCADDevice.SerialMeasurementStep>();
            EventHandler<MikroCADDevice.SerialMeasurementStep> onStep = (s, e) => steps.Add(e);
            EventHandler<MikroCADDevice.SerialMeasurementStep> cancel = (s, e) => m_Device.CancelSerialScan();
            // The event is static, so the handlers are removed in finally even when an assertion
            // fails.
            MikroCADDevice.SequentialScanEvent += onStep;
            try
            {
                m_Device.StartSerialScan(3);
                // The device passes through SerialScan and goes back to Preview when the last step
                // is done.
                WaitFor(States.SerialScan);
                WaitFor(States.Preview);
                // Steps are numbered from 1, and each carries the total and a map with valid
                // pixels.
                Assert.Equal(new[] { 1, 2, 3 }, steps.Select(s => s.Step));
                Assert.All(steps, s => Assert.True(s.NumberTotalSteps == 3 && s.Map.ValidCount > 0));

                steps.Clear();
                // Handlers run in subscription order, so onStep records step 1 before cancel asks
                // to stop; the step under way is finished and no later one is delivered.
                MikroCADDevice.SequentialScanEvent += cancel;
                m_Device.StartSerialScan(5);
                // There is no wait for SerialScan here, because WaitFor skips it on the way to
                // Preview.
                WaitFor(States.Preview);
                Assert.Single(steps);
            }
            finally
            {
                MikroCADDevice.SequentialScanEvent -= onStep;
                MikroCADDevice.SequentialScanEvent -= cancel;
            }
        }

        [Fact]
        public void Calibration_StepsInOrder_ALaterStepClearsTheResultsThatDependOnIt()
        {
            m_Device.StartPlaneCalibration();   // declined outside the calibration mode
            m_Device.StartCalibration();
            // The plane request above made no transition, so this state comes from
            // StartCalibration.
            WaitFor(States.CalibrationReady);
            // There is no plane result yet after entering calibration.
            Assert.Null(m_Device.CalibrationPlaneResult);

            // The steps run in the order grid, plane, groove, additional groove, each ending in
            // CalibrationReady.
            m_Device.StartGridCalibration();
            WaitFor(States.CalibrationReady);
            m_Device.StartPlaneCalibration();
            WaitFor(States.CalibrationReady);
            m_Device.StartGrooveCalibration();
            WaitFor(States.CalibrationReady);
            m_Device.StartAddGrooveCalibration();
            WaitFor(States.CalibrationReady);
            Assert.True(m_Device.HasAdditionalGroove);
            // Every step leaves a bitmap the size of the camera image.
            Assert.All(new[] { m_Device.CalibrationGridResult, m_Device.CalibrationPlaneResult,
                m_Device.CalibrationGrooveResult, m_Device.CalibrationAddGrooveResult },
                b => Assert.Equal(new Size(m_Device.CamSizeX, m_Device.CamSizeY), b.Size));

            // Repeating the plane step keeps the grid result and clears the groove results that
            // follow it.
            m_Device.StartPlaneCalibration();
            WaitFor(States.CalibrationReady);
            Assert.NotNull(m_Device.CalibrationGridResult);
            Assert.Null(m_Device.CalibrationGrooveResult);
            Assert.Null(m_Device.CalibrationAddGrooveResult);

            // Repeating the grid step clears the plane result that follows it.
            m_Device.StartGridCalibration();
            WaitFor(States.CalibrationReady);
            Assert.Null(m_Device.CalibrationPlaneResult);
        }

        [Fact]
        public void SaveCalibration_NeedsGridPlaneAndGroove()
        {
            m_Device.StartCalibration();
            WaitFor(States.CalibrationReady);
            m_Device.StartGridCalibration();
            WaitFor(States.CalibrationReady);
            // Saving with only the grid done throws and puts the device into Error.
            Assert.ThrowsAny<Exception>(() => m_Device.SaveCalibration());
            // WaitFor stops on Error here, because the wanted state is checked before the Error
            // assertion.
            WaitFor(States.Error);

            // Connect brings the device back from Error to Preview.
            m_Device.Connect();
            WaitFor(States.Preview);
            m_Device.StartCalibration();
            WaitFor(States.CalibrationReady);
            foreach (Action step in new Action[] { m_Device.StartGridCalibration, m_Device.StartPlaneCalibration, m_Device.StartGrooveCalibration })
            {
                step();
                WaitFor(States.CalibrationReady);
            }
            // Grid, plane and groove are enough; the additional groove is not needed to save.
            m_Device.SaveCalibration();
        }
    }
}
