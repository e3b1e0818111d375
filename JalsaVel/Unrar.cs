/*
 * Extracts a RAR archive through SharpCompress in a fixed cycle: set Password and DestinationPath,
 * call Open, then call ReadHeader to step to each entry and Extract to write it, and call Close at
 * the end. Password is read only inside Open, so it must be set before that call. ReadHeader
 * returns false once it passes the last entry. The event-args classes below carry no data.
 */
using System;
using System.IO;
using SharpCompress.Common;
using SharpCompress.Readers;
using SharpCompress.Readers.Rar;

namespace JalsaVel
{
    /// <summary>
    /// 解压rar文件: Open, then ReadHeader and Extract for each entry, then Close. The RAR reading is done by SharpCompress.
    /// </summary>
    public class Unrar
    {
        public enum OpenMode { Extract }

        public string DestinationPath;
        public string Password;
        private RarReader reader;

        public void Open(string archivePathName, OpenMode openMode)
        {
            reader = RarReader.Open(archivePathName, new ReaderOptions { Password = Password });
        }

        public bool ReadHeader()
        {
            return reader.MoveToNextEntry();
        }

        public void Extract()
        {
            // This runs on every call and does nothing when the folder already exists; directory
            // entries are not written, because ExtractFullPath recreates each file's relative
            // folders.
            Directory.CreateDirectory(DestinationPath);
            if (!reader.Entry.IsDirectory)
                reader.WriteEntryToDirectory(DestinationPath, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
        }

        public void Close()
        {
            if (reader != null)
                reader.Dispose();
            // Clearing the field makes a second Close harmless.
            reader = null;
        }
    }
    public class DataAvailableEventArgs : EventArgs { }
    public class ExtractionProgressEventArgs : EventArgs { }
    public class MissingVolumeEventArgs : EventArgs { }
    public class NewFileEventArgs : EventArgs { }
    public class NewVolumeEventArgs : EventArgs { }
    public class PasswordRequiredEventArgs : EventArgs { }
}
