namespace MikroCAD
{
    using System;
    using System.Collections.Generic;
    using System.Management;

    /// <summary>
    /// Lists the scanner's devices as the machine's device manager shows them.
    /// </summary>
    static class DeviceInfo
    {
        /// <summary>
        /// Plug-and-play entries of the scanner's maker. An empty list when the management service
        /// does not answer.
        /// </summary>
        public static List<Device> GetDevices()
        {
            var devices = new List<Device>();
            try
            {
                using (var searcher = new ManagementObjectSearcher(
                    "SELECT * FROM Win32_PnPEntity WHERE Manufacturer LIKE '%EVDARIA%'"))
                {
                    foreach (ManagementBaseObject entry in searcher.Get())
                    {
                        devices.Add(new Device((string)entry.GetPropertyValue("DeviceID"),
                                               (string)entry.GetPropertyValue("PNPDeviceID"),
                                               (string)entry.GetPropertyValue("Description"),
                                               (string)entry.GetPropertyValue("Status")));
                    }
                }
            }
            catch (Exception e)
            {
                using (new Common.Report.Quiet())
                {
                    Common.Report.Info("Device list not available: " + e.Message);
                }
            }
            return devices;
        }
    }
}
