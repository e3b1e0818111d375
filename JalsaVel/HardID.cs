/*
 * Collects machine-specific values that identify the computer: a disk model through DiskID32.dll,
 * processor ID and BIOS data through WMI, the MAC of a wired adapter, and a combined ID through
 * HardwareID.dll. GetCpuID and GetMAC return an empty string when their lookup throws. The two
 * static HardwareID.dll wrappers first check that the DLL file exists and reports version 3.3.
 * They return a numeric code string in place of an ID when a step fails.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Management;
using System.Security.Cryptography;

namespace JalsaVel
{
    /// <summary>
    /// 获取硬件特征
    /// </summary>
    public class HardID
    {
        /// <summary>
        /// Each buffer is passed by reference to its first element, so the native code receives a
        /// pointer into the managed array.
        /// </summary>
        [DllImport("DiskID32.dll")]
        public extern static int DiskID32(ref byte DiskModel, ref byte DiskID);

        [DllImport("HardwareID.dll")]
        public static extern string GetHardwareID(bool HDD, bool NIC, bool CPU, bool BIOS, string sRegistrationCode);

        [DllImport("HardwareID.dll")]
        public static extern string GetHardwareIDWithAppID(string AppID, bool HDD, bool NIC, bool CPU, bool BIOS, string sRegistrationCode);

        [DllImport("HardwareID.dll")]
        public static extern string GetDllVer();



        /// <summary>
        /// 32位的硬盘型号
        /// </summary>
        /// <returns></returns>
        public string Disk32()
        {
            byte[] bytModel = new byte[100];
            byte[] bytSerial = new byte[100];

            int b = DiskID32(ref bytModel[0], ref bytSerial[0]);
            string strInfo = "";
            // Every one of the 100 bytes becomes a char, trailing zero bytes included, so the
            // result is always 100 characters long; each byte maps to the char with the same code
            // (0–255).
            for (int zz = 0; zz < bytModel.Length; zz++)
            {
                strInfo += Convert.ToChar((bytModel[zz]));
            }
            return strInfo;
        }

        /// <summary>
        /// cpu号码
        /// </summary>
        /// <returns></returns>
        public string GetCpuID()
        {
            string cpuInfo = "";
            try
            {
                ManagementClass cimobject = new ManagementClass("win32_processor");
                ManagementObjectCollection moc = cimobject.GetInstances();
                // If WMI reports several processors, each one overwrites cpuInfo, so the last
                // one's ID is returned.
                foreach (ManagementObject mo in moc)
                {
                    cpuInfo = mo["processorid"].ToString();
                }
            }
            catch (Exception ex)
            {
                cpuInfo = "";
            }
            return cpuInfo;
        }

        public string GetMAC()
        {
            string Macidstr = "";
            try
            {
                NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface adapter in adapters)
                {
                    // 判断是否为实网卡。
                    if (adapter.NetworkInterfaceType.ToString().ToUpper() == "ETHERNET")
                    {
                        // Skips adapters whose description contains WIRE (this also matches
                        // WIRELESS) or BLUETOOTH. The first remaining Ethernet adapter wins, and
                        // its address comes back as hex digits with no separators, e.g.
                        // 001A2B3C4D5E.
                        if (adapter.Description.ToUpper().IndexOf("WIRE") == -1 && adapter.Description.ToUpper().IndexOf("BLUETOOTH") == -1)
                        {
                            Macidstr = adapter.GetPhysicalAddress().ToString();

                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Macidstr = "";
            }
            return Macidstr;
        }


        public string GetBIOSSerialNumber()
        {
            string serialNumber = string.Empty;
            // The query reads the ReleaseDate property and returns the last instance's value.
            // There is no try/catch, so WMI failures reach the caller.
            ManagementObjectSearcher search = new ManagementObjectSearcher("Select ReleaseDate From Win32_BIOS");
            ManagementObjectCollection cols = search.Get();
            if (cols.Count > 0)
            {
                foreach (ManagementObject mb in cols)
                {
                    serialNumber = mb["ReleaseDate"].ToString();
                }
            }
            return serialNumber;
        }

        /// <summary>
        /// Result codes: "1" when FileManage.Exist reports HardwareID.dll absent from the
        /// application base directory, "2" when the DLL's version string lacks "Full Version 3.3",
        /// "4" when the ID is null or empty. Otherwise it returns the ID itself, built with HDD and
        /// CPU set and NIC and BIOS cleared.
        /// </summary>
        public static string GetHardIdByDll()
        {
            string strpath = AppDomain.CurrentDomain.BaseDirectory + "HardwareID.dll";
            if (!FileManage.Exist(strpath))
                return "1";
            // GetDllVer is called only after the file check, since calling into a missing DLL
            // would throw DllNotFoundException.
            string dllver = GetDllVer();
            if (!dllver.Contains("Full Version 3.3"))
                return "2";
            string str = HardID.GetHardwareID(true, false, true, false, "XXXX-XXXX");
            if (string.IsNullOrEmpty(str))
                return "4";
            else
                return str;
        }

        /// <summary>
        /// Same checks and result codes as GetHardIdByDll, except that spwd is passed on as the
        /// AppID argument.
        /// </summary>
        public static string GetHardIdWithAppID(string spwd)
        {
            string strpath = AppDomain.CurrentDomain.BaseDirectory + "HardwareID.dll";
            if (!FileManage.Exist(strpath))
                return "1";
            string dllver = GetDllVer();
            if (!dllver.Contains("Full Version 3.3"))
                return "2";
            string str = HardID.GetHardwareIDWithAppID(spwd, true, false, true, false, "XXXX-XXXX");
            if (string.IsNullOrEmpty(str))
                return "4";
            else
                return str;
        }
    }
}
