using System;

namespace EVDARIA.MikroCADSDK
{
    // Typ zu einer gewünschten Anzahl von Phasenverschiebungsbildern und deren Basisstreifenbreite
    public class CMeasurementParameterPhaseShiftItem
    {
        public int m_nPhaseShiftNumImg;       // Anzahl Phasenverschiebungsbilder
        public int m_nPhaseShiftStripesWidth; // Breite des Basismusters

        public CMeasurementParameterPhaseShiftItem()
        {
            m_nPhaseShiftNumImg = m_nPhaseShiftStripesWidth = 0;
        }

        // Duplikat des Originalobjekts erzeugen
        public CMeasurementParameterPhaseShiftItem Assign()
        {
            CMeasurementParameterPhaseShiftItem Item = new CMeasurementParameterPhaseShiftItem();
            if (Item != null)
            {
                Item.m_nPhaseShiftNumImg = m_nPhaseShiftNumImg;
                Item.m_nPhaseShiftStripesWidth = m_nPhaseShiftStripesWidth;
            }
            return Item;
        }

        // Vergleich ob zwei Objekte vom Wert gleich sind
        public bool IsEqual(CMeasurementParameterPhaseShiftItem Par)
        {
            return Par != null &&
                m_nPhaseShiftNumImg == Par.m_nPhaseShiftNumImg &&
                m_nPhaseShiftStripesWidth == Par.m_nPhaseShiftStripesWidth;
        }
        
        // Setzt die Inhaltsdaten anhand eines Datenpuffers. Der Index wird dabei fortgeschrieben.
        public bool FromBuffer(byte[] byBuffer, ref int nIndex)
        {
            if (byBuffer == null)
            {
                return false;
            }

            try
            {
                m_nPhaseShiftNumImg = System.BitConverter.ToInt32(byBuffer, nIndex);
                nIndex += 4;
                m_nPhaseShiftStripesWidth = System.BitConverter.ToInt32(byBuffer, nIndex);
                nIndex += 4;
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
            if (byBuffer == null)
            {
                return false;
            }

            try
            {
                byte[] data = System.BitConverter.GetBytes(m_nPhaseShiftNumImg);
                data.CopyTo(byBuffer, nIndex);
                nIndex += 4;
                data = System.BitConverter.GetBytes(m_nPhaseShiftStripesWidth);
                data.CopyTo(byBuffer, nIndex);
                nIndex += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }

        // Serialisierungsgröße des konkreten Objektwerts
        public static uint dwBufferSize
        {
            get
            {
                // This is fixed and static, so the serialised size of the list can be computed
                // from its count alone.
                return 2 * 4;
            }
        }
    }
}
