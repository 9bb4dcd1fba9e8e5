/*
 * Picks a contrasting colour by pushing each channel to the opposite extreme.
 */
using System.Drawing;

namespace MikroCAD
{
    class ColorUtility
    {
        /// <summary>
        /// Channels below 128 become 255 and all others become 0, so (200, 100, 128) becomes an
        /// opaque (0, 255, 0).
        /// </summary>
        public static byte MostDifferent(byte original)
        {
            if (original < 128)
                return (byte)255;
            return (byte)0;
        }

        public static Color MostDifferent(Color original)
        {
            byte R = MostDifferent(original.R);
            byte G = MostDifferent(original.G);
            byte B = MostDifferent(original.B);
            return System.Drawing.Color.FromArgb(R, G, B);
        }
    }
}
