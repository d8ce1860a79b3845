/*
 * A form that downloads the images of one web page. The click handler loads the chosen platform's
 * cutting and matching rules from platform.ini and fetches the page. It pulls out main and other
 * image URLs, saves each unfiltered image into the folder and records them in images.csv. It then
 * appends the page URL to url.txt and stores the platform and folder in the app settings that the
 * constructor reads at startup.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using _1688DownImage.AllClass;
using _1688DownImage.PubClass;
using NORLERIO.DownFile;
using NORLERIO.norlerioHTMl;
using NORLERIO.norlerioString;

namespace _1688DownImage
{
    class MainForm : Form
    {
        internal TextBox url = new TextBox();
        internal TextBox section = new TextBox();
        internal TextBox folder = new TextBox();
        Button download = new Button();
        ProgressBar progressBar = new ProgressBar();
        Label label = new Label();

        public MainForm()
        {
            Text = "1688DownImage";
            Width = 460;
            Height = 280;
            section.Text = ConfigurationManager.AppSettings["Platform"];
            folder.Text = ConfigurationManager.AppSettings["SavePath"];
            download.Text = "下载图片";
            download.Click += download_Click;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            foreach (Control c in new Control[] { new Label { Text = "网址" }, url, new Label { Text = "平台" }, section,
                new Label { Text = "保存目录" }, folder, download, progressBar, label })
            {
                c.Width = 420;
                panel.Controls.Add(c);
            }
            Controls.Add(panel);
        }

        /// <summary>
        /// 按平台规则下载页面中的主图和其它图片
        /// </summary>
        internal void download_Click(object sender, EventArgs e)
        {
            platform pf = new platform(section.Text, Application.StartupPath + "\\platform.ini");
            string html = h_RedHtmlCode.Red(url.Text, Encoding.GetEncoding(pf.CodeType));
            string[] mainImages = Regex.Matches(h_String.m_Substring(html, pf.MainSataCode, pf.MainEndCode), pf.MainRegular)
                .Cast<Match>().Select(m => m.Result(pf.MainRapaceCode)).ToArray();
            string[] otherImages = Regex.Matches(h_String.m_Substring(html, pf.SataCode, pf.EndCode), pf.Expression)
                .Cast<Match>().Select(m => m.Value).ToArray();

            DataTable dt = new DataTable();
            dt.Columns.Add("Url");
            dt.Columns.Add("File");
            // Main images come first in the CSV, then the others.
            foreach (string image in ExeStr.strArrayAdd(mainImages, otherImages))
            {
                // An image whose URL contains any |-separated Filter term is neither downloaded
                // nor listed; the File column holds whatever DownloadFile returns, which on
                // failure is a message rather than a path.
                if (!ExeStr.GetContainTxt(image, pf.Filter))
                    dt.Rows.Add(image, DownFile.DownloadFile(image, folder.Text, progressBar, label));
            }
            Csv.ExportToCsv(dt, folder.Text + "\\images.csv");
            FileClass.CreFile(folder.Text + "\\url.txt", url.Text + Environment.NewLine, true);
            Appconfig.SetValue("Platform", section.Text);
            Appconfig.SetValue("SavePath", folder.Text);
        }
    }
}
