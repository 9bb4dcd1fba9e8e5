using System;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace MikroCAD
{
    /// <summary>
    /// A Heightmap consist of a matrix of unsigned 16-bit values, where each element defines the height of the respective pixel.
    /// It can be imported from (and exported to) many different filetypes (SUR, OMC, OBJ, ...)
    /// Optional things are valid field (a bit in the data unit - if height is not distortion free in this pixel), color texture
    /// </summary>
    public class Heightmap : ICloneable
    {
        [DllImport("FileHelper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int SurFileSize([In, MarshalAs(UnmanagedType.LPWStr)] string fname, out int width, out int height);

        [DllImport("FileHelper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe int LoadSurFile([In, MarshalAs(UnmanagedType.LPWStr)] string fname, short* heightdata, byte* validfield, byte* textureRGB, int width, int height, out float fx, out float fy, out float fz);

        [DllImport("FileHelper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe int SaveSurFile([In, MarshalAs(UnmanagedType.LPWStr)] string fname, short* heightdata, byte* validfield, byte* textureRGB, int width, int height, float fx, float fy, float fz);

        [DllImport("FileHelper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe int SaveOBJFile([In, MarshalAs(UnmanagedType.LPWStr)] string fname, short* heightdata, byte* validfield, byte* textureRGB, int width, int height, float fx, float fy, float fz);

        [DllImport("FileHelper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe int SaveOMCFile([In, MarshalAs(UnmanagedType.LPWStr)] string fname, short* heightdata, byte* validfield, byte* texture, int width, int height, float fx, float fy, float fz);

        [DllImport("FileHelper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ReadOMC([In, MarshalAs(UnmanagedType.LPWStr)] string filename,
            ref short sLineLength,
            ref short sLineCount,
            ref float fXScale,
            ref float fYScale,
            ref float fZScale);

        [DllImport("FileHelper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetCamdataOMC([In, MarshalAs(UnmanagedType.LPWStr)] string filename, 
            ref short sLineLength,
            ref short sLineCount);

        [DllImport("FileHelper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void CleanMemory(IntPtr ptr);


        [DllImport("FileHelper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe int SaveSTLFileAscii([In, MarshalAs(UnmanagedType.LPWStr)] string fname, short* heightdata, byte* validfield, int width, int height, float fx, float fy, float fz);

        [DllImport("FileHelper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe int SaveSTLFileBinary([In, MarshalAs(UnmanagedType.LPWStr)] string fname, short* heightdata, byte* validfield, int width, int height, float fx, float fy, float fz);


        private uint _width = 0;
        private uint _height = 0;
        private float _fx = 0;
        private float _fy = 0;
        private float _fz = 0;

        private byte[] _valid = null;
        private short[] _data = null;
        private byte[] _texture24 = null;
        private float _minVal = 0;
        private float _maxVal = 0;
        private uint _validcnt = 0;

        private Bitmap _preview = null;

        #region Public Access

        /// <summary>
        /// Deep-copies the sizes, the scale factors and the arrays. MinVal, MaxVal and the preview
        /// are not copied, so on the clone they keep their defaults.
        /// </summary>
        public object Clone()
        {
            Heightmap hm = new Heightmap();

            hm._width = this.Width;
            hm._height = this.Height;
            hm._fx = this.Fx;
            hm._fy = this.Fy;
            hm._fz = this.Fz;


            if (Data != null)
            {
                hm._data = (short[])Data.Clone();
            }
            if (Valid != null)
            {
                hm._valid = (byte[])Valid.Clone();
            }
            if (Texture24 != null)
            {
                hm._texture24 = (byte[])Texture24.Clone();
            }

            
            return hm;
        }

        #endregion

        /// <summary>
        /// Calculates the min and maximum height value.
        /// </summary>
        private void calcMinMax()
        {
            // Starts inverted so the first valid pixel sets both limits. If no pixel is valid,
            // MinVal ends as 32767*Fz and MaxVal as -32768*Fz.
            _minVal = Int16.MaxValue;
            _maxVal = Int16.MinValue;

            uint count = this.Width * this.Height;
            _validcnt = 0;

            // Requires Valid and Data to hold at least Width*Height entries.
            for (int i = 0; i < count; i++)
            {
                if (this.Valid[i] != 0)
                {
                    _validcnt++;
                    if (_minVal > Data[i]) { _minVal = Data[i]; }
                    if (_maxVal < Data[i]) { _maxVal = Data[i]; }
                }
            }

            // The limits are scanned in raw units and scaled to real units afterwards. Example: a
            // raw value of 1500 with Fz=0.001 gives 1.5.
            _minVal = _minVal * this.Fz;
            _maxVal = _maxVal * this.Fz;

        }

        /// <summary>
        /// The simple constructor
        /// </summary>
        public Heightmap()
        {
        }

        #region Properties

        /// <summary>
        /// The validfield
        /// </summary>
        public byte[] Valid { get { return _valid; } }

        /// <summary>
        /// The heightmap
        /// </summary>
        public short[] Data { get { return _data; } }

        /// <summary>
        /// The texture24
        /// </summary>
        public byte[] Texture24 { get { return _texture24; } }

        /// <summary>
        /// Is there any texture?
        /// </summary>
        public bool Has_Texture
        {
            get
            {
                return (_texture24 != null);
            }
        }

        /// <summary>
        /// Number of pixels
        /// </summary>
        public uint PixelCount { get { return Width * Height; } }


        /// <summary>
        /// Width of the default camera view heightmap
        /// </summary>
        public uint Width { get { return _width; } }

        /// <summary>
        /// Height of the default camera view heightmap
        /// </summary>
        public uint Height { get { return _height; } }

        /// <summary>
        /// The x-scaling factor for the heightmap
        /// </summary>
        public float Fx { get { return _fx; } }

        /// <summary>
        /// The y-scaling factor for the heightmap
        /// </summary>
        public float Fy { get { return _fy; } }

        /// <summary>
        /// The z-scaling factor for the heightmap
        /// </summary>
        public float Fz { get { return _fz; } }

        /// <summary>
        /// The minimum height value of the heightmap
        /// </summary>
        public float MinVal { get { return _minVal; } }

        /// <summary>
        /// The maximum height value of the heightmap
        /// </summary>
        public float MaxVal
        {
            get
            {
                return _maxVal;
            }
        }

        /// <summary>
        /// Colour preview of the heights (the height palette from lowest to highest value), made
        /// on first use and kept until new data is imported.
        /// </summary>
        public Bitmap Preview3d
        {
            get
            {
                if (_preview == null && Data != null)
                {
                    _preview = VideoUtility.Scale(Data, (int)Width, (int)Height);
                }
                return _preview;
            }
        }

        /// <summary>
        /// Count the number of points which have the valid bit set
        /// </summary>
        public uint ValidCount
        {
            get
            {
                uint count = 0;
                // Counts again on every call rather than using the count kept by calcMinMax.
                for (int i = 0; i < Width * Height; i++)
                {
                    if (Valid[i] != 0)
                    {
                        count += 1;
                    }
                }

                return count;
            }
        }
        #endregion

        #region Public Methods



        /// <summary>
        /// Gets the real value (formated string) from heightvalue[xpos, ypos]
        /// </summary>
        /// <param name="xpos"></param>
        /// <param name="ypos"></param>
        /// <returns></returns>
        public string Value(int xpos, int ypos)
        {
            if (xpos < 0 ||
                ypos < 0 ||
                xpos >= Width ||
                ypos >= Height)
            {
                return Messages.Invalid;
            }

            // Row-major index: pixel (x, y) is stored at y*Width + x.
            if (Valid[ypos * Width + xpos] != 0)
            {
                // "mm" is literal text in this custom format. Example: Fz=0.001 and a raw value of
                // 1234 give "1.23mm", with the current culture's decimal separator.
                return String.Format("{0:0.00mm}", Fz * Data[ypos * Width + xpos]);
            }
            else
            {
                return Messages.Invalid;
            }


        }





        #endregion
        /// <summary>
        /// Generates a heightmap (including valid field and texture) from the data
        /// </summary>
        /// <param name="result"></param>
        /// <param name="valid"></param>
        /// <param name="texture"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void ImportData(short[] result, byte[] valid, byte[] texture, int width, int height, double fx, double fy, double fz)
        {
            
            // Malformed input returns silently and leaves the current map untouched. The texture
            // length is not checked.
            if (width == 0 || height == 0 || result == null || valid == null || result.Length != width*height || valid.Length != width*height)
            {
                return;
            }

            _preview = null; 
            _fx = (float)fx;
            _fy = (float)fy;
            _fz = (float)fz;
            _texture24 = null;

            // The arrays are copied, so later changes by the caller do not reach this map.
            _data = (short[])result.Clone();
            _valid = (byte[])valid.Clone();

            if (texture != null)
            {
                _texture24 = (byte[])texture.Clone();
            }

            // The size must be set before calcMinMax, which loops over Width*Height.
            _width = (uint)width;
            _height = (uint)height;

            calcMinMax();

        }

        /// <summary>
        /// Import Nanofocus SUR files
        /// </summary>
        /// <param name="filename"></param>
        public unsafe void ImportSUR(string filename)
        {
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException();
            }

            int tmp_width;
            int tmp_height;

            if (SurFileSize(filename, out tmp_width, out tmp_height) != 0)
            {
                throw new IOException("Error while import");
            }

            // Width*Height*3 sizes the texture, so the product has to fit in an int.
            if (tmp_width <= 0 || tmp_height <= 0 || (long)tmp_width * tmp_height * 3 > int.MaxValue)
            {
                throw new IOException("Error while import");
            }

            // From here on the old map is already replaced. A failing load below leaves the new
            // size with zero-filled arrays.
            _width = (uint)tmp_width;
            _height = (uint)tmp_height;

            _valid = new byte[_width * _height];
            _data = new short[_width * _height];
            _texture24 = new byte[_width * _height * 3];

            // Pins the arrays so the native loader can write into them. The sizes passed must
            // match these allocations, with 3 texture bytes per pixel.
            fixed (short* pData = _data)
            {
                fixed (byte* pValid = _valid)
                {
                    fixed (byte* pTexture = _texture24)
                    {
                        if (LoadSurFile(filename, pData, pValid, pTexture, tmp_width, tmp_height, out _fx, out _fy, out _fz) != 0)
                        {
                            throw new IOException("Error while import");
                        }
                    }
                }
            }

            calcMinMax();
        }

        /// <summary>
        /// Import Nanofocus operavison 5.x OMC files
        /// </summary>
        /// <param name="filename"></param>
        public void ImportOMC(string filename)
        {
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException();
            }

            
            short tmp_width = 0;
            short tmp_height = 0;

            IntPtr data_ptr = IntPtr.Zero;
            IntPtr texture_ptr = IntPtr.Zero;

            data_ptr = ReadOMC(filename, ref tmp_width, ref tmp_height, ref _fx, ref _fy, ref _fz);
            // This call overwrites the sizes returned by ReadOMC, so the check and the copies
            // below use its values.
            texture_ptr = GetCamdataOMC(filename, ref tmp_width, ref tmp_height);

            if (tmp_width <= 0 || tmp_height <= 0)
            {
                CleanMemory(data_ptr);
                CleanMemory(texture_ptr);
                throw new IOException("Error while import");
            }

            _width = (uint)tmp_width;
            _height = (uint)tmp_height;

            _valid = new byte[_width * _height];   
            _data = new short[_width * _height];
            _texture24 = null;


            // Copies out of the native buffers before CleanMemory releases them.
            Marshal.Copy(data_ptr, _data, 0, (int)PixelCount);
                
            if (texture_ptr != IntPtr.Zero)
            {
                _texture24 = new byte[_width * _height * 3];
                Marshal.Copy(texture_ptr, _texture24, 0, (int)PixelCount * 3);
            }    

            // No validity mask is copied from the OMC data, so it is derived from the heights.
            GetValidFromHeightdata(_data, _valid, PixelCount);

            CleanMemory(data_ptr);
            if (texture_ptr != IntPtr.Zero)
            {
                CleanMemory(texture_ptr);
            }

            calcMinMax();
        }

        /// <summary>
        /// Saves the measurement to a SUR File
        /// </summary>
        /// <param name="fname"></param>
        public unsafe void SaveHeigtmapWithTextureSur(string fname)
        {
            int result = 0;
            
            // Fixing a null array yields a null pointer, so a map without texture hands null to
            // the native writer.
            fixed (short* pData = Data)
            {
                fixed (byte* pValid = Valid)
                {
                    fixed (byte* pTexture = Texture24)
                    {

                        result = SaveSurFile(fname, pData, pValid, pTexture, (int)Width, (int)Height, Fx, Fy, Fz);
                    }
                }
            }

            // Any nonzero native result is reported as an IOException carrying the file name.
            if (result != 0)
            {
                throw new IOException(fname);
            }
        }

        public unsafe void SaveHeigtmapWithTextureOBJ(string fname)
        {
            int result = 0;

            fixed (short* pData = Data)
            {
                fixed (byte* pValid = Valid)
                {
                    fixed (byte* pTexture = Texture24)
                    {

                        result = SaveOBJFile(fname, pData, pValid, pTexture, (int)Width, (int)Height, Fx, Fy, Fz);
                    }
                }
            }

            if (result != 0)
            {
                throw new IOException(fname);
            }
        }

        public unsafe void SaveHeigtmapWithTextureOMC(string fname)
        {
            int result = 0;

            fixed (short* pData = Data)
            {
                fixed (byte* pValid = Valid)
                {
                    fixed (byte* pTexture = Texture24)
                    {

                        result = SaveOMCFile(fname, pData, pValid, pTexture, (int)Width, (int)Height, Fx, Fy, Fz);
                    }
                }
            }

            if (result != 0)
            {
                throw new IOException(fname);
            }
        }

        /// <summary>
        /// Saves the measurement to an ASCII STL File
        /// </summary>
        /// <param name="fname"></param>
        public unsafe void SaveHeigtmapSTLAscii(string fname)
        {
            int result = 0;

            fixed (short* pData = Data)
            {
                fixed (byte* pValid = Valid)
                {

                    result = SaveSTLFileAscii(fname, pData, pValid, (int)Width, (int)Height, Fx, Fy, Fz);

                }
            }

            if (result != 0)
            {
                throw new IOException(fname);
            }
        }

        /// <summary>
        /// Saves the measurement to a binary STL File
        /// </summary>
        /// <param name="fname"></param>
        public unsafe void SaveHeigtmapSTLBinary(string fname)
        {
            int result = 0;

            fixed (short* pData = Data)
            {
                fixed (byte* pValid = Valid)
                {

                    result = SaveSTLFileBinary(fname, pData, pValid, (int)Width, (int)Height, Fx, Fy, Fz);

                }
            }

            if (result != 0)
            {
                throw new IOException(fname);
            }
        }

        /// <summary>
        /// Apply a new correction
        /// </summary>
        /// <param name="CorrX"></param>
        /// <param name="CorrY"></param>
        /// <param name="CorrZ"></param>
        /// <param name="CorrPlane"></param>
        /// <returns></returns>
        public bool ApplyCorrection(float CorrX, float CorrY, float CorrZ, Heightmap CorrPlane = null)
        {
            bool bResult = false;
            // Math.Abs on floats compared with double.Epsilon is true for any nonzero difference.
            // The factors are multiplied, not replaced. Example: Fx=0.01 and CorrX=1.02 give
            // 0.0102.
            if (Math.Abs(Fx - CorrX) > double.Epsilon ||
                Math.Abs(Fy - CorrY) > double.Epsilon ||
                Math.Abs(Fz - CorrZ) > double.Epsilon)
            {     
                
                _fx *= CorrX;
                _fy *= CorrY;
                _fz *= CorrZ;
                bResult = true;
            }

            // A plane of a different size is skipped without notice.
            if (CorrPlane != null &&
                CorrPlane.Width == this.Width &&
                CorrPlane.Height == this.Height)
            {


                // Rescales plane heights into this map's raw units, using Fz after the scaling
                // above. Example: plane Fz=0.002 over Fz=0.001 turns a plane value of 100 into
                // 200.
                double factz = CorrPlane.Fz / Fz;
                for (int i = 0; i < Width * Height; i++)
                {
                    // Subtracts only where both maps have a valid pixel. MinVal and MaxVal are not
                    // recomputed.
                    if (Valid[i] != 0 && CorrPlane.Valid[i] != 0)
                    {
                        Data[i] -= (short)(CorrPlane.Data[i] * factz);
                    }
                }
                bResult = true;
            }

            return bResult;

        }

        /// <summary>
        /// Treats the smallest height as a no-data marker when the next larger distinct height is
        /// at least 11 above it. Only pixels at the marker become invalid.
        /// </summary>
        private void GetValidFromHeightdata(short[] pData, byte[] pValid, uint size)
        {
            if(pData == null || pValid == null) return;

            short zNextMin = Int16.MaxValue;
            short zMin = Int16.MaxValue;

            for (uint i = 0; i < size; i++)
            {
                short currentValue = pData[i];

                // zMin tracks the smallest value and zNextMin the second-smallest distinct value.
                // Repeats of the minimum change neither.
                if (currentValue < zMin)
                {
                    zNextMin = zMin;
                    zMin = currentValue;
                }
                else if (currentValue < zNextMin && currentValue > zMin)
                {
                    zNextMin = currentValue;
                }
            }

            // The difference is computed in int, so it cannot overflow. Example: heights {-32768,
            // 100, 105} mark the -32768 pixels invalid, while {100, 105} mark everything valid. If
            // all heights are equal, zNextMin stays 32767, so every pixel becomes invalid unless that
            // height lies within 10 of 32767.
            if (zNextMin - zMin >= 11)
            {
                for (int i = 0; i < size; i++)
                {
                    short currentValue = pData[i];

                    if (currentValue == zMin)
                    {
                        pValid[i] = 0;
                    }
                    else
                    {
                        pValid[i] = 1;
                    }
                }

            }
            else
            {
                for (uint i = 0; i < size; i++)
                {
                    pValid[i] = 1;
                }
            }
        }

    }
}
