/*
 * Bit flags for polygon drawing capabilities. Several can be ORed together, and each one is tested
 * with bitwise AND.
 */
namespace EVDARIA.GDI
{
    /// <summary>
    /// Polygonial caps.
    /// </summary>
    public enum GDIPolygonialCaps
    {
        None = 0,
        Polygon = 1,
        WindRectangle = 2,
        WindPolygon = 4,
        /// <summary>
        /// Shares the value 4 with WindPolygon, so the two names compare equal.
        /// </summary>
        Trapezoid = 4,
        ScanLine = 8,
        Wide = 16,
        Styled = 32,
        WideStyled = 64,
        Interiors = 128,
        PolyPolygon = 256,
        Paths = 512
    }
}
