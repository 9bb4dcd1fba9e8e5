// Stand-in for the studiables of the Mountains type library (mountainsLib): a factory and matrices that
// keep their values in memory and save them as a Digital Surf .sur file. Only what MMapControl calls.
using System.Collections.Generic;

namespace mountainsLib
{
    public enum DSStudiableType
    {
        mSurface,
        mInt32BitsImage,
        mUInt16BitsImage
    }

    public enum AxisType
    {
        COORDINATE_AXIS_X,
        COORDINATE_AXIS_Y,
        COORDINATE_AXIS_Z
    }

    public enum FileFormat
    {
        mFileFormatSur
    }

    public enum MultiLayerOpeningMode
    {
        mMultiLayerModeAddAll
    }

    public interface IMatrixLine
    {
        void Set(int x, int value);
    }

    public interface IMatrixMaskLine
    {
        void Set(int x, int value);
    }

    public interface IMatrixMask
    {
        void Lock();
        void Unlock();
        IMatrixMaskLine GetLine(int y);
    }

    public interface IMatrixStudiable
    {
        int XSize { get; }
        int YSize { get; }
        IDictionary<AxisType, double> AxisSpacingInBaseUnit { get; }
        void Lock();
        void Unlock();
        IMatrixLine GetLine(int y);
        IMatrixMask CreateMask();
        void set_Layer(int index, IMatrixStudiable layer);
        void save(string file, FileFormat format);
    }

    public class CoStudiableFactoryClass
    {
        public IMatrixStudiable CreateSurface(int xSize, int ySize)
        {
            return new MatrixStudiable(DSStudiableType.mSurface, xSize, ySize);
        }

        /// <summary>
        /// A matrix of the given type; the last two sizes (further dimensions) are not kept.
        /// </summary>
        public IMatrixStudiable CreateMatrixStudiable(DSStudiableType type, int xSize, int ySize, int zSize, int tSize)
        {
            return new MatrixStudiable(type, xSize, ySize);
        }
    }

    /// <summary>
    /// One row of a matrix or mask: writes go straight into the matrix's values.
    /// </summary>
    class MatrixLine : IMatrixLine, IMatrixMaskLine
    {
        readonly int[] values;
        readonly int start;

        internal MatrixLine(int[] values, int start)
        {
            this.values = values;
            this.start = start;
        }

        public void Set(int x, int value)
        {
            values[start + x] = value;
        }
    }

    /// <summary>
    /// Mask values as the program writes them: Measured (9) for a measured point, any other value
    /// (the program writes 22) for a point without measure. A new mask marks every point measured.
    /// Lock and Unlock guard nothing here: the values are in memory.
    /// </summary>
    class MatrixMask : IMatrixMask
    {
        internal const int Measured = 9;
        internal readonly int[] Values;
        readonly int xSize;

        internal MatrixMask(int xSize, int ySize)
        {
            this.xSize = xSize;
            Values = new int[xSize * ySize];
            for (int i = 0; i < Values.Length; i++)
                Values[i] = Measured;
        }

        public void Lock() { }
        public void Unlock() { }

        public IMatrixMaskLine GetLine(int y)
        {
            return new MatrixLine(Values, y * xSize);
        }
    }

    /// <summary>
    /// A matrix of integer points. Layer 0 is the matrix itself until another is set in its place;
    /// save writes every layer, with this matrix's axis spacing.
    /// </summary>
    class MatrixStudiable : IMatrixStudiable
    {
        internal readonly DSStudiableType Type;
        internal readonly int[] Values;
        internal MatrixMask Mask;
        readonly List<MatrixStudiable> layers = new List<MatrixStudiable>();

        internal MatrixStudiable(DSStudiableType type, int xSize, int ySize)
        {
            Type = type;
            XSize = xSize;
            YSize = ySize;
            Values = new int[xSize * ySize];
            layers.Add(this);
            AxisSpacingInBaseUnit = new Dictionary<AxisType, double>
            {
                { AxisType.COORDINATE_AXIS_X, 1 }, { AxisType.COORDINATE_AXIS_Y, 1 }, { AxisType.COORDINATE_AXIS_Z, 1 }
            };
        }

        public int XSize { get; private set; }
        public int YSize { get; private set; }
        public IDictionary<AxisType, double> AxisSpacingInBaseUnit { get; private set; }

        public void Lock() { }
        public void Unlock() { }

        public IMatrixLine GetLine(int y)
        {
            return new MatrixLine(Values, y * XSize);
        }

        public IMatrixMask CreateMask()
        {
            return Mask = new MatrixMask(XSize, YSize);
        }

        public void set_Layer(int index, IMatrixStudiable layer)
        {
            while (layers.Count <= index)
                layers.Add(null);
            layers[index] = (MatrixStudiable)layer;
        }

        public void save(string file, FileFormat format)
        {
            SurFile.Write(file, layers.FindAll(l => l != null), AxisSpacingInBaseUnit[AxisType.COORDINATE_AXIS_X],
                          AxisSpacingInBaseUnit[AxisType.COORDINATE_AXIS_Y], AxisSpacingInBaseUnit[AxisType.COORDINATE_AXIS_Z]);
        }
    }
}
