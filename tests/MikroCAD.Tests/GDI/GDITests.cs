/*
 * Tests the GDI wrappers on a device context with a null handle and checks, through StandInDump,
 * which pen, brush, font and bitmap data reach each drawing call. Each logged call carries its
 * shape and coordinates together with the selected pen colour, pen width and brush, so the
 * expected strings show the state of the context at each call. The bitmap tests compare the DIB
 * pixels and palettes handed to the device, and check that CGDIBitmap moves 24-bit pixels in and
 * out without row padding.
 */
using System;
using System.Drawing;
using System.Linq;
using EVDARIA.GDI;
using Xunit;

namespace MikroCAD.Tests.GDI
{
    [Collection("win32 stand-in")]
    public class GDITests
    {
        [Fact]
        public void PenAndBrushAreSelectedAndResetRestoresTheFirstOnes()
        {
            CGDIDC DC = new CGDIDC(IntPtr.Zero);
            StandInDump Dump = new StandInDump(() =>
            {
                DC.Pen = new CGDIPen(GDIPenStyle.Solid, 1, Color.Red);
                DC.Brush = new CGDIBrush(GDIBrushStyle.Solid, Color.Lime);
                // The second pen replaces the first, so the rectangle is drawn with the blue pen
                // of width 2 and the lime brush.
                DC.Pen = new CGDIPen(GDIPenStyle.Dash, 2, (byte)0, (byte)0, (byte)255);
                // The rectangle is logged by its corners: right is 1 + 10 = 11 and bottom 2 + 20 =
                // 22.
                DC.Rectangle(new Rectangle(1, 2, 10, 20));
                // Reset selects the context's first pen and brush again, logged as black of width
                // 0 and white.
                DC.Reset();
                DC.Ellipse(new Rectangle(1, 2, 10, 20));
                // A brush of Null style is logged as none, whatever its colour.
                DC.Brush = new CGDIBrush(GDIBrushStyle.Null, Color.Lime);
                // Polygon is logged with the point count first, then each point.
                DC.Polygon(new[] { new Point(0, 0), new Point(4, 0), new Point(0, 4) });
            });
            Assert.Equal(new[] { "Rectangle 1 2 11 22 pen=#0000ff width=2 brush=#00ff00",
                                 "Ellipse 1 2 11 22 pen=#000000 width=0 brush=#ffffff",
                                 "Polygon 3 0 0 4 0 0 4 pen=#000000 width=0 brush=none" }, Dump.Calls);
        }

        [Fact]
        public void FontHeightAndColourReachTheText()
        {
            CGDIDC DC = new CGDIDC(IntPtr.Zero);
            CGDIFont Font = new CGDIFont();
            // The height is converted with the device's vertical resolution before the font is
            // selected into the context.
            Font.SetDeviceDependedHeight(10, DC.GetDeviceCaps(GDIDeviceCaps.LogPixelsY));
            Font.FontColor = Color.Blue;
            Font.Weight = GDIFontWeight.ExtraBold;
            StandInDump Dump = new StandInDump(() =>
            {
                DC.Font = Font;
                Assert.Equal(13, DC.GetTextHeight("Hi"));
                DC.TextOut("Hi", 3, 4);
            });
            // Only TextOut is logged, with the font colour, so Single also shows that
            // GetTextHeight adds no drawing call.
            Assert.Equal("TextOut 3 4 Hi color=#0000ff pen=#000000 width=0 brush=#ffffff", Dump.Calls.Single());
        }

        [Fact]
        public void BitmapInfoHandsDataAndPaletteToTheDevice()
        {
            CGDIDC DC = new CGDIDC(IntPtr.Zero);
            CGDIPalette Palette = new CGDIPaletteRainbow256();
            byte[] byData = { 0, 60, 156, 255, 1, 2, 3, 4 };
            StandInDump Dump = new StandInDump(() =>
            {
                // Both ways of handing a 4 x 2 bitmap to the device must carry the same pixels and
                // the whole 256-entry palette.
                Assert.True(DC.StretchDIBits(100, 50, byData, new CGDIBitmapInfo256(4, 2, Palette), GDIRop.SrcCopy));
                Assert.True(DC.SetDIBitsToDevice(byData, new CGDIBitmapInfo256(4, 2, Palette)));
            });
            Assert.Equal(2, Dump.Bitmaps.Count);
            foreach (StandInDump.Dib D in Dump.Bitmaps)
            {
                Assert.Equal(byData, D.Pixels);
                Assert.Equal(Enumerable.Range(0, 256).Select(i => Palette[i].ToArgb() & 0xffffff), D.Palette);
            }
            // The last bitmap's entry 156 is pure red, matching the rainbow palette entry the loop
            // has already compared.
            Assert.Equal(0xff0000, Dump.Last.Palette[156]);
        }

        [Fact]
        public unsafe void BitmapDataIsPackedRowByRowWhateverTheRowPadding()
        {
            // 3 pixels of 3 bytes make rows of 9 bytes, which the 24 bit bitmap pads to 12
            byte[] byData = Enumerable.Range(1, 18).Select(i => (byte)(i * 13)).ToArray();
            // Set and SetFromPointer are filled through the array and pointer overloads, while Get
            // is filled pixel by pixel, so GetData has known pixels to return.
            CGDIBitmap Set = new CGDIBitmap(3, 2, GDIPixelFormt.RGB24), SetFromPointer = new CGDIBitmap(3, 2, GDIPixelFormt.RGB24);
            CGDIBitmap Get = new CGDIBitmap(3, 2, GDIPixelFormt.RGB24);
            for (int i = 0; i < 6; i++)
                Get.Bitmap.SetPixel(i % 3, i / 3, Color.FromArgb(byData[3 * i + 2], byData[3 * i + 1], byData[3 * i]));
            byte[] byGet = new byte[18], byGetFromPointer = new byte[18];
            // fixed pins both arrays while their addresses go to the pointer overloads, which are
            // given the 18-byte length.
            fixed (byte* pbyData = byData, pbyGet = byGetFromPointer)
            {
                Assert.True(SetFromPointer.SetData(pbyData, 18));
                Assert.True(Get.GetData(pbyGet, 18));
            }
            Assert.True(Set.SetData(byData));
            Assert.True(Get.GetData(byGet));
            // Each bitmap is read back pixel by pixel, so any padding bytes left in the data would
            // shift every later pixel.
            Assert.Equal(byData, Pixels(Set));
            Assert.Equal(byData, Pixels(SetFromPointer));
            Assert.Equal(byData, byGet);
            Assert.Equal(byData, byGetFromPointer);
        }

        // The pixels of a 24 bit bitmap row by row, each in blue, green, red order.
        static byte[] Pixels(CGDIBitmap Bitmap)
        {
            // Pixel i lies at column i % width and row i / width, so the result is row by row from
            // the top.
            return Enumerable.Range(0, Bitmap.nWidth * Bitmap.nHeight)
                .Select(i => Bitmap.Bitmap.GetPixel(i % Bitmap.nWidth, i / Bitmap.nWidth))
                .SelectMany(c => new[] { c.B, c.G, c.R }).ToArray();
        }
    }
}
