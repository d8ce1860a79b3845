/*
 * Writes a DataTable to a GB2312-encoded CSV file. The output is a first line "version 1.00", then
 * a header row of column names, then one line per data row, with every cell passed through ToCell.
 * Any existing file at the path is deleted first, so the CreateNew stream can open it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;

namespace _1688DownImage.AllClass
{
    class Csv
    {
        public static void ExportToCsv(DataTable dt, string strFileName)
        {
            if (File.Exists(strFileName))
            {
                File.Delete(strFileName);
            }

            StringBuilder strBuilder = new StringBuilder();
            StringBuilder strHeader = new StringBuilder();
            StringBuilder strData = new StringBuilder();

            int iColCount = 0;
            StreamWriter sw = null;
            try
            {
                //创建文件流
                sw = new StreamWriter(new FileStream(strFileName, FileMode.CreateNew), Encoding.GetEncoding("GB2312"));


                // Appending a comma and then removing the last character leaves this line as just
                // "version 1.00".
                strBuilder.Append("version 1.00");
                strBuilder.Append(",");
                strBuilder.Remove(strBuilder.Length - 1, 1);
                sw.WriteLine(strBuilder);
                //写出列名称
                iColCount = 0;
                while (iColCount <= dt.Columns.Count - 1)
                {
                    strHeader.Append(ToCell(dt.Columns[iColCount].ColumnName));
                    strHeader.Append(",");
                    iColCount++;
                }
                // Trims the comma left after the last column name.
                strHeader.Remove(strHeader.Length - 1, 1);
                sw.WriteLine(strHeader);


                //写出数据
                foreach (DataRow dr in dt.Rows)
                {
                    // The builder is reused for every row, so it is emptied before each one.
                    strData.Remove(0, strData.Length);
                    iColCount = 0;
                    while (iColCount <= dt.Columns.Count - 1)
                    {
                        // Values go through ToString, so a DBNull cell is written as an empty
                        // field.
                        strData.Append(ToCell(dr[iColCount].ToString()));
                        strData.Append(",");
                        iColCount++;
                    }
                    strData.Remove(strData.Length - 1, 1);
                    sw.WriteLine(strData);
                }

                sw.Close();

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }

        }

        /// <summary>
        /// 含逗号、引号或换行的值加引号，内部引号成对写出
        /// </summary>
        static string ToCell(string value)
        {
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
                return value;
            // For example, a,"b" becomes "a,""b""": outer quotes are added and each inner quote is
            // doubled.
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
