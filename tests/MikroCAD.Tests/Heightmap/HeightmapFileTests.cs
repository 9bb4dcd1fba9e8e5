/*
 * Round-trips a small height map through the SUR and OMC writers and readers, and reads back the
 * OBJ and the ASCII and binary STL exports to check their vertex, face and triangle layout. Each
 * test gets its own temporary folder, which the constructor makes and Dispose removes with its
 * contents. Sample builds the shared map and AssertSame compares two maps field by field. A
 * further test stores the map as the scanner settings' correction plane, reads it back, and checks
 * that clearing it leaves no plane on the next load.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace MikroCAD.Tests.Heightmaps
{
    // Height map files written and read through Heightmap and the native FileHelper, on a 4 x 3 map whose
    // pixel (3,2) has no measure: five squares of four valid pixels, so ten triangles.
    public class HeightmapFileTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test writes into a fresh folder with
        /// a unique name.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "heightmap-" + Guid.NewGuid().ToString("N"));

        public HeightmapFileTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        static Heightmap Sample(bool texture)
        {
            short[] data = { 100, -250, 3000, 7, -32000, 12, 15, 900, 0, 1, 2, 3 };
            byte[] valid = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0 };
            // Bytes 0, 7, ..., 245 give 36 values, three per pixel, none past 255 and all
            // different, so a shifted pixel or a swapped channel changes what is read back.
            byte[] rgb = texture ? Enumerable.Range(0, 36).Select(i => (byte)(i * 7)).ToArray() : null;
            var map = new Heightmap();
            // Width 4 and height 3, then the x, y and z scales; the OBJ test traces them, with
            // pixel (1,1) landing at x 0.01 and y 0.02.
            map.ImportData(data, valid, rgb, 4, 3, 0.01, 0.02, 0.001);
            return map;
        }

        static void AssertSame(Heightmap expected, Heightmap actual)
        {
            Assert.Equal(new[] { expected.Width, expected.Height }, new[] { actual.Width, actual.Height });
            Assert.Equal(new[] { expected.Fx, expected.Fy, expected.Fz }, new[] { actual.Fx, actual.Fy, actual.Fz });
            Assert.Equal(new[] { expected.MinVal, expected.MaxVal }, new[] { actual.MinVal, actual.MaxVal });
            Assert.Equal(expected.Valid, actual.Valid);
            // Heights are compared only where the mask is set, so the raw value kept under the
            // invalid pixel may change in a round trip.
            Assert.Equal(expected.Data.Where((h, i) => expected.Valid[i] != 0), actual.Data.Where((h, i) => actual.Valid[i] != 0));
            Assert.Equal(expected.Texture24, actual.Texture24);
        }

        [Fact]
        public void SurKeepsHeightsMaskScalesAndTexture()
        {
            Heightmap map = Sample(true);
            // Named with a Windows separator, as the serial scan names its step files.
            map.SaveHeigtmapWithTextureSur(folder + "\\scan.sur");

            var loaded = new Heightmap();
            // The file is read back with the platform separator, so where that separator is not a
            // backslash the test passes only if the writer turned the backslash into it.
            loaded.ImportSUR(Path.Combine(folder, "scan.sur"));
            AssertSame(map, loaded);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void OmcKeepsHeightsMaskScalesAndTexture(bool texture)
        {
            Heightmap map = Sample(texture);
            string file = Path.Combine(folder, "scan.omc");
            map.SaveHeigtmapWithTextureOMC(file);

            var loaded = new Heightmap();
            loaded.ImportOMC(file);
            AssertSame(map, loaded);
        }

        [Fact]
        public void ObjHoldsColouredVertexPerValidPixelAndTwoFacesPerSquare()
        {
            string file = Path.Combine(folder, "scan.obj");
            Sample(true).SaveHeigtmapWithTextureOBJ(file);

            string[] lines = File.ReadAllLines(file);
            // Lines are split on single spaces, so token 0 is "v" and the next six are x, y, z and
            // the r, g, b colour.
            string[][] vertices = lines.Where(l => l.StartsWith("v ")).Select(l => l.Split(' ')).ToArray();
            string[] faces = lines.Where(l => l.StartsWith("f ")).ToArray();
            // There are eleven vertices, one per valid pixel; the only invalid pixel is the last
            // one, so OBJ vertex n is pixel n - 1 in row order.
            Assert.Equal(11, vertices.Length);
            // Ten faces, two for each of the five full squares. Texture bytes 15..17 are 105, 112
            // and 119, which divided by 255 give the expected colour values.
            Assert.Equal(10, faces.Length);
            // Pixel (1,1): x = 0.01, y = 0.02, z = 12 * 0.001, colour of texture bytes 15..17.
            Assert.Equal(new[] { 0.01, 0.02, 0.012, 0.4118, 0.4392, 0.4667 },
                         vertices[5].Skip(1).Select(s => Math.Round(double.Parse(s, CultureInfo.InvariantCulture), 4)));
            // The first square, at (0,0), is split into pixels (0,0), (1,0), (0,1) and then (1,0),
            // (1,1), (0,1), which are the 1-based vertex numbers 1, 2, 5 and 2, 6, 5.
            Assert.Equal(new[] { "f 1 2 5", "f 2 6 5" }, faces.Take(2));
        }

        [Fact]
        public void StlAsciiHoldsTheTrianglesWithUpwardNormals()
        {
            string file = Path.Combine(folder, "scan.stl");
            Sample(false).SaveHeigtmapSTLAscii(file);

            string[][] lines = File.ReadAllLines(file).Select(l => l.Trim().Split(' ')).ToArray();
            // Takes the last three tokens of a line, so both "facet normal x y z" and "vertex x y
            // z" give their three numbers.
            Func<string[], double[]> numbers = l => l.Skip(l.Length - 3).Select(s => Math.Round(double.Parse(s, CultureInfo.InvariantCulture), 4)).ToArray();
            string[][] normals = lines.Where(l => l[0] == "facet").ToArray();
            Assert.Equal(10, normals.Length);
            Assert.All(normals, n => Assert.True(numbers(n)[2] > 0));
            // The first triangle uses the same corners as the first OBJ face: heights 100, -250
            // and -32000 at 0.001 give 0.1, -0.25 and -32.
            Assert.Equal(new[] { 0, 0, 0.1, 0.01, 0, -0.25, 0, 0.02, -32 },
                         lines.Where(l => l[0] == "vertex").Take(3).SelectMany(numbers));
        }

        [Fact]
        public void StlBinaryHoldsTheTriangles()
        {
            string file = Path.Combine(folder, "scan.stl");
            Sample(false).SaveHeigtmapSTLBinary(file);

            // The tenth triangle starts at 84 + 9 * 50, and skipping its 12-byte normal leaves the
            // nine corner floats; heights 15, 2 and 1 at 0.001 give the z values.
            byte[] bytes = File.ReadAllBytes(file);
            // Binary STL begins with an 80-byte header, followed by the triangle count as a 32-bit
            // integer.
            Assert.Equal(10u, BitConverter.ToUInt32(bytes, 80));
            // Each triangle takes 50 bytes: twelve floats for the normal and three corners, plus a
            // two-byte attribute.
            Assert.Equal(84 + 10 * 50, bytes.Length);
            // The last triangle: pixels (2,1), (2,2), (1,2) of the square at (1,1).
            Assert.Equal(new[] { 0.02, 0.02, 0.015, 0.02, 0.04, 0.002, 0.01, 0.04, 0.001 },
                         Enumerable.Range(0, 9).Select(k => Math.Round(BitConverter.ToSingle(bytes, 84 + 9 * 50 + 12 + 4 * k), 4)));
        }

        [Fact]
        public void CorrectionPlaneIsStoredWithTheScannerSettings()
        {
            ScannerSettings settings = ScannerSettings.Instance;
            // The low 24 bits of the tick count, with bit 24 set, give a serial that is never 0
            // and that changes between runs.
            uint serial = (uint)Environment.TickCount & 0xFFFFFF | 0x1000000;
            settings.Load(serial);
            // Load sets the folder for this serial, which is kept so the finally block can remove
            // it even when an assertion fails.
            string stored = settings.FolderName;
            try
            {
                settings.CorrectionPlane = Sample(true);
                ScannerSettings.Write();
                settings.Load(serial);
                // A fresh Sample is compared, so the check does not rest on the object that was
                // assigned but on what Write stored and Load read back.
                AssertSame(Sample(true), settings.CorrectionPlane);

                // Deleting the plane deletes its file, so the next start has none.
                settings.CorrectionPlane = null;
                ScannerSettings.Write();
                settings.Load(serial);
                Assert.Null(settings.CorrectionPlane);
            }
            finally
            {
                Directory.Delete(stored, true);
                // Loading serial 0 afterwards moves the shared instance off the test serial, whose
                // folder is gone.
                settings.Load(0);
            }
        }

        [Fact]
        public void MissingOrBrokenFilesRaiseTheExpectedErrors()
        {
            Assert.Throws<FileNotFoundException>(() => new Heightmap().ImportSUR(Path.Combine(folder, "none.sur")));
            Assert.Throws<FileNotFoundException>(() => new Heightmap().ImportOMC(Path.Combine(folder, "none.omc")));

            string broken = Path.Combine(folder, "broken");
            File.WriteAllBytes(broken, new byte[600]);
            // Assert.Throws wants the exact type, so a file of 600 zero bytes must raise
            // IOException itself and not a subclass such as FileNotFoundException.
            Assert.Throws<IOException>(() => new Heightmap().ImportSUR(broken));
            Assert.Throws<IOException>(() => new Heightmap().ImportOMC(broken));

            // Likewise, a missing folder must surface as IOException and not as one of its
            // subclasses.
            Assert.Throws<IOException>(() => Sample(true).SaveHeigtmapWithTextureSur(Path.Combine(folder, "no folder", "scan.sur")));
        }
    }
}
