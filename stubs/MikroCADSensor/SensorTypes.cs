// Stand-in for the scanner (the mikroCAD sensor and its native library, which cannot be had here):
// the callback type for a lost connection and the simple calibration's parameter block.
namespace EVDARIA.MikroCADSDK
{
    /// <summary>Called when the connection to the sensor is lost.</summary>
    public delegate void COMM_ERROR();

    /// <summary>The target dimensions of the simple calibration, in mm.</summary>
    public class CSimpleCalibParameter
    {
        public class CPieces
        {
            public float m_fGridX;       // Gitterabstand in X
            public float m_fGridY;       // Gitterabstand in Y
            public float m_fGrooveDepth; // Nuttiefe
        }

        public CPieces m_Pieces = new CPieces();
    }
}
