/*
 * Checks the hardware IDs read by disksn's disk class. They are compared against WMI data written
 * to a temporary file named by the WMI_DATA environment variable, and against the machine's real
 * first network adapter.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using disksn;
using Xunit;

public class DiskTests
{
    static DiskTests()
    {
        // disk caches what it reads, so the WMI data is in place before disk is first touched.
        string data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        // Each class appears twice so the tests can tell which instance disk uses: the last drive,
        // both processors joined in order, and the first baseboard.
        File.WriteAllLines(data, new[]
        {
            "Win32_DiskDrive Model=ST1000 SATA Disk",
            "Win32_Processor ProcessorId=BFEBFBFF000906EA",
            "Win32_DiskDrive Model=Samsung SSD 860",
            "Win32_Processor ProcessorId=BFEBFBFF000906EB",
            "Win32_BaseBoard SerialNumber=PF1A2B3C",
            "Win32_BaseBoard SerialNumber=SECOND",
        });
        Environment.SetEnvironmentVariable("WMI_DATA", data);
    }

    private static string FirstMac()
    {
        string mac = NetworkInterface.GetAllNetworkInterfaces().Select(ni => ni.GetPhysicalAddress().ToString()).First(a => a != "");
        // Formats the first non-empty adapter address as colon-separated pairs, e.g.
        // "001A2B3C4D5E" becomes "00:1A:2B:3C:4D:5E".
        return string.Join(":", Enumerable.Range(0, 6).Select(i => mac.Substring(2 * i, 2)));
    }

    [Fact]
    public void DiskIdIsTheLastDrivesModel()
    {
        Assert.Equal("Samsung SSD 860", disk.DiskID);
    }

    [Fact]
    public void CpuIdJoinsTheProcessorIdsInOrder()
    {
        Assert.Equal("BFEBFBFF000906EABFEBFBFF000906EB", disk.CpuID);
    }

    [Fact]
    public void MainbanIsTheFirstBaseboardSerial()
    {
        Assert.Equal("PF1A2B3C", disk.Mainban);
    }

    [Fact]
    public void MacIdIsTheFirstAdapterWithColons()
    {
        Assert.Equal(FirstMac(), disk.MacID);
    }

    [Fact]
    public void OnlyIdHashesTheCutValues()
    {
        // Expected input: the serial "PF1A2B3C" from index 3 ("A2B3C"), the MAC without its first
        // pair and colon, and the joined CPU ID without its first four characters.
        string input = "A2B3C" + FirstMac().Substring(3) + "FBFF000906EABFEBFBFF000906EB";
        byte[] hash = MD5.Create().ComputeHash(Encoding.Default.GetBytes(input));

        Assert.Equal(string.Concat(hash.Select(b => b.ToString("x2"))), disk.OnlyID);
    }
}
