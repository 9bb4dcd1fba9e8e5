/*
 * Reads and writes one initial parameter entry in the sensor's byte layout: ID, type, two flags,
 * then a value whose shape depends on the type. FromBuffer parses from a caller-supplied index and
 * advances it. ToBuffer and dwBufferSize both go through Write, which copies bytes when it gets a
 * buffer and only counts them when it gets null, so the computed size and the written layout
 * cannot drift apart. A caller can therefore read dwBufferSize, allocate that many bytes and then
 * call ToBuffer. Multi-byte values use BitConverter's machine byte order, and failures come back
 * as false or a size of 0 rather than as exceptions.
 */
using System;

namespace EVDARIA.MikroCADSDK
{
    /// <summary>
    /// One entry of the initial parameter set as the sensor hands it over. Buffer layout: ID and type
    /// (each 32 bits), availability and enabled flag (one byte each), then the value of the type:
    /// bools one byte, ints 32 bits, floats 64 bits, ulongs 64 bits, strings and lists a 32-bit count
    /// followed by their elements, string characters one byte each.
    /// </summary>
    public class CMikroCADInitialParameterItem
    {
        /// <summary>
        /// FromBuffer sets this to false first and back to true only after a complete parse.
        /// </summary>
        public bool m_bInitialized; // Inhalt wurde vom Sensor gelesen bzw. gesetzt
        public bool m_bAvailable; // Parameter ist auf diesem Sensor verfügbar
        public CMikroCADInitialParameter m_Parameter; // Parameter mit ID, Typ und Wert

        /// <summary>
        /// Creates an empty parameter so that FromBuffer's null check passes for a new item.
        /// </summary>
        public CMikroCADInitialParameterItem()
        {
            m_bInitialized = false;
            m_bAvailable = false;
            m_Parameter = new CMikroCADInitialParameter();
        }

