// Example of EVDARIA.MikroCADSDK: reads the sensor's initial parameter set, changes a bool, an int and
// a float value and writes it back; writes a measurement parameter to a buffer and reads it back; prints the
// sensor events that arrive while it projects.
using System;
using System.Collections.Generic;
using System.Linq;
using EVDARIA.MikroCADSDK;

namespace SDKExample
{
    static class Program
    {
        static int Main()
        {
            // With an empty list the || at the next check short-circuits, so Initialize is never
            // called.
            uint[] Serials = CMikroCAD.ListSensors();
            Console.WriteLine("Sensors: " + string.Join(" ", Serials));
            CMikroCAD Sensor = new CMikroCAD();
            // Initialize signals success with 0; any other value ends the program. Deinitialize is
            // not called then, because the try starts after this check.
            if (Serials.Length == 0 || Sensor.Initialize(Serials[0], SensorOperatingMode.Measure) != 0)
            {
                Console.WriteLine("No sensor to connect.");
                return 1;
            }
            // The finally runs Deinitialize on every return after a successful Initialize,
            // including each Fail return.
            try
            {
                // 1. initial parameter set: read, change a bool, an int and a float, write, read again
                CMikroCADInitialParameterSet Set = new CMikroCADInitialParameterSet();
                if (!Set.Read())
                    return Fail("Read");
                Console.WriteLine("Initial parameters of sensor {0} (version {1}, {2}):", Serials[0], Set.dwVersion, Set.SensorTypeIdent);
                foreach (CMikroCADInitialParameterItem Item in Set.ParameterList)
                    Console.WriteLine("  {0,-28} {1,-14} {2}", Item.m_Parameter.m_ID, Item.m_Parameter.m_Type, Describe(Item.m_Parameter.m_Value));

                var Changed = new Dictionary<MikroCADInitialParameterID, string>();
                foreach (CMikroCADInitialParameterItem Item in Set.ParameterList)
                {
                    // At most one parameter per m_Type is changed: an item is skipped once a
                    // changed item of the same type is recorded. An item whose Change returns
                    // false is not recorded, so later items of that type are still tried.
                    if (Changed.Keys.Any(ID => Set.SearchItem(ID).m_Parameter.m_Type == Item.m_Parameter.m_Type))
                        continue;
                    // The old text is taken first because Change alters the value object in place.
                    string stOld = Describe(Item.m_Parameter.m_Value);
                    if (Change(Item.m_Parameter.m_Value))
                        Changed[Item.m_Parameter.m_ID] = stOld;
                }
                if (!Set.Write())
                    return Fail("Write");
                // A fresh set is read back, so the printed new values come from the sensor and not
                // from the changed Set.
                CMikroCADInitialParameterSet Again = new CMikroCADInitialParameterSet();
                if (!Again.Read())
                    return Fail("Read");
                Console.WriteLine("Changed, written and read again:");
                foreach (var Entry in Changed)
                    Console.WriteLine("  {0,-28} {1}  ->  {2}", Entry.Key, Entry.Value, Describe(Again.SearchItem(Entry.Key).m_Parameter.m_Value));

                // 2. gray-code phase-shift measurement parameter through a buffer
                CMeasurementParameterGrayCodePhaseShift Par = new CMeasurementParameterGrayCodePhaseShift
                    { m_dwVersion = 1, m_nGrayCodeStart = 0, m_nGrayCodeNumPlanes = 7 };
                Par.m_PhaseShiftList.Add(new CMeasurementParameterPhaseShiftItem { m_nPhaseShiftNumImg = 4, m_nPhaseShiftStripesWidth = 16 });
                Par.m_PhaseShiftList.Add(new CMeasurementParameterPhaseShiftItem { m_nPhaseShiftNumImg = 8, m_nPhaseShiftStripesWidth = 8 });
                // ToBuffer advances nIndex from 0, so afterwards it holds the number of bytes
                // written, which the next line prints.
                byte[] byBuffer = new byte[Par.dwBufferSize];
                int nIndex = 0;
                Par.ToBuffer(byBuffer, ref nIndex);
                Console.WriteLine("Measurement parameter, {0} bytes: {1}", nIndex, BitConverter.ToString(byBuffer));
                CMeasurementParameterGrayCodePhaseShift Back = new CMeasurementParameterGrayCodePhaseShift();
                nIndex = 4; // the mode tag, which selects the type, is read by the caller
                // The && short-circuits: FromBuffer runs only when the first four bytes match
                // GrayCodePhaseShift. Otherwise bRead is false and Back keeps its defaults.
                bool bRead = (MeasurementMode)BitConverter.ToUInt32(byBuffer, 0) == MeasurementMode.GrayCodePhaseShift &&
                    Back.FromBuffer(byBuffer, ref nIndex);
                Console.WriteLine("Read back: {0}, gray code planes {1}, phase shifts {2}, equal: {3}", bRead, Back.m_nGrayCodeNumPlanes,
                    string.Join(", ", Back.m_PhaseShiftList.Select(I => I.m_nPhaseShiftNumImg + " x " + I.m_nPhaseShiftStripesWidth)), Back.IsEqual(Par));

                // 3. sensor events while projecting
                CSensorEvents Events = new CSensorEvents();
                Console.WriteLine("Event types: " + string.Join(", ", Events.EventTypeList));
                Events.AddEventFunc(SensorEventType.ProjectionEnd, Value => Console.WriteLine("  event ProjectionEnd, images: " + Value));
                Console.WriteLine("Projecting the measuring cross, stripes 8, then measuring:");
                Sensor.ProjectPattern(MeasurementPattern.MeasRange);
                Sensor.ProjectStripePattern(MeasurementStripePattern.Index_8, false);
                // UnlockDataBuffer is called only when Measure returned 0.
                if (Sensor.Measure(false) == 0)
                    Sensor.UnlockDataBuffer();
                // The handler is removed before the finally block deinitializes the sensor.
                Events.DeleteEventFunc(SensorEventType.ProjectionEnd);
                return 0;
            }
            finally
            {
                Sensor.Deinitialize();
            }
        }

