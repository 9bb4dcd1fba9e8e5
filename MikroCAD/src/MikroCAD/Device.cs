/*
 * Holds four text fields that describe one device. The constructor sets them once and the private
 * setters keep them fixed afterwards. SupportInfo writes them out line by line.
 */
namespace MikroCAD
{
    using System.Management;
    using System.Windows.Forms;

    class Device
    {
        public Device(string deviceID, string pnpDeviceID, string description, string status)
        {
            this.DeviceID = deviceID;
            this.PnpDeviceID = pnpDeviceID;
            this.Description = description;
            this.Status = status;
        }

        public string DeviceID { get; private set; }
        public string PnpDeviceID { get; private set; }
        public string Description { get; private set; }
        public string Status { get; private set; }
    }
}
