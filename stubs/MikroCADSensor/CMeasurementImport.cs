// Stand-in for the scanner (the mikroCAD sensor and its native library, which cannot be had here):
// the library's entry points for the initial parameters and the sensor events. They act on the
// sensor that a CMikroCAD has connected.
using System;

namespace EVDARIA.MikroCADSDK
{
    internal static class CMeasurementImport
    {
        private static readonly object s_Lock = new object();
        private static CMikroCAD s_Sensor;                 // verbundener Sensor
        private static SensorEventInternalFunc s_EventFunc; // hält die Rückruffunktionen am Leben

        internal static void Connect(CMikroCAD Sensor, bool bConnected)
        {
            lock (s_Lock)
            {
                if (bConnected)
                    s_Sensor = Sensor;
                else if (s_Sensor == Sensor)
                    s_Sensor = null;
            }
        }

        // 0 when no sensor is connected
        internal static int GetInitialParameterSize()
        {
            lock (s_Lock)
                return s_Sensor == null ? 0 : s_Sensor.InitialParameter.Length;
        }

        internal static bool ReadInitialParameter(byte[] byData)
        {
            lock (s_Lock)
            {
                if (s_Sensor == null || byData == null || byData.Length < s_Sensor.InitialParameter.Length)
                    return false;
                s_Sensor.InitialParameter.CopyTo(byData, 0);
                return true;
            }
        }

        // The sensor takes a set only when its header names its own sensor type.
        internal static bool WriteInitialParameter(byte[] byData)
        {
            lock (s_Lock)
            {
                if (s_Sensor == null || byData == null || byData.Length < 12 ||
                    BitConverter.ToUInt32(byData, 4) != (uint)s_Sensor.TypeID)
                    return false;
                s_Sensor.InitialParameter = (byte[])byData.Clone();
                return true;
            }
        }

        internal static uint GetNumAvailableEventTypes()
        {
            return (uint)SensorEventType.Last - 1;
        }

        internal static SensorEventType GetEventType(int nIndex)
        {
            return (SensorEventType)(nIndex + 1);
        }

        // Each start registers the callback once more, as a further event thread would.
        internal static void StartSensorEvent(SensorEventInternalFunc EventFunc)
        {
            lock (s_Lock)
                s_EventFunc += EventFunc;
        }

        internal static void StopSensorEvent()
        {
            lock (s_Lock)
                s_EventFunc = null;
        }

        // Delivers an event with an int value on the calling thread.
        internal static unsafe void RaiseEvent(SensorEventType EventType, int nValue)
        {
            SensorEventInternalFunc EventFunc;
            lock (s_Lock)
                EventFunc = s_EventFunc;
            if (EventFunc == null)
                return;
            byte[] byBuffer = new byte[10241];
            BitConverter.GetBytes(nValue).CopyTo(byBuffer, 0);
            fixed (byte* pbyBuffer = byBuffer)
                EventFunc(EventType, SensorEventReturnType.Int, pbyBuffer);
        }
    }
}
