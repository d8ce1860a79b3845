/*
 * Writes text to a file after making sure its folder exists, either replacing the file or
 * appending to it.
 */
using System;
using System.IO;

namespace _1688DownImage.AllClass
{
    class FileClass
    {
        public static string GetDirecoti(string filename)
        {
            // Keeps everything before the last backslash, so "C:\out\a.txt" gives "C:\out"; the
            // path must contain a backslash.
            return filename.Substring(0, filename.LastIndexOf("\\"));
        }
        /// <summary>
        /// 覆盖创建文件时，请记得把insert设置为false
        /// </summary>
        public static void CreFile(string filename, string centen, bool insert = false)
        {
            string direcoti = GetDirecoti(filename);
            if (!System.IO.Directory.Exists(direcoti))
            {
                // CreateDirectory also builds any missing parent folders.
                System.IO.Directory.CreateDirectory(direcoti);
                // With insert false the file content is replaced; with true the text is appended,
                // and the file is created if absent.
                if (!insert)
                    System.IO.File.WriteAllText(filename, centen);
                else
                    System.IO.File.AppendAllText(filename, centen);

            }
            else
            {
                if (!insert)
                    System.IO.File.WriteAllText(filename, centen);
                else
                    System.IO.File.AppendAllText(filename, centen);
            }
        }
    }
}
