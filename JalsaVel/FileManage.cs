/*
 * Static helpers for a desktop program: file and folder checks, reads, writes, moves and deletes,
 * values in the executable's own config file, URL decoding, a daily log file, opening folders in
 * Explorer, and unpacking RAR and zip archives. DirectoryDeleted relies on DeleteFolderTree,
 * MoveFiles on CreateDirectory, and each two-part ReadFile and WriteFile overload joins its path
 * and calls the full-path overload. UnZip hands the work to UnZipFloClass, while uncompress
 * extracts inline; both skip entries whose path would land outside the target folder. The only
 * shared state is the _unrar field, which UnRar replaces on each call. Several methods swallow
 * exceptions and report failure as false, an empty string or 0.
 */
using System;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Configuration;
using System.Web;

namespace JalsaVel
{
    public class FileManage
    {

        /// <summary>
        /// Values passed as nShowCmd to ShellExecute; some names share a value, such as SW_NORMAL
        /// with SW_SHOWNORMAL and SW_MAX with SW_FORCEMINIMIZE.
        /// </summary>
        public enum ShowCommands : int
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_NORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11,
            SW_MAX = 11
        }

        /// <summary>
        /// Used by openFolderExec, which ignores the returned handle.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, ShowCommands nShowCmd);

        /// <summary>
        /// Used by openFolder to place the window of the process it starts.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MoveWindow")]
        public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        /// <summary>
        /// 解压rar文件
        /// </summary>
        private static Unrar _unrar = null;

        /// <summary>
        /// 判断路径（文件）是否存在
        /// </summary>
        /// <param name="path">路径（文件）</param>
        /// <returns>true--存在 false--不存在</returns>
        public static bool Exist(string path)
        {
            // Only files count, so an existing folder path gives false.
            return File.Exists(path);
        }

