/*
 * Finds a host's hardware address by sending an ARP request through the Windows IP helper library,
 * using the machine's first IPv4 address when no target is given. GetMacAddress converts the
 * dotted address with inet_addr, calls SendARP and turns the returned 64-bit value into a
 * colon-separated upper-case hex string.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

namespace Network
{
    class MacAddressHelper
    {
        [DllImport("Ws2_32.dll")]
        private static extern int inet_addr(string str);

        [DllImport("Iphlpapi.dll")]
        private static extern int SendARP(Int32 destIP, Int32 srcIP, ref Int64 macAddr, ref Int32 phyAddrLen);

        /// <summary>
        /// Returns the first InterNetwork (IPv4) address of the local host name; with none, the
        /// copied array is empty and reading element 0 throws.
        /// </summary>
        public static String GetLocalIpAddress()//获取本地IP  
        {
            IPAddress[] addresses = Dns.GetHostAddresses(Dns.GetHostName());
            System.Collections.Specialized.StringCollection hardIP = new System.Collections.Specialized.StringCollection();
            foreach (IPAddress addr in addresses)
            {
                if (addr.AddressFamily.ToString() == "InterNetwork")
                {
                    hardIP.Add(addr.ToString());
                }
            }
            String[] ipaddr = new String[hardIP.Count];
            hardIP.CopyTo(ipaddr, 0);
            return ipaddr[0];
        }

        /// <summary>  
        /// 获取目标IP地址的Mac地址,没有找到则返回空字符串  
        /// </summary>  
        public static string GetMacAddress(string DestIP)
        {
            if (DestIP == "")
            {
                DestIP = GetLocalIpAddress();
            }
            Int32 ldest = inet_addr(DestIP); //目的ip  
            Int64 macinfo = new Int64();
            Int32 len = 6;
            try
            {
                SendARP(ldest, 0, ref macinfo, ref len);
                // SendARP writes the six address bytes in memory order, so on little-endian
                // Windows the first byte lands lowest in the Int64; e.g. 00:1A:2B:3C:4D:5E arrives
                // as 0x5E4D3C2B1A00, prints as 5e4d3c2b1a00, and the substrings below read it back
                // from the end.
                string stmac = System.Convert.ToString(macinfo, 16);
                while (stmac.Length < 12)
                {
                    stmac = stmac.PadLeft(12, '0');
                }
                // PadLeft restores leading zeros dropped by the hex conversion; an all-zero value,
                // a string longer than 12 digits or any exception ends in the empty result.
                if (stmac != "000000000000" && stmac.Length == 12)
                {
                    string mac1 = stmac.Substring(10, 2);
                    string mac2 = stmac.Substring(8, 2);
                    string mac3 = stmac.Substring(6, 2);
                    string mac4 = stmac.Substring(4, 2);
                    string mac5 = stmac.Substring(2, 2);
                    string mac6 = stmac.Substring(0, 2);
                    string macaddr = mac1 + ":" + mac2 + ":" + mac3 + ":" + mac4 + ":" + mac5 + ":" + mac6;
                    return macaddr.ToUpper();  //返回的Mac地址  
                }
            }
            catch
            {
            }
            return ""; //没找到返回空  
        }
    }
}