        // Setzt die Inhaltsdaten anhand eines Datenpuffers. Der Index wird dabei fortgeschrieben.
        public bool FromBuffer(byte[] byBuffer, ref int nIndex)
        {
            if (byBuffer == null || m_Parameter == null)
            {
                return false;
            }

            // Any read past the end of the buffer throws inside BitConverter or ReadString, and
            // the catch turns that into false. In that case nIndex has already moved past whatever
            // was consumed.
            try
            {
                m_bInitialized = false;
                // Header layout from nIndex 0: ID in bytes 0 to 3, type in bytes 4 to 7,
                // availability in byte 8, enabled flag in byte 9, and the value from byte 10.
                m_Parameter.m_ID = (MikroCADInitialParameterID)BitConverter.ToUInt32(byBuffer, nIndex);
                nIndex += 4;
                m_Parameter.m_Type = (MikroCADInitialParameterType)BitConverter.ToUInt32(byBuffer, nIndex);
                nIndex += 4;
                // BitConverter.ToBoolean treats any nonzero byte as true.
                m_bAvailable = BitConverter.ToBoolean(byBuffer, nIndex++);
                // The enabled flag is held here because m_Value is replaced inside the switch, and
                // the flag can only go onto the new value afterwards.
                bool bEnabled = BitConverter.ToBoolean(byBuffer, nIndex++);

                switch (m_Parameter.m_Type)
                {
                    case MikroCADInitialParameterType.Bool:
                        CMikroCADInitialParameterValueTypeBool B = new CMikroCADInitialParameterValueTypeBool();
                        B.m_bValue = BitConverter.ToBoolean(byBuffer, nIndex++);
                        m_Parameter.m_Value = B;
                        break;
                    case MikroCADInitialParameterType.Int:
                        CMikroCADInitialParameterValueTypeInt N = new CMikroCADInitialParameterValueTypeInt();
                        // Int value: four 4-byte ints, then two one-byte flags, so 18 bytes after
                        // the header.
                        N.m_nValue = ReadInt(byBuffer, ref nIndex);
                        N.m_nMinValue = ReadInt(byBuffer, ref nIndex);
                        N.m_nMaxValue = ReadInt(byBuffer, ref nIndex);
                        N.m_nIncrement = ReadInt(byBuffer, ref nIndex);
                        N.m_bUseMinValue = BitConverter.ToBoolean(byBuffer, nIndex++);
                        N.m_bUseMaxValue = BitConverter.ToBoolean(byBuffer, nIndex++);
                        m_Parameter.m_Value = N;
                        break;
                    case MikroCADInitialParameterType.Float:
                        CMikroCADInitialParameterValueTypeFloat D = new CMikroCADInitialParameterValueTypeFloat();
                        // Float value: three 8-byte doubles, then two flags, so 26 bytes after the
                        // header.
                        D.m_dValue = ReadDouble(byBuffer, ref nIndex);
                        D.m_dMinValue = ReadDouble(byBuffer, ref nIndex);
                        D.m_dMaxValue = ReadDouble(byBuffer, ref nIndex);
                        D.m_bUseMinValue = BitConverter.ToBoolean(byBuffer, nIndex++);
                        D.m_bUseMaxValue = BitConverter.ToBoolean(byBuffer, nIndex++);
                        m_Parameter.m_Value = D;
                        break;
                    case MikroCADInitialParameterType.String:
                        CMikroCADInitialParameterValueTypeString S = new CMikroCADInitialParameterValueTypeString();
                        S.m_stValue = ReadString(byBuffer, ref nIndex);
                        m_Parameter.m_Value = S;
                        break;
                    case MikroCADInitialParameterType.BoolArray:
                        CMikroCADInitialParameterValueTypeBoolArray BA = new CMikroCADInitialParameterValueTypeBoolArray();
                        // The count is read once as the loop start. A zero or negative count
                        // leaves the list empty and consumes only those 4 bytes.
                        for (int i = ReadInt(byBuffer, ref nIndex); i > 0; i--)
                        {
                            BA.m_bValueList.Add(BitConverter.ToBoolean(byBuffer, nIndex++));
                        }
                        m_Parameter.m_Value = BA;
                        break;
                    case MikroCADInitialParameterType.IntArray:
                        CMikroCADInitialParameterValueTypeIntArray NA = new CMikroCADInitialParameterValueTypeIntArray();
                        for (int i = ReadInt(byBuffer, ref nIndex); i > 0; i--)
                        {
                            NA.m_nValueList.Add(ReadInt(byBuffer, ref nIndex));
                        }
                        m_Parameter.m_Value = NA;
                        break;
                    case MikroCADInitialParameterType.GPIOConfig:
                        CMikroCADInitialParameterValueTypeCfgGPIO G = new CMikroCADInitialParameterValueTypeCfgGPIO();
                        // GPIO value: an 8-byte mask and an 8-byte input, then a count of items.
                        // Each item holds an 8-byte value, a one-byte flag and a string.
                        G.m_ulMask = BitConverter.ToUInt64(byBuffer, nIndex);
                        nIndex += 8;
                        G.m_ulInput = BitConverter.ToUInt64(byBuffer, nIndex);
                        nIndex += 8;
                        for (int i = ReadInt(byBuffer, ref nIndex); i > 0; i--)
                        {
                            CMikroCADGPIOValueItem Item = new CMikroCADGPIOValueItem();
                            Item.m_ulValue = BitConverter.ToUInt64(byBuffer, nIndex);
                            nIndex += 8;
                            Item.m_bInvers = BitConverter.ToBoolean(byBuffer, nIndex++);
                            Item.m_stID = ReadString(byBuffer, ref nIndex);
                            G.AddItem(Item);
                        }
                        m_Parameter.m_Value = G;
                        break;
                    case MikroCADInitialParameterType.BrightnessList:
                        CMikroCADInitialParameterValueTypeBrightnessList L = new CMikroCADInitialParameterValueTypeBrightnessList();
                        for (int i = ReadInt(byBuffer, ref nIndex); i > 0; i--)
                        {
                            CMikroCADBrightnessItem Item = new CMikroCADBrightnessItem();
                            // Each brightness item is three ints, 12 bytes in all.
                            Item.m_nProjectorBrightness = ReadInt(byBuffer, ref nIndex);
                            Item.m_nCameraShutter = ReadInt(byBuffer, ref nIndex);
                            Item.m_nCameraGain = ReadInt(byBuffer, ref nIndex);
                            L.m_BrightnessList.Add(Item);
                        }
                        m_Parameter.m_Value = L;
                        break;
                    case MikroCADInitialParameterType.Enum:
                        CMikroCADInitialParameterValueTypeEnum E = new CMikroCADInitialParameterValueTypeEnum();
                        // The current value comes before the count and the value/text pairs of the
                        // entries.
                        E.m_nValue = ReadInt(byBuffer, ref nIndex);
                        for (int i = ReadInt(byBuffer, ref nIndex); i > 0; i--)
                        {
                            CMikroCADInitialParameterValueTypeEnumEntry Entry = new CMikroCADInitialParameterValueTypeEnumEntry();
                            Entry.m_nValue = ReadInt(byBuffer, ref nIndex);
                            Entry.m_stValue = ReadString(byBuffer, ref nIndex);
                            E.m_EnumList.Add(Entry);
                        }
                        m_Parameter.m_Value = E;
                        break;
                    // An unknown type cannot be skipped, since its size is not known.
                    default:
                        // On an unknown type, m_bInitialized stays false, nIndex has already moved
                        // 10 bytes, and the previous m_Value is kept.
                        return false;
                }
                // Reached only when a case created a value, so m_Value is not null here.
                m_Parameter.m_Value.m_bEnabled = bEnabled;
                m_bInitialized = true;
            }
            catch
            {
                return false;
            }
            return true;
        }

