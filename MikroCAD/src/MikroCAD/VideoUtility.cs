/*
 * Turns camera sample data into bitmaps and draws measurement graphics on them. Helpers copy or
 * rebuild bitmaps from raw bytes and map 16-bit sample arrays onto a 256-entry false-colour
 * palette, across the full range or with about half a percent clipped at each end. Others blend an
 * overlay into a 32-bit image, paint over- and under-exposed pixels, and score an 8-bit image's
 * sharpness. The scale bar and axes share unitstring, which picks a unit, and scale with newvalue,
 * which round the range to tick steps; both read the screen pixel under each label to pick a
 * contrasting colour.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Common;

namespace MikroCAD
{
    public static class VideoUtility
    {
        /// <summary>
        /// Pixel length of each axis tick in DrawAxes, and the gap between a tick and its label.
        /// </summary>
        static int Axislinelength = 5;

        #region external functions

        [DllImport("Kernel32.dll")]
        public static extern void CopyMemory(IntPtr dest, IntPtr src, int size);

        [DllImport("gdi32.dll")]
        public static extern int GetPixel(IntPtr hdc, int nXPos, int nYPos);

        #endregion

        #region public methods

        /// <summary>
        /// Copies an image by using the CopyMemory function. This is typically
        /// much faster than simple setting pixel values (note: you MUST use
        /// the same pixel formats!)
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        public static void CopyBitmap(Bitmap source, Bitmap dest)
        {
            // Get access to the source
            BitmapData sourceData = source.LockBits(new Rectangle(0, 0, source.Width, source.Height), ImageLockMode.ReadOnly, source.PixelFormat);

            // Get access to the destination
            BitmapData destData = dest.LockBits(new Rectangle(0, 0, dest.Width, dest.Height), ImageLockMode.ReadWrite, dest.PixelFormat);

            // Copy the memory
            int size = sourceData.Stride * sourceData.Height;
            // Copies stride times height bytes of the source straight into the destination, so
            // both need the same pixel format and the destination at least the source's size. An
            // exception from the copy is discarded, and both bitmaps are still unlocked.
            try
            {
                CopyMemory(destData.Scan0, sourceData.Scan0, size);
            }
            catch
            {
            }
            finally
            {
                // Unlock the destination and the source
                dest.UnlockBits(destData);
                // The palette is copied only after both bitmaps are unlocked. For indexed formats
                // the raw copy moved only the indices, so without it the destination would show
                // them against its own colour table.
                source.UnlockBits(sourceData);
            }
            // Finally set the palette
            // this is not covered by the method
            if (dest.PixelFormat == PixelFormat.Format8bppIndexed ||
                dest.PixelFormat == PixelFormat.Format4bppIndexed ||
                dest.PixelFormat == PixelFormat.Format1bppIndexed ||
                dest.PixelFormat == PixelFormat.Indexed
            )
                dest.Palette = source.Palette;
        }

        /// <summary>
        /// Creates a new bitmap holding a copy of the pixel bytes (rows without padding, top row
        /// first). An indexed bitmap gets a grey palette.
        /// </summary>
        public static Bitmap CloneBitmap(byte[] data, int width, int height, PixelFormat format)
        {
            Bitmap bmp = new Bitmap(width, height, format);
            // Source rows are packed with no padding, whereas locked bitmap rows are Stride bytes
            // apart, padded to a multiple of four bytes. A 3-pixel-wide 8-bit image has rowBytes 3
            // but Stride 4, hence the row-by-row copy.
            int rowBytes = width * Image.GetPixelFormatSize(format) / 8;
            BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, format);
            try
            {
                for (int y = 0; y < height; ++y)
                {
                    // data must hold height times rowBytes bytes. Row y starts at y * rowBytes in
                    // the array and at Scan0 + y * Stride in the bitmap.
                    Marshal.Copy(data, y * rowBytes, bmpData.Scan0 + y * bmpData.Stride, rowBytes);
                }
            }
            finally
            {
                bmp.UnlockBits(bmpData);
            }
            if ((format & PixelFormat.Indexed) != 0)
            {
                ColorPalette palette = bmp.Palette;
                for (int i = 0; i < palette.Entries.Length; ++i)
                {
                    // Spreads the entries evenly from black to white. With 256 entries, entry i
                    // gets grey level i; with 16 entries, entry 1 gets 1 * 255 / 15 = 17.
                    int grey = i * 255 / (palette.Entries.Length - 1);
                    palette.Entries[i] = Color.FromArgb(grey, grey, grey);
                }
                // Palette returns a copy, so the edited entries take effect only when assigned
                // back.
                bmp.Palette = palette;
            }
            return bmp;
        }


        /// <summary>
        /// Maps each sample linearly between the buffer's smallest and largest value onto
        /// StandardPalette entries 0 to 255, giving a 24-bit colour bitmap. A buffer whose length
        /// is not width times height yields a blank 10 by 10 bitmap.
        /// </summary>
        public static Bitmap Scale(short[] buffer, int width, int height)
        {
            if (buffer.Length != width * height)
            {
                return new Bitmap(10, 10, PixelFormat.Format24bppRgb);
            }
            BitmapData bmp_data = null;
            Bitmap bmp = null;
            try
            {
                float minValue = 32767;
                float maxValue = -32768;
                for (int w = 0; w < buffer.Length; ++w)
                {
                    if (maxValue < buffer[w])
                    {
                        maxValue = buffer[w];
                    }
                    if (minValue > buffer[w])
                    {
                        minValue = buffer[w];
                    }
                }

                bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                bmp_data = bmp.LockBits(new Rectangle(new Point(), bmp.Size), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                IntPtr ptr = bmp_data.Scan0;
                unsafe
                {
                    byte* data = (byte*)ptr.ToPointer();
                    int pixel = 0;
                    for (int y = 0; y < bmp_data.Height; ++y)
                    {
                        // Each row starts Stride bytes after the previous one. In Format24bppRgb
                        // memory a pixel is three bytes in blue, green, red order, so the first
                        // byte of each palette entry lands in blue.
                        byte* d = data + y * bmp_data.Stride;

                        for (int x = 0; x < bmp_data.Width; ++x)
                        {
                            short val = buffer[pixel++];
                            // With minimum 100 and maximum 1100, a sample of 600 gives 255 / 1000
                            // * 500 = 127.5, truncated to entry 127; the minimum maps to 0 and the
                            // maximum to 255.
                            int index = (int)((255f / (maxValue - minValue)) * (val - minValue));
                            // Clamping keeps the palette index valid whatever the cast produced.
                            // This matters when every sample is equal, which makes max minus min
                            // zero.
                            index = CommonTools.Clamp(index, 0, 255);

                            // The palette holds 3 bytes per entry, so entry index starts at 3 *
                            // index.
                            d[3 * x] = EVDARIAColorPalette.StandardPalette[3 * index];
                            d[3 * x + 1] = EVDARIAColorPalette.StandardPalette[3 * index + 1];
                            d[3 * x + 2] = EVDARIAColorPalette.StandardPalette[3 * index + 2];
                        }
                    }

                }
            }
            finally
            {
                if (bmp_data != null)
                    bmp.UnlockBits(bmp_data);
            }
            return bmp;
        }

        /// <summary>
        /// Same colour mapping as Scale, but the range ends come from a histogram. About the lowest
        /// and highest half percent of samples saturate at the end entries instead of stretching
        /// the range, so a single outlier no longer squeezes the rest of the image into a few
        /// colours.
        /// </summary>
        public static Bitmap ScaleOn95(short[] buffer, int width, int height)
        {
            if (buffer.Length != width * height)
            {
                return new Bitmap(10, 10, PixelFormat.Format24bppRgb);
            }
            BitmapData bmp_data = null;
            Bitmap bmp = null;
            try
            {
                float minValue = 32767;
                float maxValue = -32768;
                int bufferSize = buffer.Length;
                // One bin per possible short value. Subtracting short.MinValue shifts -32768 to
                // bin 0 and 32767 to bin 65535.
                int[] histogram = new int[65536];
                for (int w = 0; w < bufferSize; ++w)
                {
                    histogram[buffer[w] - short.MinValue] += 1;
                }
                int tailCount = 0;
                // The limit is 0.5% of the samples. For 640 by 480 = 307200 samples it is 1536, so
                // the minimum is the first value with more than 1536 samples at or below it. Under
                // 200 samples the limit is 0 and the first occupied bin is taken.
                int tailLimit = bufferSize / 200;
                for (int w = 0; w < 65535; ++w)
                {
                    tailCount += histogram[w];
                    if (tailCount > tailLimit)
                    {
                        minValue = w + short.MinValue;
                        break;
                    }
                }
                tailCount = 0;
                for (int w = 65534; w > 0; --w)
                {
                    tailCount += histogram[w];
                    if (tailCount > tailLimit)
                    {
                        maxValue = w + short.MinValue;
                        break;
                    }
                }
                bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                bmp_data = bmp.LockBits(new Rectangle(new Point(), bmp.Size), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                IntPtr ptr = bmp_data.Scan0;
                unsafe
                {
                    byte* data = (byte*)ptr.ToPointer();
                    int pixel = 0;
                    for (int y = 0; y < bmp_data.Height; ++y)
                    {
                        byte* d = data + y * bmp_data.Stride;

                        for (int x = 0; x < bmp_data.Width; ++x)
                        {
                            short val = buffer[pixel++];
                            int index = (int)((255f / (maxValue - minValue)) * (val - minValue));
                            index = CommonTools.Clamp(index, 0, 255);

                            d[3 * x] = EVDARIAColorPalette.StandardPalette[3 * index];
                            d[3 * x + 1] = EVDARIAColorPalette.StandardPalette[3 * index + 1];
                            d[3 * x + 2] = EVDARIAColorPalette.StandardPalette[3 * index + 2];
                        }
                    }

                }
            }
            finally
            {
                if (bmp_data != null)
                    bmp.UnlockBits(bmp_data);
            }
            return bmp;
        }

        /// <summary>
        /// Copies srcBmp into a 32-bit ARGB bitmap held by the caller, then blends overlay into it.
        /// With no overlay and renderHighlights set, it marks highlights instead. dstBmp is reused
        /// while its size and format match; otherwise it is disposed and replaced, hence ref. A
        /// null srcBmp leaves dstBmp untouched.
        /// </summary>
        public static void DrawImageOverlay(Bitmap srcBmp, ref Bitmap dstBmp, bool renderHighlights = true, Bitmap overlay = null, float factor = 0)
        {
            if (srcBmp == null) return;
            int w = srcBmp.Width;
            int h = srcBmp.Height;

            if (dstBmp != null)
            {
                if (dstBmp.Width != w || dstBmp.Height != h || dstBmp.PixelFormat != PixelFormat.Format32bppArgb)
                {
                    dstBmp.Dispose(); dstBmp = null;
                }
            }

            if (dstBmp == null)
            {
                dstBmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
                // Keep the source DPI so DrawImage copies at one-to-one pixel size instead of
                // rescaling. A new bitmap under Mono has no DPI (0), which SetResolution refuses;
                // such a bitmap is drawn one to one anyway.
                if (srcBmp.HorizontalResolution > 0)
                    dstBmp.SetResolution(srcBmp.HorizontalResolution, srcBmp.VerticalResolution);
            }

            using (Graphics g = Graphics.FromImage(dstBmp))
            {
                // DrawImage converts any source pixel format into the ARGB destination, the only
                // format RenderOverlay and RenderBlownHighlights accept.
                g.DrawImage(srcBmp, 0, 0);
            }
            if (overlay != null)
            {
                RenderOverlay(dstBmp, overlay, factor);
            }
            else if (renderHighlights)
            {
                RenderBlownHighlights(dstBmp);
            }
        }

        /// <summary>
        /// Blends overlay into bmp per colour channel as factor times bmp plus (1 - factor) times
        /// overlay. Both must be 32-bit ARGB, and only the area both cover is touched. Factor 0
        /// takes the overlay's colour and factor 1 keeps bmp; with factor 0.25, bmp 200 and overlay
        /// 40, the result is 50 + 30 = 80.
        /// </summary>
        public static void RenderOverlay(Bitmap bmp, Bitmap overlay, float factor)
        {
            if (bmp == null) return;
            if (bmp.PixelFormat != PixelFormat.Format32bppArgb) return;
            if (overlay == null) return;
            if (overlay.PixelFormat != PixelFormat.Format32bppArgb) return;

            unsafe
            {
                BitmapData ol_data = overlay.LockBits(new Rectangle(new Point(), overlay.Size), ImageLockMode.ReadOnly, overlay.PixelFormat);
                BitmapData d = bmp.LockBits(new Rectangle(new Point(), bmp.Size), ImageLockMode.ReadWrite, bmp.PixelFormat);
                try
                {
                    IntPtr ptr = d.Scan0;
                    byte* pd = (byte*)ptr.ToPointer();

                    IntPtr lptr = ol_data.Scan0;
                    byte* ol = (byte*)lptr.ToPointer();


                    for (int y = 0; y < d.Height && y < ol_data.Height; ++y)
                    {
                        byte* pl = pd + y * d.Stride;
                        byte* ol2 = ol + y * ol_data.Stride;

                        for (int x = 0; x < d.Width && x < ol_data.Width; ++x)
                        {
                            // Bytes 0 to 2 of each 32-bit ARGB pixel hold blue, green and red.
                            // Byte 3, alpha, is not written.
                            double val = factor * pl[4 * x] + (1d - factor) * ol2[4 * x];
                            if (val > 255) pl[4 * x] = 255;
                            else pl[4 * x] = (byte)val;

                            val = factor * pl[4 * x + 1] + (1d - factor) * ol2[4 * x + 1];
                            if (val > 255) pl[4 * x + 1] = 255;
                            else pl[4 * x + 1] = (byte)val;
                            
                            val = factor * pl[4 * x + 2] + (1d - factor) * ol2[4 * x + 2];
                            if (val > 255) pl[4 * x + 2] = 255;
                            else pl[4 * x + 2] = (byte)val;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported through Report.Error under Report.Quiet and not
                    // rethrown. The finally block unlocks both bitmaps either way.
                    using (new Report.Quiet())
                    {
                        Report.Error("Exception in VideoUtility.RenderOverlay: " + ex.Message);
                    }
                }
                finally
                {
                    bmp.UnlockBits(d);
                    overlay.UnlockBits(ol_data);
                }
            }
        }

        /// <summary>
        /// Measures sharpness as the mean absolute difference between each pixel and its right and
        /// lower neighbours, using raw 8-bit index values without the palette. Returns -1 for null
        /// or non-8bppIndexed input. For the 2 by 2 image 10, 20 over 30, 40, only the top-left
        /// pixel has both neighbours, giving (10 + 20) / 2 = 15.
        /// </summary>
        public static float Contrast(Bitmap bmp)
        {
            if (bmp == null) return -1;
            if (bmp.PixelFormat != PixelFormat.Format8bppIndexed) return -1;

            float contrast = 0;
            int count = 0;
            unsafe
            {
                BitmapData data = bmp.LockBits(new Rectangle(new Point(), bmp.Size), ImageLockMode.ReadOnly, bmp.PixelFormat);
                try
                {
                    IntPtr ptr = data.Scan0;
                    byte* d = (byte*)ptr.ToPointer();

                    for (int y = 0; y < data.Height - 1; ++y)
                    {
                        byte* pl = d + y * data.Stride;
                        byte* pl2 = d + (y + 1) * data.Stride;

                        for (int x = 0; x < data.Width - 1; ++x)
                        {
                            contrast += Math.Abs(pl[x] - pl[x + 1]);
                            count += 1;
                            contrast += Math.Abs(pl[x] - pl2[x]);
                            count += 1;
                        }
                    }
                }
                finally
                {
                    bmp.UnlockBits(data);
                }
            }
            // For an image one pixel wide or high, count stays 0 and the result is 0 / 0, which is
            // NaN.
            return contrast / count;
        }
        
        /// <summary>
        /// Paints pixels whose blue, green and red all reach the over limit with the over colour,
        /// and those with all three at or below the under limit with the under colour. The blue
        /// test uses only the limit's low byte. Limits and colours are read from
        /// ApplicationSettings on each call, and only 32-bit ARGB bitmaps are changed.
        /// </summary>
        public static void RenderBlownHighlights(Bitmap bmp)
        {
            if (bmp == null) return;
            if (bmp.PixelFormat != PixelFormat.Format32bppArgb) return;

            // ToArgb packs alpha, red, green and blue from high byte to low. That matches a
            // little-endian ARGB pixel read as a uint, so one write stores the colour.
            uint overColor = (uint)ApplicationSettings.Instance.HighLightOverColor.ToArgb();
            uint underColor = (uint)ApplicationSettings.Instance.HighLightUnderColor.ToArgb();
            uint overLimit = (uint)ApplicationSettings.Instance.Cameras_LiveView_HighlightOverLimit;
            uint underLimit = (uint)ApplicationSettings.Instance.Cameras_LiveView_HighlightUnderLimit;

            int w = bmp.Width;
            int h = bmp.Height;

            BitmapData d = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, bmp.PixelFormat);
            try
            {
                unsafe
                {
                    uint* pd = (uint*)(void*)d.Scan0;

                    for (int y = 0; y < h; ++y)
                    {
                        for (int x = 0; x < w; ++x)
                        {
                            // Indexing by y * w + x assumes rows of exactly w pixels. This holds
                            // here because a 32-bit row is already a multiple of four bytes and
                            // needs no padding.
                            int dx = y * w + x;
                            uint val = pd[dx];
                            if ((val & 0x000000ff) >= (overLimit & 0x000000ff)
                                && ((val >> 8) & 0xff) >= overLimit
                                && ((val >> 16) & 0xff) >= overLimit
                               )
                            {
                                pd[dx] = overColor;
                            }
                            // Tested against the original value after the over test. If the limits
                            // overlap so that a pixel matches both, the under colour wins.
                            if ((val & 0x000000ff) <= (underLimit & 0x000000ff)
                                && ((val >> 8) & 0xff) <= underLimit
                                && ((val >> 16) & 0xff) <= underLimit
                               )
                            {
                                pd[dx] = underColor;
                            }
                        }
                    }
                }
            }
            finally
            {
                bmp.UnlockBits(d);
            }
        }

        /// <summary>
        /// Draws a dark red cross through center. Each arm extends half the given length, halved by
        /// integer division, so a length of 101 gives 50 pixels each side.
        /// </summary>
        public static void DrawCrosshair(Graphics g, Point center, int lineLengthX, int lineLengthY, float lineThickness)
        {
            try
            {
                int leftRightShift = lineLengthX / 2;
                int topBottomShift = lineLengthY / 2;
                Pen scanPen = new Pen(System.Drawing.Color.FromArgb(173, 0, 0), lineThickness);
                g.DrawLine(scanPen, center.X - leftRightShift, center.Y, center.X + leftRightShift, center.Y); //horizontal line

                g.DrawLine(scanPen, center.X, center.Y - topBottomShift, center.X, center.Y + topBottomShift); //vertical line
                scanPen.Dispose();
            }
            catch
            {
                // Dummy catch to avoid the radar losing its canvas
            }
        }


        /// <summary>
        /// Draws a cross broken by five outlined boxes, one on the centre and four at the quarter
        /// points, sized from lineLengthX alone. With lengths 400 and 200, the boxes are 40 by 8
        /// and centred at plus or minus 100 in x and 50 in y. The horizontal arms run from 20 to
        /// 200 pixels out and the vertical arms from 4 to 100.
        /// </summary>
        public static void DrawCrosshairForCrossPattern(Graphics g, Point center, int lineLengthX, int lineLengthY, float lineThickness)
        {
            try
            {
                int halfLengthX = lineLengthX / 2;
                int halfLengthY = lineLengthY / 2;
                Pen scanPen = new Pen(System.Drawing.Color.FromArgb(173, 0, 0), lineThickness);
                int boxSideLengthX = (int)(lineLengthX * 0.1);
                int boxLengthY = (int)(lineLengthX * 0.02);
                int rect1X = center.X - halfLengthX / 2 - boxSideLengthX / 2;
                int rect1Y = center.Y - halfLengthY / 2 - boxLengthY / 2;
                int rect2X = center.X + halfLengthX / 2 - boxSideLengthX / 2;
                int rect2Y = center.Y - halfLengthY / 2 - boxLengthY / 2;
                int rect3X = center.X - halfLengthX / 2 - boxSideLengthX / 2;
                int rect3Y = center.Y + halfLengthY / 2 - boxLengthY / 2;
                int rect4X = center.X + halfLengthX / 2 - boxSideLengthX / 2;
                int rect4Y = center.Y + halfLengthY / 2 - boxLengthY / 2;
                int crossAreaRectX = center.X - boxSideLengthX / 2;
                int crossAreaRectY = center.Y - boxLengthY / 2;
                g.DrawRectangle(scanPen, rect1X, rect1Y, boxSideLengthX, boxLengthY);
                g.DrawRectangle(scanPen, rect2X, rect2Y, boxSideLengthX, boxLengthY);
                g.DrawRectangle(scanPen, rect3X, rect3Y, boxSideLengthX, boxLengthY);
                g.DrawRectangle(scanPen, rect4X, rect4Y, boxSideLengthX, boxLengthY);
                g.DrawRectangle(scanPen, crossAreaRectX, crossAreaRectY, boxSideLengthX, boxLengthY);

                g.DrawLine(scanPen, center.X + boxSideLengthX / 2, center.Y, center.X + halfLengthX, center.Y);
                g.DrawLine(scanPen, center.X - halfLengthX, center.Y, center.X - boxSideLengthX / 2, center.Y);
                g.DrawLine(scanPen, center.X, center.Y - halfLengthY, center.X, center.Y - boxLengthY / 2);
                g.DrawLine(scanPen, center.X, center.Y + boxLengthY / 2, center.X, center.Y + halfLengthY);
                scanPen.Dispose();
            }
            catch
            {
                // Dummy catch to avoid the radar losing its canvas
            }
        }

        /// <summary>
        /// Draws a scale bar one tick step long near the bottom right, labelled with the step and
        /// unit. Example: range 0 to 0.5 over 500 pixels picks µm with multiplier 1000, and scale
        /// rounds 0..500 into 10 steps of 50. pix_mm is then 1, so the bar is 50 pixels long and
        /// labelled "50µm".
        /// </summary>
        public static void DrawScale(Graphics g, int width, int height, float fXMin, float fXMax, System.Drawing.Font font)
        {
            float mW = Math.Max(Math.Abs(fXMin), Math.Abs(fXMax));
            string text = "";
            float hoch = 1;
            unitstring(ref text, ref hoch, mW);
            float Xmin = fXMin * hoch;
            float Xmax = fXMax * hoch;
            short zahl;
            scale(ref Xmin, ref Xmax, out zahl);
            float delta = (Xmax - Xmin) / zahl;
            float pix_mm = width / ((fXMax - fXMin) * hoch);
            int length = (int)(delta * pix_mm);
            Point pt = new Point(width - length / 2 - 10, height - 32 - (int)g.MeasureString("5", font).Height);
            // GetPixel reads the already drawn background under the label's anchor through a
            // device context. The HDC must be released before the Graphics object is used again,
            // since GDI+ drawing calls fail while it is held.
            IntPtr hdc = g.GetHdc();
            Color colorB = ColorTranslator.FromWin32(GetPixel(hdc, pt.X, pt.Y));
            g.ReleaseHdc(hdc);
            Color col = ColorUtility.MostDifferent(colorB);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            StringFormat drawFormat = new StringFormat();
            Pen axisPen = new Pen(col, 2.0f);
            // The bar lies 32 pixels above the bottom and ends 10 pixels from the right edge, with
            // 8-pixel end ticks. The label is centred on the bar, its top one text height above
            // it.
            g.DrawLine(axisPen, new Point(width - length - 10, height - 32), new Point(width - 10, height - 32));
            g.DrawLine(axisPen, new Point(width - length - 10, height - 28), new Point(width - length - 10, height - 36));
            g.DrawLine(axisPen, new Point(width - 10, height - 28), new Point(width - 10, height - 36));
            drawFormat.Alignment = StringAlignment.Center;
            drawFormat.LineAlignment = StringAlignment.Near;
            Brush drawBrush = new SolidBrush(col);
            g.DrawString(delta.ToString() + text, font, drawBrush, pt, drawFormat);
            axisPen.Dispose();
            drawBrush.Dispose();
        }

        /// <summary>
        /// Labels ticks along the bottom and left edges of a width by height area centred on
        /// center. Both axes use the unit and multiplier chosen from the X range, and the unit text
        /// is written once at the bottom-left corner. Each label and tick takes a colour that
        /// contrasts with the pixel under it.
        /// </summary>
        public static void DrawAxes(Graphics g, int width, int height, Point center, float fXMin, float fYMin, float fXMax, float fYMax, System.Drawing.Font font, System.Drawing.Color AxisColor)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // x Achse gesamt
            StringFormat drawFormat = new StringFormat();
            IntPtr hdc = IntPtr.Zero;
            Color colorBg;

            int Xmin = center.X - width / 2;
            int Xmax = center.X + width / 2;
            float mW = System.Math.Max(System.Math.Abs(fXMin), System.Math.Abs(fXMax));
            string text = "";
            float hoch = 1;
            unitstring(ref text, ref hoch, mW);
            float axisMin = fXMin * hoch;
            float axisMax = fXMax * hoch;

            short zahl;
            scale(ref axisMin, ref axisMax, out zahl);
            float delta = ((axisMax - axisMin) / zahl);
            float pix_mm = ((float)(Xmax - Xmin) / ((fXMax - fXMin) * hoch));

            drawFormat.Alignment = StringAlignment.Center;
            drawFormat.LineAlignment = StringAlignment.Near;

            int yMax = center.Y + height / 2;

            // Ticks start at index 1, so the rounded minimum itself is not labelled. A tick past
            // the visible maximum ends the loop, and those below the visible minimum are skipped.
            for (int ix = 1; ix <= zahl; ++ix)
            {
                float m = axisMin + ix * delta;
                if (m > fXMax * hoch)
                {
                    break;
                }
                if (m < fXMin * hoch)
                    continue;
                // Converts the tick value to a pixel column: its offset from the range start, in
                // display units, times pixels per unit, measured from the left edge.
                int x = (int)(Xmin + (m - fXMin * hoch) * pix_mm);
                Point pt = new Point(x, yMax - Axislinelength - (int)g.MeasureString("5", font).Height);
                hdc = g.GetHdc();
                colorBg = ColorTranslator.FromWin32(GetPixel(hdc, pt.X, pt.Y));
                g.ReleaseHdc(hdc);
                Color colorText = ColorUtility.MostDifferent(colorBg);

                Brush drawBrush = new SolidBrush(colorText);
                Pen axisPen = new Pen(colorText, 2.0f);

                g.DrawString(m.ToString(), font, drawBrush, pt, drawFormat);
                g.DrawLine(axisPen, x, yMax - Axislinelength, x, yMax + 1);
                drawBrush.Dispose();
                axisPen.Dispose();
            }

            //  Achse Y

            fXMin = fYMin;
            // The X variables are reused for Y, but hoch and text keep their X-axis values, so the
            // Y labels share the X unit.
            fXMax = fYMax;
            Xmin = center.Y - height / 2;
            Xmax = center.Y + height / 2;
            mW = System.Math.Max(System.Math.Abs(fXMin), System.Math.Abs(fXMax));
            axisMin = fXMin * hoch;
            axisMax = fXMax * hoch;

            scale(ref axisMin, ref axisMax, out zahl);
            delta = ((axisMax - axisMin) / zahl);
            // Negative because screen y grows downward. With Xmin 0, height 200 and range 0..10,
            // pix_mm is -20, and the value 5 lands at 0 + 200 - 100 = 100.
            pix_mm = ((float)(Xmin - Xmax) / ((fXMax - fXMin) * hoch));

            drawFormat.Alignment = StringAlignment.Near;
            drawFormat.LineAlignment = StringAlignment.Center;

            int pointX = center.X - width / 2;

            for (int iy = 1; iy <= zahl; ++iy)
            {
                float m = axisMin + iy * delta;
                if (m > fXMax * hoch)
                {
                    break;
                }

                if (m < fXMin * hoch)
                    continue;
                // Xmin + height is the bottom edge, where the range minimum lies; larger values move up.
                int y = (int)(Xmin + height + (m - fXMin * hoch) * pix_mm);
                Point pt = new Point(pointX + Axislinelength, y);
                hdc = g.GetHdc();
                colorBg = ColorTranslator.FromWin32(GetPixel(hdc, pt.X, pt.Y));
                g.ReleaseHdc(hdc);
                Color colorText = ColorUtility.MostDifferent(colorBg);
                Brush drawBrush = new SolidBrush(colorText);
                Pen axisPen = new Pen(colorText, 2.0f);
                g.DrawString(m.ToString(), font, drawBrush, pt, drawFormat);
                g.DrawLine(axisPen, pointX - 1, y, pointX + Axislinelength, y);
                drawBrush.Dispose();
                axisPen.Dispose();
            }

            // Einheit
            drawFormat.Alignment = StringAlignment.Near;
            drawFormat.LineAlignment = StringAlignment.Far;
            // text
            Point zipt = new Point(center.X - width / 2, center.Y + height / 2);
            hdc = g.GetHdc();
            colorBg = ColorTranslator.FromWin32(GetPixel(hdc, zipt.X, zipt.Y));
            g.ReleaseHdc(hdc);
            Color color = ColorUtility.MostDifferent(colorBg);
            Brush drawBrush2 = new SolidBrush(color);
            g.DrawString(text, font, drawBrush2, zipt, drawFormat);
            drawBrush2.Dispose();
        }

        #endregion

        #region private Methods
        /// <summary>
        /// Widens minwert..maxwert to round tick positions and returns the tick count in zahl. The
        /// span is scaled by powers of ten into (10, 100] and matched against rangeBounds to pick a
        /// count and step. newvalue then aligns the ends, and the decade scaling is undone. For
        /// 0..500, the span becomes 50 with h 1, giving 10 ticks of 5, and scaling back yields
        /// 0..500 in 10 ticks.
        /// </summary>
        private static void scale(ref float minwert, ref float maxwert, out short zahl)
        {
            // Upper bounds of the normalised range; the same index in tickCounts gives the tick count
            // and in tickSteps the step.
            short[] rangeBounds = {10,12,14,16, 20, 25, 30,  40, 50, 60, 70, 80,  90, 100};       // Eingabearray für errechnen der Skalierung

            short[] tickCounts = {10, 6, 7, 8,  10,  5,  6,  8, 10,  6,  7,  8,   9,  10};      // Eingabearray für errechnen der Skalierung

            short[] tickSteps = {1,  2, 2, 2,   2,  5,  5,  5,  5, 10, 10, 10,  10,  10};      // Eingabearray für errechnen der Skalierung

            zahl = 0;
            long zzahl = 0, h = 0;

            float delta = maxwert - minwert;
            // A zero or negative span is treated as 1 so the decade loop always ends.
            if (delta < 1E-10)
                delta = 1;
            float min1 = minwert;
            float max1 = maxwert;
            // auf die Dekade bringen, merken im Parameter h
            # region auf die Dekade bringen, merken im Parameter h

            while (delta <= 10 || delta > 100)
            {
                // Each pass moves the span one decade toward (10, 100], counts the shift in h and
                // scales min1 and max1 along with it; a span of 0.5 becomes 50 with h -2.
                if (delta > 100)
                {
                    delta = delta / 10;
                    h = h + 1;
                    min1 = min1 / 10;
                    max1 = max1 / 10;
                }
                if (delta <= 10)
                {
                    delta = delta * 10;
                    h = h - 1;
                    min1 = min1 * 10;
                    max1 = max1 * 10;
                }
            }
	        #endregion
            #region aus Array Nullen eintragen

            // Indices 1 to 13 cover spans above 10 up to 100. A span of 42 falls in (40, 50] and
            // gets 10 ticks with step 5.
            for (short i = 1; i < 14; ++i)
            {
                if (delta > rangeBounds[i - 1] && delta <= rangeBounds[i])
                {
                    zahl = tickCounts[i];
                    zzahl = tickSteps[i];
                }
            }
	         #endregion
            #region Min und Max neu berechnen

            newvalue(ref min1, ref max1, ref zahl, ref zzahl);
            #endregion
            #region Nullstellen erneut generieren, falls vorhanden
            // Nullstellen erneut generieren, falls vorhanden

            zahl = (short)((max1 - min1) / zzahl + 0.5);
	        #endregion
            #region Koordinaten natürliche Zahlen umrechnen
				    //--------------- Koordinaten natürliche Zahlen umrechnen -------------
            while (h != 0)
            {
                if (h > 0)
                {
                    h = h - 1;
                    min1 = min1 * 10;
                    max1 = max1 * 10;
                }
                if (h < 0)
                {
                    h = h + 1;
                    min1 = min1 / 10;
                    max1 = max1 / 10;
                }
            }
            // Ergebnis in Parameter zurückgeben

            maxwert = max1;
            minwert = min1;

    	}
		#endregion



         /// <summary>
         /// Rounds min1 down to a multiple of step m, then sets max1 to min1 plus zahl steps,
         /// adding up to two extra steps while that falls short of the original maximum. For min1
         /// -7 and step 5, the cast truncates -1.4 to -1; -5 lies above -7, so min1 becomes -10.
         /// </summary>
         private static void newvalue(ref float min1, ref float max1,ref short zahl, ref long m)
        {
            
            float mx1 = max1;
            short mw = (short)(min1 / m);
            if (min1 >= mw * m)
                min1 = mw * m;
            else
                min1 = ((mw - 1) * m);
            max1 = min1 + zahl * m;
            if (max1 < mx1)
                zahl = (short)(zahl + 1);
            max1 = min1 + zahl * m;
            if (max1 < mx1)
                zahl = (short)(zahl + 1);
            max1 = min1 + zahl * m;
        }

        /// <summary>
        /// Picks a display unit from the magnitude of a millimetre value: nanometres below 0.001
        /// (multiplier 1000000), micrometres below 1 (1000), millimetres below 1000 (1), otherwise
        /// metres (0.001). Multiplying by hoch gives the value in that unit, so 0.5 becomes 500 µm.
        /// A NaN matches no branch and keeps the mm defaults.
        /// </summary>
        private static void unitstring(ref string unit, ref float hoch, float ymax)
        {
            float mW = System.Math.Abs(ymax);
            hoch = 1;
            unit = "mm";
            if (mW < 0.001)
            {
                hoch = 1000000.0f;
                unit = "nm";
                return;
            }
            if (mW >= 0.001 && mW < 1)
            {
                hoch = 1000;
                unit = "µm";
                return;
            }
            if (mW >= 1 && mW < 1000)
            {
                hoch = 1;
                unit = "mm";
                return;
            }
            if (mW >= 1000)
            {
                hoch = 0.001f;
                unit = "m";
                return;
            }
        }
        #endregion

    }
}
