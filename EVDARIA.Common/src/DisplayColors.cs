/*
 * Holds named colours as static fields, not constants, so an assignment anywhere changes the
 * colour for every later reader.
 */
using System;
using System.Drawing;

namespace EVDARIA.Common
{
    public static class DisplayColors
    {
        public static Color Invalid = Color.Magenta;
        public static Color Low = Color.Black;
        public static Color High = Color.White;
        public static Color Range = Color.Red;
        public static Color RangeDis = Color.Gray;
        public static Color HighLowDis = Color.Silver;
    }
}
