/*
 * Raster capability bit flags. Each member is a distinct power of two from 1 to 32768, so several
 * can be ORed into one value and tested separately with bitwise AND.
 */
namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI raster capabilities.
    /// </summary>
    public enum GDIRasterCaps
    {
        None = 0,
        BitBlt = 1,
        Banding = 2,
        Scaling = 4,
        Bitmap64 = 8,
        GDI20Outputs = 16,
        GDI20State = 32,
        SaveBitmaps = 64,
        DIBitmaps = 128,
        Palette = 256,
        DIBToDev = 512,
        BigFont = 1024,
        StretchBlt = 2048,
        FloodFill = 4096,
        StretchDIB = 8192,
        OPDXOutput = 16384,
        DevBits = 32768
    }
}
