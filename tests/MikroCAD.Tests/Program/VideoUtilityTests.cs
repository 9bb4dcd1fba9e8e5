using System.Drawing;
using System.Drawing.Imaging;
using Xunit;

namespace MikroCAD.Tests.Program
{
    // The live view's exposure indication.
    public class VideoUtilityTests
    {
        [Fact]
        public void RenderBlownHighlights_MarksAPixelOnlyWhenEveryChannelIsUnderTheLimit()
        {
            ApplicationSettings.CreateDefault();
            var bmp = new Bitmap(2, 1, PixelFormat.Format32bppArgb);
            bmp.SetPixel(0, 0, Color.FromArgb(10, 10, 10));
            bmp.SetPixel(1, 0, Color.FromArgb(30, 10, 10));
            VideoUtility.RenderBlownHighlights(bmp);
            Assert.Equal(ApplicationSettings.Instance.HighLightUnderColor.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.FromArgb(30, 10, 10).ToArgb(), bmp.GetPixel(1, 0).ToArgb());
        }

        // On a black 200 px area for -10..10 mm (10 px a mm) the light tick for 6 mm lies at 160 px from the left and 40 px from the top.
        [Fact]
        public void DrawAxes_PlacesTicksFromTheRangeMinimum()
        {
            using (var bmp = new Bitmap(200, 200, PixelFormat.Format32bppArgb))
            using (Graphics g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 8))
            {
                g.Clear(Color.Black);
                VideoUtility.DrawAxes(g, 200, 200, new Point(100, 100), -10, -10, 10, 10, font, Color.Black);
                Assert.True(bmp.GetPixel(160, 198).GetBrightness() > 0.5f, "no tick at x = 6 mm");
                Assert.True(bmp.GetPixel(2, 40).GetBrightness() > 0.5f, "no tick at y = 6 mm");
            }
        }
    }
}
