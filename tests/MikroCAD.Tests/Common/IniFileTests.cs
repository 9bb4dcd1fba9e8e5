/*
 * Tests CIniFile against real temporary files. Values of each type are written and then checked
 * both as raw file text and through the typed readers, missing entries fall back to the caller's
 * defaults, and deletions remove whole lines. Each test makes its own uniquely named file through
 * NewFile, so no two tests touch the same file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EVDARIA.Common.IniFiles;
using Xunit;

namespace MikroCAD.Tests.Common
{
    // CIniFile over the kernel32 profile functions of stubs/win32 (mapped by EVDARIA.Common.dll.config).
    public class IniFileTests
    {
        static string NewFile(string stText = null)
        {
            // The GUID in "N" form is 32 hex digits with no dashes, so every call gets a new file
            // name in the temp folder.
            string stFile = Path.Combine(Path.GetTempPath(), "common_" + Guid.NewGuid().ToString("N") + ".ini");
            // With null text no file is created, so a test can also start from a path that does
            // not exist yet.
            if (stText != null) File.WriteAllText(stFile, stText);
            return stFile;
        }

        [Fact]
        public void ValuesOfEachTypeAreWrittenReadAndListed()
        {
            string stFile = NewFile();
            CIniFile Ini = CIniFile.Create(stFile);
            Ini.WriteString("Scanner", "Name", "MC 1");
            Ini.WriteInteger("Scanner", "Port", -42);
            Ini.WriteFloat("Scanner", "Gain", 1.25);
            Ini.WriteBool("View", "Grid", true);

            // The exact text fixes the layout: sections in the order first written, keys in write
            // order, CRLF line ends, no spaces around '=', true stored as 1 and the float written
            // with a dot.
            Assert.Equal("[Scanner]\r\nName=MC 1\r\nPort=-42\r\nGain=1.25\r\n[View]\r\nGrid=1\r\n", File.ReadAllText(stFile));
            Assert.Equal("MC 1", Ini.ReadString("Scanner", "Name", ""));
            Assert.Equal(-42, Ini.ReadInteger("Scanner", "Port", 0));
            Assert.Equal(1.25, Ini.ReadFloat("Scanner", "Gain", 0));
            Assert.True(Ini.ReadBool("View", "Grid", false));

            List<string> Items = new List<string>();
            Assert.True(Ini.ReadSections(Items));
            Assert.Equal(new[] { "Scanner", "View" }, Items);
            // The same list is passed again, and the assertion expects only the Scanner lines, so
            // ReadSection replaces what the list held instead of appending to it.
            Assert.True(Ini.ReadSection("Scanner", Items));
            Assert.Equal(new[] { "Name=MC 1", "Port=-42", "Gain=1.25" }, Items);
            // ReadSectionValues yields only the text right of '=', in file order.
            Assert.True(Ini.ReadSectionValues("Scanner", Items));
            Assert.Equal(new[] { "MC 1", "-42", "1.25" }, Items);
        }

        [Fact]
        public void MissingValuesGiveTheDefaults()
        {
            CIniFile Ini = new CIniFile(NewFile("[S]\r\nText=abc\r\n"));

            // An empty section name matches no section, so the default comes back even though Text
            // exists under [S].
            Assert.Equal("def", Ini.ReadString("", "Text", "def"));
            // "abc" is not a number, so ReadFloat returns the default 2.5 instead of failing.
            Assert.Equal(2.5, Ini.ReadFloat("S", "Text", 2.5));
            Assert.False(Ini.ReadSection("X", new List<string>()));
            // A path with no file behind it has no sections, and ReadSections reports that with
            // false.
            Assert.False(new CIniFile(NewFile()).ReadSections(new List<string>()));
        }

        [Fact]
        public void DeleteKeyAndEraseSectionRemoveWholeLines()
        {
            string stFile = NewFile("[A]\r\nx=1\r\nKey = 2\r\ny=3\r\n\r\n[B]\r\nKey=4\r\n[C]\r\nz=5\r\n");
            CIniFile Ini = new CIniFile(stFile);

            // Section and key match regardless of case, and "Key = 2" matches despite the spaces
            // around '='; the expected text shows the whole line is removed without leaving a
            // blank one.
            Ini.DeleteKey("a", "KEY");
            Assert.Equal("[A]\r\nx=1\r\ny=3\r\n\r\n[B]\r\nKey=4\r\n[C]\r\nz=5\r\n", File.ReadAllText(stFile));
            // Neither a key that is absent from its section nor a section that does not exist
            // changes the file.
            Ini.DeleteKey("C", "Key");
            Ini.DeleteKey("D", "x");
            // EraseSection removes the header and each key line up to the next header, again
            // matching the name regardless of case.
            Ini.EraseSection("b");
            Assert.Equal("[A]\r\nx=1\r\ny=3\r\n\r\n[C]\r\nz=5\r\n", File.ReadAllText(stFile));
            Ini.EraseSection("C");
            // The blank line that stood before [B] belongs to [A] and survives both erasures.
            Assert.Equal("[A]\r\nx=1\r\ny=3\r\n\r\n", File.ReadAllText(stFile));
            Assert.Equal("none", Ini.ReadString("A", "Key", "none"));
        }
    }
}
