// Part of the stand-in for the Mountains type library: writes and reads the Digital Surf .sur layout
// (a 512-byte header per layer, then its points row by row; points without measure hold the lowest
// measured value minus 2 and are flagged by "special points").
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace mountainsLib
{
    class SurFile
    {
        internal int XSize, YSize;
        internal double Dx, Dy, Dz;
        internal int[] Values;
        internal bool[] Measured;

        internal static void Write(string file, List<MatrixStudiable> layers, double dx, double dy, double dz)
        {
            using (var writer = new BinaryWriter(File.Create(file)))
            {
                foreach (MatrixStudiable layer in layers)
                {
                    int count = layer.XSize * layer.YSize, zMin = int.MaxValue, zMax = int.MinValue;
                    bool missing = false;
                    for (int i = 0; i < count; i++)
                    {
                        if (layer.Mask != null && layer.Mask.Values[i] != MatrixMask.Measured)
                            missing = true;
                        else
                        {
                            zMin = Math.Min(zMin, layer.Values[i]);
                            zMax = Math.Max(zMax, layer.Values[i]);
                        }
                    }
                    if (zMin > zMax)
                        zMin = zMax = 0;
                    int pointSize = layer.Type == DSStudiableType.mUInt16BitsImage ? 16 : 32;

                    var h = new byte[512];
                    Action<int, string> text = (at, s) => Encoding.ASCII.GetBytes(s, 0, s.Length, h, at);
                    Action<int, short> int16 = (at, v) => BitConverter.GetBytes(v).CopyTo(h, at);
                    Action<int, int> int32 = (at, v) => BitConverter.GetBytes(v).CopyTo(h, at);
                    Action<int, double> float32 = (at, v) => BitConverter.GetBytes((float)v).CopyTo(h, at);
                    text(0, "DIGITAL SURF");
                    int16(14, (short)layers.Count);
                    int16(16, 1);
                    int16(18, 2);
                    int16(86, (short)(missing ? 1 : 0));
                    int16(88, 1);
                    int16(98, (short)pointSize);
                    int32(100, zMin);
                    int32(104, zMax);
                    int32(108, layer.XSize);
                    int32(112, layer.YSize);
                    int32(116, count);
                    float32(120, dx);
                    float32(124, dy);
                    float32(128, dz);
                    for (int axis = 0; axis < 3; axis++)
                    {
                        text(132 + 16 * axis, "XYZ".Substring(axis, 1));
                        text(180 + 16 * axis, "mm");
                        text(228 + 16 * axis, "mm");
                        float32(276 + 4 * axis, 1);
                    }
                    writer.Write(h);

                    for (int i = 0; i < count; i++)
                    {
                        int v = (layer.Mask != null && layer.Mask.Values[i] != MatrixMask.Measured) ? zMin - 2 : layer.Values[i];
                        if (pointSize == 16)
                            writer.Write((short)v);
                        else
                            writer.Write(v);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the first layer of a .sur file.
        /// </summary>
        internal static SurFile Read(string file)
        {
            using (var reader = new BinaryReader(File.OpenRead(file)))
            {
                byte[] h = reader.ReadBytes(512);
                if (h.Length < 512 || Encoding.ASCII.GetString(h, 0, 12) != "DIGITAL SURF")
                    throw new InvalidDataException(file);

                var sur = new SurFile
                {
                    XSize = BitConverter.ToInt32(h, 108),
                    YSize = BitConverter.ToInt32(h, 112),
                    Dx = BitConverter.ToSingle(h, 120),
                    Dy = BitConverter.ToSingle(h, 124),
                    Dz = BitConverter.ToSingle(h, 128)
                };
                reader.ReadBytes(BitConverter.ToInt16(h, 334) + BitConverter.ToInt16(h, 336));
                bool special = BitConverter.ToInt16(h, 86) != 0;
                int pointSize = BitConverter.ToInt16(h, 98), missing = BitConverter.ToInt32(h, 100) - 2;

                sur.Values = new int[sur.XSize * sur.YSize];
                sur.Measured = new bool[sur.Values.Length];
                for (int i = 0; i < sur.Values.Length; i++)
                {
                    sur.Values[i] = pointSize == 16 ? reader.ReadInt16() : reader.ReadInt32();
                    sur.Measured[i] = !(special && sur.Values[i] == missing);
                }
                return sur;
            }
        }
    }
}
