/*
 * Packs a folder tree into a zip file. ZipFile opens the output at compression level 6 and hands
 * the root to zip, which walks subfolders recursively and writes each file as one entry named by
 * its path below the root.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

namespace JalsaVel
{
    public class ZipFloClass
    {

        public void ZipFile(string strFile, string strZip)
        {
            // The trailing separator lets zip cut entry names at it.
            if (strFile[strFile.Length - 1] != Path.DirectorySeparatorChar)
                strFile += Path.DirectorySeparatorChar;
            using (ZipOutputStream s = new ZipOutputStream(File.Create(strZip)))
            {
                s.SetLevel(6);
                zip(strFile, s, strFile);
                s.Finish();
                s.Close();
            }
        }

        private void zip(string strFile, ZipOutputStream s, string staticFile)
        {
            if (strFile[strFile.Length - 1] != Path.DirectorySeparatorChar)
                strFile += Path.DirectorySeparatorChar;
            Crc32 crc = new Crc32();
            // Files and folders come back together; folders recurse and add no entry of their own,
            // so empty folders are not stored.
            string[] filenames = Directory.GetFileSystemEntries(strFile);
            foreach (string file in filenames)
            {
                if (Directory.Exists(file))
                {
                    zip(file, s, staticFile);
                }
                else
                {
                    using (FileStream fs = File.OpenRead(file))
                    {
                        // Each file is read whole into memory for its CRC and data.
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, buffer.Length);
                        // Cuts at the root's trailing separator. For root
                        // "C:\a\" the file "C:\a\b\c.txt" becomes "b\c.txt".
                        string entryName = file.Substring(staticFile.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        ZipEntry entry = new ZipEntry(entryName);
                        // Every entry is stamped with the current time, not the file's own time.
                        entry.DateTime = DateTime.Now;
                        entry.Size = fs.Length;
                        fs.Close();
                        crc.Reset();
                        crc.Update(buffer);
                        entry.Crc = crc.Value;
                        s.PutNextEntry(entry);
                        s.Write(buffer, 0, buffer.Length);
                    }
                }
            }
        }

    }
}
