/*
 * Builds a 256-entry colour table for heightmaps in the static constructor, stored as 768 bytes in
 * blue, green, red order. Entry i is the colour Gocator gives for height i on a 0 to 255 scale.
 * The table runs from blue through cyan, green, yellow, red and magenta to white.
 */
using System.Drawing;

namespace MikroCAD
{
    class EVDARIAColorPalette
    {
        private static byte[] _StandardPalette;



        static EVDARIAColorPalette()
        {
            _StandardPalette = new byte[768];

            for (int i = 0; i < 256; i++)
            {
                // Gocator
                Color color = Gocator(i, 255, 0);
                StandardPalette[3 * i] = color.B;
                StandardPalette[3 * i + 1] = color.G;
                StandardPalette[3 * i + 2] = color.R;
            }
        }

        #region Public Properties

        /// <summary>
        /// The standard heightmap color palette (it is defined as a BGR palette)
        /// </summary>
        public static byte[] StandardPalette { get { return _StandardPalette; } }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Maps z linearly onto 0..1535, six bands of 256, and ramps one channel per band. Example:
        /// z=128 of 255 gives (int)(1536*128/255.0)=771, in band 3, so R=255, G=1024-771-1=252,
        /// B=0.
        /// </summary>
        static Color Gocator(int z, int maxZ, int minZ)
        {
            const int BASE = 256;
            const int CYCLES = 6;
            const int Z_RANGE = BASE * CYCLES;

            int result = 0;

            // Map Z onto [0, Z_RANGE)
            float mu = maxZ - minZ;

            // A zero range divides by 1 instead, avoiding a division by zero.
            float divider = mu == 0 ? 1 : mu;

            // z equal to maxZ lands exactly on 1536 and falls through to the white branch.
            int fiMappedValue = (int)(Z_RANGE * ((z - minZ) / divider));

            int fiR = 0;
            int fiG = 0;
            int fiB = 0;

            if (fiMappedValue < 0)
            {
                // Zero, or a valid point that is below the minimum Z
                fiR = 0;
                fiG = 0;
                fiB = BASE - 1;
            }
            else if (fiMappedValue < BASE)
            {
                fiR = 0;
                fiG = fiMappedValue;
                fiB = BASE - 1;
            }
            else if (fiMappedValue < BASE * 2)
            {
                fiR = 0;
                fiG = BASE - 1;
                fiB = BASE * 2 - fiMappedValue - 1;
            }
            else if (fiMappedValue < BASE * 3)
            {
                fiR = fiMappedValue - BASE * 2;
                fiG = BASE - 1;
                fiB = 0;
            }
            else if (fiMappedValue < BASE * 4)
            {
                fiR = BASE - 1;
                fiG = BASE * 4 - fiMappedValue - 1;
                fiB = 0;
            }
            else if (fiMappedValue < BASE * 5)
            {
                fiR = BASE - 1;
                fiG = 0;
                fiB = fiMappedValue - BASE * 4;
            }
            else if (fiMappedValue < BASE * 6)
            {
                fiR = BASE - 1;
                fiG = fiMappedValue - BASE * 5;
                fiB = BASE - 1;
            }
            else
            {
                fiR = BASE - 1;
                fiG = BASE - 1;
                fiB = BASE - 1;
            }


            // Packs opaque alpha with R, G and B into the 0xAARRGGBB layout that
            // Color.FromArgb(int) reads, and unchecked allows the top bit to be set without an
            // overflow error.
            result = unchecked((int)0xFF000000) | fiR << 16 | fiG << 8 | fiB;


            return Color.FromArgb(result);
        }

        #endregion Private Methods

    }
}
