/*
 * Lists the device technology kinds as numbered values from 0 to 6, following the Win32 DT_
 * constants.
 */
namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI device technology.
    /// </summary>
    public enum GDIDeviceTechnology
    {
        Plotter = 0,
        RasDisplay = 1,
        RasPrinter = 2,
        RasCamera = 3,
        CharStream = 4,
        MetaFile = 5,
        DispFile = 6
    }
}
