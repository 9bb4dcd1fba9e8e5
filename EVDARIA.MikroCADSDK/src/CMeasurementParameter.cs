using System;

namespace EVDARIA.MikroCADSDK
{
    // Basis für die Meßparameter
    public abstract class CMeasurementParameter
    {
        public MeasurementMode m_MeasurementMode;       // Identifikation des abgeleiteten Typs
        public uint m_dwVersion;                        // Version der Daten

        public CMeasurementParameter()
        {
            m_MeasurementMode = MeasurementMode.None;
            m_dwVersion = 0;
        }

        // Duplikat des Originalobjekts erzeugen, abgeleitete Typen sollten in der implementierung nur ihren Wert
        // zurückgeben.
        public abstract CMeasurementParameter Assign();

        // Vergleich ob zwei Objekte vom Wert gleich sind, abgeleitete Typen sollten selbst erst ihren Typ vergleichen
        // dann evtl. an die Basisklasse delegieren und dann ihren privaten Zustand prüfen
        public virtual bool IsEqual(CMeasurementParameter Par)
        {
            // Only compares the base fields. Derived types check the concrete type first and then
            // their own fields.
            return Par != null && m_MeasurementMode == Par.m_MeasurementMode &&
                m_dwVersion == Par.m_dwVersion;
        }

        // Setzt die Inhaltsdaten anhand eines Datenpuffers. Der Index wird dabei fortgeschrieben. Es wird die
        // konkrete Serialisierungsversion des abgeleiteten Typs in m_dwVersion aufgenommen.
        public abstract bool FromBuffer(byte[] byBuffer, ref int nIndex);

        // Schreibt die Inhaltsdaten in den Datenpuffer. Der Index wird dabei fortgeschrieben. Es wird die
        // konkrete Serialisierungsversion des abgeleiteten Typs verwendet.
        public abstract bool ToBuffer(byte[] byBuffer, ref int nIndex);

        // Serialisierungsgröße des konkreten Objektwerts
        public abstract uint dwBufferSize { get; }
    }
}
