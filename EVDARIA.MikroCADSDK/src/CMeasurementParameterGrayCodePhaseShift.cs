/*
 * Holds the settings for a Gray-code plus phase-shift measurement (a Gray-code start value, a
 * bit-plane count and an ordered list of phase-shift items) and copies, compares and serializes
 * them. Serialization is a flat run of 4-byte fields in machine byte order: the header first, then
 * each item's own 8 bytes through the item's FromBuffer and ToBuffer. Both directions advance the
 * caller's index, so the caller continues after this object at the returned position.
 */
using System;
using System.Collections.Generic;

namespace EVDARIA.MikroCADSDK
{
    // Gray-Code-Phasenverschiebungs-Parameter
    public class CMeasurementParameterGrayCodePhaseShift : CMeasurementParameter
    {
        public int m_nGrayCodeStart;
        public int m_nGrayCodeNumPlanes; // Anzahl verwendeter Bit-Ebenen
        public List<CMeasurementParameterPhaseShiftItem> m_PhaseShiftList; // Liste der Phasenverschiebungseinträge

        public CMeasurementParameterGrayCodePhaseShift()
        {
            // Tags the object so the base IsEqual and ToBuffer identify it as this derived type.
            m_MeasurementMode = MeasurementMode.GrayCodePhaseShift;
            m_nGrayCodeStart = m_nGrayCodeNumPlanes = 0;
            m_PhaseShiftList = new List<CMeasurementParameterPhaseShiftItem>();
        }

        // Duplikat des Originalobjekts erzeugen
        public override CMeasurementParameter Assign()
        {
            CMeasurementParameterGrayCodePhaseShift Par = new CMeasurementParameterGrayCodePhaseShift();
            if (Par != null)
            {
                Par.m_MeasurementMode = m_MeasurementMode;
                Par.m_dwVersion = m_dwVersion;
                Par.m_nGrayCodeStart = m_nGrayCodeStart;
                Par.m_nGrayCodeNumPlanes = m_nGrayCodeNumPlanes;
                // Items are deep-copied through their own Assign; null entries are skipped, so the
                // copy's list can be shorter than this one's.
                if (m_PhaseShiftList != null && Par.m_PhaseShiftList != null)
                {
                    foreach (CMeasurementParameterPhaseShiftItem Item in m_PhaseShiftList)
                    {
                        if (Item != null)
                        {
                            Par.m_PhaseShiftList.Add(Item.Assign());
                        }
                    }
                }
            }
            return Par;
        }

        // Vergleich ob zwei Objekte vom Wert gleich sind
        public override bool IsEqual(CMeasurementParameter Par)
        {
            // Checking the runtime type first keeps the cast below from yielding null for another
            // derived parameter type.
            if (!(Par is CMeasurementParameterGrayCodePhaseShift))
            {
                return false;
            }

            if (!base.IsEqual(Par))
            {
                return false;
            }
            
            // An exception, for example from a null list or a null entry in this object's list, is
            // caught and reported as inequality.
            try
            {
                CMeasurementParameterGrayCodePhaseShift P = Par as CMeasurementParameterGrayCodePhaseShift;
                bool bEqual = m_nGrayCodeStart == P.m_nGrayCodeStart &&
                    m_nGrayCodeNumPlanes == P.m_nGrayCodeNumPlanes &&
                    m_PhaseShiftList.Count == P.m_PhaseShiftList.Count;
                if (bEqual)
                {
                    // Items are compared by position, so the same items in another order count as
                    // unequal; once bEqual is false the && skips the remaining IsEqual calls,
                    // though the loop still runs to the end.
                    for (int i = 0; i < m_PhaseShiftList.Count; i++)
                    {
                        bEqual = bEqual && m_PhaseShiftList[i].IsEqual(P.m_PhaseShiftList[i]);
                    }
                }
                return bEqual;
            }
            catch
            {
                return false;
            }
        }

        // Setzt die Inhaltsdaten anhand eines Datenpuffers. Der Index wird dabei fortgeschrieben.
        public override bool FromBuffer(byte[] byBuffer, ref int nIndex)
        {
            if (byBuffer == null || m_PhaseShiftList == null)
            {
                return false;
            }
            // The list is cleared only after the null checks, so a null buffer leaves the previous
            // contents untouched.
            m_PhaseShiftList.Clear();

            try
            {
                // Reading starts at the version; the mode field that ToBuffer writes ahead of it
                // is not read here, so nIndex must already point past it.
                m_dwVersion = BitConverter.ToUInt32(byBuffer, nIndex);
                nIndex += 4;
                m_nGrayCodeStart = BitConverter.ToInt32(byBuffer, nIndex);
                nIndex += 4;
                m_nGrayCodeNumPlanes = BitConverter.ToInt32(byBuffer, nIndex);
                nIndex += 4;
                // dwCount comes from the buffer as is; each item then needs 8 more bytes, and
                // running past the end makes that item's FromBuffer return false.
                uint dwCount = System.BitConverter.ToUInt32(byBuffer, nIndex);
                nIndex += 4;

                for (uint i = 0; i < dwCount; i++)
                {
                    CMeasurementParameterPhaseShiftItem Item = new CMeasurementParameterPhaseShiftItem();
                    if (Item == null || !Item.FromBuffer(byBuffer, ref nIndex))
                    {
                        // A failing item clears the list again, but nIndex and the header fields
                        // keep what was already read.
                        m_PhaseShiftList.Clear();
                        return false;
                    }
                    m_PhaseShiftList.Add(Item);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        // Schreibt die Inhaltsdaten in den Datenpuffer. Der Index wird dabei fortgeschrieben.
        public override bool ToBuffer(byte[] byBuffer, ref int nIndex)
        {
            if (byBuffer == null || m_PhaseShiftList == null)
            {
                return false;
            }

            // byBuffer needs dwBufferSize bytes free from nIndex; if it is shorter, CopyTo throws,
            // the catch returns false, and nIndex has already advanced over the fields written so
            // far.
            try
            {
                byte[] data = BitConverter.GetBytes((UInt32)m_MeasurementMode);
                data.CopyTo(byBuffer, nIndex);
                nIndex += 4;
                data = BitConverter.GetBytes(m_dwVersion);
                data.CopyTo(byBuffer, nIndex);
                nIndex += 4;
                data = BitConverter.GetBytes(m_nGrayCodeStart);
                data.CopyTo(byBuffer, nIndex);
                nIndex += 4;
                data = BitConverter.GetBytes(m_nGrayCodeNumPlanes);
                data.CopyTo(byBuffer, nIndex);
                nIndex += 4;
                data = System.BitConverter.GetBytes((uint)m_PhaseShiftList.Count);
                data.CopyTo(byBuffer, nIndex);
                nIndex += 4;

                foreach (CMeasurementParameterPhaseShiftItem Item in m_PhaseShiftList)
                {
                    if (Item == null || !Item.ToBuffer(byBuffer, ref nIndex))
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

        // Serialisierungsgröße des konkreten Objektwerts
        public override uint dwBufferSize
        {
            get
            {
                // Five header fields of 4 bytes (mode, version, start, plane count, item count)
                // plus 8 bytes per item; for 3 items this gives 20 + 3 * 8 = 44.
                uint dwSize = 5 * 4;
                if (m_PhaseShiftList != null)
                {
                    dwSize += (uint)m_PhaseShiftList.Count * CMeasurementParameterPhaseShiftItem.dwBufferSize;
                }
                return dwSize;
            }
        }
    }
}
