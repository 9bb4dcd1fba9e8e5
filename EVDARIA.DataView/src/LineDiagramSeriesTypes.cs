/*
 * Lists the marker shapes for line diagram series and defines one data point as an X and Y double
 * pair.
 */
using System.Windows.Forms;
using EVDARIA.GDI;


namespace EVDARIA.DataView
{
    // Line diagram series marker types
    public enum LineDiagramSeriesMarkerType
    {
        None = 0,
        Cross = 1,
        Square = 2,
        Circle = 3,
        Diamond = 4
    }

    public struct TLineDiagramSeriesDataItem
    {
       public double m_dXValue;
       public double m_dYValue;
    }

}
