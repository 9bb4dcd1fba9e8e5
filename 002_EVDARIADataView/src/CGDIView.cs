using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using EVDARIA.DataView;
using EVDARIA.GDI;


namespace EVDARIA.DataView
{
    // Mouse actions
    public enum DataViewMouseAction
    {
        /// <summary>
        /// NoAction is -1 so the tool values start at 0; GetPositionValues follows as 4.
        /// </summary>
        NoAction = -1,
        Zoom = 0,
        RangeRectangle = 1,
        RangeEllipse = 2,
        RangePolygon = 3,
        GetPositionValues
    }


    // Axis types
    public enum DataViewAxis
    {
        /// <summary>
        /// Selects which axis a setting applies to.
        /// </summary>
        X,
        Y
    }


}
