using System;

namespace EVDARIA.GDI
{
    /// <summary>
    /// Bitmap information header.
    /// </summary>
    public struct GDIBitmapInfoHeader
    {
        /// <summary>
        /// Controls size of this header.
        /// </summary>
        public uint m_dwSize;

        /// <summary>
        /// Width in pixles.
        /// </summary>
        public Int32 m_nWidth;

        /// <summary>
        /// Height in pixels or lines.
        /// </summary>
        public Int32 m_nHeight;

        /// <summary>
        /// Number of planes.
        /// </summary>
        public UInt16 m_wPlanes;

        /// <summary>
        /// Number of bits per pixel.
        /// </summary>
        public UInt16 m_wBitCount;

        /// <summary>
        /// Compression flag, 0 = RGB, 3 = bit fields.
        /// </summary>
        public UInt32 m_dwCompression;

        /// <summary>
        /// Size of the bitmap in bytes. May be zero for uncompressed images.
        /// </summary>
        public uint m_dwSizeImage;

        /// <summary>
        /// Pixels per meter for the horizontal resolution.
        /// </summary>
        public Int32 m_nXPelsPerMeter;

        /// <summary>
        /// Pixels per meter for the vertical resolution.
        /// </summary>
        public Int32 m_nYPelsPerMeter;

        /// <summary>
        /// Number of color indexes in the color table that are actually used by the bitmap.
        /// </summary>
        public uint m_dwClrUsed;

        /// <summary>
        /// Number of color indexes that are required for displaying the bitmap. If this value 
        /// is zero, all color indexes are required.
        /// </summary>
        public uint m_dwClrImportant;
    }
}
