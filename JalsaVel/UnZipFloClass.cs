/*
 * Unpacks a zip archive into a folder and returns the name of the last file found at the archive
 * root, or " " if there is none. Each entry is checked against the target folder, its sub-folder
 * is created, and its data is copied in 2048-byte blocks. Any exception closes the stream and
 * returns "1; " followed by the message.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace JalsaVel
{
    public class UnZipFloClass
    {
        /// <summary>
        /// 解压缩
        /// </summary>
        /// <param name="TargetFile">压缩包路径</param>
        /// <param name="fileDir">解压目录</param>
        /// <returns></returns>
        public string unZipFile(string TargetFile, string fileDir)
        {
            // Stays " " unless a root-level file is extracted; later root files overwrite earlier
            // names.
            string rootFile = " ";
            ZipInputStream s = null;
            try
            {
                //读取压缩文件(zip文件)，准备解压缩
                s = new ZipInputStream(File.OpenRead(TargetFile.Trim()));
                ZipEntry theEntry;
                string path = fileDir;
                string pathToDir = " ";
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    // Entries that resolve outside fileDir, such as "..\x", are skipped before
                    // anything is created.
                    if (!IsWithinFolder(fileDir, fileDir + "\\" + theEntry.Name))
                    {
                        continue;
                    }
                    // pathToDir keeps the entry's first folder level: "a\b\c.txt" gives "a\", and
                    // "a\c.txt" keeps "a", which then equals directoryName.
                    pathToDir = Path.GetDirectoryName(theEntry.Name);
                    if (pathToDir.IndexOf("\\") >= 0)
                    {
                        pathToDir = pathToDir.Substring(0, pathToDir.IndexOf("\\") + 1);
                    }

                    string directoryName = "";


                    directoryName = Path.GetDirectoryName(theEntry.Name);//文件路径
                    string fileName = Path.GetFileName(theEntry.Name);//文件名称

                    //生成解压目录
                    if (directoryName != "")//压缩包含目录或多文件目录
                    {
                        // path follows every entry's own folder, new or already created.
                        path = fileDir + "\\" + directoryName;
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                    }
                    else if (directoryName == "" && fileName != "")//压缩文件在根目录下
                    {
                        path = fileDir;
                        Directory.CreateDirectory(path);
                        rootFile = fileName;
                    }
                    else if (directoryName != "" && fileName != "")//压缩包中含目录
                    {
                        if (directoryName.IndexOf("\\") > 0)
                        {
                            path = fileDir + "\\" + directoryName;
                        }
                    }
                    // When the entry sits directly in a first-level folder, path is set to that
                    // folder again, which matches what the first branch already set.
                    if (directoryName == pathToDir)
                    {
                        path = fileDir + "\\" + pathToDir;
                    }

                    //解压文件
                    if (fileName != String.Empty && IsWithinFolder(fileDir, path + "\\" + fileName))
                    {
                        using (FileStream streamWriter = File.Create(path + "\\" + fileName))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }

                            streamWriter.Close();
                        }
                    }

                }
                s.Close();
                return rootFile;
            }
            catch (Exception exp)
            {
                if (s != null) s.Close();
                // Whatever was written before the failure stays on disk.
                return "1; " + exp.Message;
            }
        }

        /// <summary>
        /// The same prefix test as in FileManage: the root gets a trailing separator and ".." is
        /// resolved before the case-insensitive compare.
        /// </summary>
        private static bool IsWithinFolder(string folder, string target)
        {
            string root = Path.GetFullPath(folder + "\\");
            return Path.GetFullPath(target).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

    }
}
