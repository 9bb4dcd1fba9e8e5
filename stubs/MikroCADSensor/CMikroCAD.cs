// Stand-in for the scanner (the mikroCAD sensor and its native library, which cannot be had here).
// It simulates the sensors listed in MIKROCAD_SENSORS (serials separated by spaces), a 640 x 480
// camera that sees what is projected on a fixed test object (a tilted round plate with a raised
// disc), measurements, the simple calibration's steps, parameters and measurement programs. All
// results are computed from what it was told: pattern, lamp, brightness, HDR mode, program,
// calibration parameters. Every int result is 0 or a negative MikroCADErrorCode.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace EVDARIA.MikroCADSDK
{
    public class CMikroCAD
    {
        private const int W = 640, H = 480;
        private static readonly uint[] s_DefaultSerials = { 21001, 21002 };
        private static readonly StringBuilder s_Log = new StringBuilder();

        // test object: height in mm, reflectance and the part of the field that it covers
        private static readonly float[] s_Height = new float[W * H];
        private static readonly float[] s_Reflect = new float[W * H];
        private static readonly bool[] s_Inside = new bool[W * H];

        private static readonly string[] s_ProgramNames = { "Standard", "Fine", "Fast" };
        private static readonly CMeasurementParameterGrayCodePhaseShift[] s_Programs =
            { Program(6, 4, 16), Program(7, 8, 16, 4, 8), Program(5, 3, 32) };

        private readonly object m_Lock = new object();
        private uint m_dwSerial;
        private bool m_bConnected;
        private SensorOperatingMode m_Mode;
        private COMM_ERROR m_CommError;
        private Dictionary<MeasurementParameterID, int[]> m_IntParams; // Wert, Minimum, Maximum
        private Dictionary<MeasurementParameterID, double> m_FloatParams;
        private int m_nProgram;
        private bool m_bLampOn;
        private Func<int, int, int> m_Pattern; // projizierter Grauwert am Kamerapunkt
        private CalibrationMode m_CalibMode;
        private CSimpleCalibParameter m_CalibParameter;
        private SimpleCalibFlag m_CalibDone;
        private bool m_bDataLocked, m_bCalibLocked;
        private short[] m_nHeight, m_nCalibResult;
        private byte[] m_byValid, m_byCamera;

        static CMikroCAD()
        {
            for (int y = 0; y < H; y++)
            {
                for (int x = 0; x < W; x++)
                {
                    int i = y * W + x;
                    double r = Math.Sqrt((x - W / 2) * (x - W / 2) + (y - H / 2) * (y - H / 2));
                    s_Inside[i] = r < 0.48 * W;
                    bool bDisc = r < 0.15 * W;
                    s_Height[i] = s_Inside[i] ? (float)(0.2 + 0.4 * x / W + (bDisc ? 0.3 : 0)) : 0;
                    s_Reflect[i] = !s_Inside[i] ? 0.04f : bDisc ? 0.6f : (float)(0.25 + 0.5 * x / W);
                }
            }
        }

        private static CMeasurementParameterGrayCodePhaseShift Program(int nPlanes, params int[] nShifts)
        {
            CMeasurementParameterGrayCodePhaseShift Par = new CMeasurementParameterGrayCodePhaseShift();
            Par.m_nGrayCodeNumPlanes = nPlanes;
            for (int i = 0; i < nShifts.Length; i += 2)
                Par.m_PhaseShiftList.Add(new CMeasurementParameterPhaseShiftItem
                    { m_nPhaseShiftNumImg = nShifts[i], m_nPhaseShiftStripesWidth = nShifts[i + 1] });
            return Par;
        }

        private static void Log(string stText)
        {
            lock (s_Log)
                s_Log.AppendLine(DateTime.Now.ToString("s") + " " + stText);
        }

        // ---------------------------------- sensors and connection ----------------------------------

        public static uint[] ListSensors()
        {
            string stSensors = Environment.GetEnvironmentVariable("MIKROCAD_SENSORS");
            if (stSensors == null)
                return (uint[])s_DefaultSerials.Clone();
            List<uint> Serials = new List<uint>();
            foreach (string st in stSensors.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                uint dwSerial;
                if (uint.TryParse(st, out dwSerial))
                    Serials.Add(dwSerial);
            }
            return Serials.ToArray();
        }

        public static int SaveHardwareLogfile(string stFilename)
        {
            try
            {
                lock (s_Log)
                    File.WriteAllText(stFilename, "sensors: " + string.Join(" ", ListSensors()) + Environment.NewLine + s_Log);
                return 0;
            }
            catch
            {
                return (int)MikroCADErrorCode.FileSaveError;
            }
        }

        public int Initialize(uint dwSerial, SensorOperatingMode Mode)
        {
            if (Array.IndexOf(ListSensors(), dwSerial) < 0)
                return (int)MikroCADErrorCode.DeviceNotFound;
            lock (m_Lock)
            {
                if (dwSerial != m_dwSerial)
                    Reset(dwSerial);
                m_Mode = Mode;
                m_CalibDone = SimpleCalibFlag.None;
                m_bConnected = true;
                CMeasurementImport.Connect(this, true);
            }
            Log("initialize " + dwSerial + " " + Mode);
            return 0;
        }

        public int Deinitialize()
        {
            lock (m_Lock)
            {
                if (m_bConnected)
                    Log("deinitialize " + m_dwSerial);
                m_bConnected = false;
                CMeasurementImport.Connect(this, false);
            }
            return 0;
        }

        public int SetUSBCommErrorHandler(COMM_ERROR CommError)
        {
            lock (m_Lock)
                m_CommError = CommError;
            return 0;
        }

        // a sensor's state after it is first connected
        private void Reset(uint dwSerial)
        {
            m_dwSerial = dwSerial;
            m_IntParams = new Dictionary<MeasurementParameterID, int[]>
            {
                { MeasurementParameterID.SensorBrightness, new[] { 128, 0, 255 } },
                { MeasurementParameterID.Dynamic, new[] { 1, 1, 3 } },
                { MeasurementParameterID.BrightnessOffsetHDRMode, new[] { 20, 0, 60 } },
                { MeasurementParameterID.BrightnessOffsetSuperHDRMode, new[] { 40, 0, 100 } },
                { MeasurementParameterID.NumStripes, new[] { 12, 12, 12 } },
                { MeasurementParameterID.CurrProjectorSizeX, new[] { 912, 1, 912 } },
                { MeasurementParameterID.CurrProjectorSizeY, new[] { 1140, 1, 1140 } },
                { MeasurementParameterID.CurrCameraSizeX, new[] { W, W, W } },
                { MeasurementParameterID.CurrCameraSizeY, new[] { H, H, H } },
            };
            m_FloatParams = new Dictionary<MeasurementParameterID, double>
            {
                { MeasurementParameterID.ScaleX, 0.02 },
                { MeasurementParameterID.ScaleY, 0.02 },
                { MeasurementParameterID.ScaleZ, 0.001 },
            };
            m_nProgram = 0;
            m_bLampOn = true;
            m_Pattern = (x, y) => 255;
            m_CalibMode = CalibrationMode.Simple;
            m_CalibParameter = new CSimpleCalibParameter();
            m_CalibParameter.m_Pieces.m_fGridX = m_CalibParameter.m_Pieces.m_fGridY = 0.5f;
            m_CalibParameter.m_Pieces.m_fGrooveDepth = 0.3f;
            InitialParameter = DefaultInitialParameter();
        }

        // 0, or the error of a sensor that is not connected or has gone (then the handler is called)
        private int Check()
        {
            if (!m_bConnected)
                return (int)MikroCADErrorCode.NotInitialized;
            if (Array.IndexOf(ListSensors(), m_dwSerial) >= 0)
                return 0;
            m_bConnected = false;
            CMeasurementImport.Connect(this, false);
            Log("connection lost " + m_dwSerial);
            COMM_ERROR CommError = m_CommError;
            if (CommError != null)
                ThreadPool.QueueUserWorkItem(State => CommError()); // as from the sensor's own USB thread
            return (int)MikroCADErrorCode.ConnectionToSensor;
        }

        public int nCamSizeX { get { return W; } }
        public int nCamSizeY { get { return H; } }
        public bool bSwitchOnOffProjectorLampAvailable { get { return true; } }
        public int nNumSimpleCalibrationsGroove { get { return 2; } }
        public SensorTypeID TypeID { get { return SensorTypeID.AlligatorPylonGigE; } }

        public ProjectorLampState ProjectorLampState
        {
            get
            {
                lock (m_Lock)
                    return !m_bConnected ? ProjectorLampState.Indefinite : m_bLampOn ? ProjectorLampState.On : ProjectorLampState.Off;
            }
        }

        public CalibrationMode CurrentCalibrationMode
        {
            get { lock (m_Lock) return m_bConnected ? m_CalibMode : CalibrationMode.None; }
        }

        // ---------------------------------- parameters ----------------------------------

        public int GetIntegerParameterLimits(MeasurementParameterID ID, out int nMin, out int nMax)
        {
            nMin = nMax = 0;
            lock (m_Lock)
            {
                int[] nParam;
                int nErr = IntParam(ID, out nParam);
                if (nErr == 0)
                {
                    nMin = nParam[1];
                    nMax = nParam[2];
                }
                return nErr;
            }
        }

        public int GetIntegerParameter(MeasurementParameterID ID, out int nValue)
        {
            nValue = 0;
            lock (m_Lock)
            {
                int[] nParam;
                int nErr = IntParam(ID, out nParam);
                if (nErr == 0)
                    nValue = nParam[0];
                return nErr;
            }
        }

        public int SetIntegerParameter(MeasurementParameterID ID, int nValue)
        {
            lock (m_Lock)
            {
                int[] nParam;
                int nErr = IntParam(ID, out nParam);
                if (nErr != 0)
                    return nErr;
                if (nValue < nParam[1] || nValue > nParam[2])
                    return (int)MikroCADErrorCode.ParameterOutsideOfLimits;
                nParam[0] = nValue;
                return 0;
            }
        }

        public int GetFloatParameter(MeasurementParameterID ID, out double dValue)
        {
            dValue = 0;
            lock (m_Lock)
            {
                int nErr = Check();
                if (nErr == 0 && !m_FloatParams.TryGetValue(ID, out dValue))
                    nErr = (int)MikroCADErrorCode.ParameterNotAvailable;
                return nErr;
            }
        }

        private int IntParam(MeasurementParameterID ID, out int[] nParam)
        {
            nParam = null;
            int nErr = Check();
            if (nErr == 0 && !m_IntParams.TryGetValue(ID, out nParam))
                nErr = (int)MikroCADErrorCode.ParameterNotAvailable;
            return nErr;
        }

        // ---------------------------------- measurement programs ----------------------------------

        public int GetNumPredefinedMeasParameterSets()
        {
            return s_ProgramNames.Length;
        }

        public string GetPredefinedMeasParameterSetName(uint dwIndex)
        {
            return dwIndex < s_ProgramNames.Length ? s_ProgramNames[dwIndex] : "";
        }

        public string GetDefaultMeasProgramName()
        {
            return s_ProgramNames[0];
        }

        public string GetCurrentMeasurementProgram()
        {
            lock (m_Lock)
                return s_ProgramNames[m_nProgram];
        }

        public int GetCurrentMeasurementProgramIndex()
        {
            lock (m_Lock)
                return m_nProgram;
        }

        public int SelectCurrentMeasurementProgram(string stName)
        {
            int nIndex = Array.IndexOf(s_ProgramNames, stName);
            if (nIndex < 0)
                return (int)MikroCADErrorCode.MeasProgNotExists;
            lock (m_Lock)
                m_nProgram = nIndex;
            return 0;
        }

        // ---------------------------------- projector and camera ----------------------------------

        public int ProjectValue(int nValue)
        {
            return Project((x, y) => nValue);
        }

        public int ProjectPattern(MeasurementPattern Pattern)
        {
            switch (Pattern)
            {
                case MeasurementPattern.Bright: return Project((x, y) => 255);
                case MeasurementPattern.Dark: return Project((x, y) => 0);
                case MeasurementPattern.MeasRange:
                    return Project((x, y) => Math.Abs(x - W / 2) < 2 || Math.Abs(y - H / 2) < 2 ? 255 : 0);
                case MeasurementPattern.Sqare:
                    return Project((x, y) => Math.Abs(x - W / 2) < H / 4 && Math.Abs(y - H / 2) < H / 4 ? 255 : 0);
                case MeasurementPattern.Circle:
                    return Project((x, y) => (x - W / 2) * (x - W / 2) + (y - H / 2) * (y - H / 2) < H * H / 16 ? 255 : 0);
            }
            return (int)MikroCADErrorCode.ProjectImage;
        }

        // stripe pattern n: 2^n stripes across the field, half of them bright (Index_1: one half)
        public int ProjectStripePattern(MeasurementStripePattern Pattern, bool bInverse)
        {
            int n = (int)Pattern;
            if (n < (int)MeasurementStripePattern.Index_1 || n > (int)MeasurementStripePattern.Index_1024)
                return (int)MikroCADErrorCode.ProjectImage;
            return Project((x, y) => (((x * (1 << n) / W) & 1) == 0) != bInverse ? 255 : 0);
        }

        public int SwitchOnOffProjectorLamp(bool bOn)
        {
            lock (m_Lock)
            {
                int nErr = Check();
                if (nErr == 0)
                    m_bLampOn = bOn;
                return nErr;
            }
        }

        private int Project(Func<int, int, int> Pattern)
        {
            lock (m_Lock)
            {
                int nErr = Check();
                if (nErr != 0)
                    return nErr;
                m_Pattern = Pattern;
            }
            CMeasurementImport.RaiseEvent(SensorEventType.ProjectionEnd, 1);
            return 0;
        }

        // camera grey value of a pixel lit with a projector value at the given brightness
        private static int Intensity(int nProjected, int i, int nBrightness)
        {
            return (int)(nProjected * s_Reflect[i] * nBrightness / 128.0);
        }

        private static byte Clamp(int nValue)
        {
            return (byte)Math.Max(0, Math.Min(255, nValue));
        }

        // The pattern falls on the object shifted by its height (20 projector pixels per mm).
        public int GetCameraImage8(byte[] byBuffer, int nCount)
        {
            if (byBuffer == null || byBuffer.Length < W * H)
                return (int)MikroCADErrorCode.InvalidDataSize;
            lock (m_Lock)
            {
                int nErr = Check();
                if (nErr != 0)
                    return nErr;
                int nBrightness = m_IntParams[MeasurementParameterID.SensorBrightness][0];
                for (int y = 0, i = 0; y < H; y++)
                    for (int x = 0; x < W; x++, i++)
                        byBuffer[i] = m_bLampOn ? Clamp(Intensity(m_Pattern(x + (int)(s_Height[i] * 20), y), i, nBrightness)) : (byte)0;
                return 0;
            }
        }

        // ---------------------------------- measurement ----------------------------------

        // Brightnesses of one measurement: HDR mode 2 and 3 add one darker and one brighter exposure.
        private int[] Exposures()
        {
            int nBrightness = m_IntParams[MeasurementParameterID.SensorBrightness][0];
            int nMode = m_IntParams[MeasurementParameterID.Dynamic][0];
            if (nMode < 2)
                return new[] { nBrightness };
            int nOffset = m_IntParams[nMode == 2 ? MeasurementParameterID.BrightnessOffsetHDRMode :
                MeasurementParameterID.BrightnessOffsetSuperHDRMode][0];
            return new[] { nBrightness - nOffset, nBrightness, nBrightness + nOffset };
        }

        // A point is measured when the object is there and one exposure is neither too dark nor
        // saturated. Heights are quantised by the program's resolution (finer with more phase images).
        public int Measure(bool bCameraImage)
        {
            int nImages;
            lock (m_Lock)
            {
                int nErr = Check();
                if (nErr != 0)
                    return nErr;
                if (m_bDataLocked)
                    return (int)MikroCADErrorCode.BufferLocked;
                CMeasurementParameterGrayCodePhaseShift Prog = s_Programs[m_nProgram];
                int nPhaseImages = 0;
                foreach (CMeasurementParameterPhaseShiftItem Item in Prog.m_PhaseShiftList)
                    nPhaseImages += Item.m_nPhaseShiftNumImg;
                int nStep = Math.Max(1, 16 / nPhaseImages);
                int[] nExposures = Exposures();
                double dScaleZ = m_FloatParams[MeasurementParameterID.ScaleZ];
                short[] nHeight = new short[W * H];
                byte[] byValid = new byte[W * H];
                byte[] byCamera = bCameraImage ? new byte[3 * W * H] : null;
                int nValid = 0;
                for (int i = 0; i < W * H; i++)
                {
                    bool bValid = false;
                    foreach (int nBrightness in nExposures)
                    {
                        int nIntensity = Intensity(255, i, nBrightness);
                        bValid |= m_bLampOn && s_Inside[i] && nIntensity >= 20 && nIntensity <= 250;
                    }
                    if (bValid)
                    {
                        nHeight[i] = (short)(Math.Round(s_Height[i] / dScaleZ / nStep) * nStep);
                        byValid[i] = 1;
                        nValid++;
                    }
                    if (byCamera != null)
                    {
                        byte byGrey = m_bLampOn ? Clamp(Intensity(255, i, nExposures[nExposures.Length / 2])) : (byte)0;
                        byCamera[3 * i] = byCamera[3 * i + 1] = byCamera[3 * i + 2] = byGrey;
                    }
                }
                if (nValid < W * H / 100)
                    return (int)MikroCADErrorCode.NotEnoughValidData;
                m_nHeight = nHeight;
                m_byValid = byValid;
                m_byCamera = byCamera;
                m_bDataLocked = true;
                nImages = (2 + Prog.m_nGrayCodeNumPlanes + nPhaseImages) * nExposures.Length;
            }
            // The projection takes a camera frame an image, at the camera's 30 frames a second.
            Thread.Sleep(nImages * 1000 / 30);
            Log("measure " + s_ProgramNames[m_nProgram]);
            CMeasurementImport.RaiseEvent(SensorEventType.ProjectionEnd, nImages);
            return 0;
        }

        public short[] nHeightImageData { get { lock (m_Lock) return m_nHeight; } }
        public byte[] byValidData { get { lock (m_Lock) return m_byValid; } }
        public byte[] byCameraImageData { get { lock (m_Lock) return m_byCamera; } }

        public int UnlockDataBuffer()
        {
            lock (m_Lock)
            {
                m_bDataLocked = false;
                m_nHeight = null;
                m_byValid = null;
                m_byCamera = null;
            }
            return 0;
        }

        // ---------------------------------- simple calibration ----------------------------------

        // grid target: dark lines 0.05 mm wide at the grid spacing on a bright plate
        public int SimpleCalibrationGrid()
        {
            return Calibrate(SimpleCalibFlag.Grid, (x, y, P) =>
            {
                double dX = x * m_FloatParams[MeasurementParameterID.ScaleX], dY = y * m_FloatParams[MeasurementParameterID.ScaleY];
                bool bLine = dX % P.m_fGridX < 0.05 || dY % P.m_fGridY < 0.05;
                return bLine ? 0 : Clamp((int)(0.8 * 255 * m_IntParams[MeasurementParameterID.SensorBrightness][0] / 128));
            });
        }

        // flat plate: what is left is the uncorrected field curvature (0.05 mm at the edge)
        public int SimpleCalibrationPlane()
        {
            return Calibrate(SimpleCalibFlag.Plane, (x, y, P) =>
                0.05 * ((x - W / 2) * (x - W / 2) + (y - H / 2) * (y - H / 2)) / (W * W / 4) / m_FloatParams[MeasurementParameterID.ScaleZ]);
        }

        // groove 2 mm wide at the groove depth: step 0 across X, step 1 (additional groove) across Y
        public int SimpleCalibrationGroove(int nStep)
        {
            if (nStep < 0 || nStep >= nNumSimpleCalibrationsGroove)
                return (int)MikroCADErrorCode.ArrayIndex;
            return Calibrate(nStep == 0 ? SimpleCalibFlag.Groove : SimpleCalibFlag.None, (x, y, P) =>
            {
                double dFromMiddle = nStep == 0 ? Math.Abs(x - W / 2) * m_FloatParams[MeasurementParameterID.ScaleX]
                                                : Math.Abs(y - H / 2) * m_FloatParams[MeasurementParameterID.ScaleY];
                return dFromMiddle < 1 ? -P.m_fGrooveDepth / m_FloatParams[MeasurementParameterID.ScaleZ] : 0;
            });
        }

        private int Calibrate(SimpleCalibFlag Step, Func<int, int, CSimpleCalibParameter.CPieces, double> Result)
        {
            lock (m_Lock)
            {
                int nErr = Check();
                if (nErr != 0)
                    return nErr;
                if (m_Mode != SensorOperatingMode.SimpleCalib)
                    return (int)MikroCADErrorCode.WrongCalibMode;
                if (m_bCalibLocked)
                    return (int)MikroCADErrorCode.BufferLocked;
                if (!m_bLampOn)
                    return (int)MikroCADErrorCode.NotEnoughValidData;
                short[] nResult = new short[W * H];
                for (int y = 0, i = 0; y < H; y++)
                    for (int x = 0; x < W; x++, i++)
                        nResult[i] = (short)Math.Round(Result(x, y, m_CalibParameter.m_Pieces));
                m_nCalibResult = nResult;
                m_bCalibLocked = true;
                m_CalibDone |= Step;
                Log("calibration step " + (Step == SimpleCalibFlag.None ? "additional groove" : Step.ToString()));
                return 0;
            }
        }

        public int SimpleCalibrationUnlockBuffer()
        {
            lock (m_Lock)
                m_bCalibLocked = false;
            return 0;
        }

        public short[] nSimpleCalibrationResultBuffer { get { lock (m_Lock) return m_nCalibResult; } }

        // Takes the calibration once grid, plane and groove are done.
        public int SimpleCalibrationToSensor()
        {
            lock (m_Lock)
            {
                int nErr = Check();
                if (nErr != 0)
                    return nErr;
                if (m_CalibDone != (SimpleCalibFlag.Grid | SimpleCalibFlag.Plane | SimpleCalibFlag.Groove))
                    return (int)MikroCADErrorCode.CalibData;
                m_CalibMode = CalibrationMode.Simple;
                m_CalibDone = SimpleCalibFlag.None;
                Log("calibration saved");
                return 0;
            }
        }

        public int GetSimpleCalibrationParameter(CSimpleCalibParameter Parameter)
        {
            lock (m_Lock)
            {
                int nErr = Check();
                if (nErr == 0)
                {
                    Parameter.m_Pieces.m_fGridX = m_CalibParameter.m_Pieces.m_fGridX;
                    Parameter.m_Pieces.m_fGridY = m_CalibParameter.m_Pieces.m_fGridY;
                    Parameter.m_Pieces.m_fGrooveDepth = m_CalibParameter.m_Pieces.m_fGrooveDepth;
                }
                return nErr;
            }
        }

        public int SetSimpleCalibrationParameter(CSimpleCalibParameter Parameter)
        {
            lock (m_Lock)
            {
                int nErr = Check();
                if (nErr == 0)
                {
                    m_CalibParameter.m_Pieces.m_fGridX = Parameter.m_Pieces.m_fGridX;
                    m_CalibParameter.m_Pieces.m_fGridY = Parameter.m_Pieces.m_fGridY;
                    m_CalibParameter.m_Pieces.m_fGrooveDepth = Parameter.m_Pieces.m_fGrooveDepth;
                }
                return nErr;
            }
        }

        // ---------------------------------- initial parameters ----------------------------------

        // the sensor's initial parameter set, in the buffer layout of CMikroCADInitialParameterSet
        internal byte[] InitialParameter { get; set; }

        private byte[] DefaultInitialParameter()
        {
            int nOffset2 = m_IntParams[MeasurementParameterID.BrightnessOffsetHDRMode][0];
            int nOffset3 = m_IntParams[MeasurementParameterID.BrightnessOffsetSuperHDRMode][0];
            CMikroCADInitialParameterValueTypeCfgGPIO GPIO = new CMikroCADInitialParameterValueTypeCfgGPIO { m_ulMask = 7 };
            string[] stGPIOs = { CGPIODefines.stIDBrightnessStep, CGPIODefines.stIDStatusLED, CGPIODefines.stIDFan };
            for (int i = 0; i < stGPIOs.Length; i++)
                GPIO.AddItem(new CMikroCADGPIOValueItem { m_stID = stGPIOs[i], m_ulValue = 1UL << i });
            CMikroCADInitialParameterValueTypeBrightnessList Steps = new CMikroCADInitialParameterValueTypeBrightnessList();
            foreach (int nBrightness in new[] { 25, 50, 100 })
                Steps.m_BrightnessList.Add(new CMikroCADBrightnessItem
                    { m_nProjectorBrightness = nBrightness, m_nCameraShutter = 40 * nBrightness, m_nCameraGain = 1 });
            CMikroCADInitialParameterValueTypeEnum Mirror = new CMikroCADInitialParameterValueTypeEnum();
            foreach (MeasurementMirrorMode Mode in Enum.GetValues(typeof(MeasurementMirrorMode)))
                Mirror.m_EnumList.Add(new CMikroCADInitialParameterValueTypeEnumEntry { m_nValue = (int)Mode, m_stValue = Mode.ToString() });

            CMikroCADInitialParameterItem[] Items =
            {
                Item(MikroCADInitialParameterID.WriteDataFiles, MikroCADInitialParameterType.Bool,
                    new CMikroCADInitialParameterValueTypeBool()),
                Item(MikroCADInitialParameterID.CameraShutter, MikroCADInitialParameterType.Int,
                    new CMikroCADInitialParameterValueTypeInt { m_nValue = 8000, m_nMinValue = 50, m_nMaxValue = 100000,
                        m_nIncrement = 10, m_bUseMinValue = true, m_bUseMaxValue = true }),
                Item(MikroCADInitialParameterID.CameraSizeX, MikroCADInitialParameterType.Int,
                    new CMikroCADInitialParameterValueTypeInt { m_nValue = W }),
                Item(MikroCADInitialParameterID.CameraSizeY, MikroCADInitialParameterType.Int,
                    new CMikroCADInitialParameterValueTypeInt { m_nValue = H }),
                Item(MikroCADInitialParameterID.CameraFrameRate, MikroCADInitialParameterType.Float,
                    new CMikroCADInitialParameterValueTypeFloat { m_dValue = 30, m_dMinValue = 1, m_dMaxValue = 60,
                        m_bUseMinValue = true, m_bUseMaxValue = true }),
                Item(MikroCADInitialParameterID.CameraPixelFormat, MikroCADInitialParameterType.String,
                    new CMikroCADInitialParameterValueTypeString { m_stValue = "Mono8" }),
                Item(MikroCADInitialParameterID.CameraPixelFormatAvailable, MikroCADInitialParameterType.BoolArray,
                    new CMikroCADInitialParameterValueTypeBoolArray { m_bValueList = { true, false, true } }),
                Item(MikroCADInitialParameterID.OffsetStepsDynamic2, MikroCADInitialParameterType.IntArray,
                    new CMikroCADInitialParameterValueTypeIntArray { m_nValueList = { -nOffset2, 0, nOffset2 } }),
                Item(MikroCADInitialParameterID.OffsetStepsDynamic3, MikroCADInitialParameterType.IntArray,
                    new CMikroCADInitialParameterValueTypeIntArray { m_nValueList = { -nOffset3, 0, nOffset3 } }),
                Item(MikroCADInitialParameterID.GPIOConfig, MikroCADInitialParameterType.GPIOConfig, GPIO),
                Item(MikroCADInitialParameterID.BrightnessStepList, MikroCADInitialParameterType.BrightnessList, Steps),
                Item(MikroCADInitialParameterID.MirrorMode, MikroCADInitialParameterType.Enum, Mirror),
            };

            int nSize = 12;
            foreach (CMikroCADInitialParameterItem It in Items)
                nSize += (int)It.dwBufferSize;
            byte[] byData = new byte[nSize];
            BitConverter.GetBytes(1u).CopyTo(byData, 0);
            BitConverter.GetBytes((uint)TypeID).CopyTo(byData, 4);
            BitConverter.GetBytes((uint)Items.Length).CopyTo(byData, 8);
            int nIndex = 12;
            foreach (CMikroCADInitialParameterItem It in Items)
                It.ToBuffer(byData, ref nIndex);
            return byData;
        }

        private static CMikroCADInitialParameterItem Item(MikroCADInitialParameterID ID, MikroCADInitialParameterType Type,
            CMikroCADInitialParameterValueType Value)
        {
            CMikroCADInitialParameterItem It = new CMikroCADInitialParameterItem { m_bInitialized = true, m_bAvailable = true };
            It.m_Parameter.m_ID = ID;
            It.m_Parameter.m_Type = Type;
            It.m_Parameter.m_Value = Value;
            return It;
        }
    }
}
