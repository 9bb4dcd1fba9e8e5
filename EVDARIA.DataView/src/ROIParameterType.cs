/*
 * Names the size and position parameters of a region of interest.
 */
using EVDARIA.GDI;


namespace EVDARIA.DataView
{
    // ROI parameter types
    public enum ROIParameterType
    {
        LengthX,
        LengthY,
        X0,
        Y0,
        Radius
    }


}
