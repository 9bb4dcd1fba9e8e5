/*
 * Runs a drawing action with WIN32_STANDIN_DUMP set to a new temporary folder, then reads what was
 * written there and deletes the folder. Bitmaps are read in file-name order into Bitmaps, and
 * Calls holds the lines of calls.txt, or is empty when no call was logged. The environment
 * variable belongs to the whole process, so dumps taken at the same time would share it; the test
 * classes that use this share one xUnit collection, which runs their tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MikroCAD.Tests.GDI
{
    // What the win32 stand-in was handed while WIN32_STANDIN_DUMP named a fresh folder:
    // the bitmaps given to StretchDIBits/SetDIBitsToDevice and the list of drawing calls.
    public class StandInDump
    {
        public class Dib { public int Width, Height; public byte[] Pixels; public int[] Palette; }

        public readonly List<Dib> Bitmaps = new List<Dib>();
        public readonly string[] Calls;

        public StandInDump(Action Draw)
        {
            string stDir = Path.Combine(Path.GetTempPath(), "win32dump-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(stDir);
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DUMP", stDir);
            // The variable is cleared even when Draw throws, so drawing after the action does not
            // write into this folder.
            try { Draw(); }
            finally { Environment.SetEnvironmentVariable("WIN32_STANDIN_DUMP", null); }
            // Files are sorted by name, so Bitmaps[0] and Last follow that order.
            foreach (string stFile in Directory.GetFiles(stDir, "*.bmp").OrderBy(f => f))
                Bitmaps.Add(Read(File.ReadAllBytes(stFile)));
            string stCalls = Path.Combine(stDir, "calls.txt");
            Calls = File.Exists(stCalls) ? File.ReadAllLines(stCalls) : new string[0];
            // The folder is deleted only after everything has been read into memory.
            Directory.Delete(stDir, true);
        }

        /// <summary>
        /// With no bitmap dumped the index is -1 and the list throws.
        /// </summary>
        public Dib Last { get { return Bitmaps[Bitmaps.Count - 1]; } }

        // 8-bit bitmap: pixels in file order (bottom row first) without row padding; palette as 0xRRGGBB.
        static Dib Read(byte[] by)
        {
            // Offsets follow the BMP layout: a 14-byte file header with the pixel offset at 10,
            // then the 40-byte info header with width at 18, height at 22, bit count at 28 and
            // colours used at 46.
            Dib D = new Dib { Width = BitConverter.ToInt32(by, 18), Height = BitConverter.ToInt32(by, 22) };
            int nBits = BitConverter.ToInt16(by, 28), nOffset = BitConverter.ToInt32(by, 10);
            // Rows are padded to a multiple of 4 bytes: a width of 5 at 8 bits gives (40 + 31) /
            // 32 * 4 = 8.
            int nColors = BitConverter.ToInt32(by, 46), nStride = (D.Width * nBits + 31) / 32 * 4;
            // The palette starts at 54 and stores each entry as blue, green, red and a reserved
            // byte, which is put together here as 0xRRGGBB.
            D.Palette = Enumerable.Range(0, nColors).Select(i => by[56 + 4 * i] << 16 | by[55 + 4 * i] << 8 | by[54 + 4 * i]).ToArray();
            D.Pixels = new byte[D.Width * D.Height * nBits / 8];
            for (int y = 0; y < D.Height; y++)
                Array.Copy(by, nOffset + y * nStride, D.Pixels, y * D.Width * nBits / 8, D.Width * nBits / 8);
            return D;
        }
    }
}
