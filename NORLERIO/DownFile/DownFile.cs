/*
 * Downloads a URL over HTTP to disk while updating a WinForms progress bar and label, and cuts the
 * file name and suffix out of a URL. DownloadFile first makes sure the target folder exists. For
 * Filetype 0 it builds the save path with GetFilejiaName and GetUrlFileName, then copies the
 * response in 1 KB reads. It reports every outcome as a string: the saved path, or a message text.
 * It sets the controls directly, so it must run on the thread that owns them.
 */
using System;
using System.Linq;
using System.Net;
using System.IO;
using System.Windows.Forms;


namespace NORLERIO.DownFile
{
    public static class DownFile
    {
        /// <summary>
        /// http方式下载文件
        /// </summary>
        /// <param name="URL">下载地址</param>
        /// <param name="filename">下载文件名</param>
        /// <param name="pb">下载进度条</param>
        /// <param name="lb">下载速度标签</param>
        /// <param name="Filetype">文件保存方式0个目录1一个目录</param>
        /// <returns></returns>
        public static string DownloadFile(string URL, string filename, ProgressBar pb, Label lb, int Filetype = 0)
        {
            // Declared outside the try so the finally can close them whatever happens.
            HttpWebResponse myrp = null;
            Stream so = null;
            try
            {
                ///如果是文件夹
                if (!(filename.ToLower().Contains(".jpg") || filename.ToLower().Contains(".png") || filename.ToLower().Contains(".gif")))
                {
                    //判断文件夹是否存在
                    if (!Directory.Exists(filename))
                        //不存在则创建文件夹
                        Directory.CreateDirectory(filename);
                }
                else
                {
                    // A bare file name has no folder to create.
                    int slash = filename.LastIndexOfAny(new[] { '\\', '/' });
                    //判断文件夹是否存在
                    if (slash > 0 && !Directory.Exists(filename.Substring(0, slash)))
                        //不存在则创建文件夹
                        Directory.CreateDirectory(filename.Substring(0, slash));
                }
                //打开网络链接
                HttpWebRequest Myrq = (HttpWebRequest)HttpWebRequest.Create(URL);
                //获取WEB服务器的响应
                myrp = (HttpWebResponse)Myrq.GetResponse();
                long totalBytes = myrp.ContentLength;

                ///如果文件存在
                if (myrp.ContentLength != 0)
                {
                    Stream st = myrp.GetResponseStream();
                    //文件保存路径
                    string filestr = "";
                    if (Filetype == 0)
                    {
                        filestr = GetFilejiaName(filename) + GetUrlFileName(URL);
                    }
                    else
                    {
                        filestr = filename;
                    }

                    so = new FileStream(filestr, FileMode.Create);
                    long totalDownloadedByte = 0;
                    byte[] by = new byte[1024];
                    // The first read happens before the loop, so the loop test sees a count of
                    // zero once the stream is exhausted.
                    int osize = st.Read(by, 0, by.Length);

                    // The cast truncates lengths above int.MaxValue, so large files can set
                    // pb.Value beyond Maximum and throw, ending in the failure message. An unknown
                    // length (-1, a chunked response) leaves the bar alone until the end.
                    if (totalBytes > 0)
                        pb.Maximum = (int)totalBytes;

                    while (osize > 0)
                    {
                        totalDownloadedByte = osize + totalDownloadedByte;
                        so.Write(by, 0, osize);
                        osize = st.Read(by, 0, by.Length);
                        if (totalBytes > 0)
                            pb.Value = (int)totalDownloadedByte;
                        lb.Text = osize + "kb/s";
                    }
                    so.Close();
                    st.Close();
                    // Filling the bar here also covers responses without a length, where the loop
                    // never moved it.
                    pb.Value = pb.Maximum;
                    return filestr;
                }
                else
                {
                    return "文件不存在";
                }
            }
            catch (Exception ex)
            {
                // Failures come back as a string rather than an exception, so a caller must tell
                // this message apart from a returned path.
                return "下载文件失败！" + ex;
            }
            finally
            {
                if (so != null)
                    so.Close();
                if (myrp != null)
                    myrp.Close();
            }
        }

        /// <summary>
        /// 获取URL文件名
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetUrlFileName(string url)
        {
            string filename;
            if (!System.String.IsNullOrWhiteSpace(url))
            {
                //获取总链接字符串长度
                filename = url.Substring(url.LastIndexOf("/"), url.Length - url.LastIndexOf("/"));
                if ((filename != "") && (!System.String.IsNullOrWhiteSpace(filename)))
                    return filename;
                else
                    return "";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 获取URL文件名后缀
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetUrlFilesuffixName(string url)
        {
            try
            {
                // "b.PNG" yields ".png", which maps to ".jpg"; a url without a dot makes Substring
                // throw, and the catch also returns ".jpg".
                string filesuffix = url.Substring(url.LastIndexOf("."), url.Length - url.LastIndexOf("."));
                filesuffix = filesuffix.ToLower();
                if (filesuffix == ".jpg" || filesuffix == ".png" || filesuffix == ".gif")
                {
                    return ".jpg";
                }
                else
                {
                    return filesuffix;
                }
            }
            catch
            {
                return ".jpg";
            }

        }

        /// <summary>
        /// 获取文件夹
        /// </summary>
        public static string GetFilejiaName(string FilejiaName)
        {
            // Names of three characters or fewer come back unchanged; "images" becomes "images/".
            if (FilejiaName.Length > 3)
            {
                return FilejiaName + "/";
            }
            else {
                return FilejiaName;
            }
        }

    }
}
