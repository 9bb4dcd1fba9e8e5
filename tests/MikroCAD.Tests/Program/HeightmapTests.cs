/*
 * Checks how a Heightmap reads out heights, computes its range, rejects inconsistent input and
 * applies a correction plane.
 */
using System.Globalization;
using Xunit;

namespace MikroCAD.Tests.Program
{
    // A scan result: value readout and the correction that the result view applies.
    public class HeightmapTests
    {
        // 3 x 2 points, heights 100..600 raw at 0.001 mm, the last point invalid
        private static Heightmap Map()
        {
            var map = new Heightmap();
            map.ImportData(new short[] { 100, 200, 300, 400, 500, 600 }, new byte[] { 1, 1, 1, 1, 1, 0 },
                null, 3, 2, 0.02, 0.02, 0.001);
            return map;
        }

        [Fact]
        public void Value_GivesTheHeightInMm_OrInvalid()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Heightmap map = Map();
            // Point (0,1) is index 3, and raw 400 times 0.001 gives 0.40 mm.
            Assert.Equal("0.40mm", map.Value(0, 1));
            Assert.Equal(Messages.Invalid, map.Value(2, 1));
            // x 3 lies outside the 3-wide map and also reads as invalid.
            Assert.Equal(Messages.Invalid, map.Value(3, 0));
            // The range leaves out the invalid point, so it ends at 0.5, not 0.6.
            Assert.Equal(0.1f, map.MinVal, 4);
            Assert.Equal(0.5f, map.MaxVal, 4);
        }

        [Fact]
        public void ImportData_IgnoresMismatchedArrays()
        {
            Heightmap map = Map();
            // Five heights against six mask bytes: the call is ignored and the map keeps its data.
            map.ImportData(new short[5], new byte[6], null, 3, 2, 1, 1, 1);
            Assert.Equal(100, map.Data[0]);
        }

        [Fact]
        public void ApplyCorrection_ScalesAndSubtractsThePlane()
        {
            Heightmap map = Map();
            var plane = new Heightmap();
            plane.ImportData(new short[] { 10, 10, 10, 10, 10, 10 }, new byte[] { 1, 1, 1, 1, 1, 1 }, null, 3, 2, 0.02, 0.02, 0.002);
            // The first factor scales Fx from 0.02 to 0.04.
            Assert.True(map.ApplyCorrection(2, 1, 1, plane));
            Assert.Equal(0.04f, map.Fx, 5);
            // The plane's raw 10 at 0.002 is 0.02 mm, which is 20 raw at the map's 0.001, so 100
            // becomes 80.
            Assert.Equal(80, map.Data[0]);
            // The invalid point keeps its raw 600.
            Assert.Equal(600, map.Data[5]);
        }
    }
}
