/*
 * Tests CEnvironmentTools.AddToPath and RemoveFromPath on the process's Path variable. The test
 * sets known values first and restores the original in finally.
 */
using System;
using EVDARIA.Common;
using Xunit;

namespace MikroCAD.Tests.Common
{
    public class EnvironmentToolsTests
    {
        [Fact]
        public void PathFolderIsAddedAndRemoved()
        {
            // Saved so that later tests in the same process see an unchanged Path.
            string stOld = Environment.GetEnvironmentVariable("Path");
            try
            {
                Environment.SetEnvironmentVariable("Path", "C:\\bin;C:\\tools");
                CEnvironmentTools.AddToPath("C:\\scan");
                // The second call with the same folder must not append a duplicate entry.
                CEnvironmentTools.AddToPath("C:\\scan");
                Assert.Equal("C:\\bin;C:\\tools;C:\\scan", Environment.GetEnvironmentVariable("Path"));
                CEnvironmentTools.RemoveFromPath("C:\\tools");
                Assert.Equal("C:\\bin;C:\\scan", Environment.GetEnvironmentVariable("Path"));

                // A folder is matched as a whole entry, not as part of a longer one.
                Environment.SetEnvironmentVariable("Path", "C:\\bin;C:\\scanner\\bin;C:\\tools");
                CEnvironmentTools.AddToPath("C:\\scan");
                CEnvironmentTools.RemoveFromPath("C:\\scanner");
                // "C:\tool" is only a prefix of "C:\tools", so nothing is removed.
                CEnvironmentTools.RemoveFromPath("C:\\tool");
                Assert.Equal("C:\\bin;C:\\scanner\\bin;C:\\tools;C:\\scan", Environment.GetEnvironmentVariable("Path"));
                // Removing the last entry must not leave a trailing semicolon.
                CEnvironmentTools.RemoveFromPath("C:\\scan");
                Assert.Equal("C:\\bin;C:\\scanner\\bin;C:\\tools", Environment.GetEnvironmentVariable("Path"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("Path", stOld);
            }
        }
    }
}
