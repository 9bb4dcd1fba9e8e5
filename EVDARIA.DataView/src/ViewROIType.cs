/*
 * Lists the shapes a view region of interest can take, with None as zero.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using EVDARIA.GDI;


namespace EVDARIA.DataView
{
    // Enum for ViewROI types
    public enum ViewROIType
    {
        None = 0,
        Circle = 1,
        Ellipse = 2,
        Rectangle = 3
    }

}
