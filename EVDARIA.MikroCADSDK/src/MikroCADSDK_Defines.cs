/*
 * Declares the enums, constants and internal delegate shared by the SDK wrapper classes, most
 * members with explicit integer values. Several enums end with a Last member one past their
 * highest ordinary value. CSensorEvents uses SensorEventType.Last both as an array length and as
 * the exclusive upper bound of its range checks. SensorEventInternalFunc is the callback shape
 * CSensorEvents hands to CMeasurementImport.StartSensorEvent. Because values are spelled out,
 * adding a member means picking an unused number rather than relying on declaration order.
 */
using System;

namespace EVDARIA.MikroCADSDK
{
    #region Global defines and type definitions, which are used by mikroCAD


    #region Root


    /// <summary>
    /// Zero means success and every other member is negative, so a sign test tells success from
    /// failure for declared codes. Codes sit in numeric blocks (single digits, tens, -100s, -1000s,
    /// -9000s); a new code belongs in its block with a value not yet taken.
    /// </summary>
    public enum MikroCADErrorCode
    {
        None = 0,
        NotInitialized = -1,
        Initializing = -2,
        FunctionNotImplemented = -3,
        InvalidVersion = -4,
        InvalidFileFormat = -5,
        FileSaveError = -6,
        SensorLibrary = -11,
        SensorLibraryFunc = -12,
        BufferLocked = -21,
        CheckSumError = -22,
        DirectoryNotExists = -31,
        FileNotExists = -32,
        FileAlreadyExists = -33,
        /// <summary>
        /// Values jump from -33 to -100 here; the next blocks start at -151, -201 and -300.
        /// </summary>
        ConnectionToSensor = -100,
        DeviceID = -101,
        Pointer = -102,
        Unknown = -103,
        InvalidDataSize = -104,
        DataArrayFormat = -151,
        NoParameterSet = -161,
        SetParameter = -162,
        ReadCameraImg = -163,
        WriteParameter = -164,
        ReadParameter = -165,
        ReadParameterLimits = -166,
        ParameterNotAvailable = -167,
        ParameterOutsideOfLimits = -168,
        ParameterExists = -169,
        ParameterNotExists = -170,
        InitParameter = -171,
        ArrayIndex = -172,
        DataConversion = -173,
        InvalidSensorType = -174,
        InvalidParameterType = -175,
        WrongMeasMode = -181,
        MeasParamSet = -201,
        FilterParamSet = -202,
        Filter = -203,
        MeasProgNameExists = -204,
        MeasProgNotExists = -205,
        NoDataTransfer = -300,
        InvalidDataTransferID = -301,
        DataTransfer = -302,
        ReadDataFromSensor = -303,
        WriteDataToSensor = -304,
        /// <summary>
        /// From here the codes use four-digit values, grouped in hundreds: -1001 to -1023, -1101,
        /// -1201 to -1221, -1301 to -1310, -1401 to -1421, -1501 to -1585.
        /// </summary>
        SequenceTooMuchImages = -1001,
        SequenceFormat = -1002,
        SequenceItem = -1003,
        SequenceIndex = -1004,
        SequenceAlloc = -1005,
        SequenceImageToSensor = -1006,
        SequenceProjectImage = -1007,
        SequenceStart = -1008,
        SequenceStop = -1009,
        SequenceAdd = -1010,
        MeasSequenceItem = -1021,
        SequenceTiming = -1022,
        SequenceNoImage = -1023,
        NumBufferItems = -1101,
        NotEnoughValidData = -1201,
        CalcXYZ = -1202,
        OutData = -1203,
        GetCameraImage = -1204,
        ProjectImage = -1205,
        PreFilter = -1221,
        NotCalib = -1301,
        CalibData = -1302,
        CalibHeightImg = -1303,
        InvalidCalibMode = -1304,
        CalibCalcPlane = -1305,
        CalibCalcGroove = -1306,
        CalibReadParameter = -1307,
        CalibWriteParameter = -1308,
        CalibAOI = -1309,
        WrongCalibMode = -1310,
        Calculation = -1401,
        TooLittleValues = -1421,
        Camera = -1501,
        GrabTimeout = -1502,
        InvalidPixelFormat = -1503,
        InvalidFrameNumber = -1504,
        InvalidFrameSize = -1505,
        Projector = -1541,
        DeviceNotRegistered = -1581,
        DeviceNotFound = -1582,
        OpenDevice = -1583,
        ProjectorCameraSync = -1584,
        ListDevices = -1585,
        /// <summary>
        /// The last block runs from -9001 to -9033 with a gap between -9004 and -9021.
        /// </summary>
        ConfigReadMeasProg = -9001,
        ConfigWriteMeasProg = -9002,
        ConfigMeasProgTransferToSensor = -9003,
        ConfigMeasProgTransferFromSensor = -9004,
        ConfigReadAdjustments = -9021,
        ConfigWriteAdjustments = -9022,
        ConfigAdjustmentsTransferToSensor = -9023,
        ConfigAdjustmentsTransferFromSensor = -9024,
        ConfigReadBasisConfig = -9025,
        ConfigWriteBasisConfig = -9026,
        ConfigReadCalibData = -9027,
        ConfigWriteCalibData = -9028,
        ConfigReadData = -9029,
        ConfigWriteData = -9030,
        ConfigWrongSensorType = -9031,
        ConfigReadHeaderData = -9032,
        ConfigWriteHeaderData = -9033
    }