        /// <summary>
        /// Returns the exit code 1 for Main.
        /// </summary>
        static int Fail(string stWhat)
        {
            Console.WriteLine(stWhat + " of the initial parameters failed.");
            return 1;
        }

        /// <summary>
        /// Turns a value into text. A bool becomes True or False; an int of 5 with range 0 to 10
        /// becomes "5 [0..10]", and a float is shown the same way. Any other value type gives
        /// "...".
        /// </summary>
        static string Describe(CMikroCADInitialParameterValueType Value)
        {
            switch (Value)
            {
                case CMikroCADInitialParameterValueTypeBool B: return B.m_bValue.ToString();
                case CMikroCADInitialParameterValueTypeInt N: return N.m_nValue + " [" + N.m_nMinValue + ".." + N.m_nMaxValue + "]";
                case CMikroCADInitialParameterValueTypeFloat D: return D.m_dValue + " [" + D.m_dMinValue + ".." + D.m_dMaxValue + "]";
            }
            return "...";
        }

        /// <summary>
        /// Changes the value in place: a bool is toggled, an int is raised by its increment (3 with
        /// increment 2 gives 5), and a float is halved (0.8 gives 0.4). It returns false for other
        /// types, so the caller does not record them.
        /// </summary>
        static bool Change(CMikroCADInitialParameterValueType Value)
        {
            switch (Value)
            {
                case CMikroCADInitialParameterValueTypeBool B: B.m_bValue = !B.m_bValue; return true;
                case CMikroCADInitialParameterValueTypeInt N: N.m_nValue += N.m_nIncrement; return true;
                case CMikroCADInitialParameterValueTypeFloat D: D.m_dValue /= 2; return true;
            }
            return false;
        }
    }
}
