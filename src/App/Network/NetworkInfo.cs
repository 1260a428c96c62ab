/*
 * Gathers host identity data from DNS and WMI: local IPv4 addresses, the MACs of IP-enabled
 * adapters, a subnet broadcast address, disk serials and the system volume serial. Most methods
 * catch their own failures and return a placeholder such as "no", "NONE" or a fixed or random
 * address instead of throwing. GetLocalIp relies on ResolveHostIp, and GetBroadcastAddress relies
 * on GetLocalIp. Both IP lookups also write their result to a text file in the current directory.
 * GetHardwareId tries several disk serial sources in a fixed order and ends with the system volume
 * serial.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Management;

namespace App.Network
{
    public class NetworkInfo
    {
        //获取本地IP地址
        public string GetLocalIp()
        {
            // The fixed address remains only if ResolveHostIp throws. DNS failures are caught
            // inside ResolveHostIp, which returns its own fallback instead.
            string str = "192.168.1.200";
            try
            {
                str = ResolveHostIp(Dns.GetHostName());
            }
            catch { }
            // The chosen address is written to myip1.txt in the working directory, in GB2312, on
            // every call. This write sits outside the try, so an I/O failure propagates to the
            // caller.
            FileIO.FileHelper.WriteTextFile(System.IO.Directory.GetCurrentDirectory() + "\\" + "myip1.txt", str, "GB2312");
            return str;
        }

        public string GetMacAddress()
        {
            //通过网卡物理地址获取物理地址,并将物理地址作为机器的唯一标识 Mac
            try
            {
                System.Text.StringBuilder stringbuilder = new System.Text.StringBuilder();
                ManagementObjectSearcher moSearcher =
                    new ManagementObjectSearcher("select * from Win32_NetworkAdapterConfiguration");
                foreach (ManagementObject mo in moSearcher.Get())
                {
                    // Adapters without IP enabled are skipped. The MAC strings of the rest are
                    // concatenated with no separator and then passed to dn.StringHelper.fbh.
                    if (Convert.ToBoolean(mo["ipEnabled"]))
                        //当IPEnabled ==true,因为已启动IP的MAC才为有效
                        stringbuilder.Append(mo["MACAddress"]);
                }
                return dn.StringHelper.fbh(stringbuilder.ToString());
            }
            catch (Exception)
            {
                // Any WMI failure returns dn.StringHelper.fcf(50) instead of throwing.
                return dn.StringHelper.fcf(50);
            }
        }
        /// <summary>
        /// 获取广播地址
        /// </summary>
        /// <returns></returns>
        public IPAddress GetBroadcastAddress()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = 'TRUE'");
            ManagementObjectCollection resultCollection = searcher.Get();
            string ipadd = GetLocalIp();
            foreach (ManagementObject result in resultCollection)
            {
                System.String[] ipAddessList = (System.String[])result["IPAddress"];
                foreach (string ipstr in ipAddessList)
                {
                    // The adapter is chosen by matching one of its addresses against GetLocalIp.
                    // If no adapter matches, the method returns null.
                    if (ipstr == ipadd)
                    {
                        System.String[] subnetAddessList = (System.String[])result["IPSubnet"];
                        System.String[] gatewayAddessList = (System.String[])result["DefaultIPGateway"];
                        byte[] addressBytes = IPAddress.Parse(ipAddessList[0]).GetAddressBytes();
                        byte[] subnetBytes = IPAddress.Parse(subnetAddessList[0]).GetAddressBytes();
                        for (int i = 0; i < addressBytes.Length; i++)
                        {
                            addressBytes[i] = (byte)(~subnetBytes[i] | addressBytes[i]);
                        }
                        var subnetAddress = new IPAddress(addressBytes);
                        return subnetAddress;
                    }
                }
            }
            return null;
        }
        public string ResolveHostIp(string strURI)
        {
            string str = "1.1.1.1";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            try
            {
                System.Text.StringBuilder sb_s = new System.Text.StringBuilder();
                IPHostEntry hostEntry = Dns.GetHostEntry(strURI);
                // Only IPv4 entries are considered. Every one is appended to sb with no separator,
                // and sb becomes the content of myip.txt. An address goes into sb_s, followed by a
                // comma, only when cc.CodeValidator().eke accepts it, and sb_s also gets one more
                // comma for every address.
                for (int i = 0; i < hostEntry.AddressList.Length; i++)
                {
                    if (hostEntry.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                    {
                        str = hostEntry.AddressList[i].ToString();
                        if (new cc.CodeValidator().eke(str)) { sb_s.Append(str); sb_s.Append(","); }
                        sb.Append(str);
                        sb_s.Append(",");
                    }
                }
                str = sb_s.ToString();
                if (str != null && str.Length > 2) { str = dn.StringHelper.fba(str, ','); }
            }
            catch (Exception ex)
            {
                Random ran = new Random();
                // On a DNS failure, a random address beginning with "0." is returned. Each of the
                // other three parts is 0 to 254, because the upper bound of Next is exclusive.
                str = "0." + ran.Next(0, 255) + "." + ran.Next(0, 255) + "." + ran.Next(0, 255);
            }
            // Because this runs after the try, the file receives the unseparated list of all IPv4
            // addresses, or an empty string after a failure.
            FileIO.FileHelper.WriteTextFile(System.IO.Directory.GetCurrentDirectory() + "\\" + "myip.txt", sb.ToString(), "GB2312");
            return str;
        }
        /// <summary>
        /// 获取域名ip列表
        /// </summary>
        /// <param name="strURI"></param>
        /// <returns></returns>
        public List<string> ResolveAllIpv4Addresses(string strURI)
        {
            List<string> ls = new List<string>();
            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(strURI);
                for (int i = 0; i < hostEntry.AddressList.Length; i++)
                {
                    if (hostEntry.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                    {
                        string str = hostEntry.AddressList[i].ToString();
                        // Addresses are added only when eke accepts them. A DNS failure yields a
                        // single loopback entry, so an empty list means the lookup worked but no
                        // address passed.
                        if (new cc.CodeValidator().eke(str)) { ls.Add(str); }
                    }
                }
            }
            catch (Exception ex)
            {
                ls.Add("127.0.0.1");
            }
            return ls;
        }

        /// <summary>
        /// 获取所有机器ID
        /// </summary>
        /// <returns></returns>
        public string GetHardwareId()
        {
            // Each source is tried in turn until one gives at least four characters. The "no"
            // placeholder from a failed query has only two, so it also moves on. The final step,
            // the system volume serial, is returned whatever its length.
            string str = GetPhysicalMediaSerial() ?? "";
            if (str.Length < 4) { str = GetDiskDriveSerial() ?? ""; }
            if (str.Length < 4) { str = QueryPhysicalMediaSerial() ?? ""; }
            if (str.Length < 4) { str = GetVolumeSerialNumber(ReadSystemDrive()); }
            return str;
        }
        public static string GetDiskModel()
        {
            string strKey = "";
            try
            {
                ManagementClass mc = new ManagementClass("Win32_DiskDrive");
                // strKey is overwritten for each drive, so the model of the last enumerated drive
                // is returned. With no drives it stays empty. Any failure, including a null model
                // value, gives "no".
                foreach (ManagementObject objMO in mc.GetInstances())
                {
                    strKey = objMO.Properties["model"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                strKey = "no";
            }
            return strKey.ToString();
        }
        /// <summary>
        /// 获取硬盘卷标号
        /// </summary>
        /// <returns></returns>
        private string GetVolumeSerialNumber(string driveLetter)
        {
            // The NONE failure value from ReadSystemDrive passes straight through unchanged.
            if (driveLetter == "NONE") { return driveLetter; }
            string Str_guid;
            try
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                // Builds a WMI object path such as win32_logicaldisk.deviceid="C:" and loads it
                // with Get before reading the property.
                ManagementObject disk = new ManagementObject(@"win32_logicaldisk.deviceid=""" + driveLetter + @":""");
                disk.Get();
                Str_guid = disk.GetPropertyValue("VolumeSerialNumber").ToString();
                // The raw serial is passed through dn.StringHelper.fdu. Any exception, such as a
                // missing property, gives NONE.
                Str_guid = dn.StringHelper.fdu(Str_guid);
            }
            catch (Exception ex)
            {
                Str_guid = "NONE";
            }
            return (Str_guid ?? "").Trim();

        }
        /// <summary>
        /// 系统盘符
        /// </summary>
        /// <returns></returns>
        public string GetSystemDriveLetter()
        {
            string str = ReadSystemDrive();
            // NONE is mapped to C here, whereas GetHardwareId passes NONE along unchanged.
            if (str == "NONE") { str = "C"; }
            return str;
        }

        private string ReadSystemDrive()
        {
            string str = "NONE";
            try
            {
                // The first character of the system folder path is the drive letter, for example C
                // from C:\Windows\system32. An empty path makes Substring throw, and NONE is
                // returned.
                return (System.Environment.GetFolderPath(System.Environment.SpecialFolder.System)??"").Trim().Substring(0, 1);
            }
            catch (Exception ex)
            {
                return str;
            }
        }



        /// <summary>
        /// 获取硬盘ID
        /// </summary>
        /// <returns></returns>
        private string GetPhysicalMediaSerial()
        {
            String HDid = "";
            try
            {
                string strHardDiskID = "";
                ManagementClass cimobject = new ManagementClass("Win32_PhysicalMedia");
                foreach (ManagementObject mo in cimobject.GetInstances())
                {
                    // The loop stops at the first non-empty serial. If every serial is empty or
                    // null, the last one read is kept. A non-string value makes the cast throw,
                    // which gives "no".
                    strHardDiskID = (string)mo.Properties["SerialNumber"].Value;
                    if (strHardDiskID != String.Empty && strHardDiskID != null) { break; }
                }
                HDid = strHardDiskID;
            }
            catch (Exception ex)
            {
                HDid = "no";
            }
            return (HDid ?? "") .Trim();
        }
        private string GetDiskDriveSerial()
        {
            String HDid = "";
            try
            {
                string strHardDiskID = string.Empty;  //获取硬盘ID; 
                ManagementClass cimobject = new ManagementClass("Win32_DiskDrive");
                foreach (ManagementObject mo in cimobject.GetInstances())
                {
                    // Same rule as GetPhysicalMediaSerial, but it reads the SerialNumber of
                    // Win32_DiskDrive instances.
                    strHardDiskID = (string)mo.Properties["SerialNumber"].Value;
                    if (strHardDiskID != String.Empty && strHardDiskID != null) { break; }
                }
                HDid = strHardDiskID;

            }
            catch (Exception ex)
            {
                HDid = "no";
            }
            return (HDid ?? "").Trim();
        }
        private string QueryPhysicalMediaSerial()
        {
            string str = "no";
            try
            {
                //获取硬盘ID; 
                ManagementObjectSearcher Msearcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
                String HDid = null;
                foreach (ManagementObject ManagementObject in Msearcher.Get())
                {
                    // Only the first instance is read, whatever its value. A null SerialNumber
                    // throws on ToString and returns "no", and no instances returns an empty
                    // string.
                    HDid = (ManagementObject["SerialNumber"].ToString()).Trim();
                    break;
                }
                return (HDid ?? "").Trim();
            }
            catch (Exception ex)
            {
                return str;
            }

        }
    }
}