    public enum SensorOperatingMode
    {
        Measure = 0,
        SimpleCalib = 1
    }


    /// <summary>
    /// No member has value 1; Last is 6, one past the highest real value.
    /// </summary>
    public enum SensorTypeID
    {
        None = 0,
        DSP = 2,
        AlligatorPylon1394 = 3,
        AlligatorPylonGigE = 4,
        AlligatorVimba = 5,
        Last = 6
    }


    public static class CGPIODefines
    {
        /// <summary>
        /// Upper bound of 64 on GPIO count, exposed as a compile-time constant.
        /// </summary>
        public const Int32 nMaxNumGPIOs = 64;
        /// <summary>
        /// Each identifier is a plain string literal, so any comparison against it depends on the
        /// exact spelling and case.
        /// </summary>
        public const string stIDBrightnessStep = "BrightnessStep";
        public const string stIDStatusLED = "StatusLED";
        public const string stIDFan = "Fan";
        public const string stIDBrightnessSensor = "BrightnessSensor";
    }


    /// <summary>
    /// Its signature matches CSensorEvents.SensorEventImportFunc. The byte pointer makes the
    /// delegate unsafe, and it is internal so it stays out of the public surface.
    /// </summary>
    internal unsafe delegate void SensorEventInternalFunc(SensorEventType EventType, SensorEventReturnType ReturnType, byte* pbyReturnBuffer);


    /// <summary>
    /// Last (3) sizes the handler array in CSensorEvents. A new event type must take a value below
    /// a raised Last, or it will fail every range check there.
    /// </summary>
    public enum SensorEventType
    {
        None = 0,
        ProjectionEnd = 1,
        ExternalTrigger = 2,
        Last = 3
    }


    /// <summary>
    /// CSensorEvents decodes Int from 4 bytes, Float from 8 bytes as a double, and String up to a
    /// zero byte; None reaches the default branch and the event is dropped.
    /// </summary>
    public enum SensorEventReturnType
    {
        None = 0,
        Int = 1,
        Float = 2,
        String = 3
    }


    #endregion // Root


    #region CameraHardware


    public enum CameraDriverTypeID
    {
        None = 0,
        Pylon1394 = 1,
        PylonGigE = 2,
        Vimba = 3,
        Last = 4
    }


    #endregion // CameraHardware


    #region ProjectorHardware


    public enum ProjectorDriverTypeID
    {
        None = 0,
        Alligator = 1,
        Last = 2
    }


    public enum ProjectorLampState
    {
        Indefinite = 0,
        On = 1,
        Off = 2
    }


    /// <summary>
    /// No None member, so the default value 0 means Right.
    /// </summary>
    public enum ProjectorPositionToCamera
    {
        Right = 0,
        Left = 1,
        Top = 2,
        Bottom = 3
    }


    #endregion // ProjectorHardware


    #region ConfigDataTransfer


    /// <summary>
    /// After 0–2 the values jump to 65534 and 65535, the two largest unsigned 16-bit numbers; All
    /// is 0xFFFF.
    /// </summary>
    public enum ConfigDataTransferMode
    {
        InitialParameter = 0,
        MeasProgramSet = 1,
        Calibration = 2,
        AllWithoutCalibration = 65534,
        All = 65535
    }


    #endregion // ConfigDataTransfer


    #region MeasSequences


    /// <summary>
    /// For Index_N the value is log2(N)+1. For example, Index_64 gives log2(64)=6, plus 1 = 7, and
    /// Index_1024 gives 11.
    /// </summary>
    public enum MeasurementStripePattern
    {
        None = 0,
        Index_1 = 1,
        Index_2 = 2,
        Index_4 = 3,
        Index_8 = 4,
        Index_16 = 5,
        Index_32 = 6,
        Index_64 = 7,
        Index_128 = 8,
        Index_256 = 9,
        Index_512 = 10,
        Index_1024 = 11,
    }


    #endregion // MeasSequences


    #region MeasSequences


