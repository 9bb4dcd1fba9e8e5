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
    }
}
