/*
 * Runs the SDK's jobs against the first listed sensor, which the constructor initializes in
 * measure mode and Dispose deinitializes; xUnit builds a new instance for every test, so each test
 * gets its own session. The tests cover reading, changing and writing the initial parameter set,
 * the byte layout of measurement parameters, event handlers and when their events start, and
 * lookups in the parameter list.
 */
using System;
using System.Collections.Generic;
using EVDARIA.MikroCADSDK;
using Xunit;

namespace MikroCAD.Tests.SDK
{
    // The SDK's jobs against the connected sensor (stand-in), and the rules they rest on.
    public class SDKTests : IDisposable
    {
        private readonly CMikroCAD m_Sensor = new CMikroCAD();

        public SDKTests()
        {
            // Initialize returns 0 on success; ListSensors must return at least one entry.
            Assert.Equal(0, m_Sensor.Initialize(CMikroCAD.ListSensors()[0], SensorOperatingMode.Measure));
        }

        public void Dispose()
        {
            m_Sensor.Deinitialize();
        }

        [Fact]
        public void InitialParameterSet_ReadChangeWrite_SensorKeepsTheChange()
        {
            CMikroCADInitialParameterSet Set = new CMikroCADInitialParameterSet();
            Assert.True(Set.Read());
            Assert.Equal(m_Sensor.TypeID, Set.SensorTypeIdent);
            Set.nGetParameter(MikroCADInitialParameterID.CameraShutter).m_nValue = 1234;
            Set.stGetParameter(MikroCADInitialParameterID.CameraPixelFormat).m_stValue = "Mono12";
            // Written as "FAN" and read back as "Fan", so the GPIO item lookup does not depend on
            // case.
            Set.GPIOGetParameter(MikroCADInitialParameterID.GPIOConfig).GetGPIOItem("FAN").m_bInvers = true;
            Assert.True(Set.Write());

            CMikroCADInitialParameterSet Again = new CMikroCADInitialParameterSet();
            Assert.True(Again.Read());
            Assert.Equal(Set.ParameterList.Count, Again.ParameterList.Count);
            Assert.Equal(1234, Again.nGetParameter(MikroCADInitialParameterID.CameraShutter).m_nValue);
            Assert.Equal("Mono12", Again.stGetParameter(MikroCADInitialParameterID.CameraPixelFormat).m_stValue);
            Assert.True(Again.GPIOGetParameter(MikroCADInitialParameterID.GPIOConfig).GetGPIOItem("Fan").m_bInvers);
            // The shutter is an integer item, so the double getter gives null for it.
            Assert.Null(Again.dGetParameter(MikroCADInitialParameterID.CameraShutter));
        }

        [Fact]
        public void MeasurementParameter_BufferRoundTrip()
        {
            CMeasurementParameterGrayCodePhaseShift Par = new CMeasurementParameterGrayCodePhaseShift
                { m_dwVersion = 2, m_nGrayCodeStart = 1, m_nGrayCodeNumPlanes = 7 };
            Par.m_PhaseShiftList.Add(new CMeasurementParameterPhaseShiftItem { m_nPhaseShiftNumImg = 4, m_nPhaseShiftStripesWidth = 16 });
            Par.m_PhaseShiftList.Add(new CMeasurementParameterPhaseShiftItem { m_nPhaseShiftNumImg = 8, m_nPhaseShiftStripesWidth = 32 });
            // dwBufferSize is the exact byte count: ToBuffer must fill the buffer to its end,
            // leaving nIndex equal to its Length.
            byte[] byBuffer = new byte[Par.dwBufferSize];
            int nIndex = 0;
            Assert.True(Par.ToBuffer(byBuffer, ref nIndex));
            Assert.Equal(byBuffer.Length, nIndex);

            // the caller reads the mode tag and picks the type
            Assert.Equal(MeasurementMode.GrayCodePhaseShift, (MeasurementMode)BitConverter.ToUInt32(byBuffer, 0));
            CMeasurementParameterGrayCodePhaseShift Back = new CMeasurementParameterGrayCodePhaseShift();
            // Starts after the 4-byte mode tag, which FromBuffer does not read; it must still end
            // at the buffer's end after both phase shift items.
            nIndex = 4;
            Assert.True(Back.FromBuffer(byBuffer, ref nIndex));
            Assert.Equal(byBuffer.Length, nIndex);
            Assert.True(Back.IsEqual(Par));
        }

        [Fact]
        public void SensorEvents_HandlerReceivesProjectionEndUntilDeleted()
        {
            CSensorEvents Events = new CSensorEvents();
            Assert.Equal(new[] { SensorEventType.ProjectionEnd, SensorEventType.ExternalTrigger }, Events.EventTypeList);
            List<object> Received = new List<object>();
            // The handler stays registered until DeleteEventFunc: two ProjectionEnd events arrive
            // while it is registered, and the Dark projection after deletion adds none.
            Assert.True(Events.AddEventFunc(SensorEventType.ProjectionEnd, Value => Received.Add(Value)));
            try
            {
                Assert.Equal(0, m_Sensor.ProjectPattern(MeasurementPattern.Bright));
                Assert.Equal(0, m_Sensor.Measure(true));
                m_Sensor.UnlockDataBuffer();
            }
            finally
            {
                Events.DeleteEventFunc(SensorEventType.ProjectionEnd);
            }
            m_Sensor.ProjectPattern(MeasurementPattern.Dark);
            Assert.Equal(2, Received.Count);
            Assert.Equal(1, Received[0]);
        }

        [Fact]
        public void SensorEvents_AreStartedOnceForSeveralHandlers_AndAgainAfterAllWereDeleted()
        {
            CSensorEvents Events = new CSensorEvents();
            int nCalls = 0;
            // Handlers on two event types share one start of the events: a single ProjectValue
            // gives one call, not two.
            Events.AddEventFunc(SensorEventType.ProjectionEnd, Value => nCalls++);
            Events.AddEventFunc(SensorEventType.ExternalTrigger, Value => { });
            m_Sensor.ProjectValue(128);
            Events.DeleteEventFunc(SensorEventType.ExternalTrigger);
            Events.DeleteEventFunc(SensorEventType.ProjectionEnd);
            Assert.Equal(1, nCalls);

            // After both handlers were deleted, a new handler must start the events again, which
            // gives the second call.
            Events.AddEventFunc(SensorEventType.ProjectionEnd, Value => nCalls++);
            m_Sensor.ProjectValue(128);
            Events.DeleteEventFunc(SensorEventType.ProjectionEnd);
            Assert.Equal(2, nCalls);
        }

        [Fact]
        public void SearchItem_GoesOnPastAnEmptyEntry()
        {
            CMikroCADInitialParameterSet Set = new CMikroCADInitialParameterSet();
            Assert.True(Set.Read());
            // A null entry at the front; SearchItem and ParameterAvailable must pass it and go on
            // searching.
            Set.ParameterList.Insert(0, null);
            Assert.NotNull(Set.SearchItem(MikroCADInitialParameterID.CameraShutter));
            Assert.True(Set.ParameterAvailable(MikroCADInitialParameterID.MirrorMode));
        }

        [Fact]
        public void InitialParameterItem_UnknownTypeIsNotRead()
        {
            byte[] byBuffer = new byte[32];
            // The type field at bytes 4 to 7 is set to 99, a type the item does not know, so
            // FromBuffer returns false.
            BitConverter.GetBytes(99u).CopyTo(byBuffer, 4);
            int nIndex = 0;
            Assert.False(new CMikroCADInitialParameterItem().FromBuffer(byBuffer, ref nIndex));
        }
    }
}
