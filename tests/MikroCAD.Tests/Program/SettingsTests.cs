/*
 * Writes the application settings and one scanner's settings, resets them and reads them back to
 * check that the values survive. The scanner file is read under a German culture, which writes
 * decimals with a comma. Each test ends by putting defaults back.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

namespace MikroCAD.Tests.Program
{
    // The program's settings files: the application settings and the per-scanner settings.
    public class SettingsTests
    {
        [Fact]
        public void ApplicationSettings_WriteThenRead_GivesTheValuesBack()
        {
            Directory.CreateDirectory(global::Common.Paths.ApplicationDataPath());
            ApplicationSettings.CreateDefault();
            ApplicationSettings.Instance.ScannerSerial = 4711;
            ApplicationSettings.Instance.CurrentAcquisitionMode = "Fine";
            ApplicationSettings.Instance.HighLightOverColor = Color.FromArgb(1, 2, 3);
            ApplicationSettings.Write();

            // Resets before reading, so the asserted values can only come from the file.
            ApplicationSettings.CreateDefault();
            ApplicationSettings.ReadSettings();
            Assert.Equal(4711u, ApplicationSettings.Instance.ScannerSerial);
            Assert.Equal("Fine", ApplicationSettings.Instance.CurrentAcquisitionMode);
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), ApplicationSettings.Instance.HighLightOverColor.ToArgb());
            // Writes defaults back so other tests do not start from these values.
            ApplicationSettings.CreateDefault();
            ApplicationSettings.Write();
        }

        [Fact]
        public void ScannerSettings_WriteThenLoad_GivesTheValuesBack_InAnyCulture()
        {
            ScannerSettings settings = ScannerSettings.Instance;
            settings.Load(987654);
            Assert.True(settings.IsLoaded);
            settings.CorrectionFactorX = 1.25f;
            settings.LastBrightness = 77;
            ScannerSettings.Write();

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // In this culture 1.25 is written 1,25; reading 1.25f back shows that the file format
            // does not follow the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                settings.Load(987654);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(1.25f, settings.CorrectionFactorX);
            Assert.Equal(1.0f, settings.CorrectionFactorY);
            Assert.Equal(77, settings.LastBrightness);
            // No plane was set for this serial, so none is loaded.
            Assert.Null(settings.CorrectionPlane);

            // Serial 0 unloads: IsLoaded turns false and the factors return to their default 1.0.
            settings.Load(0);
            Assert.False(settings.IsLoaded);
            Assert.Equal(1.0f, settings.CorrectionFactorX);
        }
    }
}
