/*
 * Fetches a page as text in four ways that differ in headers, decoding and failure handling. Red
 * decodes with an Encoding the caller passes and lets errors reach the caller. Red2 always decodes
 * as GB2312 with a five-second timeout and also throws. Red1 looks up the encoding by name and
 * returns an empty string on any failure. Red3 decodes with the system default and returns "ERROR"
 * on failure. Each call builds its own client or request, so no state is shared between them.
 */
using System;
using System.Text;
using System.IO;
using System.Net;


namespace NORLERIO.norlerioHTMl
{
    public static class h_RedHtmlCode
    {

        /// <summary>
        /// 获取html源码
        /// </summary>
        /// <param name="url">html网址</param>
        /// <param name="encode">编码方式</param>
        /// <returns></returns>
        public static string Red(string url, Encoding encode)
        {
            WebClient thisclient = new WebClient();
            thisclient.Headers.Add("user-agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");
            // The stream is closed whether or not the read succeeds, and failures reach the caller.
            Stream thisstream = thisclient.OpenRead(url);
            StreamReader thisstreamreader = new StreamReader(thisstream,encode);
            string htmlstr;
            try
            {
                htmlstr = thisstreamreader.ReadToEnd();
            }
            finally
            {
                thisstream.Close();
                thisstreamreader.Close();
            }
            return htmlstr;
        }

        /// <summary>
        /// 获取html源代码2
        /// </summary>
        /// <param name="url">网站url地址</param>
        /// <returns></returns>
        public static string Red2(string url)
        {
            HttpWebRequest myWebRequest = WebRequest.Create(url) as HttpWebRequest;
            myWebRequest.Method = "GET";
            myWebRequest.Referer = "http://www.sample-referer.example";
            // Timeout is in milliseconds, so a request that gets no response within five seconds
            // throws.
            myWebRequest.Timeout = 5000;
            myWebRequest.Accept = "*/*";
            myWebRequest.UserAgent = @"Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.0)";
            // A fresh container per call means no cookies carry over from earlier calls.
            myWebRequest.CookieContainer = new System.Net.CookieContainer();

            HttpWebResponse response = myWebRequest.GetResponse() as HttpWebResponse;
            StreamReader respStream = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("GB2312"));
            string respfromServer;
            try
            {
                respfromServer = respStream.ReadToEnd();
            }
            finally
            {
                // Closing the response also releases its stream, so the reader is not closed
                // separately.
                response.Close();
            }

            return respfromServer;



        }

        /// <summary>
        /// 获取html源码3
        /// </summary>
        /// <param name="url">网站url地址</param>
        /// <param name="encodingStr">编码类型如utf-8</param>
        /// <returns></returns>
        public static string Red1(string url, string encodingStr)
        {
            HttpWebResponse httpResponse = null;
            string content = "";

            // Everything is inside the try, including an unknown encoding name passed to
            // GetEncoding, so every failure yields the empty content set above.
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(url);

                httpWebRequest.KeepAlive = true;
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.Accept = "text/Html,application/xhtml+XML,application/xml;q=0.9,*/*;q=0.8";
                httpWebRequest.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.2; zh-CN; rv:1.9.2.8) Gecko/20100722 Firefox/3.6.8";

                httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                StreamReader streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), Encoding.GetEncoding(encodingStr));
                content = streamReader.ReadToEnd();
                streamReader.Close();
            }
            catch
            {

            }
            finally
            {
                // httpResponse stays null when GetResponse throws, so this check skips closing a
                // response that never arrived.
                if (httpResponse != null)
                {
                    httpResponse.Close();
                }
            }
            return content;

        }


        /// <summary>
        /// 获取html源代码4
        /// </summary>
        /// <param name="url">网站url地址</param>
        /// <returns>输出编码为系统默认编码</returns>
        public static string Red3(string url)
        {
            try
            {
                WebClient myWebClient = new WebClient();
                byte[] myDataBuffer = myWebClient.DownloadData(url);
                // The bytes are downloaded whole before decoding, so the page's own charset is not
                // consulted.
                return Encoding.Default.GetString(myDataBuffer);
            }
            catch (Exception)
            {
                return "ERROR";
            }
        }

    }
}
