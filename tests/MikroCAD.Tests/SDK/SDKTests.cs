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
            Set.GPIOGetParameter(MikroCADInitialParameterID.GPIOConfig).GetGPIOItem("FAN").m_bInvers = true;
            Assert.True(Set.Write());

            CMikroCADInitialParameterSet Again = new CMikroCADInitialParameterSet();
            Assert.True(Again.Read());
            Assert.Equal(Set.ParameterList.Count, Again.ParameterList.Count);
            Assert.Equal(1234, Again.nGetParameter(MikroCADInitialParameterID.CameraShutter).m_nValue);
            Assert.Equal("Mono12", Again.stGetParameter(MikroCADInitialParameterID.CameraPixelFormat).m_stValue);
            Assert.True(Again.GPIOGetParameter(MikroCADInitialParameterID.GPIOConfig).GetGPIOItem("Fan").m_bInvers);
            Assert.Null(Again.dGetParameter(MikroCADInitialParameterID.CameraShutter));
        }

        [Fact]
        public void MeasurementParameter_BufferRoundTrip()
        {
            CMeasurementParameterGrayCodePhaseShift Par = new CMeasurementParameterGrayCodePhaseShift
                { m_dwVersion = 2, m_nGrayCodeStart = 1, m_nGrayCodeNumPlanes = 7 };
            Par.m_PhaseShiftList.Add(new CMeasurementParameterPhaseShiftItem { m_nPhaseShiftNumImg = 4, m_nPhaseShiftStripesWidth = 16 });
            Par.m_PhaseShiftList.Add(new CMeasurementParameterPhaseShiftItem { m_nPhaseShiftNumImg = 8, m_nPhaseShiftStripesWidth = 32 });
            byte[] byBuffer = new byte[Par.dwBufferSize];
            int nIndex = 0;
            Assert.True(Par.ToBuffer(byBuffer, ref nIndex));
            Assert.Equal(byBuffer.Length, nIndex);

            // the caller reads the mode tag and picks the type
            Assert.Equal(MeasurementMode.GrayCodePhaseShift, (MeasurementMode)BitConverter.ToUInt32(byBuffer, 0));
            CMeasurementParameterGrayCodePhaseShift Back = new CMeasurementParameterGrayCodePhaseShift();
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
            Events.AddEventFunc(SensorEventType.ProjectionEnd, Value => nCalls++);
            Events.AddEventFunc(SensorEventType.ExternalTrigger, Value => { });
            m_Sensor.ProjectValue(128);
            Events.DeleteEventFunc(SensorEventType.ExternalTrigger);
            Events.DeleteEventFunc(SensorEventType.ProjectionEnd);
            Assert.Equal(1, nCalls);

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
            Set.ParameterList.Insert(0, null);
            Assert.NotNull(Set.SearchItem(MikroCADInitialParameterID.CameraShutter));
            Assert.True(Set.ParameterAvailable(MikroCADInitialParameterID.MirrorMode));
        }

        public static IEnumerable<object[]> Values()
        {
            CMikroCADInitialParameterValueTypeCfgGPIO GPIO = new CMikroCADInitialParameterValueTypeCfgGPIO { m_ulMask = 5, m_ulInput = 2 };
            GPIO.AddItem(new CMikroCADGPIOValueItem { m_stID = "Fan", m_ulValue = 4, m_bInvers = true });
            CMikroCADInitialParameterValueTypeBrightnessList Steps = new CMikroCADInitialParameterValueTypeBrightnessList();
            Steps.m_BrightnessList.Add(new CMikroCADBrightnessItem { m_nProjectorBrightness = 50, m_nCameraShutter = 2000, m_nCameraGain = 2 });
            CMikroCADInitialParameterValueTypeEnum Enum = new CMikroCADInitialParameterValueTypeEnum { m_nValue = 2 };
            Enum.m_EnumList.Add(new CMikroCADInitialParameterValueTypeEnumEntry { m_nValue = 0, m_stValue = "None" });
            Enum.m_EnumList.Add(new CMikroCADInitialParameterValueTypeEnumEntry { m_nValue = 2, m_stValue = "Y" });
            // type, value, bytes: 10 for ID, type and the two flags, then the value's own
            yield return new object[] { MikroCADInitialParameterType.Bool, new CMikroCADInitialParameterValueTypeBool { m_bValue = true, m_bEnabled = false }, 11 };
            yield return new object[] { MikroCADInitialParameterType.Int, new CMikroCADInitialParameterValueTypeInt
                { m_nValue = 5, m_nMinValue = -3, m_nMaxValue = 9, m_nIncrement = 2, m_bUseMinValue = true }, 28 };
            yield return new object[] { MikroCADInitialParameterType.Float, new CMikroCADInitialParameterValueTypeFloat
                { m_dValue = 1.5, m_dMinValue = 0.5, m_dMaxValue = 2.5, m_bUseMaxValue = true }, 36 };
            yield return new object[] { MikroCADInitialParameterType.String, new CMikroCADInitialParameterValueTypeString { m_stValue = "Mono12\u00e4" }, 21 };
            yield return new object[] { MikroCADInitialParameterType.BoolArray, new CMikroCADInitialParameterValueTypeBoolArray { m_bValueList = { true, false } }, 16 };
            yield return new object[] { MikroCADInitialParameterType.IntArray, new CMikroCADInitialParameterValueTypeIntArray { m_nValueList = { -1, 7 } }, 22 };
            yield return new object[] { MikroCADInitialParameterType.GPIOConfig, GPIO, 46 };
            yield return new object[] { MikroCADInitialParameterType.BrightnessList, Steps, 26 };
            yield return new object[] { MikroCADInitialParameterType.Enum, Enum, 39 };
        }

        [Theory]
        [MemberData(nameof(Values))]
        public void InitialParameterItem_BufferLayoutOfEachValueType(MikroCADInitialParameterType Type,
            CMikroCADInitialParameterValueType Value, int nBytes)
        {
            CMikroCADInitialParameterItem Item = new CMikroCADInitialParameterItem { m_bAvailable = true };
            Item.m_Parameter.m_ID = MikroCADInitialParameterID.Fan;
            Item.m_Parameter.m_Type = Type;
            Item.m_Parameter.m_Value = Value;
            Assert.Equal((uint)nBytes, Item.dwBufferSize);
            byte[] byBuffer = new byte[nBytes];
            int nIndex = 0;
            Assert.True(Item.ToBuffer(byBuffer, ref nIndex));
            Assert.Equal(nBytes, nIndex);
            Assert.Equal((uint)MikroCADInitialParameterID.Fan, BitConverter.ToUInt32(byBuffer, 0));
            Assert.Equal((uint)Type, BitConverter.ToUInt32(byBuffer, 4));
            Assert.Equal(new byte[] { 1, (byte)(Value.m_bEnabled ? 1 : 0) }, new[] { byBuffer[8], byBuffer[9] });

            CMikroCADInitialParameterItem Back = new CMikroCADInitialParameterItem();
            nIndex = 0;
            Assert.True(Back.FromBuffer(byBuffer, ref nIndex));
            Assert.Equal(nBytes, nIndex);
            Assert.True(Back.m_bInitialized);
            Assert.IsType(Value.GetType(), Back.m_Parameter.m_Value);
            byte[] byAgain = new byte[nBytes];
            nIndex = 0;
            Back.ToBuffer(byAgain, ref nIndex);
            Assert.Equal(byBuffer, byAgain);
        }

        [Fact]
        public void InitialParameterItem_UnknownTypeIsNotRead()
        {
            byte[] byBuffer = new byte[32];
            BitConverter.GetBytes(99u).CopyTo(byBuffer, 4);
            int nIndex = 0;
            Assert.False(new CMikroCADInitialParameterItem().FromBuffer(byBuffer, ref nIndex));
        }
    }
}
