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
                string result;
                int num = str.IndexOf(indexstr);
                // endstr is searched after indexstr, so the two may be the same. If indexstr is
                // missing, num is -1 and this search start throws, so the catch returns "".
                int startIndex = str.IndexOf(endstr, num < 0 ? num : num + indexstr.Length);
                int num2 = startIndex - (num + indexstr.Length);
                // With str "a[xy]b", indexstr "[", endstr "]" and ty 0: num 1, startIndex 4,
                // length 2, result "xy"; a positive ty trims that many chars from the end.
                result = str.Substring(num + indexstr.Length, num2 - ty);
                return result;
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
            int num = 0;
            // The loop ends when IndexOf returns -1 or num passes the end; an empty soStr matches
            // at every position and then once at the end.
            while (num >= 0 && num <= Str.Length)
            {
                // Searching from num+1 after a hit counts overlapping matches: "aaa" holds "aa"
                // twice.
                num = Str.IndexOf(soStr, num);
                if (num != -1)
                {
                    result++;
                    num++;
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
            string s = str;
            int i = 0, j = 0;
            string temp;
            for (int i1 = 0; i1 < s.Length; i1++)
            {
                temp = s.Substring(i1, 1);
                // Characters in the CJK range count as width 2, all others as 1.
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, "[\u4e00-\u9fa5]+"))
                {
                    i = i + 2;
                }
                else
                {
                    i = i + 1;
                }
                if (i <= length)
                {
                    j++;
                }
                // Stops as soon as the width reaches the limit; a 2-wide char that would pass the
                // limit is left out, so length 3 over "a中中" gives "a中".
                if (i >= length)
                {
                    return s.Substring(0, j);
                }
            }
            // Strings whose total width stays under length come back unchanged.
            return s;
        }
    }
}
