using System;
using System.Drawing;
using EVDARIA.GDI;


namespace EVDARIA.DataView
{
    // Enum with range item types
    public enum DataViewRangeType
    {
        /// <summary>
        /// None is -1 so that 0 is a real shape; Common sits well apart from the shape values.
        /// </summary>
        None = -1,
        Rectangle = 0,
        Ellipse = 1,
        Polygon = 2,
        Common = 1000
    }


}