        /// <summary>
        /// 判断文件是否是当天生成的,如果大于1天就不准上传
        /// </summary>
        /// <param name="path">文件目录</param>
        /// <returns>true-可以上传</returns>
        public static bool IsModifiedToday(string path)
        {
            // A missing file counts as not written today.
            if (!File.Exists(path))
            {
                return false;
            }
            FileInfo fileinfo = new FileInfo(path);
            // Compares calendar dates in local time. A file last written yesterday at 23:59 fails,
            // and a file stamped today or later passes.
            return fileinfo.LastWriteTime.Date >= DateTime.Now.Date;
        }

        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <param name="path">文件目录</param>
        /// <returns></returns>
        public static int GetFileSize(string path)
        {
            // The result counts characters after UTF-8 decoding, not bytes: a file holding three
            // CJK characters is 9 bytes but gives 3. A missing or unreadable file gives 0.
            int FileLen = 0;
            try
            {
                using (StreamReader sr = new StreamReader(path, Encoding.UTF8))
                {
                    FileLen = sr.ReadToEnd().Length;
                    sr.Close();
                }
            }
            catch (Exception)
            {
            }
            return FileLen;
        }

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="Path">文件夹路径 绝对路径</param>
        /// <returns>true--成功 false--失败</returns>
        public static bool CreateDirectory(string Path)
        {
            // Null or empty throws a plain Exception instead of returning false; DirectoryDeleted
            // makes the same check inside its try.
            if (string.IsNullOrEmpty(Path)) { throw new Exception(); }
            if (Directory.Exists(Path)) { return true; }
            try
            {
                // Also creates any missing parent folders; a failure such as a denied path returns
                // false.
                Directory.CreateDirectory(Path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="Path">文件夹</param>
        /// <returns>true--成功 false--失败</returns>
        public static bool DirectoryDeleted(string Path)
        {
            try
            {
                // Because this sits inside the try, a null or empty path returns false here rather
                // than throwing.
                if (string.IsNullOrEmpty(Path)) { throw new Exception(); }
                if (!Directory.Exists(Path)) { return true; }
                // DeleteFolderTree clears attributes and deletes the contents bottom-up, and may remove
                // the folder itself; hence the second existence check.
                DeleteFolderTree(Path);
                if (!Directory.Exists(Path)) { return true; }
                Directory.Delete(Path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除子目录
        /// </summary>
        /// <param name="FolderName">文件夹路径</param>
        private static void DeleteFolderTree(string FolderName)
        {
            // Depth-first walk: FolderName gets "\child" appended before each recursive call and
            // is cut back at its last backslash afterwards, so "C:\t" becomes "C:\t\a" for child a
            // and then "C:\t" again. Errors are swallowed, so a failed file or folder is left in
            // place without notice.
            DirectoryInfo d = new DirectoryInfo(FolderName);
            DirectoryInfo[] dd = d.GetDirectories();
            try
            {
                for (int i = 0; i < dd.Length; i++)
                {
                    // Clears attributes such as read-only before the folder is deleted.
                    dd[i].Attributes = FileAttributes.Normal;
                    FolderName = FolderName + "\\" + dd[i].Name;
                    DeleteFolderTree(FolderName);
                    FolderName = FolderName.Substring(0, FolderName.LastIndexOf("\\"));
                }
                try
                {
                    // Runs after the subfolders are gone, so the final Directory.Delete acts on an
                    // empty folder; a failure on any file skips the rest of this folder.
                    FileInfo[] fi = d.GetFiles();
                    foreach (FileInfo f in fi)
                    {
                        f.Attributes = FileAttributes.Normal;
                        File.Delete(d + "\\" + f.Name);
                    }
                    Directory.Delete(FolderName);
                }
                catch (Exception) { }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 移动文件夹
        /// </summary>
        /// <param name="path">原文件夹路径</param>
        /// <param name="dest">目标文件夹路径</param>
        /// <param name="extends">文件@分隔例如：移动类型</param>
        public static void MoveFiles(string path, string dest, string extends)
        {
            try
            {
                DirectoryInfo source = new DirectoryInfo(path);
                // Only files directly in path are moved; subfolders are left alone.
                FileInfo[] files = source.GetFiles();
                foreach (FileInfo file in files)
                {
                    // extends is matched as a substring of the whole string. For example
                    // ".txt@.log" accepts ".txt" and ".log". It would also accept ".t"; a file
                    // without an extension moves only when extends is empty, which moves every file.
                    if ((file.Extension != "" && extends.Contains(file.Extension.ToLower())) || extends == "")
                    {
                        // A file with the same name in dest is replaced.
                        if (File.Exists(dest + "\\" + file.Name))
                        {
                            File.Delete(dest + "\\" + file.Name);
                        }
                        // dest is created only when a file matches; later calls return at once
                        // because the folder exists.
                        CreateDirectory(dest);
                        File.Move(file.FullName, dest + "\\" + file.Name);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取文件夹
        /// </summary>
        /// <param name="path">文件夹路径</param>
        /// <returns>成功--文件夹, 失败--0</returns> 
        public static DirectoryInfo[] GetDirectorys(string path)
        {
            DirectoryInfo root = new DirectoryInfo(path);
            // Immediate subfolders only. Nothing is caught here, so a missing folder raises an
            // exception to the caller.
            DirectoryInfo[] dirs = root.GetDirectories();
            return dirs;
        }

        /// <summary>
        /// 解压rar文件
        /// </summary>
        /// <param name="inpath">解压的Path</param>
        /// <param name="outpath">解压后的Path</param>
        /// <returns>true--成功 false--失败</returns>
        public static bool UnRar(String inpath, String outpath)
        {
            // Null arguments throw; any failure after this point returns false.
            if (inpath == null) throw new ArgumentNullException("inpath");
            if (outpath == null) throw new ArgumentNullException("outpath");
            try
            {
                // A new extractor per call, kept in the class-wide field so that finally can close
                // it.
                _unrar = new Unrar();
                _unrar.DestinationPath = outpath;
                // The password is set before Open.
                _unrar.Password = "<RAR_PASSWORD>";
                _unrar.Open(inpath, Unrar.OpenMode.Extract);
                // ReadHeader moves to the next archive entry and returns false after the last one;
                // each entry is extracted into DestinationPath.
                while (_unrar.ReadHeader())
                {
                    _unrar.Extract();
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                // Closes on success and on failure alike; the field still holds the closed
                // instance afterwards.
                if (_unrar != null)
                    _unrar.Close();
            }
            return true;
        }

        /// <summary>      
        /// 使用Explorer.exe 打开一个指定的文件夹 
        /// </summary>      
        /// <param name="FolderPath"></param>      
        public static void openFolderExec(string FolderPath)
        {
            // The "open" verb on a folder path opens it in its default shell view with the window
            // restored.
            ShellExecute(IntPtr.Zero, "open", FolderPath, "", "", ShowCommands.SW_RESTORE);
        }

        /// <summary> 
        /// 使用Explorer.exe 打开一个指定的文件夹并设置窗口大小 
        /// </summary> 
        /// <param name="FolderPath"></param> 
        public static void openFolder(string FolderPath)
        {
            Process process = new Process();
            process.StartInfo.FileName = "Explorer.exe";
            process.StartInfo.Arguments = FolderPath;
            process.Start();
            // Asks for position 100,200 and size 800×600, passing the handle of the started
            // process.
            MoveWindow(process.Handle, 100, 200, 800, 600, true);
        }

        /// <summary>
        /// 设置本地配置项
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetConfig(string key, string value)
        {
            // ConfigurationUserLevel.None opens the executable's own .config file, not a per-user
            // one.
            Configuration configuration = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (configuration.AppSettings.Settings[key] != null)
                configuration.AppSettings.Settings[key].Value = value;
            else
                configuration.AppSettings.Settings.Add(key, value);
            // Only changed settings are written; RefreshSection makes later
            // ConfigurationManager.AppSettings reads see the new value without a restart.
            configuration.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>
        /// 获取本地配置项
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetConfig(string key)
        {
            string config = string.Empty;
            // Reads the file afresh on each call. A missing key gives an empty string, the same as
            // a key whose value is empty.
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (configuration.AppSettings.Settings[key] != null)
            {
                config = configuration.AppSettings.Settings[key].Value;
            }
            return config;
        }

        /// <summary>
        /// 自动识别字符编码的sUrlDecode方法
        /// </summary>
        /// <param name="str">要解码的字符串</param>
        /// <param name="encoding">正确的编码</param>
        /// <returns>解码后的字符串</returns>
        public static string MyUrlDeCode(string str, Encoding encoding)
        {
            // With no encoding given, the text is decoded as UTF-8 and re-encoded. If the round
            // trip reproduces the input (both uppercased), UTF-8 is assumed; otherwise gb2312.
            if (encoding == null)
            {
                // UTF-8 is chosen when the decode and re-encode round trip reproduces the
                // uppercased input: "%E4%B8%AD" decodes to one character and re-encodes as
                // "%e4%b8%ad", equal once uppercased. Input containing "%20" re-encodes as "+",
                // does not match, and falls to gb2312.
                Encoding utf8 = Encoding.UTF8;
                //首先用utf-8进行解码
                string code = System.Web.HttpUtility.UrlDecode(str.ToUpper(), utf8);
                //将已经解码的字符再次进行编码.如果相等则认识可以自动识别编码 
                string encode = HttpUtility.UrlEncode(code, utf8).ToUpper();
                if (str.ToUpper() == encode)
                    encoding = Encoding.UTF8;
                else
                    encoding = Encoding.GetEncoding("gb2312");
            }
            // The final decode uses the input as given, not the uppercased copy.
            return HttpUtility.UrlDecode(str, encoding);
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="category">类型</param>
        /// <param name="content">内容</param>
        public static void WriteLog(string category, string content)
        {
            // The log folder sits under the application's base folder and is created on the first
            // write.
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + @"Errorlog"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + @"Errorlog");
            }
            // One file per day named yyyyMMdd.log. Each call appends a line such as
            // "[9:05:03][category] content " followed by a newline, and the file is created if
            // needed.
            string filename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Errorlog\" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            File.AppendAllText(filename, string.Format("[{0}][{1}] {2} {3}", DateTime.Now.ToString("H:mm:ss"), category, content, Environment.NewLine));
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="FileName">文件路径</param>
        /// <returns>true-成功 false-不成功</returns>
        public static bool DeleteFile(string FileName)
        {
            // File.Delete does not throw for a file that isn't there, so a missing file also
            // returns true.
            try
            { File.Delete(FileName); return true; }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// 读文件
        /// </summary>
        /// <param name="FilePath">文件路径</param>
        /// <param name="FileName">文件名称</param>
        /// <returns>读出的Content</returns>
        public static string ReadFile(string FilePath, string FileName, Boolean bEncoding)
        {
            if (FilePath == null) throw new ArgumentNullException("filePath");
            if (FileName == null) throw new ArgumentNullException("fileName");
            // Only null throws. An empty FilePath means FileName is used as the whole path.
            if (String.IsNullOrEmpty(FilePath))
            {
                return ReadFile(FileName, bEncoding);
            }
            else
            {
                // Path.Combine ignores FilePath when FileName is already rooted.
                return ReadFile(Path.Combine(FilePath, FileName), bEncoding);
            }
        }

        /// <summary>
        /// 读文件
        /// </summary>
        /// <param name="FileName">文件全路径</param>
        /// <returns>读出的Content</returns>
        public static string ReadFile(string FileName, Boolean bEncoding)
        {
            try
            {
                // bEncoding true reads with Encoding.Default, the system's code page, and false
                // reads with UTF-8. Any failure returns "", the same as an empty file.
                using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader sr = new StreamReader(fs, bEncoding ? Encoding.Default : Encoding.UTF8))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
            catch (Exception)
            { return ""; }
        }

        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="FilePath">文件路径</param>
        /// <param name="FileName">文件名称</param>
        /// <param name="Content">要写的内容</param>
        /// <returns>true-OK false-NO</returns>
        public static bool WriteFile(string FilePath, string FileName, string Content, Boolean bEncoding)
        {
            if (FilePath == null) throw new ArgumentNullException("filePath");
            if (FileName == null) throw new ArgumentNullException("fileName");
            if (Content == null) throw new ArgumentNullException("Content");
            if (String.IsNullOrEmpty(FilePath))
            {
                return WriteFile(FileName, Content, bEncoding);
            }
            else
            {
                return WriteFile(Path.Combine(FilePath, FileName), Content, bEncoding);
            }
        }

        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="FileName">文件全路径</param>
        /// <param name="Content">要写的内容</param>
        /// <returns>true-OK false-NO</returns>
        public static bool WriteFile(string FileName, string Content, Boolean bEncoding)
        {
            try
            {
                // FileMode.Create truncates an existing file; a missing folder or a denied path
                // returns false.
                using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite))
                {
                    using (StreamWriter sw = new StreamWriter(fs, bEncoding ? Encoding.Default : Encoding.UTF8))
                    {
                        sw.Write(Content);
                    }
                }
                return true;
            }
            catch (Exception)
            { return false; }
        }


        /// <summary>
        /// 解压缩zip文件
        /// </summary>
        /// <param name="source">要解压缩的文件.</param>
        /// <param name="destination">解压到</param>        
        public static void uncompress(string source, string destination)
        {
            // Unlike UnZip, exceptions from opening or reading the archive reach the caller.
            using (ZipInputStream zip = new ZipInputStream(File.OpenRead(source)))
            {
                ZipEntry entry;
                while ((entry = zip.GetNextEntry()) != null)
                {
                    string filename = Path.GetFileName(entry.Name);
                    string entryDir = Path.GetDirectoryName(entry.Name); //包含zip外文件夹
                    // Entries whose resolved path leaves destination, such as "..\x.txt", are
                    // skipped.
                    if (!IsWithinFolder(destination, destination + "\\" + entry.Name))
                    {
                        continue;
                    }
                    // Creates each entry's folder; for a root-level entry this checks destination
                    // itself.
                    if (!System.IO.Directory.Exists(destination + "\\" + entryDir))
                    {
                        Directory.CreateDirectory(destination + "\\" + entryDir);
                    }
                    // Folder entries have no file name, so only their folder is created.
                    if (filename != string.Empty)
                    {
                        using (FileStream fs = new FileStream(destination + @"\" + entry, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                // Read returns 0 at the end of the current entry, which ends the
                                // copy for that file.
                                size = zip.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    fs.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            fs.Close();
                        }
                    }
                }
            }
        }

        private static bool IsWithinFolder(string folder, string target)
        {
            // The trailing separator keeps a sibling such as "C:\out2" from matching root
            // "C:\out\"; GetFullPath resolves "..", so "C:\out\..\x" becomes "C:\x" and fails the
            // case-insensitive prefix test.
            string root = Path.GetFullPath(folder + "\\");
            return Path.GetFullPath(target).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 解压缩zip文件
        /// </summary>
        /// <param name="source">要解压缩的文件.</param>
        /// <param name="destination">解压到</param>        
        public static void UnZip(string source, string destination)
        {
            // The string returned by unZipFile, including its "1; " error text, is discarded, so
            // failures are not reported here.
            UnZipFloClass unzipClass = new UnZipFloClass();
            unzipClass.unZipFile(source, destination);
        }
    }
}
