namespace Common
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;

    public static class CommonTools
    {
        /// <summary>
        /// True while a designer hosts the controls; they then skip device and network start-up.
        /// </summary>
        public static bool isInDesignMode
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }

        /// <summary>
        /// Limits value to the range min..max, both included.
        /// </summary>
        public static int Clamp(int value, int min, int max)
        {
            if (value < min) return min;
            if (value > max) return max;
            return value;
        }

        /// <summary>
        /// Opens the address in the system's web browser.
        /// </summary>
        public static void openWebpage(string url)
        {
            Process.Start(url);
        }
    }
}
