/*
 * String helpers: DES encryption to Base64 and back, removal of digit or non-digit characters, and
 * password hashing through FormsAuthentication. DesEncrypt and DesDecrypt share encryptKey and
 * UTF-16 text encoding, so a string encrypted by one is restored by the other.
 */
using System;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Web.Security;

namespace JalsaVel
{
    public class StringTest
    {
        /// <summary>
        /// DES needs an 8-byte key and IV; the value is encoded as UTF-16, so it must be exactly
        /// four characters.
        /// </summary>
        private static string encryptKey = "XXXX";

        public static string DesEncrypt(string str)
        {

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // The same bytes serve as key and IV. The plaintext is UTF-16, so each character takes
            // two bytes before padding to a multiple of 8.
            byte[] key = System.Text.Encoding.Unicode.GetBytes(encryptKey);
            byte[] data = System.Text.Encoding.Unicode.GetBytes(str);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CryptoStream encStream = new CryptoStream(ms, des.CreateEncryptor(key, key), System.Security.Cryptography.CryptoStreamMode.Write);
            encStream.Write(data, 0, data.Length);
            encStream.FlushFinalBlock();
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>

        public static string DesDecrypt(string str)
        {
            // Empty input returns empty without decrypting. Any failure below (bad Base64, wrong
            // key or padding) returns the fixed message text instead of throwing, so a caller can
            // only detect it by comparing with that text.
            if (str.Length == 0) return "";

            try 
	        {	        
		        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] key = System.Text.Encoding.Unicode.GetBytes(encryptKey);
                byte[] data = Convert.FromBase64String(str);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream encStream = new CryptoStream(ms, des.CreateDecryptor(key, key), System.Security.Cryptography.CryptoStreamMode.Write);
                encStream.Write(data, 0, data.Length);
                encStream.FlushFinalBlock();
                return System.Text.Encoding.Unicode.GetString(ms.ToArray());
	        }
	        catch 
	        {
                return "字符串无法解码！";
	        }

            
        }


        /// <summary>
        /// 去除非数字字符
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string RemoveNotNumber(string key)
        {
            // Each run of non-digits is removed, e.g. "a1-b2" becomes "12"; \d also matches
            // non-ASCII Unicode digits.
            return Regex.Replace(key, @"[^\d]*", "");
        }

        /// <summary>
        /// 去除数字字符
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string RemoveNumber(string key)
        {
            // Each run of digits is removed, e.g. "ab12c3" becomes "abc".
            return Regex.Replace(key, @"[\d]*", "");
        }


        /// <summary>
        /// Returns "error" when either argument is empty. "SHA1" and "MD5" (matched
        /// case-sensitively) give the hash as uppercase hex, and any other format returns
        /// PasswordString unchanged.
        /// </summary>
        public static string EncryptPassword(string PasswordString,string PasswordFormat)
        {
            if (PasswordString == "" || PasswordFormat == "")
            {
                return "error";
            }
            else
            {

                string password = null;
                if ("SHA1".Equals(PasswordFormat))
                {
                    password = FormsAuthentication.HashPasswordForStoringInConfigFile(PasswordString, "SHA1");
                }
                else
                {
                    if ("MD5".Equals(PasswordFormat))
                    {
                        password = FormsAuthentication.HashPasswordForStoringInConfigFile(PasswordString, "MD5");
                    }
                    else
                    {
                        password = PasswordString;
                    }
                }
                return password;
            }
        }
  
    }
}
