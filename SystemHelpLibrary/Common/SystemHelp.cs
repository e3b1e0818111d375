/*
 * Scans the program's data folder for course subfolders that hold a data.dat database and builds a
 * Course from the first Fenvevio_Class row of each. A course counts as active when DES-encrypting
 * the machine's hardware id plus its Sign and Sn gives the stored KeyWord. DesEncrypt and
 * DesDecrypt share one key, which serves as both DES key and IV, and convert UTF-16 text to Base64
 * and back. A helper moves files whose names start with aw, ae or ap into another folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using JalsaVel;
namespace SystemHelpLibrary.Common
{
    public class SystemHelp
    {
        /// <summary>
        /// The key is turned into UTF-16 bytes before use, so its four characters give the eight
        /// bytes DES needs.
        /// </summary>
        private static string encryptKey = "KEY_";
        [DllImport("HardwareID.dll", EntryPoint = "GetHardwareID")]
        public static extern string GetHardwareID(bool HDD, bool NIC, bool CPU, bool BIOS, string sRegistrationCode);
        /// <summary>
        /// 该函数可以兼容旧程序获取硬件ID
        /// </summary>
        /// <param name="AppID">程序所用ID，可以理解为产品类型ID，用字母、数字组成，不能包含空格和各符号</param>
        /// <param name="HDD">硬盘获取开关</param>
        /// <param name="NIC">网卡获取开关</param>
        /// <param name="CPU">CPU序列号获取开关（从Intel P2以后才受支持）</param>
        /// <param name="BIOS">主板获取开关</param>
        /// <param name="sRegistrationCode">程序注册码，一般以传入程序注册码并使用，如果传入注册码不符合验证规则，将会返回空字符串</param>
        /// <returns>硬件ID</returns>
        [DllImport("HardwareID.dll", EntryPoint = "GetHardwareIDWithAppID")]
        public static extern string GetHardwareIDWithAppID(string AppID, bool HDD, bool NIC, bool CPU, bool BIOS, string sRegistrationCode);

        /// <summary>
        /// 获取当前路径下所有科目
        /// </summary>
        /// <returns></returns>
        public ObjParamers GetLocalCourse()
        {
            try
            {
                ObjParamers op = new ObjParamers();
                op.LocalCourseList = new List<Course>();
                // If the data folder is missing this throws, and the catch below turns that into a
                // null result.
                string[] dirs = Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory + "\\data");
                for (int i = 0; i < dirs.Length; i++)
                {
                    // Entries are cut down to bare folder names, so each path below is rebuilt
                    // from the base directory.
                    dirs[i] = Path.GetFileName(dirs[i]);
                    if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\data\\" + dirs[i] + "\\data.dat"))
                    {
                        //修改数据库为当前科目的数据库
                        SqliteHelper.ConStr = AppDomain.CurrentDomain.BaseDirectory + "\\data\\" + dirs[i] + "\\data.dat";
                        // SqliteHelper.ConStr is shared static state, so after the loop it still
                        // points at the last course with a data.dat. Only row 0 is read, and an
                        // empty table throws, which makes the whole scan return null.
                        DataTable dt = SqliteHelper.ExecuteDataSet("select * from Fenvevio_Class");
                        Course cur = new Course();
                        cur.Sign = dt.Rows[0]["Sign"].ToString();
                        cur.Name = dt.Rows[0]["ClassName"].ToString();
                        cur.ParentName = dt.Rows[0]["ClassIdStr"].ToString();
                        cur.Sn = dt.Rows[0]["Sn"].ToString();
                        cur.List = dt.Rows[0]["ClassInfo"].ToString();
                        // For example, hardware id "H", Sign "S" and Sn "1" are encrypted as
                        // "HS1", and the course is active only if the result equals KeyWord.
                        string pass = DesEncrypt(JalsaVel.HardID.GetHardIdByDll() + cur.Sign + cur.Sn);
                        cur.Status = (pass == dt.Rows[0]["KeyWord"].ToString() ? "已激活" : "未激活");
                        cur.IsActive = (pass == dt.Rows[0]["KeyWord"].ToString() ? true : false);
                        cur.Css = dt.Rows[0]["ClassIntro"].ToString();
                        op.LocalCourseList.Add(cur);
                    }
                }
                return op;
            }
            catch (Exception ex)
            {
                // Any failure discards the courses already collected, so callers must check for
                // null.
                return null;
            }
        }
        /// <summary>
        /// 移动以Aw开始的题目
        /// </summary>
        /// <param name="path"></param>
        /// <param name="dest"></param>
        public static void MoveTwoMsStandardFiles(string path, string dest)
        {
            DirectoryInfo di = new DirectoryInfo(path);
            FileInfo[] files = di.GetFiles();
            foreach (FileInfo file in files)
            {
                string name = file.Name;
                // Lowercasing makes the prefix test ignore case, so "AW1.txt" and "aw1.txt" both
                // move.
                if (name.ToLower().StartsWith("aw") || name.ToLower().StartsWith("ae") || name.ToLower().StartsWith("ap"))
                {
                    File.Move(file.FullName, dest + "\\" + name);
                }
            }
        }
        public static string DesEncrypt(string str)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] key = Encoding.Unicode.GetBytes(encryptKey);
            byte[] data = Encoding.Unicode.GetBytes(str);
            MemoryStream ms = new MemoryStream();
            // With the key reused as IV, the same input always yields the same Base64 text, which
            // the KeyWord comparison in GetLocalCourse relies on.
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, key), CryptoStreamMode.Write);
            cs.Write(data, 0, data.Length);
            cs.FlushFinalBlock();
            return Convert.ToBase64String(ms.ToArray());
        }
        public static string DesDecrypt(string str)
        {
            // Empty input returns an empty string without any decryption.
            if (str.Length == 0)
                return "";
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] key = Encoding.Unicode.GetBytes(encryptKey);
                byte[] data = Convert.FromBase64String(str);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(key, key), CryptoStreamMode.Write);
                cs.Write(data, 0, data.Length);
                cs.FlushFinalBlock();
                return Encoding.Unicode.GetString(ms.ToArray());
            }
            catch
            {
                // Invalid Base64 or ciphertext returns this fixed message instead of throwing.
                return "字符串无法解码！";
            }
        }
    }
}
