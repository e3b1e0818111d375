/*
 * Moves files whose names start, ignoring case, with aw, ae or ap from one directory into another,
 * keeping their file names.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SystemFrame.NewFrame
{
    public class SystemHelp
    {
        const string WordFilePrefix = "aw";
        const string ExcelFilePrefix = "ae";
        const string PptFilePrefix = "ap";
        public static void MoveTwoMsStandardFiles(string path, string dest)
        {
            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(path);
            // GetFiles lists only the top level, so subdirectories are untouched; File.Move throws
            // if the target file already exists.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo fi in files)
            {
                string fileName = fi.Name;
                if(fileName.ToLower().StartsWith(WordFilePrefix) || fileName.ToLower().StartsWith(ExcelFilePrefix) || fileName.ToLower().StartsWith(PptFilePrefix))
                    File.Move(fi.FullName, dest + @"\" + fileName);
            }
        }


    }
}
