using System.Collections.Generic;

namespace MikroCAD
{
    static class Filters
    {
        /// <summary>
        /// Median over five neighbours (two on each side) for every value; at both ends the window
        /// holds only the neighbours that exist.
        /// </summary>
        public static List<byte> Median5(List<byte> values)
        {
            var result = new List<byte>(values.Count);
            var window = new List<byte>(5);
            for (int i = 0; i < values.Count; i++)
            {
                window.Clear();
                for (int j = i - 2; j <= i + 2; j++)
                {
                    if (j >= 0 && j < values.Count)
                        window.Add(values[j]);
                }
                window.Sort();
                result.Add(window[window.Count / 2]);
            }
            return result;
        }
    }
}
