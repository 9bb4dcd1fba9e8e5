/*
 * Bridges native sensor event callbacks to managed handlers, with one handler slot for each
 * SensorEventType. AddEventFunc fills a slot and, on the first registration, passes
 * SensorEventImportFunc to CMeasurementImport.StartSensorEvent. DeleteEventFunc clears a slot and
 * stops the events once every slot is empty. When an event arrives, SensorEventImportFunc copies
 * the native buffer into a managed array and decodes it by return type into an int, a double or a
 * string. It then passes the boxed value to the registered handler. The constructor also reads the
 * event types that the library reports, and EventTypeList exposes them.
 */
using System;

namespace EVDARIA.MikroCADSDK
{
    /// <summary>
    /// .Net C# wrapper class for sensor event usage
    /// </summary>
    public class CSensorEvents
    {
        /// <summary>
        /// The handler receives a boxed Int32, Double or String, chosen by the event's
        /// SensorEventReturnType.
        /// </summary>
        public delegate void SensorEventFunc(Object ReturnValue);

        /// <summary>
        /// The copy and the string decoder both run to this index inclusive, so 10241 bytes are
        /// handled, not 10240.
        /// </summary>
        private const int m_nSensorEventReturnBufferSize = 10240;

        /// <summary>
        /// Indexed by (int)SensorEventType and sized by Last (3), so index 0 (None) never gets a
        /// handler and only indexes 1 and 2 are usable.
        /// </summary>
        private SensorEventFunc[] m_EventFuncList;

        /// <summary>
        /// Stays null when the library reports zero event types.
        /// </summary>
        private SensorEventType[] m_EventTypeList;

        /// <summary>
        /// Set by the first AddEventFunc that starts the events, cleared when DeleteEventFunc
        /// stops them.
        /// </summary>
        private bool m_bStarted;

        /// <summary>
        /// constructor
        /// </summary>
        public CSensorEvents()
        {
            // set function pointer
            m_EventFuncList = new SensorEventFunc[(int)(SensorEventType.Last)];
            if (m_EventFuncList != null)
            {
                for (int i = 0; i < (int)(SensorEventType.Last); i++)
                    m_EventFuncList[i] = null;
            }
            m_bStarted = false;

            // get event type list from mikroCAD SDK (function available since Version 1.1.0.65)
            m_EventTypeList = null;
            // The count and then each entry by index are read from the library, so the array holds
            // them in the order the library returns them.
            UInt32 unNumEventTypes = CMeasurementImport.GetNumAvailableEventTypes();
            if (unNumEventTypes > 0)
            {
                m_EventTypeList = new SensorEventType[unNumEventTypes];
                if (m_EventTypeList != null)
                {
                    for (int i = 0; i < unNumEventTypes; i++)
                        m_EventTypeList[i] = CMeasurementImport.GetEventType(i);
                }
            }
        }

        public unsafe bool AddEventFunc(SensorEventType EventType, SensorEventFunc EventFunc)
        {
            // Rejects None, Last and anything beyond, and a slot that is already taken. Each type
            // holds at most one handler, and replacing a handler needs DeleteEventFunc first.
            if ((EventType <= SensorEventType.None) || (EventType >= SensorEventType.Last) || (m_EventFuncList == null) || (m_EventFuncList[(int)EventType] != null))
                return false;

            m_EventFuncList[(int)EventType] = EventFunc;

            // start events if not already done
            if (!m_bStarted)
            {
                // Native events are started only once; later registrations only fill their slot.
                CMeasurementImport.StartSensorEvent(SensorEventImportFunc);
                m_bStarted = true;
            }

            return true;
        }

        public void DeleteEventFunc(SensorEventType EventType)
        {
            // Out-of-range types and empty slots return silently, so deleting the same type twice
            // does nothing.
            if ((EventType <= SensorEventType.None) || (EventType >= SensorEventType.Last) || (m_EventFuncList == null) || (m_EventFuncList[(int)EventType] == null))
                return;

            // delete function pointer
            m_EventFuncList[(int)EventType] = null;

            // check empty function list
            foreach (SensorEventFunc TestEventFunc in m_EventFuncList)
            {
                // Any remaining handler keeps the native events running.
                if (TestEventFunc != null)
                    return;
            }

            m_bStarted = false;

            // stop events
            CMeasurementImport.StopSensorEvent();
        }

       /// <summary>
       /// gets event type list
       /// </summary>
       /// <value>list with event types</value>
       public SensorEventType[] EventTypeList
        {
            get
            {
                // Returns the stored array itself, or null if the library reported no types.
                return m_EventTypeList;
            }
        }

        /// <summary>
        /// Matches SensorEventInternalFunc and repeats the registration range check, so events of
        /// an unregistered type are dropped before any copying.
        /// </summary>
        private unsafe void SensorEventImportFunc(SensorEventType EventType, SensorEventReturnType ReturnType, byte* pbyReturnBuffer)
        {
            if ((EventType <= SensorEventType.None) || (EventType >= SensorEventType.Last) || (m_EventFuncList == null) || (m_EventFuncList[(int)EventType] == null))
                return;

            // The loop below reads 10241 bytes from the native pointer, so the caller's buffer
            // must be at least that long.
            byte[] byReturnBuffer = new byte[m_nSensorEventReturnBufferSize + 1];
            if ((pbyReturnBuffer != null) && (byReturnBuffer != null))
            {
                for (int i = 0; i <= m_nSensorEventReturnBufferSize; i++)
                {
                    byReturnBuffer[i] = *pbyReturnBuffer;
                    pbyReturnBuffer++;
                }

                Object obReturn = null;
                // An unknown return type, including None, hits default and returns without calling
                // the handler.
                switch (ReturnType)
                {
                    case SensorEventReturnType.Int:
                        obReturn = ReturnIntValue(byReturnBuffer);
                        break;
                    case SensorEventReturnType.Float:
                        obReturn = ReturnFloatValue(byReturnBuffer);
                        break;
                    case SensorEventReturnType.String:
                        obReturn = ReturnStringValue(byReturnBuffer);
                        break;
                    default:
                        return;
                }

                // The handler runs on the thread that delivered the native callback; the slot is read
                // once, as DeleteEventFunc may have emptied it since the check above.
                m_EventFuncList[(int)EventType]?.Invoke(obReturn);
            }
        }

        private Object ReturnIntValue(byte[] byReturnBuffer)
        {
            try
            {
                // Reads the first 4 bytes in the machine's byte order. If conversion throws, a
                // boxed int 0 is returned instead.
                return BitConverter.ToInt32(byReturnBuffer, 0);
            }
            catch
            {
                return 0;
            }
        }

        private Object ReturnFloatValue(byte[] byReturnBuffer)
        {
            try
            {
                // Reads the first 8 bytes as a double in machine byte order, falling back to 0.0.
                return BitConverter.ToDouble(byReturnBuffer, 0);
            }
            catch
            {
                return 0.0;
            }
        }

        private Object ReturnStringValue(byte[] byReturnBuffer)
        {
            try
            {
                string stReturn = "";
                // Stops at the first zero byte. If no zero byte is present, the result holds up to
                // 10241 characters.
                for (int i = 0; i <= m_nSensorEventReturnBufferSize; i++)
                {
                    if (byReturnBuffer[i] == 0)
                        break;
                    // Each byte becomes the char with the same code, so byte 0x41 gives 'A' and
                    // bytes above 0x7F map one-to-one to U+0080–U+00FF; no multi-byte decoding is
                    // done.
                    stReturn = stReturn + (char)byReturnBuffer[i];
                }

                return stReturn;
            }
            catch
            {
                return "";
            }
        }
    }
}
