/*
 * Reads hardware identifiers from WMI and the network interfaces and exposes them as static
 * properties. Each property getter calls a private loader that fills a static field. Most loaders
 * skip the query once their field is non-null, so each value is read once per process. The board
 * serial is queried again on every read. OnlyID trims and joins the board serial, MAC and CPU id,
 * then hashes them with MD5.
 */
using System;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;


namespace disksn
{
    public static class disk
    {
        /// <summary>
        /// A null field means "not loaded yet", so an empty string from a failed lookup is still
        /// cached.
        /// </summary>
        private static string diskID = null;
        private static string cpuID = null;
        private static string macID = null;
        private static string mainban = null;
        private static string onlyID = null;



        public static string DiskID
        {
            get
            {
                getdiskID();
                return diskID;
            }
        }

        public static string CpuID
        {
            get
            {
                getcpuID();
                return cpuID;
            }
        }

        public static string MacID
        {
            get
            {
                GetMac();
                return macID;
            }
        }

        public static string Mainban
        {
            get
            {
                Getmainban();
                return mainban;
            }
        }

        public static string OnlyID
        {
            get
            {
                GetonlyID();
                return onlyID;
            }
        }


        private static void getdiskID()
        {
            if (diskID == null)
            {
                string k = "";
                ManagementClass mcDisk = new ManagementClass("Win32_DiskDrive");
                ManagementObjectCollection moc = mcDisk.GetInstances();
                // Only the last drive's Model survives the loop. If that Model is null, diskID
                // stays null and the next read queries again.
                foreach (ManagementObject mo in moc)
                {
                    k = (string)mo.Properties["Model"].Value;
                }

                diskID = k;
            }
        }

        private static void getcpuID()
        {
            if (cpuID == null)
            {
                string k = "";
                ManagementClass mcCpu = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mcCpu.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // Processor ids of all CPUs are joined with no separator.
                    k += mo.Properties["ProcessorId"].Value.ToString();
                }

                cpuID = k;
            }
        }



        /// <summary>
        /// There is no null check here, so WMI is queried on every read of Mainban and OnlyID.
        /// </summary>
        private static void Getmainban()
        {
            String strMachineID = string.Empty;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_baseboard");//WMI语句
            foreach (ManagementObject share in searcher.Get())
            {
                strMachineID = share["SerialNumber"].ToString();
                break;

            }
            mainban = strMachineID;
        }

        private static void GetMac()
        {
            if (macID == null)
            {
                String MachineID = "";
                try
                {
                    NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (NetworkInterface ni in nis)
                    {
                        // A PhysicalAddress string is 12 hex digits with no separators, and
                        // interfaces without an address give "".
                        if (!ni.GetPhysicalAddress().ToString().Equals(""))
                        {
                            MachineID = ni.GetPhysicalAddress().ToString();

                            for (int i = 1; i < 6; i++)
                            {
                                // For example, inserting at 2, 5, 8, 11 and 14 turns
                                // "001122334455" into "00:11:22:33:44:55".
                                MachineID = MachineID.Insert(3 * i - 1, ":");
                            }
                            break;
                        }
                    }
                }
                catch
                {
                }


                // Any exception while listing interfaces leaves the empty string.
                macID = MachineID;
            }
        }

        private static void GetonlyID()
        {
            if (onlyID == null)
            {
                // Each source must be longer than the prefix being dropped, or Substring throws.
                // The join order is board, then MAC, then CPU.
                string main = Mainban.Substring(3);
                string cpu = CpuID.Substring(4);
                string mac = MacID.Substring(3);
                onlyID = getMd5Hash(main + mac + cpu);
            }
        }

        private static string getMd5Hash(string input)
        {
            MD5 md5Hash = MD5.Create();
            // The bytes depend on the runtime's default encoding.
            byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" gives two lowercase hex digits per byte, so the 16-byte digest becomes 32
                // characters.
                sb.Append(data[i].ToString("x2"));
            }


            return sb.ToString();
        }
    }
}