        // Schreibt die Inhaltsdaten in den Datenpuffer. Der Index wird dabei fortgeschrieben.
        public bool ToBuffer(byte[] byBuffer, ref int nIndex)
        {
            // The buffer size is not checked up front. When there is too little room, CopyTo
            // throws during Write and the result is false, with the bytes before that point
            // already written and nIndex advanced.
            if (byBuffer == null)
            {
                return false;
            }

            try
            {
                Write(byBuffer, ref nIndex);
            }
            catch
            {
                return false;
            }
            return true;
        }

        // Datenpuffergröße, dieselbe Schreibfolge wie ToBuffer, nur ohne Puffer
        public uint dwBufferSize
        {
            get
            {
                try
                {
                    int nSize = 0;
                    // A counting pass from 0. For example, a Bool entry gives 10+1 = 11 bytes, an
                    // Int entry 10+18 = 28, and a Float entry 10+26 = 36.
                    Write(null, ref nSize);
                    return (uint)nSize;
                }
                catch
                {
                    // Reached on an unknown type or when m_Value does not fit m_Type.
                    return 0;
                }
            }
        }

        // Schreibt in den Puffer bzw. zählt nur die Bytes, wenn kein Puffer übergeben wird.
        private void Write(byte[] byBuffer, ref int nIndex)
        {
            // Each cast below must match m_Type, or an InvalidCastException is thrown, which
            // ToBuffer and dwBufferSize turn into false or 0.
            CMikroCADInitialParameterValueType Value = m_Parameter.m_Value;
            Put(byBuffer, ref nIndex, BitConverter.GetBytes((uint)m_Parameter.m_ID));
            Put(byBuffer, ref nIndex, BitConverter.GetBytes((uint)m_Parameter.m_Type));
            // GetBytes(bool) yields a single byte, which matches the one-byte reads in FromBuffer.
            Put(byBuffer, ref nIndex, BitConverter.GetBytes(m_bAvailable));
            Put(byBuffer, ref nIndex, BitConverter.GetBytes(Value.m_bEnabled));

            switch (m_Parameter.m_Type)
            {
                case MikroCADInitialParameterType.Bool:
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(((CMikroCADInitialParameterValueTypeBool)Value).m_bValue));
                    break;
                case MikroCADInitialParameterType.Int:
                    CMikroCADInitialParameterValueTypeInt N = (CMikroCADInitialParameterValueTypeInt)Value;
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(N.m_nValue));
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(N.m_nMinValue));
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(N.m_nMaxValue));
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(N.m_nIncrement));
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(N.m_bUseMinValue));
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(N.m_bUseMaxValue));
                    break;
                case MikroCADInitialParameterType.Float:
                    CMikroCADInitialParameterValueTypeFloat D = (CMikroCADInitialParameterValueTypeFloat)Value;
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(D.m_dValue));
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(D.m_dMinValue));
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(D.m_dMaxValue));
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(D.m_bUseMinValue));
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(D.m_bUseMaxValue));
                    break;
                case MikroCADInitialParameterType.String:
                    PutString(byBuffer, ref nIndex, ((CMikroCADInitialParameterValueTypeString)Value).m_stValue);
                    break;
                case MikroCADInitialParameterType.BoolArray:
                    CMikroCADInitialParameterValueTypeBoolArray BA = (CMikroCADInitialParameterValueTypeBoolArray)Value;
                    // The count is written as a 4-byte int, which is the form ReadInt expects when
                    // reading it back.
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(BA.m_bValueList.Count));
                    foreach (bool b in BA.m_bValueList)
                    {
                        Put(byBuffer, ref nIndex, BitConverter.GetBytes(b));
                    }
                    break;
                case MikroCADInitialParameterType.IntArray:
                    CMikroCADInitialParameterValueTypeIntArray NA = (CMikroCADInitialParameterValueTypeIntArray)Value;
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(NA.m_nValueList.Count));
                    foreach (int n in NA.m_nValueList)
                    {
                        Put(byBuffer, ref nIndex, BitConverter.GetBytes(n));
                    }
                    break;
                case MikroCADInitialParameterType.GPIOConfig:
                    CMikroCADInitialParameterValueTypeCfgGPIO G = (CMikroCADInitialParameterValueTypeCfgGPIO)Value;
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(G.m_ulMask));
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(G.m_ulInput));
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(G.m_ValueItemList.Count));
                    foreach (CMikroCADGPIOValueItem Item in G.m_ValueItemList)
                    {
                        Put(byBuffer, ref nIndex, BitConverter.GetBytes(Item.m_ulValue));
                        Put(byBuffer, ref nIndex, BitConverter.GetBytes(Item.m_bInvers));
                        PutString(byBuffer, ref nIndex, Item.m_stID);
                    }
                    break;
                case MikroCADInitialParameterType.BrightnessList:
                    CMikroCADInitialParameterValueTypeBrightnessList L = (CMikroCADInitialParameterValueTypeBrightnessList)Value;
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(L.m_BrightnessList.Count));
                    foreach (CMikroCADBrightnessItem Item in L.m_BrightnessList)
                    {
                        Put(byBuffer, ref nIndex, BitConverter.GetBytes(Item.m_nProjectorBrightness));
                        Put(byBuffer, ref nIndex, BitConverter.GetBytes(Item.m_nCameraShutter));
                        Put(byBuffer, ref nIndex, BitConverter.GetBytes(Item.m_nCameraGain));
                    }
                    break;
                case MikroCADInitialParameterType.Enum:
                    CMikroCADInitialParameterValueTypeEnum E = (CMikroCADInitialParameterValueTypeEnum)Value;
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(E.m_nValue));
                    Put(byBuffer, ref nIndex, BitConverter.GetBytes(E.m_EnumList.Count));
                    foreach (CMikroCADInitialParameterValueTypeEnumEntry Entry in E.m_EnumList)
                    {
                        Put(byBuffer, ref nIndex, BitConverter.GetBytes(Entry.m_nValue));
                        PutString(byBuffer, ref nIndex, Entry.m_stValue);
                    }
                    break;
                default:
                    // Unlike FromBuffer, which returns false here, Write throws, and both of its
                    // callers catch the exception.
                    throw new InvalidOperationException("unknown parameter type " + m_Parameter.m_Type);
            }
        }

        private static void Put(byte[] byBuffer, ref int nIndex, byte[] byData)
        {
            if (byBuffer != null)
            {
                // With no buffer, only the index advances, and that counting is what gives
                // dwBufferSize.
                byData.CopyTo(byBuffer, nIndex);
            }
            nIndex += byData.Length;
        }

        // Zeichenkette: Anzahl, dann ein Byte je Zeichen
        private static void PutString(byte[] byBuffer, ref int nIndex, string stValue)
        {
            // Null is written as an empty string with a count of 0, so it reads back as "" and not
            // as null.
            stValue = stValue ?? "";
            Put(byBuffer, ref nIndex, BitConverter.GetBytes(stValue.Length));
            byte[] byData = new byte[stValue.Length];
            for (int i = 0; i < stValue.Length; i++)
            {
                // Keeps only the low 8 bits of each character, so only characters up to U+00FF
                // come back unchanged from ReadString.
                byData[i] = (byte)stValue[i];
            }
            Put(byBuffer, ref nIndex, byData);
        }

        private static int ReadInt(byte[] byBuffer, ref int nIndex)
        {
            // A 4-byte int at nIndex, after which the index moves by 4.
            int nValue = BitConverter.ToInt32(byBuffer, nIndex);
            nIndex += 4;
            return nValue;
        }

        private static double ReadDouble(byte[] byBuffer, ref int nIndex)
        {
            double dValue = BitConverter.ToDouble(byBuffer, nIndex);
            nIndex += 8;
            return dValue;
        }

        private static string ReadString(byte[] byBuffer, ref int nIndex)
        {
            int nLength = ReadInt(byBuffer, ref nIndex);
            // The count is checked before allocating, so a negative or oversized count throws
            // instead of creating an array. For example, a count of 5 at nIndex 96 in a 100-byte
            // buffer gives 101 > 100. FromBuffer catches the exception and returns false.
            if (nLength < 0 || nIndex + nLength > byBuffer.Length)
            {
                throw new ArgumentOutOfRangeException("nIndex");
            }
            char[] chValue = new char[nLength];
            for (int i = 0; i < nLength; i++)
            {
                // Each byte is widened to a char, which is the reverse of PutString.
                chValue[i] = (char)byBuffer[nIndex++];
            }
            return new string(chValue);
        }
    }
}
