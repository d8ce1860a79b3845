/*
 * Two static string helpers: strArrayAdd joins two arrays into one, and GetContainTxt tests a
 * string against one keyword or several keywords joined by "|".
 */
using System;
using System.Linq;

namespace _1688DownImage.AllClass
{
    class ExeStr
    {
        /// <summary>
        /// 二个数组相加
        /// </summary>
        public static string[] strArrayAdd(string[] yArray, string[] addarray)
        {
            // Example: {"a","b"} and {"c"} give a new array {"a","b","c"}, with the first array's
            // items first.
            if (yArray != null && addarray != null)
            {
                string[] strArr = new string[yArray.Length + addarray.Length];
                int ilen = 0;
                for (int i = 0; i < yArray.Length; i++)
                {
                    strArr[ilen] = yArray[i];
                    ilen++;
                }

                for (int i = 0; i < addarray.Length; i++)
                {
                    strArr[ilen] = addarray[i];
                    ilen++;
                }

                return strArr;
            }
            else
            {
                // With one side null, the other array itself is returned rather than a new one.
                // Null is returned only when both are null.
                if (yArray != null)
                    return yArray;
                else if (addarray != null)
                    return addarray;
                else
                    return null;
            }

        }

        public static bool GetContainTxt(string str, string Filter)
        {
            // A null, empty or whitespace-only filter always yields false, whatever str holds.
            if (!string.IsNullOrWhiteSpace(Filter))
            {
                bool found = false;
                // "|" separates alternative keywords. A match on any one keyword, anywhere in str,
                // makes the result true; an empty keyword matches nothing.
                if (Filter.Contains("|"))
                {
                    // Example: the filter "jpg|png" against "x.png" gives true through the "png"
                    // keyword.
                    foreach (string f in Filter.Split('|'))
                    {
                        if (f != "" && str.Contains(f))
                            found = true;
                    }
                }
                else
                {
                    // A filter without "|" is checked as one whole substring.
                    if (str.Contains(Filter))
                        found = true;
                }
                return found;
            }
            else
            {
                return false;
            }
        }
    }
}