    /// <summary>
    /// No None member; the default value 0 is Bright.
    /// </summary>
    public enum MeasurementPattern
    {
        Bright = 0,
        Dark = 1,
        MeasRange = 2,
        Sqare = 3,
        Circle = 4
    }


    #endregion // MeasSequences


    #region MeasPointDetermination


    public enum MeasurementMode
    {
        None = 0,
        GrayCodePhaseShift = 1,
        PhaseShift = 2,
        PhaseCode = 3
    }


    /// <summary>
    /// XY equals X | Y (1 | 2 = 3), so the combined mode matches the bitwise union of the
    /// single-axis values.
    /// </summary>
    public enum MeasurementMirrorMode
    {
        None = 0,
        X = 1,
        Y = 2,
        XY = 3,
    }


    /// <summary>
    /// Last is 6, one past RemovePeaks.
    /// </summary>
    public enum MeasurementPreFilterType
    {
        None = 0,
        RemoveInvalid = 1,
        Gaussian = 2,
        Average = 3,
        Median = 4,
        RemovePeaks = 5,
        Last = 6
    }


    /// <summary>
    /// The default value 0 is X, since there is no None member.
    /// </summary>
    public enum FilterDirection
    {
        X = 0,
        Y = 1,
        XY = 2
    }


    #endregion // MeasPointDetermination


    #region Calibration


    public enum CalibrationMode
    {
        None = 0,
        Simple = 1,
        MultiLevel = 2,
        Last = 3
    }


    /// <summary>
    /// Declaration order does not follow numeric order (11, 12, 1, 2, 21), so sorting by value puts
    /// GrooveTelecentric first and MultiLevel last.
    /// </summary>
    public enum CalibrationType
    {
        None = 0,
        GrooveStandard = 11,
        AdditionalGroove = 12,
        GrooveTelecentric = 1,
        AdditionalGrooveTelecentric = 2,
        MultiLevel = 21
    }


    #endregion // Calibration


    #region SimpleCalibration


    /// <summary>
    /// Values are distinct powers of two, so they can be OR-ed without clashing; Plane | Groove
    /// gives 5. Without a Flags attribute, ToString on 5 prints "5".
    /// </summary>
    public enum SimpleCalibFlag
    {
        None = 0,
        Plane = 1,
        Grid = 2,
        Groove = 4
    }


    /// <summary>
    /// Values run 0–4 consecutively in declaration order.
    /// </summary>
    public enum CalibrationMeasProgram
    {
        P_32_8 = 0,
        P_32_16 = 1,
        P_32_32 = 2,
        P_32_64 = 3,
        P_32_128 = 4
    }


    #endregion // SimpleCalibration


    #region MultiLevelCalibration


    /// <summary>
    /// Values run 0–4, with Last at 5.
    /// </summary>
    public enum MultiLevelCalibrationMethod
    {
        ManMultiplePlanes = 0,
        ManMultipleParallelPlanes = 1,
        AutoMultiplePlanes = 2,
        AutoMultipleParallelPlanes = 3,
        AutoMultipleParallelPlanesFix = 4,
        Last = 5
    }


    public enum MultiLevelCalibrationTextureMode
    {
        None = 0,
        Gray = 1,
        Color = 2,
        Extern = 3,
        Last = 4
    }


    public enum MultiLevelCalibrationSysCalibMode
    {
        TeleCyl = 0,
        TeleGroove = 1,
        TeleGroovePlane = 2,
        TeleGrooveMultiPlane = 3,
        TwoPlanes = 4,
        MultiPlane = 5,
        MultiPlaneCorr = 6,
        MultiPlaneCorrParallelZCorr = 7,
        MultiPlaneParallelZCorr = 8,
        Last = 9
    }


    /// <summary>
    /// Eight modes numbered 0–7, with Last at 8.
    /// </summary>
    public enum MultiLevelCalibrationCameraMirrorMode
    {
        None = 0,
        Hor = 1,
        Vert = 2,
        Rot180 = 3,
        Mirror90Left = 4,
        Left90 = 5,
        Right90 = 6,
        Mirror90Right = 7,
        Last = 8
    }


    public enum MultiLevelCalibrationGridMode
    {
        Grid = 0,
        GridDiffuseLight = 1,
        GridPlane = 2,
        GridDiffuseLightPlane = 3,
        GridColorYellowPurple = 4,
        Last = 5
    }


    #endregion // MultiLevelCalibration


    #region MeasParameters


