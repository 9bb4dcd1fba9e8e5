using System;
using EVDARIA.MikroCADSDK;
using Appccelerate.StateMachine;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Threading;
using Appccelerate.StateMachine.Machine.Events;
using System.Drawing.Imaging;

namespace MikroCAD
{
    /// <summary>
    /// Driver and interface for scanner
    /// </summary>
    public class MikroCADDevice
    {
        #region Private state machine def
        /// <summary>
        /// different USB/state states
        /// </summary>
        public enum States
        {
            Disconnected,
            Connecting,
            Connected,
            Preview,
            Acquisition,
            SerialScan,
            InitCalibration,
            CalibrationReady,//calibration status not final yet!
            CalibrationGrid,
            CalibrationPlane,
            CalibrationGroove,
            CalibrationAddGroove,
            Error
        }

        /// <summary>
        /// Device application state machine events
        /// </summary>
        public enum Events
        {
            Connect,
            Disconnect,
            FinishConnecting,
            StartPreview,
            StartAcquisition,
            StartSerialScan,
            InitializeCalibration,
            FinishCalibrationStep,
            DoPlaneCalibration,
            DoGridCalibration,
            DoGrooveCalibration,
            DoAddGrooveCalibration,
            ResetCalibration,
            ErrorOccured,
        }

        /// <summary>
        /// Where did some state flip? (connection state changed, saved to file, acquisition completed, etc.)
        /// </summary>
        public class TransitionEventArgs : EventArgs
        {
            internal TransitionEventArgs(States s, Events e)
            {
                StateId = s;
                EventId = e;
            }
            public Events EventId { get; internal set; }
            public States StateId { get; internal set; }
            public override string ToString()
            {
                return "In state " + StateId.ToString() + ", got event " + EventId.ToString();
            }

        }
        /// <summary>
        /// Event args for <see cref="sm_TransitionCompleted"/>
        /// </summary>
        public class TransitionCompletedEventArgs : EventArgs
        {
            internal TransitionCompletedEventArgs(States newstate)
            {
                NewStateId = newstate;
            }
            public States NewStateId { get; internal set; }
            public override string ToString()
            {
                return "Transition to state " + NewStateId.ToString() + " completed";
            }
        }
        #endregion

        #region Private fields
        /// <summary>
        /// The measurement pattern that gets projected
        /// </summary>
        public enum PatternType
        {
            MeasRange,
            Half,
            StripesIncr,
            Bright,
        }
        const int MinStripeIndex = 4;
        /// <summary>
        /// Next stripe pattern to project in <see cref="PatternType.StripesIncr"/> mode
        /// </summary>
        int CurrentStripeIndex = MinStripeIndex;
        /// <summary>
        /// The camera image matching the last scan (before, after or during the connection to the device)
        /// </summary>
        byte[] VideoImage = null;
        bool SuccessfullyGrabImage = false;

        /// <summary>
        /// Manager for the hardware unit
        /// </summary>
        CMikroCAD Device = new CMikroCAD();

        /// <summary>
        /// The state machine for device control
        /// </summary>
        ActiveStateMachine<States, Events> stateMachine = new ActiveStateMachine<States, Events>("MikroCADSM");

        /// <summary>
        /// Used in serial scans as a means to interrupt an ongoing scan.
        /// </summary>
        bool CancelSerialScanSignal = false;

        /// <summary>
        /// Callback setter limitation: have to store this somewhere
        /// </summary>
        static COMM_ERROR callbackDelegate = null;
        #endregion

        #region Get/Set

