using System;

namespace NORLERIO.norlerioString
{
    public static class h_String
    {
        /// <summary>
        /// 截取两个字符串之间的文本
        /// </summary>
        /// <param name="str">需要截取的文本</param>
        /// <param name="indexstr">开始字符串</param>
        /// <param name="endstr">结束字符串</param>
        /// <param name="ty">结果偏移0为不偏移</param>
        /// <returns>截取出来的文本</returns>
        public static string m_Substring(string str, string indexstr, string endstr, int ty = 0)
        {
            try
            {
                int start = str.IndexOf(indexstr);
                // endstr is searched after indexstr, so the two may be the same. If indexstr is
                // missing, start is -1 and this search start throws, so the catch returns "".
                int end = str.IndexOf(endstr, start < 0 ? start : start + indexstr.Length);
                int length = end - (start + indexstr.Length);
                // With str "a[xy]b", indexstr "[", endstr "]" and ty 0: start 1, end 4,
                // length 2, result "xy"; a positive ty trims that many chars from the end.
                return str.Substring(start + indexstr.Length, length - ty);
            }
            catch
            {
                // Any failure, including a missing end string or a negative length, yields an
                // empty string rather than an exception.
                return "";
            }
        }

        /// <summary>
        /// 统计文本出现的次数
        /// </summary>
        /// <param name="Str">目标文本</param>
        /// <param name="soStr">需要统计的文本</param>
        /// <returns>文本出现的次数</returns>
        public static int GetStrsoCount(string Str, string soStr)
        {
            int result = 0;
            int index = 0;
            // The loop ends when IndexOf returns -1 or index passes the end; an empty soStr
            // matches at every position and then once at the end.
            while (index >= 0 && index <= Str.Length)
            {
                // Searching from index+1 after a hit counts overlapping matches: "aaa" holds "aa"
                // twice.
                index = Str.IndexOf(soStr, index);
                if (index != -1)
                {
                    result++;
                    index++;
                }
            }
            return result;
        }

        /// <summary>
        /// 截取中英混合型字符串[1英文2中文]
        /// </summary>
        /// <param name="str">需要截取的字符串</param>
        /// <param name="length">截取总长度</param>
        /// <returns>截取之后字符串</returns>
        public static string GetSubString(string str, int length)
        {
            int width = 0, count = 0;
            string temp;
            for (int i = 0; i < str.Length; i++)
            {
                temp = str.Substring(i, 1);
                // Characters in the CJK range count as width 2, all others as 1.
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, "[\u4e00-\u9fa5]+"))
                {
                    width = width + 2;
                }
                else
                {
                    width = width + 1;
                }
                if (width <= length)
                {
                    count++;
                }
                // Stops as soon as the width reaches the limit; a 2-wide char that would pass the
                // limit is left out, so length 3 over "a中中" gives "a中".
                if (width >= length)
                {
                    return str.Substring(0, count);
                }
            }
            // Strings whose total width stays under length come back unchanged.
            return str;
        }
    }
}
