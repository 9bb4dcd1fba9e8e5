/*
 * Lists the pixel data formats of height images and the two 256-entry bitmap palettes.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using EVDARIA.GDI;


namespace EVDARIA.DataView
{
    // Data formats
    public enum DataViewHeightImageDataFormat
    {
        Byte,
        Short,
        RGB
    }



    // Palette types
    public enum DataViewBitmapPaletteType
    {
        Rainbow256,
        Gray256
    }

}
