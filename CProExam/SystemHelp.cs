/*
 * Moves selected files between folders: MoveTwoMsStandardFiles scans only the top level of path
 * and relocates each file whose name begins with aw, ae or ap into dest.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
namespace CProExam
{
    public class SystemHelp
    {
        public static void MoveTwoMsStandardFiles(string path,string dest)
        {
            DirectoryInfo SourceDir = new DirectoryInfo(path);
            FileInfo[] files = SourceDir.GetFiles();
            string name;
            foreach (FileInfo info in files)
            {
                name = info.Name;
                if (name.ToLower().StartsWith("aw")||name.ToLower().StartsWith("ae")||name.ToLower().StartsWith("ap"))
                {
                    // File.Move throws if dest already holds a file with that name.
                    File.Move(info.FullName, dest + "\\"+name);
                }
            }
        }
    }
}
