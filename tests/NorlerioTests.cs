/*
 * Tests the NORLERIO helpers: downloading files with progress, URL and folder name rules, reading
 * pages in given encodings, writing a Run registry value, and string cutting, counting and
 * removal.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using NORLERIO.DownFile;
using NORLERIO.norlerioHTMl;
using NORLERIO.norlerioString;
using NORLERIO.Regedit;
using Xunit;

public class NorlerioTests
{
    private static readonly Encoding Gb2312 = Encoding.GetEncoding("GB2312");

    [Fact]
    public void DownloadFile_SavesUnderUrlFileNameAndFillsProgress()
    {
        byte[] image = new byte[3000];
        // A seeded generator gives the same 3000 varied bytes on each run.
        new System.Random(1).NextBytes(image);
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        using (LocalServer server = new LocalServer(new Dictionary<string, byte[]> { { "/img/a.jpg", image }, { "/chunked/c.jpg", image } }))
        {
            ProgressBar pb = new ProgressBar();
            string saved = DownFile.DownloadFile(server.Url + "/img/a.jpg", folder, pb, new Label());

            // The file is saved under the URL's last segment, in a folder the call creates, and
            // the progress bar ends full at the body length.
            Assert.Equal(folder + "//a.jpg", saved);
            Assert.Equal(image, File.ReadAllBytes(Path.Combine(folder, "a.jpg")));
            Assert.Equal(3000, pb.Maximum);
            Assert.Equal(pb.Maximum, pb.Value);

            // A chunked response with no length is still saved whole.
            Assert.Equal(folder + "//c.jpg", DownFile.DownloadFile(server.Url + "/chunked/c.jpg", folder, pb, new Label()));
            Assert.Equal(image, File.ReadAllBytes(Path.Combine(folder, "c.jpg")));
        }

        // Nothing listens on a fresh free port, so the download fails and a message comes back
        // instead of an exception.
        string failed = DownFile.DownloadFile("http://127.0.0.1:" + LocalServer.FreePort() + "/b.jpg", folder, new ProgressBar(), new Label());
        Assert.StartsWith("下载文件失败！", failed);
    }

    [Fact]
    public void UrlAndFolderNameRules()
    {
        Assert.Equal("/a.jpg", DownFile.GetUrlFileName("http://host/img/a.jpg"));
        Assert.Equal("", DownFile.GetUrlFileName(" "));
        // .PNG and a missing suffix both give .jpg, while .txt is kept.
        Assert.Equal(".jpg", DownFile.GetUrlFilesuffixName("http://host/a.PNG"));
        Assert.Equal(".txt", DownFile.GetUrlFilesuffixName("http://host/a.txt"));
        Assert.Equal(".jpg", DownFile.GetUrlFilesuffixName("noextension"));
        // A separator is added only when the path lacks a trailing one.
        Assert.Equal("/tmp/a/", DownFile.GetFilejiaName("/tmp/a"));
        Assert.Equal("C:\\", DownFile.GetFilejiaName("C:\\"));
    }

    [Fact]
    public void RedReadsPagesInTheirEncodings()
    {
        Dictionary<string, byte[]> bodies = new Dictionary<string, byte[]>
        {
            { "/utf8", Encoding.UTF8.GetBytes("<p>商品 utf8</p>") },
            { "/gb", Gb2312.GetBytes("<p>商品 gb2312</p>") },
        };
        using (LocalServer server = new LocalServer(bodies))
        {
            Assert.Equal("<p>商品 utf8</p>", h_RedHtmlCode.Red(server.Url + "/utf8", Encoding.UTF8));
            Assert.Equal("<p>商品 gb2312</p>", h_RedHtmlCode.Red1(server.Url + "/gb", "gb2312"));
            // An unknown encoding name makes Red1 return an empty string.
            Assert.Equal("", h_RedHtmlCode.Red1(server.Url + "/gb", "no-such-encoding"));
            // Red2 gets no encoding yet still decodes the GB2312 page.
            Assert.Equal("<p>商品 gb2312</p>", h_RedHtmlCode.Red2(server.Url + "/gb"));
        }
        Assert.Equal("ERROR", h_RedHtmlCode.Red3("http://127.0.0.1:" + LocalServer.FreePort() + "/"));
    }

    [Fact]
    public void SetRunWritesTheRunValue()
    {
        const string runKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        // The Run key is created first so SetRun has somewhere to write.
        Registry.LocalMachine.CreateSubKey(runKey).Close();

        Reg.SetRun("NorlerioTest", "/opt/app.exe");

        using (RegistryKey run = Registry.LocalMachine.OpenSubKey(runKey, true))
        {
            Assert.Equal("/opt/app.exe", run.GetValue("NorlerioTest"));
            run.DeleteValue("NorlerioTest");
        }
    }

    [Fact]
    public void StringCutsAndCounts()
    {
        Assert.Equal("xy", h_String.m_Substring("a[xy]b", "[", "]"));
        // With a fourth argument of 1 the cut gives "x" instead of "xy".
        Assert.Equal("x", h_String.m_Substring("a[xy]b", "[", "]", 1));
        Assert.Equal("", h_String.m_Substring("a[xy]b", "<", "]"));
        Assert.Equal("", h_String.m_Substring("a[xy]b", "[", ">"));
        // When start and end are the same, the end is searched after the start.
        Assert.Equal("xy", h_String.m_Substring("a\"xy\"b", "\"", "\""));

        // Occurrences may overlap: "aa" is found at index 0 and 1 of "aaa".
        Assert.Equal(2, h_String.GetStrsoCount("aaa", "aa"));
        Assert.Equal(0, h_String.GetStrsoCount("abc", "x"));

        // A limit of 3 keeps "ab" and drops 中, so that character uses more than one unit of the
        // limit.
        Assert.Equal("ab", h_String.GetSubString("ab中", 3));
        Assert.Equal("a中", h_String.GetSubString("a中", 10));
    }

    [Fact]
    public void DelstringRemovals()
    {
        Assert.Equal("abcdef", h_Delstring.RemovePunctuation("a,b'c;d.e\"f"));
        Assert.Equal("abcd", h_Delstring.m_Delenfuhao("a:b?c[d]"));
        // Spaces go but tabs stay.
        Assert.Equal("ab\tc", h_Delstring.m_DelenNull("a b\tc"));
        // Only the first span with its content is removed, and an unmatched closing tag is left.
        Assert.Equal("ab<span>y</span>", h_Delstring.m_DelenHtml("a<span>x</span>b<span>y</span>"));
        Assert.Equal("a</span>b", h_Delstring.m_DelenHtml("a</span>b"));
    }
}
