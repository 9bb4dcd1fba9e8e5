/*
 * Names the two diagram axes, X and Y, for callers to choose between.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using EVDARIA.DataView;
using EVDARIA.GDI;


namespace EVDARIA.DataView
{
    // Axis types
    public enum DataViewAxis
    {
        X,
        Y
    }


}
