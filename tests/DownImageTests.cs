/*
 * Tests the image downloader's pieces. It runs a full click of the download button against a local
 * HTTP server, then covers reading platform sections from an INI file and writing app settings. It
 * also covers CSV export, array joining with filter matching, and file creation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using _1688DownImage;
using _1688DownImage.AllClass;
using _1688DownImage.PubClass;
using Xunit;

public class DownImageTests
{
    private static readonly Encoding Gb2312 = Encoding.GetEncoding("GB2312");

    private static string NewFolder()
    {
        return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    }

    /// <summary>
    /// Reads the executable's .config file straight from disk, so values that Appconfig has just
    /// written are seen; returns null when the key is absent.
    /// </summary>
    private static string ConfigValue(string key)
    {
        XmlDocument config = new XmlDocument();
        config.Load(Application.ExecutablePath + ".config");
        XmlElement add = (XmlElement)config.SelectSingleNode("//appSettings/add[@key='" + key + "']");
        return add == null ? null : add.GetAttribute("value");
    }

    [Fact]
    public void DownloadButton_SavesPageImagesByPlatformRules()
    {
        byte[] main = Enumerable.Repeat((byte)1, 2000).ToArray();
        byte[] other = Enumerable.Repeat((byte)2, 1500).ToArray();
        Dictionary<string, byte[]> bodies = new Dictionary<string, byte[]>
        {
            { "/img/main.jpg", main },
            { "/img/other.jpg", other },
            { "/img/ad.jpg", other },
        };
        // The server keeps this dictionary, so the page added below, which needs the server's URL,
        // is still served.
        using (LocalServer server = new LocalServer(bodies))
        {
            bodies["/page.html"] = Gb2312.GetBytes("<title>商品详情</title><div id=\"main\"><img data-src=\"/img/main.jpg\"></div>"
                + "<div id=\"desc\"><p>描述</p><img src=\"" + server.Url + "/img/other.jpg\"><img src=\"" + server.Url + "/img/ad.jpg\"></div>");
            // download_Click reads platform.ini from the startup folder. Code page 936 decodes the
            // GB2312 page, the main rule turns the relative data-src into an absolute URL, and the
            // Filter term ad.jpg drops the third image.
            File.WriteAllText(Path.Combine(Application.StartupPath, "platform.ini"), string.Join("\n",
                "[test]", "CodeType=936", "MainSataCode=<div id=\"main\">", "MainEndCode=</div>", "MainRegular=data-src=\"([^\"]+)\"",
                "MainRapaceCode=" + server.Url + "$1", "SataCode=<div id=\"desc\">", "EndCode=</div>",
                "Expression=http://[^\"]+\\.jpg", "Filter=spaceball|ad.jpg"));
            string folder = NewFolder();
            MainForm form = new MainForm();
            form.url.Text = server.Url + "/page.html";
            form.section.Text = "test";
            form.folder.Text = folder;

            form.download_Click(form, EventArgs.Empty);

            Assert.Equal(main, File.ReadAllBytes(Path.Combine(folder, "main.jpg")));
            Assert.Equal(other, File.ReadAllBytes(Path.Combine(folder, "other.jpg")));
            // A filtered image must not even be requested.
            Assert.DoesNotContain("/img/ad.jpg", server.Requested);
            // The CSV starts with a version marker line, then the header and one row per saved
            // image; the File column is the folder plus "//" and the name taken from the URL.
            Assert.Equal(new[] { "version 1.00", "Url,File",
                server.Url + "/img/main.jpg," + folder + "//main.jpg",
                server.Url + "/img/other.jpg," + folder + "//other.jpg" },
                File.ReadAllLines(Path.Combine(folder, "images.csv"), Gb2312));
            Assert.Equal(server.Url + "/page.html" + Environment.NewLine, File.ReadAllText(Path.Combine(folder, "url.txt")));
            Assert.Equal(folder, ConfigValue("SavePath"));
            Assert.Equal("test", ConfigValue("Platform"));
        }
    }

    [Fact]
    public void Platform_ReadsItsSectionOnly()
    {
        string ini = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
        // Sections and keys differ in case and carry spaces on purpose; Filter and CodeType exist
        // only in [Other].
        File.WriteAllText(ini, "[Shop]\r\ncodetype = 65001\r\n SataCode =  <ul> \r\n[Other]\r\nFilter=x\r\nCodeType=936\r\n");

        platform pf = new platform("shop", ini);

        Assert.Equal(65001, pf.CodeType);
        Assert.Equal("<ul>", pf.SataCode);
        Assert.Equal("", pf.Filter);
        // A missing section makes every value empty, and the constructor is expected to throw
        // FormatException then.
        Assert.Throws<FormatException>(() => new platform("Missing", ini));
    }

    [Fact]
    public void Appconfig_UpdatesAddsAndIgnoresEmpty()
    {
        string value = Guid.NewGuid().ToString();
        Appconfig.SetValue("Platform", value);
        Appconfig.SetValue("NewKey", value);
        // A blank value is ignored, so Platform keeps the GUID; NewKey shows that a missing key
        // gets added.
        Appconfig.SetValue("Platform", " ");

        Assert.Equal(value, ConfigValue("Platform"));
        Assert.Equal(value, ConfigValue("NewKey"));
    }

    [Fact]
    public void Csv_ReplacesTheFileWithMarkerHeaderAndRows()
    {
        string file = NewFolder() + ".csv";
        // Old content longer than the new output checks that the file is replaced, not overwritten
        // in place with a leftover tail.
        File.WriteAllText(file, "old content that is longer than the new one, and more");
        DataTable dt = new DataTable();
        dt.Columns.Add("名称");
        dt.Columns.Add("值");
        dt.Rows.Add("图片", DBNull.Value);
        // A field with a comma and quotes is wrapped in quotes with inner quotes doubled, and
        // DBNull becomes an empty field.
        dt.Rows.Add("b,\"c\"", "2");

        Csv.ExportToCsv(dt, file);

        Assert.Equal(new[] { "version 1.00", "名称,值", "图片,", "\"b,\"\"c\"\"\",2" }, File.ReadAllLines(file, Gb2312));
        Assert.ThrowsAny<ArgumentException>(() => Csv.ExportToCsv(new DataTable(), file));
    }

    [Fact]
    public void ExeStr_JoinsArraysAndMatchesFilters()
    {
        string[] first = { "a", "b" };
        string[] second = { "c" };
        Assert.Equal(new[] { "a", "b", "c" }, ExeStr.strArrayAdd(first, second));
        // A null argument returns the other array itself, not a copy.
        Assert.Same(first, ExeStr.strArrayAdd(first, null));
        Assert.Same(second, ExeStr.strArrayAdd(null, second));
        Assert.Null(ExeStr.strArrayAdd(null, null));

        Assert.True(ExeStr.GetContainTxt("http://x/ad.jpg", "gif|ad"));
        Assert.False(ExeStr.GetContainTxt("http://x/a.jpg", "gif|png"));
        Assert.True(ExeStr.GetContainTxt("http://x/a.gif", "gif"));
        // A filter term matches when the URL contains it; a blank filter matches nothing here.
        Assert.False(ExeStr.GetContainTxt("http://x/a.gif", " "));
    }

    [Fact]
    public void FileClass_CreatesFolderAppendsOrOverwrites()
    {
        string folder = NewFolder();
        string file = folder + "\\sub\\url.txt";

        // The missing folder and sub folder are created; passing true appends, and leaving the
        // flag out overwrites.
        FileClass.CreFile(file, "one", true);
        FileClass.CreFile(file, "two", true);
        Assert.Equal("onetwo", File.ReadAllText(Path.Combine(folder, "sub", "url.txt")));

        FileClass.CreFile(file, "three");
        Assert.Equal("three", File.ReadAllText(Path.Combine(folder, "sub", "url.txt")));
    }
}
