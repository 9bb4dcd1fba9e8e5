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
            string stOld = Environment.GetEnvironmentVariable("Path");
            try
            {
                Environment.SetEnvironmentVariable("Path", "C:\\bin;C:\\tools");
                CEnvironmentTools.AddToPath("C:\\scan");
                CEnvironmentTools.AddToPath("C:\\scan");
                Assert.Equal("C:\\bin;C:\\tools;C:\\scan", Environment.GetEnvironmentVariable("Path"));
                CEnvironmentTools.RemoveFromPath("C:\\tools");
                Assert.Equal("C:\\bin;C:\\scan", Environment.GetEnvironmentVariable("Path"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("Path", stOld);
            }
        }
    }
}
