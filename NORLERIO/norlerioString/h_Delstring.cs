/*
 * Strips fixed sets of characters, spaces, or the first span element from a string. Each method
 * returns a new string and leaves the input unchanged. Every method throws on a null input, since
 * IndexOf is called on it first.
 */
using System;
using System.Collections.Generic;

namespace NORLERIO.norlerioString
{
    public static class h_Delstring
    {
        /// <summary>
        /// 删除字符串中的[,]['][;][.]["]符号
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string RemovePunctuation(string str)
        {
            // Each check looks at the original str, but the replacement works on result; since the
            // removed characters all differ, the outcome matches checking result.
            string result = str;
            if (str.IndexOf(",") >= 0)
            {
                result = result.Replace(",", "");
            }
            if (str.IndexOf("'") >= 0)
            {
                result = result.Replace("'", "");
            }
            if (str.IndexOf(";") >= 0)
            {
                result = result.Replace(";", "");
            }
            if (str.IndexOf(".") >= 0)
            {
                result = result.Replace(".", "");
            }
            if (str.IndexOf("\"") >= 0)
            {
                result = result.Replace("\"", "");
            }
            return result;
        }

        /// <summary>
        /// 删除字符串中的[:][?][[][]]此类字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string m_Delenfuhao(string str)
        {
            string result = str;
            if (str.IndexOf(":") >= 0)
            {
                result = result.Replace(":", "");
            }
            if (str.IndexOf("?") >= 0)
            {
                result = result.Replace("?", "");
            }
            if (str.IndexOf("[") >= 0)
            {
                result = result.Replace("[", "");
            }
            if (str.IndexOf("]") >= 0)
            {
                result = result.Replace("]", "");
            }
            return result;
        }

        /// <summary>
        /// 删除字符串中的空格
        /// </summary>
        public static string m_DelenNull(string str)
        {
            string result = str;
            if (str.IndexOf(" ") >= 0)
            {
                result = result.Replace(" ", "");
            }
            return result;
        }

        /// <summary>
        /// 删除代码中的标识符
        /// </summary>
        public static string m_DelenHtml(string str)
        {
            string result = str;
            // The && stops the second search when no "<span" exists, since IndexOf with a start of
            // -1 would throw.
            if (str.IndexOf("<span") >= 0 && str.IndexOf("</span>", str.IndexOf("<span")) >= 0)
            {
                int close = str.IndexOf("</span>", str.IndexOf("<span"));
                // The count runs from "<span" through the end of "</span>": "a<span x>b</span>c"
                // has open 1 and close 10, so 10 - 1 + 7 = 16 chars go, leaving "ac".
                int count = close - str.IndexOf("<span") + "</span>".Length;
                // Only the first opening tag and the first closing tag after it are removed; with
                // nested spans the outer closing tag stays.
                result = result.Remove(str.IndexOf("<span"), count);
            }
            return result;
        }
    }
}
