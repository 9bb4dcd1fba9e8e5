/*
 * Text capability bit flags. Each member is a single distinct bit, so they combine with OR and are
 * tested with AND. The values run in single bits up to 0x4000, and ScrollBlt is 0x10000.
 */
namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI text capabilities.
    /// </summary>
    public enum GDITextCaps
    {
        OPCharacter = 0x0001,
        OPStroke = 0x0002,
        CPStroke = 0x0004,
        CR90 = 0x0008,
        CRAny = 0x0010,
        SFXYIndep = 0x0020,
        SADouble = 0x0040,
        SAInteger = 0x0080,
        SAContin = 0x0100,
        EADouble = 0x0200,
        IAAble = 0x0400,
        UAAble = 0x0800,
        SOAble = 0x1000,
        RAAble = 0x2000,
        VAAble = 0x4000,
        ScrollBlt = 0x10000
    }
}
