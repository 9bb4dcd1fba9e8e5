/*
 * Gathers the IPv4 settings of this machine's active network adapters and provides IPv4 address
 * arithmetic as extension methods on IPAddress. GetHostNetworkInfo filters the interfaces and
 * fills one NetworkAdapterInfo for each adapter that qualifies. GetHostNetworkInfoString turns
 * that list into text through NetworkAdapterInfo.ToString. The arithmetic helpers convert an
 * address to a host-order UInt32 with ToUInt and back with ConvertToIP, so increments and
 * comparisons work on plain integers. The broadcast and network helpers apply the mask byte by
 * byte instead. No state is kept between calls.
 */
namespace Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;

    /// <summary>
    /// Plain holder that GetHostNetworkInfo fills. ToString calls ToString on every address field,
    /// so all of them must be set before it is used, and GetHostNetworkInfo sets each one before
    /// adding the object.
    /// </summary>
    public class NetworkAdapterInfo
    {
        public string name;
        public PhysicalAddress macAddress;
        public IPAddress ipAddress;
        public IPAddress gateway;
        public IPAddress subnet;
        public int dhcpServers;
        public bool dhcpFlag;
        public bool isDnsEligible;

        public override String ToString()
        {
            String rc = "";
            rc += "Name:             " + name + Environment.NewLine;
            rc += "Physical Address: " + macAddress.ToString() + Environment.NewLine;
            rc += "Ip Address:       " + ipAddress.ToString() + Environment.NewLine;
            rc += "Gateway:          " + gateway.ToString() + Environment.NewLine;
            rc += "Subnet:           " + subnet.ToString() + Environment.NewLine;
            rc += "Dhcp Servers:     " + dhcpServers.ToString() + Environment.NewLine;
            rc += "Dhcp Flag:        " + dhcpFlag.ToString() + Environment.NewLine;
            rc += "Is Dns Eligible:  " + isDnsEligible.ToString() + Environment.NewLine;

            return rc;
        }
    }

    public static class Net
    {
        public static UInt32 ToUInt(this IPAddress ip)
        {
            UInt32 ipBytes = BitConverter.ToUInt32(ip.GetAddressBytes(), 0);
            return (UInt32)IPAddress.NetworkToHostOrder((Int32)ipBytes);
        }

        /// <summary>
        /// Inverse of ToUInt. The cast to uint before the implicit widening to long keeps values of
        /// 0x80000000 and above positive, so 0xC0A8010A comes back as 192.168.1.10.
        /// </summary>
        public static IPAddress ConvertToIP(UInt32 value)
        {
            return new IPAddress((uint)IPAddress.HostToNetworkOrder((int)value));
        }

        public static IPAddress GetBroadcastAddress(this IPAddress address, IPAddress subnetMask)
        {
            byte[] ipAdressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();
            if (ipAdressBytes.Length != subnetMaskBytes.Length)
            {
                return IPAddress.None;
            }

            byte[] broadcastAddress = new byte[ipAdressBytes.Length];
            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipAdressBytes[i] | (subnetMaskBytes[i] ^ 255));
            }
            return new IPAddress(broadcastAddress);
        }

        public static IPAddress GetNetworkAddress(this IPAddress address, IPAddress subnetMask)
        {
            byte[] ipAdressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();
            if (ipAdressBytes.Length != subnetMaskBytes.Length)
            {
                return IPAddress.None;
            }
            byte[] networkAddress = new byte[ipAdressBytes.Length];
            for (int i = 0; i < networkAddress.Length; i++)
            {
                networkAddress[i] = (byte)(ipAdressBytes[i] & (subnetMaskBytes[i]));
            }
            return new IPAddress(networkAddress);
        }

        public static bool IsInSameSubnet(this IPAddress address2, IPAddress address, IPAddress subnetMask)
        {
            IPAddress network1 = address.GetNetworkAddress(subnetMask);
            IPAddress network2 = address2.GetNetworkAddress(subnetMask);
            return network1.Equals(network2);
        }

        /// <summary>
        /// Increments an IP Address.
        /// </summary>
        /// <param name="ip">The IP Address.</param>
        /// <returns>The incremented IP Address.</returns>
        public static IPAddress IncrementHostIP(IPAddress ip)
        {
            return IncrementNetworkIP(ip, IPAddress.Broadcast);
        }

        public static IPAddress IncrementNetworkIP(IPAddress ip, IPAddress mask)
        {
            uint maskAsInt = ToUInt(mask);
            uint ncount    = (~maskAsInt) + 1;
            uint ipAsInt   = ToUInt(ip) + ncount;
            return new IPAddress((uint)IPAddress.HostToNetworkOrder((int)ipAsInt));
        }

        public static int CompareTo(this IPAddress ip1, IPAddress ip2)
        {
            var b1 = ToUInt(ip1);
            var b2 = ToUInt(ip2);
            return b1.CompareTo(b2);
        }

        /// <summary>
        /// Numbers the adapters from 1 in the order GetHostNetworkInfo returns them and puts a
        /// blank line after each block. An empty list gives an empty string.
        /// </summary>
        public static String GetHostNetworkInfoString()
        {
            String rc = "";

            // get network info for local network interfaces 
            List<NetworkAdapterInfo> adapters = Common.Net.GetHostNetworkInfo();

            int i = 0;
            foreach (NetworkAdapterInfo info in adapters)
            {
                rc += "Adapter " + (++i).ToString() + Environment.NewLine;
                rc += info.ToString();
                rc += Environment.NewLine;
            }
            return rc;
        }

        // Returns the network info for all interfaces that
        // are operational (up) 
        public static List<NetworkAdapterInfo> GetHostNetworkInfo()
        {
            List<NetworkAdapterInfo> lst = new List<NetworkAdapterInfo>();

            // walk through the network adapters in this system and store
            // the adapter's logical network name, physical address (mac), IP address,
            // and default gateway address 
            foreach (NetworkInterface adapter in
                     NetworkInterface.GetAllNetworkInterfaces())
            {
                // must be up, support IPv4, not be a loopback or tunnel interface 
                if (adapter.OperationalStatus == OperationalStatus.Up &&
                    adapter.Supports(NetworkInterfaceComponent.IPv4) &&
                    adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                    adapter.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                {
                    IPInterfaceProperties properties = adapter.GetIPProperties();
                    IPv4InterfaceProperties ipProps = properties.GetIPv4Properties();
                    // Adapters without IPv4 properties are left out.
                    if (ipProps != null)
                    {
                        NetworkAdapterInfo info = new NetworkAdapterInfo();
                        info.name = adapter.Name;
                        info.macAddress = adapter.GetPhysicalAddress();
                        info.dhcpFlag = ipProps.IsDhcpEnabled;

                        foreach (IPAddress dhcp in properties.DhcpServerAddresses)
                        {
                            if (!dhcp.Equals(IPAddress.Any) && !dhcp.Equals(IPAddress.Broadcast) && !IPAddress.IsLoopback(dhcp))
                                info.dhcpServers++;
                        }

                        // address and gateways are lists; addresses can have more than one
                        // entry and there can be multiple gateways. This means that if you have
                        // two network cards installed and both of them are properly configured
                        // (with one IP address assigned to each card), this sample code will 
                        // list both IP addresses here 
                        if (properties.GatewayAddresses.Count > 0)
                        {
                            // Only the first gateway is kept.
                            info.gateway = properties.GatewayAddresses[0].Address;
                        }
                        else
                        {
                            info.gateway = new IPAddress(0);
                        } 

                        foreach (UnicastIPAddressInformation unicastIPAddressInformation in properties.UnicastAddresses)
                        {
                            // Only the first IPv4 unicast address is used, and the adapter is
                            // added only here. An adapter with no IPv4 unicast address is
                            // therefore left out, and no adapter appears twice.
                            if (unicastIPAddressInformation.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                info.ipAddress = unicastIPAddressInformation.Address;
                                info.subnet = unicastIPAddressInformation.IPv4Mask;
                                info.isDnsEligible = unicastIPAddressInformation.IsDnsEligible;
                                lst.Add(info);
                                break;
                            }
                        }
                    }
                }
            }
            return lst;
        }
    }
}
