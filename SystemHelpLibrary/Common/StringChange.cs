/*
 * Converts a string to and from a list of character codes, each written as a decimal number
 * followed by ';', and tests a string against a regular expression.
 */
using System;
using System.Text.RegularExpressions;

namespace SystemHelpLibrary.Common
{
    /// <summary>
    /// 字符转换类，提供字符类型转换帮助类
    /// </summary>
    public class StringChange
    {
        /// <summary>
        /// 一般字符串转变为有用的字符串
        /// 将字符串以分号(;)分开字符
        /// </summary>
        /// <param name="strSource">给定字符串</param>
        /// <returns>转换后字符串</returns>
        public string StrToInt(string strSource)
        {
            // Leading and trailing whitespace is trimmed first and so is not encoded: "ab "
            // becomes "97;98;".
            strSource = strSource.Trim();
            string newStr = "";
            for (int i = 0; i < strSource.Length; i++)
            {
                int tempInt = strSource[i];
                newStr += tempInt.ToString() + ";";
            }
            return newStr;
        }

        /// <summary>
        /// 加密字符串转变为一般字符串
        /// 将分号(;)为标示的字符串转化为一般字符串
        /// </summary>
        /// <param name="strSource">给定字符串</param>
        /// <returns>转换后字符串</returns>
        public string IntToStr(string strSource)
        {
            string newStr = "";
            string[] arrTempStr = strSource.Split(';');
            // The trailing ';' leaves an empty last element, which the loop skips; an input
            // without that final ';' loses its last code.
            for (int i = 0; i < arrTempStr.Length - 1; i++)
            {
                int temp = Convert.ToInt32(arrTempStr[i]);
                newStr += (char)temp;
            }
            return newStr;
        }

        /// <summary>
        /// 通用正则表达式是否匹配
        /// </summary>
        /// <param name="strSource">源数据</param>
        /// <param name="strReg">正则表达式</param>
        /// <returns>是否匹配</returns>
        public bool IsMatch(string strSource, string strReg)
        {
            // A new Regex is built on each call and the match is unanchored, so a pattern found
            // anywhere in the source counts.
            Regex r = new Regex(strReg);
            return r.IsMatch(strSource);
        }
    }
}
