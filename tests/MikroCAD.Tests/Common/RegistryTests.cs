/*
 * Tests CRegistry on the LocalMachine registry under SOFTWARE and the base name. xUnit builds a
 * new class instance for each test, so the constructor initialises the base key before every test
 * and Dispose deletes the whole tree after it, which lets each test start empty. Values are
 * written by one CRegistry instance and read back through another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVDARIA.Common.RegistryTools;
using Microsoft.Win32;
using Xunit;

namespace MikroCAD.Tests.Common
{
    // CRegistry in LocalMachine\SOFTWARE\<base> of Mono's registry, which keeps key names in lower case.
    public class RegistryTests : IDisposable
    {
        const string Base = "EVDARIA.Common.Tests";

        public RegistryTests() { Assert.True(CRegistry.Initialize(Base)); }

        /// <summary>
        /// The false argument keeps DeleteSubKeyTree from throwing when the tree is already
        /// missing.
        /// </summary>
        public void Dispose() { Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\" + Base, false); }

        [Fact]
        public void ValuesOfEachTypeRoundTrip()
        {
            CRegistry Reg = new CRegistry("Scanner");
            Reg.WriteString("Camera", "Name", "MC 1");
            Reg.WriteBool("Camera", "Mirror", true);
            Reg.WriteInteger("Camera", "Port", -42);
            Reg.WriteFloat("Camera", "Gain", 1.25);

            // A second instance on the same section reads the values, so they must have reached
            // the registry.
            CRegistry Read = new CRegistry("Scanner");
            Assert.Equal("MC 1", Read.ReadString("Camera", "Name", ""));
            Assert.True(Read.ReadBool("Camera", "Mirror", false));
            Assert.Equal(-42, Read.ReadInteger("Camera", "Port", 0));
            Assert.Equal(1.25, Read.ReadFloat("Camera", "Gain", 0));
            // A section that was never written gives the default, here 3.
            Assert.Equal(3, Read.ReadInteger("Light", "Port", 3));
        }

        [Fact]
        public void SectionsAndValuesAreListedAndDeleted()
        {
            CRegistry Reg = new CRegistry("Scanner");
            Reg.WriteString("Camera", "Name", "MC 1");
            Reg.WriteInteger("Camera", "Port", 42);
            Reg.WriteString("Light", "Mode", "on");

            List<string> Items = new List<string>();
            // Names are lowered because the registry may return them in lower case, and sorted
            // because their enumeration order is not asserted.
            Assert.Equal(new[] { "camera", "light" }, Reg.ReadSections(Items).Select(s => s.ToLower()).OrderBy(s => s));
            // ReadSections fills the list passed in and also returns the names; with null it still
            // returns them, equal to what the list received.
            Assert.Equal(Reg.ReadSections(null), Items);
            // Section values come back as "name=value" strings, with the integer written as text.
            Assert.Equal(new[] { "Name=MC 1", "Port=42" }, Reg.ReadSectionValues("Camera").OrderBy(s => s));

            Reg.DeleteKey("Camera", "Port");
            Reg.EraseSection("Light");
            Assert.Equal(new[] { "Name=MC 1" }, Reg.ReadSectionValues("Camera"));
            // After EraseSection the value is gone and the default "off" comes back.
            Assert.Equal("off", Reg.ReadString("Light", "Mode", "off"));
        }
    }
}
