/*
 * Keeps the sensor's initial parameters as a version, a sensor type and a list of items, and moves
 * the whole set to and from the sensor as one byte block through CMeasurementImport. Read gets the
 * block size, fetches the block and parses it with FromBuffer; Write sizes a buffer with
 * dwBufferSize, fills it with ToBuffer and sends it. The typed getters find an item by ID with
 * SearchItem and hand out its value object only if the item is initialized and its type tag
 * matches. The value classes those items carry follow, and each one derived from
 * CMikroCADInitialParameterValueType overrides Assign to copy values from another instance of the
 * same class.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace EVDARIA.MikroCADSDK
{
    public class CMikroCADInitialParameterSet
    {
        /// <summary>
        /// Only Initialize and FromBuffer set m_dwVersion and m_SensorTypeID, and ToBuffer writes
        /// them back out unchanged.
        /// </summary>
        private uint m_dwVersion;    // Version des Datenformates
        private SensorTypeID m_SensorTypeID; // Typ des Sensors für den die Initialisiserungsdaten gelten
        /// <summary>
        /// Order matters: FromBuffer adds items in buffer order, ToBuffer writes them in list
        /// order, and SearchItem returns the first match for an ID.
        /// </summary>
        private List<CMikroCADInitialParameterItem> m_ParameterList; // Initialisierungsparameter

        public CMikroCADInitialParameterSet()
        {
            Initialize();
        }

        // nur Erzeugung eines leeren Sets
        public void Initialize()
        {
            m_dwVersion = 0;
            m_SensorTypeID = SensorTypeID.None;
            // A new list replaces the old one instead of clearing it, so a list obtained earlier
            // through ParameterList is no longer the one the set uses.
            m_ParameterList = new List<CMikroCADInitialParameterItem>();
        }

        // aktuelle Initialisierungsparameter vom Sensor lesen
        public bool Read()
        {
            if (m_ParameterList == null)
            {
                return false;
            }

            // A size of zero or below is not treated as an error: the set is left as it is and
            // Read returns true.
            int nSize = CMeasurementImport.GetInitialParameterSize();
            if (nSize > 0)
            {
                byte[] byData = new byte[nSize];
                if (byData == null)
                {
                    return false;
                }

                // The import call fills byData in place, and the set is only touched after it
                // succeeds, so a failed sensor read leaves the previous parameters in place.
                if (!CMeasurementImport.ReadInitialParameter(byData))
                {
                    return false;
                }

                // Parsing starts at offset 0; bytes beyond what the header and the counted items
                // consume are not looked at.
                int nIndex = 0;
                if (!FromBuffer(byData, ref nIndex))
                {
                    return false;
                }
            }
            return true;
        }

        // geänderte Parameter an den Sensor schicken
        public bool Write()
        {
            if (m_ParameterList == null)
            {
                return false;
            }

            // The size is computed from the current list and includes the 12-byte header.
            uint dwSize = dwBufferSize;
            if (dwSize > 0)
            {
                byte[] byData = new byte[dwSize];
                if (byData == null)
                {
                    return false;
                }

                int nIndex = 0;
                if (!ToBuffer(byData, ref nIndex))
                {
                    return false;
                }

                // The sensor is only called after ToBuffer has returned true, so a block that
                // failed to pack is not sent.
                if (!CMeasurementImport.WriteInitialParameter(byData))
                {
                    return false;
                }
            }

            return true;
        }

        // Parameter vom Typ Bool nach ID auswählen
        public CMikroCADInitialParameterValueTypeBool bGetParameter(MikroCADInitialParameterID ID)
        {
            // Returns null unless the item exists, is marked initialized and has a parameter whose
            // tag is Bool and whose value is set; the final as-cast also yields null if the value
            // object is of a different class than the tag says. The returned object is the one
            // stored in the set, not a copy, so changing its fields changes the set's own data.
            CMikroCADInitialParameterItem Item = SearchItem(ID);
            if (Item == null || !Item.m_bInitialized || Item.m_Parameter == null ||
                Item.m_Parameter.m_Type != MikroCADInitialParameterType.Bool ||
                Item.m_Parameter.m_Value == null)
            {
                return null;
            }

            return Item.m_Parameter.m_Value as CMikroCADInitialParameterValueTypeBool;
        }

        // Parameter vom Typ Int nach ID auswählen
        public CMikroCADInitialParameterValueTypeInt nGetParameter(MikroCADInitialParameterID ID)
        {
            // Same checks with the Int tag; nothing here clamps m_nValue, so applying the limits
            // depends on the caller reading m_bUseMinValue and m_bUseMaxValue from the returned
            // object.
            CMikroCADInitialParameterItem Item = SearchItem(ID);
            if (Item == null || !Item.m_bInitialized || Item.m_Parameter == null ||
                Item.m_Parameter.m_Type != MikroCADInitialParameterType.Int ||
                Item.m_Parameter.m_Value == null)
            {
                return null;
            }

            return Item.m_Parameter.m_Value as CMikroCADInitialParameterValueTypeInt;
        }

        // Parameter vom Typ Float nach ID auswählen
        public CMikroCADInitialParameterValueTypeFloat dGetParameter(MikroCADInitialParameterID ID)
        {
            // The Float tag maps to the value class that stores doubles.
            CMikroCADInitialParameterItem Item = SearchItem(ID);
            if (Item == null || !Item.m_bInitialized || Item.m_Parameter == null ||
                Item.m_Parameter.m_Type != MikroCADInitialParameterType.Float ||
                Item.m_Parameter.m_Value == null)
            {
                return null;
            }

            return Item.m_Parameter.m_Value as CMikroCADInitialParameterValueTypeFloat;
        }

        // Parameter vom Typ String nach ID auswählen
        public CMikroCADInitialParameterValueTypeString stGetParameter(MikroCADInitialParameterID ID)
        {
            // Same checks with the String tag; the returned object's m_stValue can be replaced in
            // place.
            CMikroCADInitialParameterItem Item = SearchItem(ID);
            if (Item == null || !Item.m_bInitialized || Item.m_Parameter == null ||
                Item.m_Parameter.m_Type != MikroCADInitialParameterType.String ||
                Item.m_Parameter.m_Value == null)
            {
                return null;
            }

            return Item.m_Parameter.m_Value as CMikroCADInitialParameterValueTypeString;
        }

        // Parameter vom Typ BoolArray nach ID auswählen
        public CMikroCADInitialParameterValueTypeBoolArray bArrGetParameter(MikroCADInitialParameterID ID)
        {
            // For array types the returned object owns its list, so adding or removing entries
            // changes the stored parameter directly.
            CMikroCADInitialParameterItem Item = SearchItem(ID);
            if (Item == null || !Item.m_bInitialized || Item.m_Parameter == null ||
                Item.m_Parameter.m_Type != MikroCADInitialParameterType.BoolArray ||
                Item.m_Parameter.m_Value == null)
            {
                return null;
            }

            return Item.m_Parameter.m_Value as CMikroCADInitialParameterValueTypeBoolArray;
        }

        // Parameter vom Typ IntArray nach ID auswählen
        public CMikroCADInitialParameterValueTypeIntArray nArrGetParameter(MikroCADInitialParameterID ID)
        {
            CMikroCADInitialParameterItem Item = SearchItem(ID);
            if (Item == null || !Item.m_bInitialized || Item.m_Parameter == null ||
                Item.m_Parameter.m_Type != MikroCADInitialParameterType.IntArray ||
                Item.m_Parameter.m_Value == null)
            {
                return null;
            }

            return Item.m_Parameter.m_Value as CMikroCADInitialParameterValueTypeIntArray;
        }

        // Parameter vom Typ CfgGPIO nach ID auswählen
        public CMikroCADInitialParameterValueTypeCfgGPIO GPIOGetParameter(MikroCADInitialParameterID ID)
        {
            // The tag to match is GPIOConfig, while the class name says CfgGPIO.
            CMikroCADInitialParameterItem Item = SearchItem(ID);
            if (Item == null || !Item.m_bInitialized || Item.m_Parameter == null ||
                Item.m_Parameter.m_Type != MikroCADInitialParameterType.GPIOConfig ||
                Item.m_Parameter.m_Value == null)
            {
                return null;
            }

            return Item.m_Parameter.m_Value as CMikroCADInitialParameterValueTypeCfgGPIO;
        }

        // Parameter vom Typ BrightnessList nach ID auswählen
        public CMikroCADInitialParameterValueTypeBrightnessList BrightnessListGetParameter(
            MikroCADInitialParameterID ID)
        {
            // A BrightnessList tag with a value of another class gives null, just like an unknown
            // ID.
            CMikroCADInitialParameterItem Item = SearchItem(ID);
            if (Item == null || !Item.m_bInitialized || Item.m_Parameter == null || 
                Item.m_Parameter.m_Type != MikroCADInitialParameterType.BrightnessList ||
                Item.m_Parameter.m_Value == null)
            {
                return null;
            }

            return Item.m_Parameter.m_Value as CMikroCADInitialParameterValueTypeBrightnessList;
        }

        // Parameter vom Typ Enum nach ID auswählen
        public CMikroCADInitialParameterValueTypeEnum EnumGetParameter(MikroCADInitialParameterID ID)
        {
            // Enum values come back with their entry list; m_nValue is not checked against that
            // list here.
            CMikroCADInitialParameterItem Item = SearchItem(ID);
            if (Item == null || !Item.m_bInitialized || Item.m_Parameter == null ||
                Item.m_Parameter.m_Type != MikroCADInitialParameterType.Enum ||
                Item.m_Parameter.m_Value == null)
            {
                return null;
            }

            return Item.m_Parameter.m_Value as CMikroCADInitialParameterValueTypeEnum;
        }

        // zugehöriges Item ist auf diesem Sensor verfügbar
        public bool ParameterAvailable(MikroCADInitialParameterID ID)
        {
            // Only m_bAvailable is checked, so an available but uninitialized item makes this
            // return true while the typed getters still return null.
            CMikroCADInitialParameterItem Item = SearchItem(ID);
            return Item != null && Item.m_bAvailable;
        }

        // Parameterliste durchsuchen
        public CMikroCADInitialParameterItem SearchItem(MikroCADInitialParameterID ID)
        {
            // Any exception during the walk is swallowed and ends as null, the same result as an
            // unknown ID.
            try
            {
                if (m_ParameterList == null)
                {
                    return null;
                }

                foreach (CMikroCADInitialParameterItem Item in m_ParameterList)
                {
                    // A null entry is skipped, and the search goes on with the entries after it.
                    if (Item == null || Item.m_Parameter == null)
                    {
                        continue;
                    }
                    // The first match wins; a later item with the same ID cannot be reached
                    // through the getters.
                    if (Item.m_Parameter.m_ID == ID)
                    {
                        return Item;
                    }
                }
            }
            catch
            {
                
            }
            return null;
        }

        // -------------------- Properties ----------------------------------------
        public uint dwVersion
        {
            get
            {
                return m_dwVersion;
            }
        }
        public SensorTypeID SensorTypeIdent
        {
            get
            {
                return m_SensorTypeID;
            }
        }
        /// <summary>
        /// Returns the live list, not a copy: items added or removed through it are what ToBuffer
        /// and SearchItem see, until Initialize replaces the list.
        /// </summary>
        public List<CMikroCADInitialParameterItem> ParameterList
        {
            get
            {
                return m_ParameterList;
            }
        }

        // Setzt die Initialisierungsdaten anhand eines Datenpuffers. Der Index wird dabei fortgeschrieben.
        private bool FromBuffer(byte[] byBuffer, ref int nIndex)
        {
            if (byBuffer == null)
            {
                return false;
            }
            
            try
            {
                // The list is cleared before the header is read, so a failed parse leaves none of
                // the old items, while version and sensor type may already hold new values.
                m_ParameterList.Clear();

                m_dwVersion = System.BitConverter.ToUInt32(byBuffer, nIndex);
                nIndex += 4;
                // The 4-byte number is cast straight to SensorTypeID; a number outside the enum's
                // named values is kept as is.
                m_SensorTypeID = (SensorTypeID)System.BitConverter.ToUInt32(byBuffer, nIndex);
                nIndex += 4;
                // dwCount drives the loop; if the buffer holds fewer items than it says, reading
                // stops with false.
                uint dwCount = System.BitConverter.ToUInt32(byBuffer, nIndex);
                nIndex += 4;
                for (uint i = 0; i < dwCount; i++)
                {
                    CMikroCADInitialParameterItem Item = new CMikroCADInitialParameterItem();
                    if (Item == null)
                    {
                        return false;
                    }
                    if (!Item.FromBuffer(byBuffer, ref nIndex))
                    {
                        // A failing item clears what was parsed so far; nIndex is not rewound.
                        m_ParameterList.Clear();
                        return false;
                    }
                    m_ParameterList.Add(Item);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        // Schreibt die Initialisierungsdaten in den Datenpuffer. Der Index wird dabei fortgeschrieben.
        private bool ToBuffer(byte[] byBuffer, ref int nIndex)
        {
            if (byBuffer == null)
            {
                return false;
            }

            try
            {
                // Layout: version, sensor type and item count, each 4 bytes in machine byte order,
                // followed by each item's own bytes; FromBuffer reads the same order.
                byte[] byData = System.BitConverter.GetBytes(m_dwVersion);
                byData.CopyTo(byBuffer, nIndex);
                nIndex += 4;
                byData = System.BitConverter.GetBytes((uint)m_SensorTypeID);
                byData.CopyTo(byBuffer, nIndex);
                nIndex += 4;
                byData = System.BitConverter.GetBytes((uint)m_ParameterList.Count);
                byData.CopyTo(byBuffer, nIndex);
                nIndex += 4;

                for (int i = 0; i < m_ParameterList.Count; i++)
                {
                    if (!m_ParameterList[i].ToBuffer(byBuffer, ref nIndex))
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        // Datenpuffergröße
        private uint dwBufferSize
        {
            get
            {
                // Header of 3 fields of 4 bytes plus each item's size; with items of 20 and 36
                // bytes this gives 12 + 20 + 36 = 68, and null entries add nothing.
                uint dwSize = 3 * 4;
                if (m_ParameterList != null)
                {
                    for (int i = 0; i < m_ParameterList.Count; i++)
                    {
                        if (m_ParameterList[i] != null)
                        {
                            dwSize += m_ParameterList[i].dwBufferSize;
                        }
                    }
                }
                return dwSize;
            }
        }
    }

    // Basis für Parameterdaten
    public abstract class CMikroCADInitialParameterValueType
    {
        /// <summary>
        /// Starts true; none of the Assign overrides in this file copy it, so a target keeps its
        /// own flag.
        /// </summary>
        public bool m_bEnabled; // Parameter vom Benutzer ein/auschaltbar

        public CMikroCADInitialParameterValueType()
        {
            m_bEnabled = true;
        }
        
        /// <summary>
        /// Copies Param's values into this object; each override does so only when Param is of its
        /// own class, and otherwise, including for null, leaves this object unchanged.
        /// </summary>
        public abstract void Assign(CMikroCADInitialParameterValueType Param);
    }
    
    // Parameterdaten vom Type Bool
    public class CMikroCADInitialParameterValueTypeBool : CMikroCADInitialParameterValueType
    {
        public bool m_bValue; // boolscher Wert

        public CMikroCADInitialParameterValueTypeBool() : base()
        {
            m_bValue = false;
        }
        
        public override void Assign(CMikroCADInitialParameterValueType Param)
        {
            try
            {
                if (Param is CMikroCADInitialParameterValueTypeBool)
                {
                    CMikroCADInitialParameterValueTypeBool Par = Param as CMikroCADInitialParameterValueTypeBool;
                    m_bValue = Par.m_bValue;
                }
            }
            catch
            {
            }
        }
    }

    // Parameterdaten vom Type Int
    public class CMikroCADInitialParameterValueTypeInt : CMikroCADInitialParameterValueType
    {
        public int m_nValue; // Wert
        public int m_nMinValue; // unteres Limit
        public int m_nMaxValue; // oberes Limit
        public int m_nIncrement; // Schrittweite
        public bool m_bUseMinValue; // unteres Limit wird beachtet
        public bool m_bUseMaxValue; // oberes Limit wird beachtet

        public CMikroCADInitialParameterValueTypeInt() : base()
        {
            // Defaults: value -1, limits spanning the whole int range with both use flags off, and
            // a step of 1.
            m_nValue = -1;
            m_nMinValue = Int32.MinValue;
            m_nMaxValue = Int32.MaxValue;
            m_nIncrement = 1;
            m_bUseMinValue = m_bUseMaxValue = false;
        }

        public override void Assign(CMikroCADInitialParameterValueType Param)
        {
            try
            {
                if (Param is CMikroCADInitialParameterValueTypeInt)
                {
                    CMikroCADInitialParameterValueTypeInt Par = Param as CMikroCADInitialParameterValueTypeInt;
                    m_nValue = Par.m_nValue;
                    m_nMinValue = Par.m_nMinValue;
                    m_nMaxValue = Par.m_nMaxValue;
                    m_nIncrement = Par.m_nIncrement;
                    m_bUseMinValue = Par.m_bUseMinValue;
                    m_bUseMaxValue = Par.m_bUseMaxValue;
                }
            }
            catch
            {
            }
        }
    }

    // Parameterdaten vom Type Float
    public class CMikroCADInitialParameterValueTypeFloat : CMikroCADInitialParameterValueType
    {
        public double m_dValue; // Wert
        public double m_dMinValue; // unteres Limit
        public double m_dMaxValue; // oberes Limit
        public bool m_bUseMinValue; // unteres Limit wird beachtet
        public bool m_bUseMaxValue; // oberes Limit wird beachtet

        public CMikroCADInitialParameterValueTypeFloat() : base()
        {
            m_dValue = 0;
            // Double.MinValue is the most negative double, not the smallest positive one, so the
            // default range covers all finite values.
            m_dMinValue = Double.MinValue;
            m_dMaxValue = Double.MaxValue;
            m_bUseMinValue = m_bUseMaxValue = false;
        }

        public override void Assign(CMikroCADInitialParameterValueType Param)
        {
            try
            {
                if (Param is CMikroCADInitialParameterValueTypeFloat)
                {
                    CMikroCADInitialParameterValueTypeFloat Par = Param as CMikroCADInitialParameterValueTypeFloat;
                    m_dValue = Par.m_dValue;
                    m_dMinValue = Par.m_dMinValue;
                    m_dMaxValue = Par.m_dMaxValue;
                    m_bUseMinValue = Par.m_bUseMinValue;
                    m_bUseMaxValue = Par.m_bUseMaxValue;
                }
            }
            catch
            {
            }
        }
    }

    // Parameterdaten vom Type String
    public class CMikroCADInitialParameterValueTypeString : CMikroCADInitialParameterValueType
    {
        public string m_stValue; // String

        public CMikroCADInitialParameterValueTypeString() : base()
        {
            m_stValue = "";
        }

        public override void Assign(CMikroCADInitialParameterValueType Param)
        {
            try
            {
                if (Param is CMikroCADInitialParameterValueTypeString)
                {
                    CMikroCADInitialParameterValueTypeString Par = Param as CMikroCADInitialParameterValueTypeString;
                    // Strings are immutable, so sharing the reference is enough for a copy.
                    m_stValue = Par.m_stValue;
                }
            }
            catch
            {
            }
        }
    }

    // Parameterdaten vom Typ BoolArray
    public class CMikroCADInitialParameterValueTypeBoolArray : CMikroCADInitialParameterValueType
    {
        public List<bool> m_bValueList; // Array

        public CMikroCADInitialParameterValueTypeBoolArray()
        {
            m_bValueList = new List<bool>();
        }

        public override void Assign(CMikroCADInitialParameterValueType Param)
        {
            try
            {
                // The target list is kept and refilled element by element after clearing, so code
                // holding a reference to it sees the new contents; nothing is copied if this
                // object has no list.
                if ((Param is CMikroCADInitialParameterValueTypeBoolArray) && (m_bValueList != null))
                {
                    m_bValueList.Clear();
                    CMikroCADInitialParameterValueTypeBoolArray Par =
                        Param as CMikroCADInitialParameterValueTypeBoolArray;
                    if (Par.m_bValueList != null)
                    {
                        for (int i = 0; i < Par.m_bValueList.Count; i++)
                        {
                            m_bValueList.Add(Par.m_bValueList[i]);
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }

    // Parameterdaten vom Typ IntArray
    public class CMikroCADInitialParameterValueTypeIntArray : CMikroCADInitialParameterValueType
    {
        public List<int> m_nValueList;

        public CMikroCADInitialParameterValueTypeIntArray()
        {
            m_nValueList = new List<int>();
        }

        public override void Assign(CMikroCADInitialParameterValueType Param)
        {
            try
            {
                // Same copy scheme as the bool array: clear the own list, then append each source
                // value.
                if ((Param is CMikroCADInitialParameterValueTypeIntArray) && (m_nValueList != null))
                {
                    m_nValueList.Clear();
                    CMikroCADInitialParameterValueTypeIntArray Par = Param as CMikroCADInitialParameterValueTypeIntArray;
                    if (Par.m_nValueList != null)
                    {
                        for (int i = 0; i < Par.m_nValueList.Count; i++)
                        {
                            m_nValueList.Add(Par.m_nValueList[i]);
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
    
    // Item zur Konfiguration eines GPIO-Ausgangs-Signals
    public class CMikroCADGPIOValueItem
    {
        public ulong m_ulValue; // Signalwert
        public bool m_bInvers; // kehrt die Polarität um
        public string m_stID; // Bezeichner zum Signal

        public CMikroCADGPIOValueItem()
        {
            m_ulValue = 0;
            m_bInvers = false;
            m_stID = "";           
        }

        public void Initialize(string stID, ulong ulValue, bool bInvers)
        {
            m_stID = stID;
            m_ulValue = ulValue;
            m_bInvers = bInvers;
        }

        /// <summary>
        /// A null Item leaves this object unchanged.
        /// </summary>
        public void Assign(CMikroCADGPIOValueItem Item)
        {
            if (Item != null)
            {
                m_stID = Item.m_stID;
                m_ulValue = Item.m_ulValue;
                m_bInvers = Item.m_bInvers;
            }
        }
    }

    // Parameterdaten vom Typ CfgGPIO
    public class CMikroCADInitialParameterValueTypeCfgGPIO : CMikroCADInitialParameterValueType
    {
        public ulong m_ulMask; // 64-Bit-Ausgangssignalmaske die angibt, welche ein- bzw. auszuschalten sind
        public ulong m_ulInput; // 64-Bit-Eingangssignalmaske für die Signale denen die ValueItemListen zugeordnet
                                // sind und die nicht bereits in der Ausgangssignalmaske enthalten sind
        public List<CMikroCADGPIOValueItem> m_ValueItemList; // Liste der konfigurierbaren Ausgangssignale

        public CMikroCADInitialParameterValueTypeCfgGPIO() : base()
        {
            m_ulMask = m_ulInput = 0;
            m_ValueItemList = new List<CMikroCADGPIOValueItem>();
        }

        public override void Assign(CMikroCADInitialParameterValueType Param)
        {
            try
            {
                if ((Param is CMikroCADInitialParameterValueTypeCfgGPIO) && (m_ValueItemList != null))
                {
                    m_ValueItemList.Clear();
                    CMikroCADInitialParameterValueTypeCfgGPIO Par =
                        Param as CMikroCADInitialParameterValueTypeCfgGPIO;
                    // Mask and input are copied only when the source has a list; with a null
                    // source list this object ends with an empty list and its old masks.
                    if (Par.m_ValueItemList != null)
                    {
                        m_ulMask = Par.m_ulMask;
                        m_ulInput = Par.m_ulInput;
                        for (int i = 0; i < Par.m_ValueItemList.Count; i++)
                        {
                            // Each entry is copied into a new item, so the two parameter objects
                            // share no GPIO items; a null source entry becomes a default item
                            // because the item's Assign ignores null.
                            CMikroCADGPIOValueItem Item = new CMikroCADGPIOValueItem();
                            if (Item != null)
                            {
                                Item.Assign(Par.m_ValueItemList[i]);
                                m_ValueItemList.Add(Item);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Null items are ignored; the item is stored by reference, not copied.
        /// </summary>
        public void AddItem(CMikroCADGPIOValueItem Item)
        {
            if (Item != null)
            {
                m_ValueItemList.Add(Item);
            }
        }

        // suche unter Berücksichtigung des Index nach einem Ausgangssignalwert
        public CMikroCADGPIOValueItem GetGPIOItem(string stID, int nNum = 0)
        {
            if (m_ValueItemList == null)
            {
                return null;
            }

            // nNum is a zero-based index among the entries whose ID matches regardless of case;
            // for IDs A, b, a a call with a and 1 passes A at count 0, skips b and returns the
            // last entry at count 1. stID must not be null, and neither may the m_stID of items
            // examined, since ToUpper is called on both.
            int nCounter = 0;
            foreach (CMikroCADGPIOValueItem Item in m_ValueItemList)
            {
                if ((Item != null) && (Item.m_stID.ToUpper() == stID.ToUpper()))
                {
                    if (nCounter == nNum)
                    {
                        return Item;
                    }
                    nCounter++;
                }
            }
            // Reached when fewer than nNum + 1 entries match.
            return null;
        }
    }

    // Beschreibung eines Beleuchtungszustandes für die Helligkeitsautomatik
    public class CMikroCADBrightnessItem
    {
        public int m_nProjectorBrightness; // Projektorhelligkeit in %
        public int m_nCameraShutter;       // Kamerabelichtungszeit in µs
        public int m_nCameraGain;          // Multiplikationsfaktor

        public CMikroCADBrightnessItem()
        {
            m_nProjectorBrightness = m_nCameraShutter = m_nCameraGain = -1;
        }

        public void Initialize(int nProjectorBrightness, int nCameraShutter, int nCameraGain)
        {
            m_nProjectorBrightness = nProjectorBrightness;
            m_nCameraShutter = nCameraShutter;
            m_nCameraGain = nCameraGain;
        }

        public void Assign(CMikroCADBrightnessItem Item)
        {
            // Item must not be null; its three values overwrite all fields of this object.
            m_nProjectorBrightness = Item.m_nProjectorBrightness;
            m_nCameraShutter = Item.m_nCameraShutter;
            m_nCameraGain = Item.m_nCameraGain;
        }
    }

    // Parameterdaten vom Typ BrightnessList
    public class CMikroCADInitialParameterValueTypeBrightnessList : CMikroCADInitialParameterValueType
    {
        public List<CMikroCADBrightnessItem> m_BrightnessList; // Liste von Helligkeitsauswahlzuständen

        public CMikroCADInitialParameterValueTypeBrightnessList() : base()
        {
            m_BrightnessList = new List<CMikroCADBrightnessItem>();
        }

        public override void Assign(CMikroCADInitialParameterValueType Param)
        {
            try
            {
                if ((Param is CMikroCADInitialParameterValueTypeBrightnessList) && (m_BrightnessList != null))
                {
                    // Entries are copied into new items, so the two lists share no objects, and
                    // the target list itself is cleared and refilled, not replaced.
                    m_BrightnessList.Clear();
                    CMikroCADInitialParameterValueTypeBrightnessList Par =
                        Param as CMikroCADInitialParameterValueTypeBrightnessList;
                    if (Par.m_BrightnessList != null)
                    {
                        for (int i = 0; i < Par.m_BrightnessList.Count; i++)
                        {
                            CMikroCADBrightnessItem Item = new CMikroCADBrightnessItem();
                            if (Item != null)
                            {
                                Item.Assign(Par.m_BrightnessList[i]);
                                m_BrightnessList.Add(Item);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
    
    // Item in einer Enumerationsliste
    public class CMikroCADInitialParameterValueTypeEnumEntry
    {
        /// <summary>
        /// One entry of an enumeration: a number and its text.
        /// </summary>
        public int m_nValue;
        public string m_stValue;

        public CMikroCADInitialParameterValueTypeEnumEntry()
        {
            m_nValue = 0;
            m_stValue = "";
        }
    }

    // Parameterdaten vom Typ Enum
    public class CMikroCADInitialParameterValueTypeEnum : CMikroCADInitialParameterValueType
    {
        /// <summary>
        /// m_nValue holds the current number; nothing in this class ties it to an entry of
        /// m_EnumList.
        /// </summary>
        public int m_nValue;
        public List<CMikroCADInitialParameterValueTypeEnumEntry> m_EnumList;
        
        public CMikroCADInitialParameterValueTypeEnum() : base()
        {
            m_nValue = 0;
            m_EnumList = new List<CMikroCADInitialParameterValueTypeEnumEntry>();
        }

        public override void Assign(CMikroCADInitialParameterValueType Param)
        {
            try
            {
                if ((Param is CMikroCADInitialParameterValueTypeEnum) && (m_EnumList != null))
                {
                    // The current value and the entries are copied only when this object has a
                    // list; each entry goes into a new object field by field, so the two lists
                    // share no entries.
                    m_EnumList.Clear();
                    CMikroCADInitialParameterValueTypeEnum Par =
                        Param as CMikroCADInitialParameterValueTypeEnum;
                    m_nValue = Par.m_nValue;
                    if (Par.m_EnumList != null)
                    {
                        for (int i = 0; i < Par.m_EnumList.Count; i++)
                        {
                            CMikroCADInitialParameterValueTypeEnumEntry Item =
                                new CMikroCADInitialParameterValueTypeEnumEntry();
                            if (Item != null)
                            {
                                Item.m_nValue = Par.m_EnumList[i].m_nValue;
                                Item.m_stValue = Par.m_EnumList[i].m_stValue;
                                m_EnumList.Add(Item);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