        /// <summary>
        /// Used to access parameters not designated by this wrapper directly
        /// </summary>
        public CMikroCAD InternalDevice
        {
            get
            {
                return Device;
            }
        }
        /// <summary>
        /// Which pattern are we using?
        /// </summary>
        public PatternType Pattern { get; private set; }
        /// <summary>
        /// Was the LED turned on or off
        /// </summary>
        public bool LEDStatus { get; private set; }
        /// <summary>
        /// Is the LED status availiable (old device models)?
        /// </summary>
        public bool LEDStatusAvaible { get { return Device.bSwitchOnOffProjectorLampAvailable; } }
        /// <summary>
        /// What brightness was configured last
        /// </summary>
        public int Brightness { get; private set; }
        /// <summary>
        /// What's our device serial number (or 0 if unkown)
        /// </summary>
        public UInt32 Serial { get; private set; }
        /// <summary>
        /// What HDR mode are we using
        /// </summary>
        public int HDRMode { get; private set; }
        /// <summary>
        /// Is this an older style device (variable groove gap calibration, no calibrated "new" label)
        /// </summary>
        public Boolean HasAdditionalGroove { get { return (Device.nNumSimpleCalibrationsGroove > 1); } }
        /// <summary>
        /// Result bitmap from last plane calibration. This will be cleared after the calibration is finished!
        /// </summary>
        public Bitmap CalibrationPlaneResult { get; internal set; }
        /// <summary>
        /// Result bitmap from last grid calibration. Gets cleared afterwards.
        /// </summary>
        public Bitmap CalibrationGridResult { get; internal set; }
        /// <summary>
        /// last groove calibration result. Gets cleared afterwards.
        /// </summary>
        public Bitmap CalibrationGrooveResult { get; internal set; }
        /// <summary>
        /// last additional groove calibration result, might be null in newer devices!
        /// Gets cleared afterwards.
        /// </summary>
        public Bitmap CalibrationAddGrooveResult { get; internal set; }
        /// <summary>
        /// Manages all states and transitions clock gotten from drivers and user
        /// </summary>
        public static event EventHandler<TransitionEventArgs> TransitionBeginEvent;
        /// <summary>
        /// When the transition in the state machine completed
        /// </summary>
        public static event EventHandler<TransitionCompletedEventArgs> TransitionCompletedEvent;
        public float GridX_mm
        {
            get
            {
                // Each access does a full read of the parameter block; the setter then writes back
                // the whole block with one field changed.
                var param = new CSimpleCalibParameter();
                Device.GetSimpleCalibrationParameter(param);
                return param.m_Pieces.m_fGridX;
            }
            set
            {
                var param = new CSimpleCalibParameter();
                Device.GetSimpleCalibrationParameter(param);
                param.m_Pieces.m_fGridX = value;
                Device.SetSimpleCalibrationParameter(param);
            }
        }
        public float GridY_mm
        {
            get
            {
                var param = new CSimpleCalibParameter();
                Device.GetSimpleCalibrationParameter(param);
                return param.m_Pieces.m_fGridY;
            }
            set
            {
                var param = new CSimpleCalibParameter();
                Device.GetSimpleCalibrationParameter(param);
                param.m_Pieces.m_fGridY = value;
                Device.SetSimpleCalibrationParameter(param);
            }
        }
        public float GrooveDepth_mm
        {
            get
            {
                var param = new CSimpleCalibParameter();
                Device.GetSimpleCalibrationParameter(param);
                return param.m_Pieces.m_fGrooveDepth;
            }
            set
            {
                var param = new CSimpleCalibParameter();
                Device.GetSimpleCalibrationParameter(param);
                param.m_Pieces.m_fGrooveDepth = value;
                Device.SetSimpleCalibrationParameter(param);
            }
        }
        /// <summary>
        /// Container for measured data lock protections and an exchange into Template form
        /// </summary>
        public Heightmap LastScan { get; internal set; }
        /// <summary>
        /// Min allowed brightness
        /// </summary>
        public int MinBrightness
        {
            get
            {
                try
                {
                    return GetIntegerParameterMin(MeasurementParameterID.SensorBrightness);
                }
                catch (Exception ex)
                {
                    Common.Report.Error(ex.Message);
                    // Any failure returns 0 and queues an error transition at priority.
                    stateMachine.FirePriority(Events.ErrorOccured);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Max allowed brightness
        /// </summary>
        public int MaxBrightness
        {
            get
            {
                try
                {
                    return GetIntegerParameterMax(MeasurementParameterID.SensorBrightness);
                }
                catch (Exception ex)
                {
                    Common.Report.Error(ex.Message);
                    stateMachine.FirePriority(Events.ErrorOccured);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Return the hardware-allowed lower bound for current brightness (can change due to HDR mode!)
        /// </summary>
        public int CurrentPossibleMinBrightness
        {
            get
            {
                try
                {
                    // In HDR modes 2 and 3 the usable range shrinks on both sides by a device
                    // parameter. For example, min 0, max 255 and offset 20 give a usable range of
                    // 20 to 235.
                    int baseValue = GetIntegerParameterMin(MeasurementParameterID.SensorBrightness);
                    int modeValue = 0;
                    if (2 == HDRMode)
                    {
                        modeValue = GetIntParameter(MeasurementParameterID.BrightnessOffsetHDRMode);
                    }
                    else if (3 == HDRMode)
                    {
                        modeValue = GetIntParameter(MeasurementParameterID.BrightnessOffsetSuperHDRMode);
                    }
                    return baseValue + modeValue;
                }
                catch (Exception ex)
                {
                    Common.Report.Error(ex.Message);
                    stateMachine.FirePriority(Events.ErrorOccured);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Return the hardware-allowed upper bound for current brightness (can change due to HDR mode!)
        /// </summary>
        public int CurrentPossibleMaxBrightness
        {
            get
            {
                try
                {
                    int baseValue = GetIntegerParameterMax(MeasurementParameterID.SensorBrightness);
                    int modeValue = 0;
                    if (2 == HDRMode)
                    {
                        modeValue = GetIntParameter(MeasurementParameterID.BrightnessOffsetHDRMode);
                    }
                    else if (3 == HDRMode)
                    {
                        modeValue = GetIntParameter(MeasurementParameterID.BrightnessOffsetSuperHDRMode);
                    }
                    return baseValue - modeValue;
                }
                catch (Exception ex)
                {
                    Common.Report.Error(ex.Message);
                    stateMachine.FirePriority(Events.ErrorOccured);
                    return 0;
                }
            }
        }
        public int NumStripes
        {
            get
            {
                try
                {
                    // Failures are swallowed and return 0. Without a valid stripe count,
                    // StripesIncr wraps at once back to MinStripeIndex.
                    return GetIntParameter(
                        MeasurementParameterID.NumStripes);
                }
                catch
                {
                    return 0;
                }
            }
        }
        public int CamSizeX
        {
            get { try { return Device.nCamSizeX; } catch { return 0; } }
        }
        public int CamSizeY
        {
            get { try { return Device.nCamSizeY; } catch { return 0; } }
        }
        /// <summary>
        /// The projector size is taken from the upper limit of the width and height parameters.
        /// Unlike the camera sizes, errors are not caught here.
        /// </summary>
        public int ProSizeX { get { return GetIntegerParameterMax(MeasurementParameterID.CurrProjectorSizeX); } }
        public int ProSizeY { get { return GetIntegerParameterMax(MeasurementParameterID.CurrProjectorSizeY); } }
        /// <summary>
        /// Physical measurement area width (in mm!)
        /// </summary>
        public double MeasurementWidthMM
        {
            get
            {
                // Millimetres equal the per-pixel scale times the pixel count times the correction
                // factor. For example, 0.01 × 1280 × 1.0 gives 12.8 mm.
                return GetFloatParameter(MeasurementParameterID.ScaleX)
                    * CamSizeX * ScannerSettings.Instance.CorrectionFactorX;
            }
        }
        /// <summary>
        /// Physical measurement height (in mm!)
        /// </summary>
        public double MeasurementHeightMM
        {
            get
            {
                return GetFloatParameter(MeasurementParameterID.ScaleY)
                    * CamSizeY * ScannerSettings.Instance.CorrectionFactorY;
            }
        }
        /// <summary>
        /// Horzontal meter per pixel factor
        /// </summary>
        public double ScaleX
        {
            get { return GetFloatParameter(MeasurementParameterID.ScaleX) * ScannerSettings.Instance.CorrectionFactorX; }
        }
        /// <summary>
        /// Vertical meter per pixel factor
        /// </summary>
        public double ScaleY
        {
            get { return GetFloatParameter(MeasurementParameterID.ScaleY) * ScannerSettings.Instance.CorrectionFactorY; }
        }
        /// <summary>
        /// Scale of height data
        /// </summary>
        public double ScaleZ
        {
            get { return GetFloatParameter(MeasurementParameterID.ScaleZ) * ScannerSettings.Instance.CorrectionFactorZ; }
        }
        public string[] AcqModes
        {
            get
            {
                int NumModes = Device.GetNumPredefinedMeasParameterSets();
                // Returns null, not an empty array, when no predefined sets exist.
                if (0 == NumModes)
                    return null;
                string[] Erg = new string[NumModes];
                for (UInt32 i = 0; i < NumModes; i++)
                {
                    Erg[i] = Device.GetPredefinedMeasParameterSetName(i);
                }
                return Erg;
            }
        }

        public string AcqisitionMode
        {
            get
            {
                return Device.GetCurrentMeasurementProgram();
            }
            set
            {
                Device.SelectCurrentMeasurementProgram(value);
            }
        }
        public string DefaultAcqisitionMode
        {
            get
            {
                return Device.GetDefaultMeasProgramName();
            }
        }
        public int AcqisitionModeIndex
        {
            get
            {
                return Device.GetCurrentMeasurementProgramIndex();
            }
        }
        public bool IsSimpleCalibration
        {
            get
            {
                return (CalibrationMode.Simple == Device.CurrentCalibrationMode);
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Tells us that we rather should not use this number for anything.
        /// </summary>
        public static uint InvalidSerial { get { return 0; } }

        /// <summary>
        /// Very few people should need this
        /// </summary>
        public static MikroCADDevice CurrentDevice { get; internal set; }

        /// <summary>
        /// Is the given number a pattern known to the device API?
        /// </summary>
        public static bool IsValidPattern(int p)
        {
            return Enum.IsDefined(typeof(MeasurementPattern), p);
        }
        /// <summary>
        /// Is the given number a stripe pattern known to the device API?
        /// </summary>
        public static bool IsValidStripe(int s)
        {
            return Enum.IsDefined(typeof(MeasurementStripePattern), s);
        }

        /// <summary>
        /// Constructor. Note that a call to <see cref="Connect()"/> might be necessary.
        /// </summary>
        public MikroCADDevice()
        {
            // Each new instance replaces CurrentDevice, which the static USB error callback uses.
            CurrentDevice = this;
            LastScan = new Heightmap();

            //these are starting values (could result from prior configurations)
            LEDStatus = true;
            Serial = ApplicationSettings.Instance.ScannerSerial;

            SetupStateMachine();
        }
        /// <summary>
        /// Connect to currently defined serial number.
        /// </summary>
        public void Connect()
        {
            // An unset serial (InvalidSerial, which is 0) is ignored silently and no event is
            // fired.
            if (this.Serial != InvalidSerial)
            {
                stateMachine.Fire(Events.Connect);
            }
        }
        /// <summary>
        /// Disconnect hardware.
        /// If disconnected: does nothing.
        /// </summary>
        public void Disconnect()
        {
            stateMachine.Fire(Events.Disconnect);
        }
        /// <summary>
        /// Deinitializes the underlying API if necessary.
        /// </summary>
        public void Deinitialize()
        {
            Device.Deinitialize();
        }
        /// <summary>
        /// Turns off continuous capture and allows additional calibration measurements
        /// </summary>
        public void StartCalibration()
        {
            stateMachine.Fire(Events.InitializeCalibration);
        }
        /// <summary>
        /// Start/repeat plane calibration. State machine will change to NeedFinalization state.
        /// Exception is thrown and transition cancelled if state is wrong.
        /// </summary>
        public void StartPlaneCalibration()
        {
            stateMachine.Fire(Events.DoPlaneCalibration);
        }
        /// <summary>
        /// Start/repeat grid calibration. This can only be done after the plane has been calibrated!
        /// Also: state machine will change to NeedFinalization state.
        /// Exception is thrown and transition cancelled if state is wrong.
        /// </summary>
        public void StartGridCalibration()
        {
            stateMachine.Fire(Events.DoGridCalibration);
        }
        /// <summary>
        /// Start/repeat the calibration of the groove - this old fashioned and only possible
        /// with certain devices. Depending on the device, use <see cref="StartAddGrooveCalibration"/> after
        /// calibration to finish to groove calibration. 
        /// Also: State machine will change to NeedFinalization or NeedAdditionalCalibration state.
        /// After calibration is done you will be in the NeedFinalization state or error.
        /// After projecting the correct image for the additional steps, you will be in the
        /// ReadyForCalibration state.
        /// You are about to finish the calibration when done. You can of course
        /// switch back to calibration mode if you want to, but hey.
        /// </summary>
        public void StartGrooveCalibration()
        {
            stateMachine.Fire(Events.DoGrooveCalibration);
        }
        /// <summary>
        /// Start/repeat the additional groove calibration - this old fashioned and only possible
        /// with certain devices. Depending on the device, use <see cref="StartGrooveCalibration"/>. 
        /// Then call this to finish with the groove calibration.
        /// Also: State machine will change to NeedAdditionalCalibration state.
        /// After calibration is done, state machine will move to ReadyForCalibration.
        /// </summary>
        public void StartAddGrooveCalibration()
        {
            stateMachine.Fire(Events.DoAddGrooveCalibration);
        }
        /// <summary>
        /// Delete the calibration results and start anew
        /// </summary>
        public void ResetCalibration()
        {
            stateMachine.Fire(Events.ResetCalibration);
        }
        /// <summary>
        /// Send a gray image to the projector to let the calibration hand pass through the beam path
        /// </summary>
        public void ProjectGray()
        {
            // Projects the uniform gray value 128, halfway through the 0–255 byte range.
            MikroCADErrorCode err = (MikroCADErrorCode)Device.ProjectValue(128);
            if (MikroCADErrorCode.None != err)
            {
                stateMachine.Fire(Events.ErrorOccured);
                throw new Exception(err.ToString());
            }
        }
        /// <summary>
        /// Tries to save the result of the calibration to the sensor. 
        /// Will not be used immediately.
        /// </summary>
        public void SaveCalibration()
        {
            MikroCADErrorCode err = (MikroCADErrorCode)Device.SimpleCalibrationToSensor();
            if (MikroCADErrorCode.None != err)
            {
                stateMachine.Fire(Events.ErrorOccured);
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Configuration setting setter method. You can only set value types supported by the device right now.
        /// This will change internal connection if neccessary (except enums that alter the scanning process
        /// slightly).
        /// Throws exception on invalid config or datatype combination
        /// </summary>
        /// <param name="arg">the setting we want to change (esp. data type) and its new value</param>
        public void SetConfig(ConfigChangeEventArgs arg)
        {
            int err = 0;
            using (new Common.Report.Quiet())
            {
                Common.Report.Info("Change setting: " + arg.ToString());
            }
            if (EConfig.BrightnessInt == arg.Config)
            {
                // The property is stored before the device call, so it keeps the requested value
                // even if the device rejects it.
                Brightness = arg.NewIntValue;
                err = Device.SetIntegerParameter(MeasurementParameterID.SensorBrightness, Brightness);
                if (0 != err)
                {
                    stateMachine.Fire(Events.ErrorOccured);
                }
            }
            else if (EConfig.PatternInt == arg.Config)
            {
                // Undefined values are ignored, and the pattern that was already stored is
                // projected again.
                if (Enum.IsDefined(typeof(PatternType), arg.NewIntValue))
                    this.Pattern = (PatternType)arg.NewIntValue;

                if (PatternType.MeasRange == Pattern)
                {
                    err = Device.ProjectPattern(MeasurementPattern.MeasRange);
                }
                else if (PatternType.Bright == Pattern)
                {
                    err = Device.ProjectPattern(MeasurementPattern.Bright);
                }
                else if (PatternType.Half == Pattern)
                {
                    err = Device.ProjectStripePattern(MeasurementStripePattern.Index_1, false);
                }
                else if (PatternType.StripesIncr == Pattern)
                {
                    //test / debug, not usefull in normal operations
                    err = Device.ProjectStripePattern((MeasurementStripePattern)CurrentStripeIndex++, false);
                    if (CurrentStripeIndex >= NumStripes)
                        CurrentStripeIndex = MinStripeIndex;
                }
                if (0 != err)
                {
                    stateMachine.Fire(Events.ErrorOccured);
                }
            }
            else if (EConfig.LEDStatusBool == arg.Config)
            {
                LEDStatus = arg.NewBoolValue;
                Device.SwitchOnOffProjectorLamp(LEDStatus);
            }
            else if (EConfig.HDRModeInt == arg.Config)
            {
                // HDRMode is cached before the device call. It drives the brightness bounds in
                // CurrentPossibleMinBrightness and CurrentPossibleMaxBrightness.
                HDRMode = arg.NewIntValue;
                err = Device.SetIntegerParameter(MeasurementParameterID.Dynamic, arg.NewIntValue);
                if (0 != err)
                {
                    stateMachine.Fire(Events.ErrorOccured);
                }
            }
            else if (EConfig.SerialUInt == arg.Config)
            {
                Serial = arg.NewUIntValue;
            }
            // Listeners are notified for every config, even after a device error, and even for
            // configs that nothing above handles.
            if (ConfigChangedEvent != null)
            {
                ConfigChangedEvent(this, arg);
            }
        }
        /// <summary>
        /// Moves from 'preview' to 'acquisition' state (whatever the device does during acquisition, typically nothing!)
        /// </summary>
        public void StartAcquisition()
        {
            stateMachine.Fire(Events.StartAcquisition);
        }

        /// <summary>
        /// Propagates the NumberOfScans units of Heightdata. The number is given when triggering the event TransitionEventArgs.EventId == Events.StartSerialScan
        /// </summary>
        /// <param name="NumberOfScans">The number of sequential scans the serial measurement shall consist of</param>
        public void StartSerialScan(int NumberOfScans)
        {
            CancelSerialScanSignal = false;
            stateMachine.Fire(Events.StartSerialScan, NumberOfScans);
        }
        /// <summary>
        /// Cancels an ongoing serial scan. This method does immediatly return, but a signal to stop the scan is sent and the serial scan itself will stop after its current step is done.
        /// A call to this method has no effect, if there is no serial scan ongoing.
        /// </summary>
        public void CancelSerialScan()
        {
            CancelSerialScanSignal = true;
        }
        /// <summary>
        /// Moves from 'acquisition' state back to 'preview'
        /// </summary>
        public void StartPreview()
        {
            stateMachine.Fire(Events.StartPreview);
        }
        /// <summary>
        /// Saves the state machine in the yEd XML diagram format
        /// </summary>
        public void SaveStatemachineDescription(string filename)
        {
            using (TextWriter tw = new StreamWriter(filename))
            {
                var df = new Appccelerate.StateMachine.Reports.YEdStateMachineReportGenerator<States, Events>(tw);
                stateMachine.Report(df);
            }
        }
        /// <summary>
        /// Add something to this Bitmap and return it to capture a monochrom image one time.
        /// </summary>
        /// <param name="bmp"></param>
        public void CaptureVideoImage(ref Bitmap bmp)
        {
            int err = -1;
            // Up to three tries, waiting 50 ms and then 100 ms after a failure. The wait after the
            // third failure is 150 ms and happens just before the exception.
            for (int tries = 0; tries < 3 && 0 != err; tries++)
            {
                // Needs VideoImage to be allocated by a prior connect; during calibration
                // initialisation it is briefly null.
                err = Device.GetCameraImage8(VideoImage, 1);
                if (0 != err)
                {
                    using (new Common.Report.Quiet())
                    {
                        Common.Report.Warning("Grab failed, error code: " + err.ToString());
                    }
                    Thread.Sleep((tries + 1) * 50);
                }
            }
            if (0 != err)
            {
                throw new Exception("Grab image failed, GetCameraImage8 returned " + err.ToString());
            }
            // The success message is logged only once per connection; it is reset on connect and
            // when calibration starts.
            if (!SuccessfullyGrabImage)
            {
                SuccessfullyGrabImage = true;
                using (new Common.Report.Quiet())
                {
                    Common.Report.Info("Successfully grabbed camera image");
                }
            }
            // Copies the shared buffer into a new bitmap, so the caller's bitmap does not share
            // memory with VideoImage.
            bmp = VideoUtility.CloneBitmap(VideoImage, CamSizeX, CamSizeY, PixelFormat.Format8bppIndexed);
        }

        /// <summary>
        /// Makes a logfile avaiable to the SDK directory to be included in a possible support incident
        /// on behalf of the device manufacturer. Static because this action is dangerous (the device might be
        /// in any state).
        /// </summary>
        /// <param name="filename">file name with absolute path to save logfile to</param>
        public static void SaveHardwareLogfile(string filename)
        {
            CMikroCAD.SaveHardwareLogfile(filename);
        }

        /// <summary>
        /// Represents something of the device. Currently the serial number. Useful mainly for log files!
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Serial.ToString();
        }
        #endregion


        #region Private methods
        /// <summary>
        /// Initializes and starts the state machine (must not already be started!)
        /// </summary>
        void SetupStateMachine()
        {
            try
            {
                #region error handling
                //we can go to error from many states
                stateMachine.In(States.Disconnected)
                .On(Events.ErrorOccured).Goto(States.Error)
                .Execute(StxToError);
                stateMachine.In(States.Connecting)
                .On(Events.ErrorOccured).Goto(States.Error)
                .Execute(StxToError);
                stateMachine.In(States.Connected)
                .On(Events.ErrorOccured).Goto(States.Error)
                .Execute(StxToError);
                stateMachine.In(States.Preview)
                .On(Events.ErrorOccured).Goto(States.Error)
                .Execute(StxToError);
                stateMachine.In(States.Acquisition)
                .On(Events.ErrorOccured).Goto(States.Error)
                .Execute(StxToError);
                stateMachine.In(States.SerialScan)
                .On(Events.ErrorOccured).Goto(States.Error)
                .Execute(StxToError);
                stateMachine.In(States.InitCalibration)
                .On(Events.ErrorOccured).Goto(States.Error)
                .Execute(StxToError);
                stateMachine.In(States.CalibrationReady)
                .On(Events.ErrorOccured).Goto(States.Error)
                .Execute(StxToError);
                stateMachine.In(States.CalibrationGrid)
                .On(Events.ErrorOccured).Goto(States.Error)
                .Execute(StxToError);
                stateMachine.In(States.CalibrationPlane)
                .On(Events.ErrorOccured).Goto(States.Error)
                .Execute(StxToError);
                stateMachine.In(States.CalibrationGroove)
                .On(Events.ErrorOccured).Goto(States.Error)
                .Execute(StxToError);
                stateMachine.In(States.CalibrationAddGroove)
                .On(Events.ErrorOccured).Goto(States.Error)
                .Execute(StxToError);

                //disconnect from almost everywhere
                stateMachine.In(States.Connecting)
                .On(Events.Disconnect).Goto(States.Disconnected)
                .Execute(StXEvDisconnect);
                stateMachine.In(States.Connected)
                .On(Events.Disconnect).Goto(States.Disconnected)
                .Execute(StXEvDisconnect);
                stateMachine.In(States.Preview)
                .On(Events.Disconnect).Goto(States.Disconnected)
                .Execute(StXEvDisconnect);
                stateMachine.In(States.Acquisition)
                .On(Events.Disconnect).Goto(States.Disconnected)
                .Execute(StXEvDisconnect);
                stateMachine.In(States.SerialScan)
                .On(Events.Disconnect).Goto(States.Disconnected)
                .Execute(StXEvDisconnect);
                stateMachine.In(States.InitCalibration)
                .On(Events.Disconnect).Goto(States.Disconnected)
                .Execute(StXEvDisconnect);
                stateMachine.In(States.CalibrationReady)
                .On(Events.Disconnect).Goto(States.Disconnected)
                .Execute(StXEvDisconnect);
                stateMachine.In(States.CalibrationPlane)
                .On(Events.Disconnect).Goto(States.Disconnected)
                .Execute(StXEvDisconnect);
                stateMachine.In(States.CalibrationGroove)
                .On(Events.Disconnect).Goto(States.Disconnected)
                .Execute(StXEvDisconnect);
                stateMachine.In(States.CalibrationAddGroove)
                .On(Events.Disconnect).Goto(States.Disconnected)
                .Execute(StXEvDisconnect);
                stateMachine.In(States.CalibrationGrid)
                .On(Events.Disconnect).Goto(States.Disconnected)
                .Execute(StXEvDisconnect);

                //connection
                stateMachine.In(States.Error)
                    .On(Events.Connect).Goto(States.Connecting)
                    .Execute(StXEvConnect);
                stateMachine.In(States.Disconnected)
                    .On(Events.Connect).Goto(States.Connecting)
                    .Execute(StXEvConnect);
                // There is no action here; StXEvConnect fires this event once initialisation
                // succeeds.
                stateMachine.In(States.Connecting)
                    .On(Events.FinishConnecting).Goto(States.Connected);

                stateMachine.In(States.Preview)
                    .On(Events.StartAcquisition).Goto(States.Acquisition)
                    .Execute(StPreviewEvStartAcquisition);
                stateMachine.In(States.Preview)
                    .On(Events.StartSerialScan).Goto(States.SerialScan)
                    .Execute<int>(StPreviewEvStartSerialScan);

                stateMachine.In(States.Connected)
                    .On(Events.StartPreview).Goto(States.Preview);
                stateMachine.In(States.Acquisition)
                    .On(Events.StartPreview).Goto(States.Preview);
                stateMachine.In(States.SerialScan)
                    .On(Events.StartPreview).Goto(States.Preview);
                #endregion

                #region calibration
                stateMachine.In(States.Preview)
                    .On(Events.InitializeCalibration).Goto(States.CalibrationReady)
                    .Execute(StXEvConnectForCalibration);
                stateMachine.In(States.CalibrationReady)
                    .On(Events.DoPlaneCalibration).Goto(States.CalibrationPlane)
                    .Execute(StXDoPlaneCalibration);
                stateMachine.In(States.CalibrationReady)
                    .On(Events.DoGridCalibration).Goto(States.CalibrationGrid)
                    .Execute(StXDoGridCalibration);
                stateMachine.In(States.CalibrationReady)
                    .On(Events.DoGrooveCalibration).Goto(States.CalibrationGroove)
                    .Execute(StXDoGrooveCalibration);
                stateMachine.In(States.CalibrationReady)
                    .On(Events.DoAddGrooveCalibration).Goto(States.CalibrationAddGroove)
                    .Execute(StXDoAddGrooveCalibration);
                // Resetting is a self-transition: the results are cleared and the machine stays in
                // CalibrationReady.
                stateMachine.In(States.CalibrationReady)
                    .On(Events.ResetCalibration).Goto(States.CalibrationReady)
                    .Execute(StXResetCalibration);
                stateMachine.In(States.CalibrationPlane)
                    .On(Events.FinishCalibrationStep).Goto(States.CalibrationReady);
                stateMachine.In(States.CalibrationGrid)
                    .On(Events.FinishCalibrationStep).Goto(States.CalibrationReady);
                stateMachine.In(States.CalibrationGroove)
                    .On(Events.FinishCalibrationStep).Goto(States.CalibrationReady);
                stateMachine.In(States.CalibrationAddGroove)
                    .On(Events.FinishCalibrationStep).Goto(States.CalibrationReady);
                #endregion

                //register exception handler and startup
                stateMachine.TransitionBegin += new EventHandler<TransitionEventArgs<States, Events>>(sm_TransitionBegin);
                stateMachine.TransitionCompleted +=
                                new EventHandler<TransitionCompletedEventArgs<States, Events>>(sm_TransitionCompleted);
                stateMachine.TransitionExceptionThrown +=
                                new EventHandler<TransitionExceptionEventArgs<States, Events>>(sm_TransitionExceptionThrown);
                stateMachine.TransitionDeclined += new EventHandler<TransitionEventArgs<States, Events>>(sm_TransitionDeclined);
                // Initialize and Start must run only once for each machine, which is why only the
                // constructor calls this method.
                stateMachine.Initialize(States.Disconnected);
                stateMachine.Start();
            }
            catch (Exception ex)
            {
                Common.Report.Error(Errors.SystemInitializationFailed, ex.Message);
            }
        }
        /// <summary>
        /// Deinitialises the device on entry to Error. Failures are only logged, so that no further
        /// error event loops back.
        /// </summary>
        void StxToError()
        {
            try
            {
                Common.Report.Info(Messages.DisconnectingScannerOnError);
                Device.Deinitialize();
            }
            catch (Exception ex)
            {
                using (new Common.Report.Quiet())
                {
                    Common.Report.Error(Errors.ScannerErrorOnDisconnecting,
                        ex.Message);
                }
            }
        }


        void StXDoPlaneCalibration()
        {
            CalibrationPlaneResult = null;
            try
            {
                int err = Device.SimpleCalibrationPlane();
                if (0 != err)
                {
                    throw new Exception("Device.SimpleCalibrationPlane returned " + err.ToString());
                }
            }
            catch (Exception ex)
            {
                Common.Report.Error(Errors.CalibrationFailed, ex.Message);
                stateMachine.FirePriority(Events.ErrorOccured);
            }
            finally
            {
                Device.SimpleCalibrationUnlockBuffer();
            }
            // The result buffer is read after SimpleCalibrationUnlockBuffer and even after a
            // failure. A null buffer leaves the result bitmap null.
            var data = Device.nSimpleCalibrationResultBuffer;
            if (data != null)
                CalibrationPlaneResult = VideoUtility.ScaleOn95(
                    data, CamSizeX, CamSizeY);
            // A new plane calibration clears the groove results, but the grid result is kept.
            CalibrationGrooveResult = null;
            CalibrationAddGrooveResult = null;
            // FinishCalibrationStep runs even after a failure. The priority error event queued in
            // the catch block runs first and moves the machine to Error, so this event is then
            // declined there.
            stateMachine.Fire(Events.FinishCalibrationStep);
        }
        void StXDoGridCalibration()
        {
            CalibrationGridResult = null;
            try
            {
                int err = Device.SimpleCalibrationGrid();
                if (0 != err)
                {
                    throw new Exception("Device.SimpleCalibrationGrid returned " + err.ToString());
                }
            }
            catch (Exception ex)
            {
                Common.Report.Error(Errors.CalibrationFailed, ex.Message);
                stateMachine.FirePriority(Events.ErrorOccured);
            }
            finally
            {
                Device.SimpleCalibrationUnlockBuffer();
            }
            var data = Device.nSimpleCalibrationResultBuffer;
            if (data != null)
                CalibrationGridResult = VideoUtility.ScaleOn95(
                    data, CamSizeX, CamSizeY);
            // After a grid calibration only the grid result stays set; all other calibration
            // results are cleared.
            CalibrationPlaneResult = null;
            CalibrationGrooveResult = null;
            CalibrationAddGrooveResult = null;
            stateMachine.Fire(Events.FinishCalibrationStep);
        }
        void StXDoGrooveCalibration()
        {
            CalibrationGrooveResult = null;
            try
            {
                // Index 0 is the first groove calibration; StXDoAddGrooveCalibration uses index 1.
                int err = Device.SimpleCalibrationGroove(0);
                if (0 != err)
                {
                    throw new Exception("Device.SimpleCalibrationGroove(0) returned " + err.ToString());
                }
            }
            catch (Exception ex)
            {
                Common.Report.Error(Errors.CalibrationFailed, ex.Message);
                stateMachine.FirePriority(Events.ErrorOccured);
            }
            finally
            {
                Device.SimpleCalibrationUnlockBuffer();
            }
            var data = Device.nSimpleCalibrationResultBuffer;
            if (data != null)
                CalibrationGrooveResult = VideoUtility.ScaleOn95(
                    data, CamSizeX, CamSizeY);
            // A new groove calibration clears the additional groove result, so that step has to be
            // repeated.
            CalibrationAddGrooveResult = null;
            stateMachine.Fire(Events.FinishCalibrationStep);
        }
        void StXResetCalibration()
        {
            CalibrationGridResult = null;
            CalibrationPlaneResult = null;
            CalibrationGrooveResult = null;
            CalibrationAddGrooveResult = null;
        }
        void StXDoAddGrooveCalibration()
        {
            CalibrationAddGrooveResult = null;
            try
            {
                int err = Device.SimpleCalibrationGroove(1);
                if (0 != err)
                {
                    throw new Exception("Device.SimpleCalibrationGroove(1) returned " + err.ToString());
                }
            }
            catch (Exception ex)
            {
                Common.Report.Error(Errors.CalibrationFailed, ex.Message);
                stateMachine.FirePriority(Events.ErrorOccured);
            }
            finally
            {
                Device.SimpleCalibrationUnlockBuffer();
            }
            var data = Device.nSimpleCalibrationResultBuffer;
            if (data != null)
                CalibrationAddGrooveResult = VideoUtility.ScaleOn95(
                    data, CamSizeX, CamSizeY);
            stateMachine.Fire(Events.FinishCalibrationStep);
        }

        int GetIntegerParameterMin(MeasurementParameterID ParameterID)
        {
            int min, max;
            int err = Device.GetIntegerParameterLimits(ParameterID, out min, out max);
            if (0 != err)
            {
                // GetIntegerParameterMin and GetIntegerParameterMax both read the full limits;
                // each one returns only one bound.
                throw new Exception("Device.GetIntegerParameterMin returned " + err.ToString()
                    + " for ParameterID " + ParameterID.ToString());
            }
            return min;
        }
        int GetIntegerParameterMax(MeasurementParameterID ParameterID)
        {
            int min, max;
            int err = Device.GetIntegerParameterLimits(ParameterID, out min, out max);
            if (0 != err)
            {
                throw new Exception("Device.GetIntegerParameterMax returned " + err.ToString()
                    + " for ParameterID " + ParameterID.ToString());
            }
            return max;
        }
        double GetFloatParameter(MeasurementParameterID ParameterID)
        {
            double value;
            int err = Device.GetFloatParameter(ParameterID, out value);
            if (0 != err)
            {
                throw new Exception("Device.GetFloatParameter returned " + err.ToString()
                    + " for ParameterID " + ParameterID.ToString());
            }
            return value;
        }
        int GetIntParameter(MeasurementParameterID ParameterID)
        {
            int value;
            int err = Device.GetIntegerParameter(ParameterID, out value);
            if (0 != err)
            {
                throw new Exception("Device.GetIntegerParameter returned " + err.ToString()
                    + " for ParameterID " + ParameterID.ToString());
            }
            return value;
        }
        /// <summary>
        /// Called from API when the connection dies
        /// </summary>
        static void USBCommError()
        {
            Common.Report.Error(Errors.USBCommunication);
            // Uses the static CurrentDevice because the native callback carries no instance; it is
            // always the most recently constructed device. FirePriority puts the error ahead of
            // events already queued.
            CurrentDevice.stateMachine.FirePriority(Events.ErrorOccured);
        }
        /// <summary>
        /// Executed when transitioning to connecting state
        /// </summary>
        void StXEvConnect()
        {
            try
            {
                Common.Report.Info(Messages.ScannerConnectText, Serial);
                // Refreshes the SDK's sensor list before Initialize; the returned list is not used
                // here.
                UpdateDeviceList();

                int err = Device.Initialize(Serial, SensorOperatingMode.Measure);
                if (0 != err)
                {
                    throw new Exception("Device.Initialize returned " + err.ToString());
                }
                SuccessfullyGrabImage = false;
                // The image buffer is sized after Initialize, because CamSizeX and CamSizeY come
                // from the connected device. For example, 1280 x 1024 gives 1,310,720 bytes at one
                // byte per pixel.
                VideoImage = new byte[CamSizeX * CamSizeY];
                Brightness = GetIntParameter(MeasurementParameterID.SensorBrightness);
                // The cached values are read back from the device, so the properties match the
                // hardware and not earlier settings.
                LEDStatus = (ProjectorLampState.On == Device.ProjectorLampState);
                HDRMode = GetIntParameter(MeasurementParameterID.Dynamic);
                Common.Report.Info(Messages.ScannerConnectSuccess, Serial);

                //set USB error handler to avoid library exit on connection loss
                callbackDelegate = new COMM_ERROR(USBCommError);
                err = Device.SetUSBCommErrorHandler(callbackDelegate);
                if (0 != err)
                {
                    using (new Common.Report.Quiet())
                    {
                        Common.Report.Warning("Cannot set USB communication error handler");
                    }
                }

                // FinishConnecting and StartPreview are queued on the active state machine and run
                // after this transition ends, so the path is Connecting, then Connected, then
                // Preview. If the connection fails, the priority error event in the catch block
                // runs before either of them.
                stateMachine.Fire(Events.FinishConnecting);
                stateMachine.Fire(Events.StartPreview);
            }
            catch (Exception ex)
            {
                Common.Report.Error(Errors.ScannerConnectFailed, ex.Message);
                stateMachine.FirePriority(Events.ErrorOccured);
            }
        }
        /// <summary>
        /// Executed when transitioning to calibration state
        /// </summary>
        void StXEvConnectForCalibration()
        {
            try
            {
                Common.Report.Info(Messages.RestartCalibrationStart);
                CalibrationPlaneResult = null;
                CalibrationGridResult = null;
                CalibrationGrooveResult = null;
                CalibrationAddGrooveResult = null;
                VideoImage = null;
                SuccessfullyGrabImage = false;

                // Brightness is saved before Initialize runs, so it can be restored after the
                // restart in calibration mode. That restart may reset the device's intensity.
                int oldBrightness = Brightness;

                int err = Device.Initialize(Serial, SensorOperatingMode.SimpleCalib);
                if (0 != err)
                {
                    throw new Exception("Device.Initialize returned " + err.ToString()
                        + " while restarting in calibration mode");
                }
                VideoImage = new byte[CamSizeX * CamSizeY];
                // This goes through SetConfig, so ConfigChangedEvent listeners are notified too. A
                // failed set fires ErrorOccured, which is queued while this transition is still
                // running.
                SetConfig(new ConfigChangeEventArgs(this, EConfig.BrightnessInt, oldBrightness));
                SetConfig(new ConfigChangeEventArgs(this, EConfig.LEDStatusBool, true));

                Common.Report.Info(Messages.RestartCalibrationDone);
            }
            catch (Exception ex)
            {
                Common.Report.Error(Errors.ScannerConnectFailed, ex.Message);
                stateMachine.FirePriority(Events.ErrorOccured);
            }
        }

        /// <summary>
        /// Transition to disconnected state, cleanup code.
        /// </summary>
        void StXEvDisconnect()
        {
            try
            {
                Common.Report.Info(Messages.DisconnectingScanner);
                Device.Deinitialize();
            }
            catch (Exception ex)
            {
                Common.Report.Error(Errors.ScannerErrorOnDisconnecting,
                    ex.Message);
                // A failure while disconnecting is handled as an error; the error event is queued
                // at priority.
                stateMachine.FirePriority(Events.ErrorOccured);
            }
        }

        /// <summary>
        /// project stripes to the camera and aquire images/heights in the process of doing so.
        /// Step 1: project pattern and take images for depth aquisition
        /// Step 2: take camera images for color aquisition.
        /// </summary>
        void StPreviewEvStartAcquisition()
        {
            try
            {
                //only LED status true enables stripe projection. false = just camera on.
                if (!LEDStatus)
                {
                    SetConfig(new ConfigChangeEventArgs(this, EConfig.LEDStatusBool, true));
                    Thread.Sleep(50);
                }

                //do the measurement iteratively with enough reports
                int err = Device.Measure(true);
                if (0 != err)
                {
                    throw new Exception("Device.Measure returned " + err.ToString());
                }
                LastScan.ImportData(Device.nHeightImageData, Device.byValidData, Device.byCameraImageData,
                    CamSizeX, CamSizeY, ScaleX, ScaleY, ScaleZ);
            }
            catch (Exception ex)
            {
                Common.Report.Error(Errors.ScanFailed, ex.Message);
                // The stack trace is logged separately from the message as a second error entry.
                Common.Report.Error(Errors.ScanFailed, ex.StackTrace.ToString());
                stateMachine.FirePriority(Events.ErrorOccured);
            }
            finally
            {
                // Unlocks the buffer even after a failure, so the SDK buffer is released again.
                Device.UnlockDataBuffer();
            }
        }

        /// <summary>
        /// project stripes to the camera and aquire images/heights in the process of doing so.
        /// Step 1: project pattern and take images for depth aquisition
        /// Step 2: take camera images for color aquisition.
        /// </summary>
        void StPreviewEvStartSerialScan(int numberSerialMeasurements)
        {
            try
            {
                //only LED status true enables stripe projection. false = just camera on.
                if (!LEDStatus)
                {
                    SetConfig(new ConfigChangeEventArgs(this, EConfig.LEDStatusBool, true));
                    Thread.Sleep(50);
                }

                // The cancel flag is checked only between steps, so a running Measure call always
                // finishes. StartSerialScan clears the flag before it fires the event.
                for (int Step = 0; Step < numberSerialMeasurements && !CancelSerialScanSignal; ++Step)
                {
                    int err = -1;
                    // Each step gets up to three Measure attempts with no pause between them. Only
                    // the last error code is thrown.
                    for (int tries = 0; tries < 3 && 0 != err; ++tries)
                    {
                        //do the measurement iteratively with enough reports
                        err = Device.Measure(true);
                    }
                    if (0 != err)
                    {
                        throw new Exception("Device.Measure returned " + err.ToString());
                    }
                    // A Heightmap is built for each step only when someone listens to
                    // SequentialScanEvent. Without a listener the measured data is dropped.
                    if (SequentialScanEvent != null)
                    {
                        Heightmap scan = new Heightmap();
                        scan.ImportData(Device.nHeightImageData, Device.byValidData, Device.byCameraImageData,
                            CamSizeX, CamSizeY, ScaleX, ScaleY, ScaleZ);
                        SequentialScanEvent(this, new SerialMeasurementStep(scan, Step + 1, numberSerialMeasurements));
                    }
                    // The data buffer is unlocked here on the normal path. If an exception is
                    // thrown inside the loop, the catch below unlocks it.
                    Device.UnlockDataBuffer();
                }
            }
            catch (Exception ex)
            {
                Device.UnlockDataBuffer();
                Common.Report.Error(Errors.ScanFailed, ex.Message);
                Common.Report.Error(Errors.ScanFailed, ex.StackTrace.ToString());
                stateMachine.FirePriority(Events.ErrorOccured);
            }
            // StartPreview is always queued, even after a failure. If an error event was fired
            // first, the machine is already in Error by then and StartPreview is declined there.
            stateMachine.Fire(Events.StartPreview);
        }

        void sm_TransitionDeclined(object sender, TransitionEventArgs<States, Events> e)
        {
            // Declined events, such as a second Connect while connecting, are only traced and do
            // not fire ErrorOccured.
            Trace.WriteLine("<EVDARIA> Transition declined: " + e.ToString());
        }

        void sm_TransitionBegin(object sender, TransitionEventArgs<States, Events> e)
        {
            Trace.WriteLine("<EVDARIA> Transition begin: " + e.ToString());
            if (TransitionBeginEvent != null)
            {
                // The library arguments are re-wrapped in this class's own types, so listeners do
                // not depend on Appccelerate.
                TransitionBeginEvent(this, new TransitionEventArgs(e.StateId, e.EventId));
            }
        }
        void sm_TransitionCompleted(object sender, TransitionCompletedEventArgs<States, Events> e)
        {
            Trace.WriteLine("<EVDARIA> Transition completed: " + e.ToString());
            if (TransitionCompletedEvent != null)
            {
                TransitionCompletedEvent(this, new TransitionCompletedEventArgs(e.NewStateId));
            }
        }
        void sm_TransitionExceptionThrown(object sender, TransitionExceptionEventArgs<States, Events> e)
        {
            using (new Common.Report.Quiet())
            {
                Common.Report.Error(Errors.ScannerExceptionOnTransition, e.StateId, e.EventId);
            }
        }
        static internal uint[] UpdateDeviceList()
        {
            return CMikroCAD.ListSensors();
        }
        #endregion


        #region Events
        public class ConfigChangeEventArgs : EventArgs
        {
            /// <summary>
            /// Called from <see cref="SetConfig"/> to create the event arguments.
            /// </summary>
            /// <param name="sender">Just the sender</param>
            /// <param name="c">What we want to change (enum defined in <see cref="EConfig"/>)</param>
            /// <param name="v">The new int value (or enum) to set</param>
            internal ConfigChangeEventArgs(object sender, EConfig c, int v)
            {
                Sender = sender;
                Config = c;
                NewIntValue = v;
            }
            /// <summary>
            /// Called from <see cref="SetConfig"/> to create the event arguments.
            /// </summary>
            /// <param name="sender">Just the sender</param>
            /// <param name="c">What we want to change (enum defined in <see cref="EConfig"/>)</param>
            /// <param name="v">The new unsigned value to set</param>
            internal ConfigChangeEventArgs(object sender, EConfig c, uint v)
            {
                Sender = sender;
                Config = c;
                NewUIntValue = v;
            }
            /// <summary>
            /// Called from <see cref="SetConfig"/> to create the event arguments.
            /// </summary>
            /// <param name="sender">Just the sender</param>
            /// <param name="c">What we want to change (enum defined in <see cref="EConfig"/>)</param>
            /// <param name="r">The new rectangle to set</param>
            internal ConfigChangeEventArgs(object sender, EConfig c, RectangleF r)
            {
                Sender = sender;
                Config = c;
                NewRectangleValue = r;
            }
            /// <summary>
            /// Called from <see cref="SetConfig"/> to create the event arguments.
            /// </summary>
            /// <param name="sender">Just the sender</param>
            /// <param name="c">What we want to change (enum defined in <see cref="EConfig"/>)</param>
            /// <param name="s">The new string value to set</param>
            internal ConfigChangeEventArgs(object sender, EConfig c, string s)
            {
                Sender = sender;
                Config = c;
                NewStringValue = s;
            }
            /// <summary>
            /// Called from <see cref="SetConfig"/> to create the event arguments.
            /// </summary>
            /// <param name="sender">Just the sender</param>
            /// <param name="c">What we want to change (enum defined in <see cref="EConfig"/>)</param>
            /// <param name="b">The new bool value to set</param>
            internal ConfigChangeEventArgs(object sender, EConfig c, bool b)
            {
                Sender = sender;
                Config = c;
                NewBoolValue = b;
            }
            /// <summary>
            /// Copy argument constructor
            /// </summary>
            /// <param name="other"></param>
            internal ConfigChangeEventArgs(ConfigChangeEventArgs other)
            {
                Sender = other.Sender;
                Config = other.Config;
                NewIntValue = other.NewIntValue;
                NewUIntValue = other.NewUIntValue;
                NewRectangleValue = other.NewRectangleValue;
                NewStringValue = other.NewStringValue;
                NewBoolValue = other.NewBoolValue;
            }
            public EConfig Config { get; internal set; }
            public int NewIntValue { get; internal set; }
            public bool NewBoolValue { get; internal set; }
            public UInt32 NewUIntValue { get; internal set; }
            public RectangleF NewRectangleValue { get; internal set; }
            public String NewStringValue { get; internal set; }
            public Object Sender { get; internal set; }
            /// <summary>
            /// The HDR mode has no case here and is logged as "Unknown config value".
            /// </summary>
            public override string ToString()
            {
                if (EConfig.BrightnessInt == Config)
                    return "Brightness: " + NewIntValue.ToString();
                else if (EConfig.LEDStatusBool == Config)
                    return "LED Status: " + NewBoolValue.ToString();
                else if (EConfig.PatternInt == Config)
                    return "Pattern: " + NewIntValue.ToString();
                else if (EConfig.SerialUInt == Config)
                    return "Serial: " + NewUIntValue.ToString();
                else
                    return "Unknown config value";
            }
        }
        /// <summary>
        /// Generic configuration settings enum changed. This lists the types you may
        /// use with this event.
        /// </summary>
        public enum EConfig
        {
            PatternInt,
            BrightnessInt,
            SerialUInt,
            LEDStatusBool,
            HDRModeInt,
        }
        /// <summary>
        /// Notifies the observers (mainly <see cref="Frontend.MainForm"/> of changes to the device configuration.
        /// </summary>
        public static event EventHandler<ConfigChangeEventArgs> ConfigChangedEvent;

        /// <summary>
        /// EventArgument to notify all listeners of every measurement step taken during serial scan.
        /// </summary>
        public class SerialMeasurementStep : EventArgs
        {
            public Heightmap Map { get; internal set; }
            public int Step { get; internal set; }
            public int NumberTotalSteps { get; internal set; }
            internal SerialMeasurementStep(Heightmap map, int step, int numberTotalSteps)
            {
                Map = map;
                Step = step;
                NumberTotalSteps = numberTotalSteps;
            }
        }
        /// <summary>
        /// Notifies the observers (mainly <see cref="Frontend.MainForm"/> of a new scan during acquisition process.
        /// </summary>
        public static event EventHandler<SerialMeasurementStep> SequentialScanEvent;

        #endregion
    }
}
