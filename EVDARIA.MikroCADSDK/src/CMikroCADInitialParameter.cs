/*
 * Holds one initial parameter as an ID, a type tag and a value object; a new instance has both
 * enums at None and no value.
 */
namespace EVDARIA.MikroCADSDK
{
    public class CMikroCADInitialParameter
    {
        public MikroCADInitialParameterID m_ID; // ID des Parameters
        public MikroCADInitialParameterType m_Type; // Typ des Parameters
        public CMikroCADInitialParameterValueType m_Value; // Wert des Parameters

        public CMikroCADInitialParameter()
        {
            m_ID = MikroCADInitialParameterID.None;
            m_Type = MikroCADInitialParameterType.None;
            m_Value = null;
        }
    }
}
