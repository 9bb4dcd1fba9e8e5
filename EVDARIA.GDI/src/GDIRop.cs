/*
 * Raster-operation codes for the dwRop parameter of BitBlt, StretchBlt and StretchDIBits.
 * CGDIImport declares that parameter as uint, so a member must be cast before it is passed.
 */
namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI raster operations.
    /// </summary>
    public enum GDIRop
    {
        SrcCopy = 0x00CC0020,
        SrcPaint = 0x00EE0086,
        SrcAnd = 0x008800C6,
        SrcInvert = 0x00660046,
        SrcErase = 0x00440328,
        NotSrcCopy = 0x00330008,
        NotSrcErase = 0x001100A6,
        MergeCopy = 0x00C000CA,
        MergePaint = 0x00BB0226,
        PatCopy = 0x00F00021,
        PatPaint = 0x00FB0A09,
        PatInvert = 0x005A0049,
        DstInvert = 0x00550009,
        Blackness = 0x00000042,
        Whiteness = 0x00FF0062
    }
}
