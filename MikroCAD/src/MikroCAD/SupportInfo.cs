/*
 * Builds a support archive. Collect creates a zip file and adds, in a fixed order, network adapter
 * info, the Visionkit log, the two configuration files when present, application paths and
 * version, device info, the hardware log and the software log. Most entries are first written to a
 * temporary file and then added with Deflate under a fixed entry name, after which the temporary
 * file is deleted at once. An exception from any step leaves Collect, and the using block still
 * disposes the archive.
 */
namespace MikroCAD
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Configuration;
    using System.Management;

    using Common;    

    class SupportInfo
    {
        public static void Collect(String zipfilename)
        {
            string filename, datapath;
            using (ZipStorer zip = ZipStorer.Create(zipfilename, "EVDARIA support info file"))
            {
                // GetTempFileName creates an empty file. The writer is closed before AddFile reads
                // the file, and the file is deleted only after it has been added.
                filename = Path.GetTempFileName();
                using (TextWriter tw = new StreamWriter(filename))
                {
                    try
                    { 
                        tw.WriteLine(Common.Net.GetHostNetworkInfoString()); 
                    }
                    finally
                    {
                        tw.Close();
                    }
                }
                zip.AddFile(ZipStorer.Compression.Deflate, filename, "Networkinfo.txt", "Network info");
                File.Delete(filename);

                filename = System.IO.Path.GetTempFileName();
                using (TextWriter tw = new StreamWriter(filename))
                {
                    try
                    {
                        tw.WriteLine(VisionkitLogger.Log);
                    }
                    finally
                    {
                        tw.Close();
                    }
                }
                zip.AddFile(ZipStorer.Compression.Deflate, filename, "Visionkitlog.txt", "Visionkit log");
                File.Delete(filename);

                { // Configs

                    // Configuration files are added straight from where they are, without a
                    // temporary copy. Each one is skipped when it does not exist, so the archive
                    // may hold neither.
                    datapath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
                    if (File.Exists(datapath))
                    {
                        zip.AddFile(ZipStorer.Compression.Deflate, datapath, "AllUsersConfig.txt", "All users config");
                    }

                    // PerUserRoamingAndLocal gives the path of the local per-user configuration
                    // file.
                    datapath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
                    if (File.Exists(datapath))
                    {
                        zip.AddFile(ZipStorer.Compression.Deflate, datapath, "CurrentUserConfig.txt", "Current user config");
                    }
                }

                { // Application and os info
                    filename = System.IO.Path.GetTempFileName();
                    using (TextWriter tw = new StreamWriter(filename))
                    {
                        try
                        {
                            tw.WriteLine("Data path:         " + Common.Paths.ApplicationDataPath());
                            tw.WriteLine("Executable path:   " + Common.Paths.ExecutablePath());
                            tw.WriteLine("MikroCAD version:  " + System.Windows.Forms.Application.ProductVersion);
                            tw.WriteLine("Logfile directory: " + Common.Logger.LogPath);
                        }
                        finally
                        {
                            tw.Close();
                        }
                    }
                    zip.AddFile(ZipStorer.Compression.Deflate, filename, "Applicationinfo.txt", "Application info");
                    File.Delete(filename);
                }

                // Save information on evdaria device(s)
                filename = System.IO.Path.GetTempFileName();
                // SaveDeviceInfo opens its own writer and closes it before AddFile reads the file.
                SaveDeviceInfo(filename);
                zip.AddFile(ZipStorer.Compression.Deflate, filename, "DeviceInfo.txt", "Device info");
                File.Delete(filename);

                // Save evdaria hardware log
                filename = System.IO.Path.GetTempFileName();
                MikroCADDevice.SaveHardwareLogfile(filename);
                zip.AddFile(ZipStorer.Compression.Deflate, filename, "Hardwarelog.txt", "Hardware log file");
                File.Delete(filename);

                // Save log
                filename = System.IO.Path.GetTempFileName();
                // AppendAllText writes into the empty temporary file that GetTempFileName created.
                System.IO.File.AppendAllText(filename, ApplicationTracker.LogLines);
                zip.AddFile(ZipStorer.Compression.Deflate, filename, "Logfile.txt", "Software log file");
                File.Delete(filename);
            }
         }

        /// <summary>
        /// Writes four lines for each device (description, ID, status and PnP ID), followed by a
        /// blank line. An empty device list gives an empty file.
        /// </summary>
        private static void SaveDeviceInfo(string fname)
        {
            List<Device> devices = DeviceInfo.GetDevices();
            
            using (TextWriter tw = new StreamWriter(fname))
            {
                try
                {
                    foreach (Device d in devices)
                    {
                        tw.WriteLine(d.Description); 
                        tw.WriteLine(d.DeviceID);
                        tw.WriteLine(d.Status);
                        tw.WriteLine(d.PnpDeviceID);
                        tw.WriteLine("");
                    }
                }
                finally
                {
                    tw.Close();
                }
            }

        }
    }
}