    /// <summary>
    /// Numbered in blocks with gaps: 0–5, 10–15, 101–103, 151–152, 160–167, 201, 901–902,
    /// 1000–1002, 1011–1012. Any lookup must use the value, not the position.
    /// </summary>
    public enum MeasurementParameterID
    {
        CurrCameraSizeX = 0,
        CurrCameraSizeY = 1,
        CurrCameraX0 = 2,
        CurrCameraY0 = 3,
        MaxCameraSizeX = 4,
        MaxCameraSizeY = 5,
        CurrProjectorSizeX = 10,
        CurrProjectorSizeY = 11,
        CurrProjectorX0 = 12,
        CurrProjectorY0 = 13,
        MaxProjectorSizeX = 14,
        MaxProjectorSizeY = 15,
        CameraShutter = 101,
        CameraShutterTimeBase = 102,
        CameraGain = 103,
        ProjectorBrightness = 151,
        ProjectorSwitchOnOff = 152,
        SensorBrightness = 160,
        Dynamic = 165,
        BrightnessOffsetHDRMode = 166,
        BrightnessOffsetSuperHDRMode = 167,
        SensorSwitchOnOff = 201,
        NumPattern = 901,
        NumStripes = 902,
        ScaleX = 1000,
        ScaleY = 1001,
        ScaleZ = 1002,
        MaxProjectionAreaX = 1011,
        MaxProjectionAreaY = 1012,
    }


    /// <summary>
    /// Read and Write are distinct bits; Read | Write would be 3, which no member names.
    /// </summary>
    public enum MeasParameterAvailable
    {
        None = 0,
        Read = 1,
        Write = 2
    }


    #endregion // MeasParameters

    #region InitialParameters


    /// <summary>
    /// Grouped by thousands: single digits and 20s, 200s, 1000s, 2001, 4000s, 5000s, 6000s, 8001,
    /// 9000s.
    /// </summary>
    public enum MikroCADInitialParameterID
    {
        None = 0,
        ProjectorBrightness = 1,
        CameraShutter = 20,
        CameraShutterTimeBase = 21,
        CameraGain = 22,
        ProjectorSizeX = 201,
        ProjectorSizeY = 202,
        ProjectorX0 = 203,
        ProjectorY0 = 204,
        CameraSizeX = 221,
        CameraSizeY = 222,
        CameraX0 = 223,
        CameraY0 = 224,
        MinPartOfValidCamPoints = 1001,
        OffsetStepsDynamic2 = 1002,
        OffsetStepsDynamic3 = 1003,
        WaitingTimeAfterParamSetInMSec = 1004,
        MirrorMode = 1005,
        WriteDataFiles = 1101,
        WriteCameraData = 1102,
        PatternRange = 1103,
        PatternWidth = 1104,
        BrightnessStepList = 2001,
        HorizontalBinning = 4001,
        VerticalBinning = 4002,
        CameraGainChannel1 = 4011,
        CameraGainChannel2 = 4012,
        CameraFormat7Mode = 4030,
        CameraPixelFormatAvailable = 4031,
        CameraPixelFormat = 4032,
        CameraFrameRate = 4041,
        CameraFrameRateEnabled = 4042,
        CameraTriggerOn = 4051,
        CameraTriggerSource = 4052,
        CameraTriggerActivation = 4053,
        CameraTriggerDelay = 4054,
        CameraPacketSize = 4061,
        CameraInterPacketDelay = 4062,
        CameraTransmissionDelay = 4063,
        CameraBandwidthReserve = 4064,
        CameranBandwidthAccumulation = 4065,
        ProjectorTriggerMode = 5001,
        ProjectorTriggerPolarity = 5002,
        ProjectorTriggerEdge = 5003,
        ProjectorTriggerPulseWidth = 5004,
        ProjectorBitDepth = 5011,
        SensorWaitingTime = 6001,
        SensorNumDummyFrames = 6002,
        SensorSequenceTimeDelay = 6003,
        GPIOConfig = 8001,
        AmplificationFactorToMinGain = 9001,
        BitsPerPixel = 9002,
        MaxFrameRate = 9003,
        CurrFrameRate = 9004,
        MaxCameraFrequency = 9005,
        /// <summary>
        /// Declared out of numeric order: StatusLED1 is 9051, Fan 9052 and StatusLED2 9053.
        /// </summary>
        StatusLED1 = 9051,
        StatusLED2 = 9053,
        Fan = 9052,
        SensorBrightnessState = 9054,
    }


    /// <summary>
    /// Values run 0–9 consecutively, with no Last member.
    /// </summary>
    public enum MikroCADInitialParameterType
    {
        None = 0,
        Bool = 1,
        Int = 2,
        Float = 3,
        String = 4,
        BoolArray = 5,
        IntArray = 6,
        GPIOConfig = 7,
        BrightnessList = 8,
        Enum = 9
    }


    #endregion // InitialParameters


    #endregion // Global defines and type definitions, which are used by mikroCAD
}
