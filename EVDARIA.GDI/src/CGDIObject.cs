/*
 * Wraps native GDI handles and the bitmap data built around them. CGDIObject owns one handle in
 * m_hObject and deletes it through DeleteGDIObject or the finalizer. CGDIBitmap builds on it: it
 * holds a System.Drawing.Bitmap whose pixels are copied in and out as packed byte rows through
 * LockBits, and it makes an HBITMAP and a memory DC on demand for native drawing. CGDIBitmapInfo
 * and its two subclasses assemble a BITMAPINFO-shaped byte array, a header followed by a colour
 * table, exposed through Info. Init produces that array, and it needs both the header and the
 * colour table to be set first.
 */
using System;

namespace EVDARIA.GDI
{
    //====================================================================
    /// <summary>
    /// CGDIObject is the base class for objects used in drawing.
    /// </summary>
    //--------------------------------------------------------------------
    public abstract class CGDIObject
    {
        //================================================================
        // Attributes
        //----------------------------------------------------------------
        protected IntPtr m_hObject = System.IntPtr.Zero;

        //================================================================
        // Constructors
        //----------------------------------------------------------------
        public CGDIObject()
        {
        }

        //================================================================
        // Destructor
        //----------------------------------------------------------------
        ~CGDIObject()
        {
            // Frees the handle even when the owner never releases it; the delete then runs on the
            // finalizer thread.
            DeleteGDIObject();
        }

        //================================================================
        // Operations
        //----------------------------------------------------------------
        #region Operations
        //--------------------------------------------------------
        public virtual IntPtr hObject
        {
            // Returns the stored handle unchanged, with zero meaning none is held; CGDIBitmap
            // overrides this to make a new handle on each read.
            get { return m_hObject; }
        }
        //--------------------------------------------------------
        protected void DeleteGDIObject()
        {
            // Zero marks "no handle", so repeated calls delete only once.
            if (m_hObject != System.IntPtr.Zero)
            {
                CGDIImport.DeleteObject(m_hObject);
            }
            // Reset even when nothing was deleted, so the finalizer never deletes the same handle
            // twice.
            m_hObject = System.IntPtr.Zero;
        }
        //--------------------------------------------------------
        #endregion //Operations

    } //CGDIObject

    //====================================================================
    public class CGDIBitmap : CGDIObject
    {
        //================================================================
        // Attributes
        //----------------------------------------------------------------
        private System.Drawing.Bitmap m_Bitmap;
        /// <summary>
        /// Memory device context, created lazily by BmpDC and freed only by ReleaseDC.
        /// </summary>
        private IntPtr m_BmpDC;

        /// <summary>
        /// Size and format are remembered from Create so that ReleaseDC can rebuild a blank bitmap
        /// of the same shape.
        /// </summary>
        private int m_nWidth;
        private int m_nHeight;
        private System.Drawing.Imaging.PixelFormat m_PixelFormat;

        /// <summary>
        /// Palette copy saved by the GDIPalette setter and reapplied when ReleaseDC rebuilds the
        /// bitmap.
        /// </summary>
        private CGDIPalette m_Palette;


        //================================================================
        // Constructors
        //----------------------------------------------------------------
        public CGDIBitmap()
        {
            m_Bitmap = null;
            m_BmpDC = System.IntPtr.Zero;
            m_Palette = null;
        }
        //--------------------------------------------------------
        public CGDIBitmap(int nWidth, int nHeight,
                          GDIPixelFormt GDIPixelFormat)
        {
            m_Bitmap = null;
            m_BmpDC = System.IntPtr.Zero;
            m_Palette = null;

            // Create builds the managed bitmap, so, unlike the default constructor, this one
            // leaves Bitmap non-null.
            Create(nWidth, nHeight, GDIPixelFormat);
        }

