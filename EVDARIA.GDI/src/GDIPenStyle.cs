/*
 * Gives the pen styles. CGDIPen casts a style to int and passes it straight to CreatePen.
 */
namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI pen style.
    /// </summary>
    public enum GDIPenStyle
    {
        Solid = 0x00000000,
        Dash = 0x00000001,
        Dot = 0x00000002,
        DashDot = 0x00000003,
        DashDotDot = 0x00000004,
        Null = 0x5
    }
}
