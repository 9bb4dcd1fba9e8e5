/*
 * Checks that the support info zip gathers the program log, the UDP listener's text and the info
 * files, and that the application log records each report once and names a traced method's
 * arguments. Both tests start ApplicationTracker before reporting.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Common;
using Xunit;

namespace MikroCAD.Tests.Program
{
    // The support info zip with the program's, the sensor's and the UDP log listener's texts.
    public class SupportInfoTests
    {
        [Fact]
        public void Collect_ZipsLogsAndInfos_WithTheUdpLoggersText()
        {
            ApplicationTracker.Start();
            // Reported inside Report.Quiet, yet the entry must still appear in Logfile.txt.
            using (new Report.Quiet())
                Report.Info("support info test entry");
            VisionkitLogger.StartListening();
            using (var sender = new UdpClient())
            {
                byte[] text = Encoding.ASCII.GetBytes("sensor says hello");
                // Sent over loopback to the port the listener reads; the loop below polls Log up
                // to 50 times 100 ms, about 5 seconds, and goes on even if the text never arrives,
                // leaving the zip assertion to fail.
                sender.Send(text, text.Length, new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 44333));
            }
            for (int i = 0; i < 50 && (VisionkitLogger.Log ?? "").IndexOf("sensor says hello") < 0; i++)
                Thread.Sleep(100);

            string zipFile = Path.Combine(Path.GetTempPath(), "MikroCAD_supportinfo_test.zip");
            // Removes a zip left by an earlier run before Collect writes a new one.
            File.Delete(zipFile);
            SupportInfo.Collect(zipFile);

            using (ZipArchive zip = ZipFile.OpenRead(zipFile))
            {
                string Text(string name)
                {
                    using (var reader = new StreamReader(zip.GetEntry(name).Open()))
                        return reader.ReadToEnd();
                }
                // Subset: the zip must hold these six entries and may hold more.
                Assert.Subset(zip.Entries.Select(e => e.FullName).ToHashSet(), new[] { "Networkinfo.txt", "Visionkitlog.txt",
                    "Applicationinfo.txt", "DeviceInfo.txt", "Hardwarelog.txt", "Logfile.txt" }.ToHashSet());
                Assert.Contains("sensor says hello", Text("Visionkitlog.txt"));
                Assert.Contains("support info test entry", Text("Logfile.txt"));
                Assert.Contains("Executable path:", Text("Applicationinfo.txt"));
            }
            File.Delete(zipFile);
        }

        /// <summary>
        /// The out parameter comes first, so the logged arguments must begin after it, as
        /// name="probe".
        /// </summary>
        private static void Traced(out int result, string name)
        {
            using (new Tracker(name))
                result = name.Length;
        }

        // A second start logs each report once, and a traced method names the arguments after an out parameter.
        [Fact]
        public void Log_HoldsEachReportOnce_AfterASecondStart_AndTheArgumentsOfATracedMethod()
        {
            ApplicationTracker.Start();
            // A second Start must not make the report below appear twice.
            ApplicationTracker.Start();
            Report.Info("second start entry");
            Traced(out int length, "probe");

            string lines = ApplicationTracker.LogLines;
            Assert.Single(lines.Split('\n'), line => line.Contains("second start entry"));
            Assert.Contains("Traced(name=\"probe\")", lines);
        }
    }
}