        #region API
        //================================================================
        public bool Create(int nWidth, int nHeight,
                           GDIPixelFormt GDIPixelFormat)
        {
            // Any GDIPixelFormt value other than RGB24 and RGB8 falls through the switch and keeps
            // 32 bits per pixel.
            m_PixelFormat =
                System.Drawing.Imaging.PixelFormat.Format32bppRgb;
            switch (GDIPixelFormat)
            {
                case GDIPixelFormt.RGB24:
                    {
                        m_PixelFormat =
                            System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                        break;
                    }
                case GDIPixelFormt.RGB8:
                    {
                        m_PixelFormat =
                            System.Drawing.Imaging.PixelFormat.Format8bppIndexed;
                        break;
                    }
            } //switch
            m_nWidth = nWidth;
            m_nHeight = nHeight;
            m_Bitmap = new System.Drawing.Bitmap(
                nWidth, nHeight, m_PixelFormat);

            // True whenever the Bitmap constructor returns; a size it rejects raises an exception
            // from that constructor.
            return m_Bitmap != null;
        }
        //================================================================
        public bool SetData(byte[] byData)
        {
            // Returns false with nothing written when either is null; a bitmap exists only after
            // Create.
            if (byData == null || m_Bitmap == null) return false;

            //================================
            // Check array size
            //................................
            int nSize = m_Bitmap.Width * m_Bitmap.Height;
            // An 8-bit bitmap takes one byte per pixel; every other format expects three packed
            // bytes, a 32-bit one included. For example, 10 by 4 at 24 bits needs 120 bytes.
            if (m_Bitmap.PixelFormat !=
                System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                nSize *= 3;
            }
            // Longer input is accepted, and bytes past nSize are ignored.
            if (byData.Length < nSize) return false;

            // Locks the whole image in its own format, so Scan0 addresses rows laid out Stride
            // bytes apart; UnlockBits below ends the lock.
            System.Drawing.Imaging.BitmapData bmpData =
                m_Bitmap.LockBits(
                new System.Drawing.Rectangle(
                0, 0, m_Bitmap.Width, m_Bitmap.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite,
                m_Bitmap.PixelFormat);

            unsafe
            {
                byte* pbyPixels = (byte*)bmpData.Scan0;
                int nPixels = m_Bitmap.Width * m_Bitmap.Height;
                int i, j;
                switch (m_Bitmap.PixelFormat)
                {
                    //............................
                    case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                    case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                        {
                            // The source rows are packed, while each locked row starts a stride
                            // apart, so the row padding (for example 24 bit rows rounded up to a
                            // multiple of four bytes) is skipped.
                            int nRowBytes = nSize / m_Bitmap.Height;
                            for (i = 0; i < nSize; i++)
                            {
                                // For 10 by 4 at 24 bits, nRowBytes is 30 and Stride is 32, so
                                // source byte 31 lands at row 1, column 1, which is offset 33. At
                                // 8 bits, the same size gives rows of 10 with a stride of 12.
                                pbyPixels[i / nRowBytes * bmpData.Stride + i % nRowBytes] = byData[i];
                            }
                            break;
                        }
                    //............................
                    case System.Drawing.Imaging.PixelFormat.Format32bppRgb:
                        {
                            // A 32-bit pixel is four bytes, so its rows carry no padding and the
                            // destination pointer can simply advance in a line.
                            j = 0;
                            // Each pixel consumes three source bytes in blue, green, red order and
                            // writes a zero fourth byte, so exactly nSize bytes are read.
                            for (i = 0; i < nPixels; i++)
                            {
                                *pbyPixels++ = byData[j++]; //Blue
                                *pbyPixels++ = byData[j++]; //Green
                                *pbyPixels++ = byData[j++]; //Red
                                *pbyPixels++ = 0; //Alpha
                            }
                            break;
                        }
                } //switch
            } //unsafe
            // Ends the lock taken above, so the written pixels belong to the bitmap again.
            m_Bitmap.UnlockBits(bmpData);

            return true;
        }
        //--------------------------------------------------------
        public unsafe bool SetData(byte* pbyData, int nRawDataLength)
        {
            // Only the stated length is checked; the caller must make sure pbyData really points
            // to at least nRawDataLength readable bytes.
            if (pbyData == null ||
                nRawDataLength <= 0 ||
                m_Bitmap == null) 
                return false;

            //================================
            // Check array size
            //................................
            int nSize = m_Bitmap.Width * m_Bitmap.Height;
            if (m_Bitmap.PixelFormat !=
                System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                nSize *= 3;
            }
            // Same size rule as the array overload: width times height, times 3 unless the bitmap
            // is 8 bit.
            if (nRawDataLength < nSize) return false;

            System.Drawing.Imaging.BitmapData bmpData =
                m_Bitmap.LockBits(
                new System.Drawing.Rectangle(
                0, 0, m_Bitmap.Width, m_Bitmap.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite,
                m_Bitmap.PixelFormat);

            unsafe
            {
                byte* pbyPixels = (byte*)bmpData.Scan0;
                int nPixels = m_Bitmap.Width * m_Bitmap.Height;
                int i;
                switch (m_Bitmap.PixelFormat)
                {
                    //............................
                    case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                    case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                        {
                            // Packed source rows go to the start of each stride, exactly as in the
                            // array overload.
                            int nRowBytes = nSize / m_Bitmap.Height;
                            for (i = 0; i < nSize; i++)
                            {
                                // The source pointer advances one byte per step, so nSize bytes
                                // are consumed in order.
                                pbyPixels[i / nRowBytes * bmpData.Stride + i % nRowBytes] = *pbyData++;
                            }
                            break;
                        }
                    //............................
                    case System.Drawing.Imaging.PixelFormat.Format32bppRgb:
                        {
                            // Reads three bytes per pixel from pbyData, which matches the nSize
                            // count the length check required.
                            for (i = 0; i < nPixels; i++)
                            {
                                *pbyPixels++ = *pbyData++; //Blue
                                *pbyPixels++ = *pbyData++; //Green
                                *pbyPixels++ = *pbyData++; //Red
                                *pbyPixels++ = 0; //Alpha
                            }
                            break;
                        }
                } //switch
            } //unsafe
            m_Bitmap.UnlockBits(bmpData);

            return true;
        }
        //================================================================
        public bool GetData(byte[] byData)
        {
            // Returns false with nothing read when either is null.
            if (byData == null || m_Bitmap == null) return false;

            //================================
            // Check array size
            //................................
            int nSize = m_Bitmap.Width * m_Bitmap.Height;
            if (m_Bitmap.PixelFormat !=
                System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                nSize *= 3;
            }
            // The output must hold at least nSize bytes, and only the first nSize are written.
            if (byData.Length < nSize) return false;

            System.Drawing.Imaging.BitmapData bmpData =
                m_Bitmap.LockBits(
                new System.Drawing.Rectangle(
                0, 0, m_Bitmap.Width, m_Bitmap.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite,
                m_Bitmap.PixelFormat);

            unsafe
            {
                byte* pbyPixels = (byte*)bmpData.Scan0;
                int nPixels = m_Bitmap.Width * m_Bitmap.Height;
                int i, j;
                switch (m_Bitmap.PixelFormat)
                {
                    //............................
                    case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                    case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                        {
                            // The output rows are packed, the row padding of the stride left out,
                            // so it can be fed straight back into SetData.
                            int nRowBytes = nSize / m_Bitmap.Height;
                            for (i = 0; i < nSize; i++)
                            {
                                // The reverse of the SetData mapping: for 10 by 4 at 24 bits,
                                // output byte 31 is read from locked offset 33.
                                byData[i] = pbyPixels[i / nRowBytes * bmpData.Stride + i % nRowBytes];
                            }
                            break;
                        }
                    //............................
                    case System.Drawing.Imaging.PixelFormat.Format32bppRgb:
                        {
                            j = 0;
                            // Output is three bytes per pixel in blue, green, red order; the
                            // fourth byte of each stored pixel is skipped, so its value is not
                            // returned.
                            for (i = 0; i < nPixels; i++)
                            {
                                byData[j++] = *pbyPixels++; //Blue
                                byData[j++] = *pbyPixels++; //Green
                                byData[j++] = *pbyPixels++; //Red
                                pbyPixels++; //Alpha
                            } //for
                            break;
                        }
                } //switch
            } //unsafe
            m_Bitmap.UnlockBits(bmpData);

            return true;
        }
        //--------------------------------------------------------
        public unsafe bool GetData(byte* pbyData, int nRawDataLength)
        {
            // As with the array overload, the pointer must address at least nRawDataLength
            // writable bytes; only the number is checked.
            if (pbyData == null ||
                nRawDataLength <= 0 ||
                m_Bitmap == null)
                return false;

            //================================
            // Check array size
            //................................
            int nSize = m_Bitmap.Width * m_Bitmap.Height;
            if (m_Bitmap.PixelFormat !=
                System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                nSize *= 3;
            }
            if (nRawDataLength < nSize) return false;

            System.Drawing.Imaging.BitmapData bmpData =
                m_Bitmap.LockBits(
                new System.Drawing.Rectangle(
                0, 0, m_Bitmap.Width, m_Bitmap.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite,
                m_Bitmap.PixelFormat);

            unsafe
            {
                byte* pbyPixels = (byte*)bmpData.Scan0;
                int nPixels = m_Bitmap.Width * m_Bitmap.Height;
                int i;
                switch (m_Bitmap.PixelFormat)
                {
                    //............................
                    case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                    case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                        {
                            int nRowBytes = nSize / m_Bitmap.Height;
                            for (i = 0; i < nSize; i++)
                            {
                                *pbyData++ = pbyPixels[i / nRowBytes * bmpData.Stride + i % nRowBytes];
                            }
                            break;
                        }
                    //............................
                    case System.Drawing.Imaging.PixelFormat.Format32bppRgb:
                        {
                            // Writes three bytes per pixel through pbyData, nSize bytes in total,
                            // and steps over each stored pixel's fourth byte.
                            for (i = 0; i < nPixels; i++)
                            {
                                *pbyData++ = *pbyPixels++; //Blue
                                *pbyData++ = *pbyPixels++; //Green
                                *pbyData++ = *pbyPixels++; //Red
                                pbyPixels++; //Alpha
                            } //for
                            break;
                        }
                } //switch
            } //unsafe
            m_Bitmap.UnlockBits(bmpData);

            return true;
        }
        //================================================================
        public void ReleaseDC()
        {
            // Deletes the memory DC. The bitmap is then replaced by a fresh one with the size and
            // format from Create, so pixels written earlier are not carried into the new bitmap.
            if (m_BmpDC != System.IntPtr.Zero)
            {
                CGDIImport.DeleteDC(m_BmpDC);
            }
            m_BmpDC = System.IntPtr.Zero;
            m_Bitmap = new System.Drawing.Bitmap(
                m_nWidth, m_nHeight, m_PixelFormat);

            // The cached palette is restored only when its entry count matches the new bitmap's;
            // non-indexed formats report zero entries, so nothing is copied for them.
            if (m_Bitmap != null && m_Palette != null &&
                m_Bitmap.Palette.Entries.Length == m_Palette.nNumItems)
            {
                // Bitmap.Palette hands back a copy, so the entries are edited on that copy and
                // assigned back below; editing m_Bitmap.Palette.Entries in place would not reach
                // the bitmap.
                System.Drawing.Imaging.ColorPalette cp = m_Bitmap.Palette;
                for (int i = 0; i < m_Bitmap.Palette.Entries.Length; i++)
                {
                    cp.Entries[i] = m_Palette[i];
                }
                m_Bitmap.Palette = cp;
            }
        }
        //================================================================
        /// <summary>
        /// This method allews to select the bitmap object (mostly for destination)
        /// 
        /// Hint: deselect afterwards by SelectObject(BmpDC, null)
        /// </summary>
        public IntPtr SelectBitmap()
        {
            // The previously cached handle is freed first, and the new HBITMAP is kept in
            // m_hObject, so that the next selection or the finalizer frees it.
            DeleteGDIObject();
            // GetHbitmap makes a new handle from the current pixels; the one held before was
            // deleted just above.
            IntPtr hBmp = m_Bitmap == null ? IntPtr.Zero : m_Bitmap.GetHbitmap();
            m_hObject = hBmp;
            // Selection happens only after BmpDC has created the DC. Without a DC, the new handle
            // is still kept but zero is returned.
            if (m_BmpDC != System.IntPtr.Zero && hBmp != IntPtr.Zero)
            {
                // Returns the object previously selected in the DC, which the caller can hand back
                // to SelectObject to deselect this bitmap.
                return CGDIImport.SelectObject(m_BmpDC, hBmp);
            }
            else
            {
                return System.IntPtr.Zero;
            }
        }

        #endregion //API

        //================================================================
        // Operations
        //----------------------------------------------------------------
        #region Operations
        //================================================================
        public System.Drawing.Bitmap Bitmap
        {
            get { return m_Bitmap; }
        }
        //--------------------------------------------------------
        public IntPtr BmpDC
        {
            get
            {
                // Created once with a null reference device, which Win32 takes as the screen, and
                // reused until ReleaseDC deletes it.
                if (m_BmpDC != System.IntPtr.Zero) return m_BmpDC;
                else m_BmpDC = CGDIImport.CreateCompatibleDC(System.IntPtr.Zero);
                return m_BmpDC;
            }
        }
        //--------------------------------------------------------
        public override IntPtr hObject
        {
            get
            {
                // Every read returns a new HBITMAP from GetHbitmap, which is kept in m_hObject and
                // freed by the next read, the next selection or the finalizer.
                DeleteGDIObject();

                // The same m_hObject holds the handle from SelectBitmap, so any handle obtained
                // earlier from this property or from SelectBitmap must not be used after the next
                // read.
                m_hObject = m_Bitmap == null ? System.IntPtr.Zero : m_Bitmap.GetHbitmap();
                return m_hObject;
            }
        }
        //--------------------------------------------------------
        public int nWidth
        {
            // Reads the live bitmap rather than the size stored by Create, and gives 0 when no
            // bitmap exists.
            get { return m_Bitmap == null ? 0 : m_Bitmap.Width; }
        }
        //--------------------------------------------------------
        public int nHeight
        {
            get { return m_Bitmap == null ? 0 : m_Bitmap.Height; }
        }
        //--------------------------------------------------------
        public CGDIPalette GDIPalette
        {
            get
            {
                // Non-indexed formats report an empty palette, so among the formats Create makes
                // only the 8-bit one yields a CGDIPalette here.
                if (m_Bitmap == null ||
                    m_Bitmap.Palette.Entries.Length <= 0) return null;
                // The result is a separate copy; changing it does not alter the bitmap until it is
                // assigned back through the setter.
                CGDIPalette Palette =
                    new CGDIPalette(m_Bitmap.Palette.Entries.Length);
                if (Palette != null)
                {
                    for (int i = 0;
                         i < m_Bitmap.Palette.Entries.Length; i++)
                    {
                        Palette[i] = m_Bitmap.Palette.Entries[i];
                    }
                }
                return Palette;
            }
            set
            {
                // The assignment is silently ignored unless the bitmap has a palette whose entry
                // count equals value.nNumItems, for example a 256-entry palette on an 8-bit
                // bitmap.
                if (m_Bitmap != null &&
                    m_Bitmap.Palette.Entries.Length > 0 &&
                    m_Bitmap.Palette.Entries.Length == value.nNumItems)
                {
                    // The stored copy lets ReleaseDC reapply these colours after it rebuilds the
                    // bitmap.
                    m_Palette =
                        new CGDIPalette(m_Bitmap.Palette.Entries.Length);
                    if (m_Palette != null)
                    {
                        for (int i = 0;
                             i < m_Bitmap.Palette.Entries.Length; i++)
                        {
                            m_Palette[i] = value[i];
                        }
                    }
                    // Same copy-and-reassign step as in ReleaseDC, because Bitmap.Palette returns
                    // a copy.
                    System.Drawing.Imaging.ColorPalette cp = m_Bitmap.Palette;
                    for (int i = 0; i < m_Bitmap.Palette.Entries.Length; i++)
                    {
                        cp.Entries[i] = value[i];
                    }
                    m_Bitmap.Palette = cp;
                }
            }
        }
        //--------------------------------------------------------
        #endregion //Operations

    }//CGDIBitmap

    //====================================================================
    public class CGDIBitmapInfo
    {
        //================================================================
        // Attributes
        //----------------------------------------------------------------
        protected GDIBitmapInfoHeader m_Header;
        /// <summary>
        /// Colour table. While it is null, Init writes nothing and Info stays null.
        /// </summary>
        protected GDIRGBQuad[] m_Colors = null;
        /// <summary>
        /// Packed bytes of the header followed by the colour table, rebuilt as a new array by each
        /// Init.
        /// </summary>
        protected byte[] m_byInfo = null;

        //================================================================
        // Constructors
        //----------------------------------------------------------------
        public CGDIBitmapInfo()
        {
            m_Colors = null;
            m_byInfo = null;
        }
        //--------------------------------------------------------
        public CGDIBitmapInfo(CGDIPalette Palette)
        {
            m_byInfo = null;
            // A null or empty palette leaves m_Colors null. Init is not called here, because
            // subclass constructors fill m_Header only after this constructor has run.
            if (Palette != null && Palette.nNumItems > 0)
            {
                m_Colors = new GDIRGBQuad[Palette.nNumItems];
                if (m_Colors != null)
                {
                    for (int i = 0; i < Palette.nNumItems; i++)
                    {
                        // The struct fields are set red first, but Init emits them in blue, green,
                        // red, reserved order.
                        m_Colors[i].m_byRed = Palette[i].R;
                        m_Colors[i].m_byGreen = Palette[i].G;
                        m_Colors[i].m_byBlue = Palette[i].B;
                        m_Colors[i].m_byReserved = 0x00;
                    } //for
                } //if
            } //if
        }

        #region Operations
        //================================================================
        public byte[] Info 
        {
            // Null until Init has run with a colour table present.
            get { return m_byInfo; } 
        }
        //--------------------------------------------------------
        public GDIBitmapInfoHeader Header 
        {
            get { return m_Header; }
            // Setting the header rebuilds Info, so the header and the colours may be set in either
            // order; Info is complete once both are in place.
            set
            {
                m_Header = value;
                Init();
            }
        }
        //--------------------------------------------------------
        public CGDIPalette Palette
        {
            set
            {
                // A null or empty palette is ignored, keeping the previous colour table and Info.
                if (value != null && value.nNumItems > 0)
                {
                    m_Colors = new GDIRGBQuad[value.nNumItems];
                    if (m_Colors != null)
                    {
                        for (int i = 0; i < value.nNumItems; i++)
                        {
                            m_Colors[i].m_byRed = value[i].R;
                            m_Colors[i].m_byGreen = value[i].G;
                            m_Colors[i].m_byBlue = value[i].B;
                            m_Colors[i].m_byReserved = 0x00;
                        } //for
                        Init();
                    } //if
                } //if
            }
        }
        //--------------------------------------------------------

        #endregion //Operations

        //================================================================
        // Internal operations
        //----------------------------------------------------------------
        #region Internal operations
        //--------------------------------------------------------
        protected virtual unsafe void Init()
        {
            if (m_Colors != null)
            {
                // For example, 256 colours give the header size plus 1024 bytes.
                int nBmpInfoSize =
                    sizeof(GDIBitmapInfoHeader) + 4 * m_Colors.Length;
                m_byInfo = new byte[nBmpInfoSize];

                if (m_byInfo != null)
                {
                    fixed (byte* p = &m_byInfo[0])
                    {
                        byte* pbyInfo = p;
                        *(GDIBitmapInfoHeader*)pbyInfo = m_Header;
                        pbyInfo += sizeof(GDIBitmapInfoHeader);
                        // Each entry becomes four bytes in blue, green, red, reserved order, the
                        // RGBQUAD layout.
                        for (int i = 0; i < m_Colors.Length; i++)
                        {
                            *pbyInfo++ = m_Colors[i].m_byBlue;
                            *pbyInfo++ = m_Colors[i].m_byGreen;
                            *pbyInfo++ = m_Colors[i].m_byRed;
                            
                            *pbyInfo++ = m_Colors[i].m_byReserved;
                        } //for
                    } //p
                } //if
            } //if
        }
        //--------------------------------------------------------
        #endregion //Internal operations

    }//CGDIBitmapInfo

    //====================================================================
    public class CGDIBitmapInfo256 : CGDIBitmapInfo
    {
        //================================================================
        // Constructors
        //----------------------------------------------------------------
        public unsafe CGDIBitmapInfo256(int nWidth, int nHeight)
        {
            // Fills the header for an uncompressed 8-bit image. This constructor builds no colour
            // table and does not call Init, so Info stays null until Palette is set.
            m_Header.m_dwSize = (uint)sizeof(GDIBitmapInfoHeader);
            m_Header.m_nWidth = nWidth;
            // Stored as given; under the BITMAPINFOHEADER rules a positive height describes a
            // bottom-up image and a negative one a top-down image.
            m_Header.m_nHeight = nHeight;
            // One byte per pixel, width times height, so 640 by 480 gives 307200.
            m_Header.m_dwSizeImage = (uint)(nWidth * nHeight);
            m_Header.m_wPlanes = 1;
            m_Header.m_wBitCount = 8;
            m_Header.m_dwCompression = (uint)GDICompression.RGB;
            // Under BITMAPINFOHEADER, a zero colour count means the table size follows from the
            // bit count, which is 256 entries at 8 bits.
            m_Header.m_dwClrUsed = 0;
            m_Header.m_dwClrImportant = 256;
        }
        //--------------------------------------------------------
        public unsafe CGDIBitmapInfo256(int nWidth, int nHeight,
                                 CGDIPalette Palette)
            :
            base(Palette)
        {
            m_Header.m_dwSize = (uint)sizeof(GDIBitmapInfoHeader);
            m_Header.m_nWidth = nWidth;
            m_Header.m_nHeight = nHeight;
            m_Header.m_dwSizeImage = (uint)(nWidth * nHeight);
            m_Header.m_wPlanes = 1;
            m_Header.m_wBitCount = 8;
            m_Header.m_dwCompression = (uint)GDICompression.RGB;
            m_Header.m_dwClrUsed = 0;
            m_Header.m_dwClrImportant = 256;
            // Called here, not in the base constructor, because the header fields above are filled
            // only after base(Palette) has run.
            Init();
        }

    }//CGDIBitmapInfo256

    //====================================================================
    public class CGDIBitmapInfo24Bit : CGDIBitmapInfo
    {
        //================================================================
        // Constructors
        //----------------------------------------------------------------
        public unsafe CGDIBitmapInfo24Bit(int nWidth, int nHeight)
        {
            m_Header.m_dwSize = (uint)sizeof(GDIBitmapInfoHeader);
            m_Header.m_nWidth = nWidth;
            m_Header.m_nHeight = nHeight;
            m_Header.m_dwSizeImage = (uint)(nWidth * nHeight);
            m_Header.m_wPlanes = 1;
            // At 24 bits each pixel carries its colour directly, which is why the important-colour
            // count below is 0.
            m_Header.m_wBitCount = 24;
            m_Header.m_dwCompression = (uint)GDICompression.RGB;
            m_Header.m_dwClrUsed = 0;
            m_Header.m_dwClrImportant = 0;
            // A single zero entry gives Init a non-null table, so Info is built as the header plus
            // four zero bytes.
            m_Colors = new GDIRGBQuad[1];
            if (m_Colors != null)
            {
                m_Colors[0].m_byRed = 0;
                m_Colors[0].m_byGreen = 0;
                m_Colors[0].m_byBlue = 0;
                m_Colors[0].m_byReserved = 0;
            }
            Init();
        }

    }//CGDIBitmapInfo24Bit

}
