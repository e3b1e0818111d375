/*
 * Downloads a file over HTTP into a local directory. The constructor prepares a WebClient with
 * progress and completion handlers and the default proxy. StartDownloadZIP fetches with WebRequest
 * and copies the response stream to disk in 4 KB chunks. The lock makes concurrent calls on one
 * instance run one at a time, which matters because the file name is kept in a shared field.
 */
using System;
using System.Net.NetworkInformation;
using System.Net;
using System.IO;

namespace JalsaVel
{
    public class HttpGetFile
    {
        private object thisLock = new object();

        public string DPath;

        public string ModelTagPath;

        private WebClient client;

        private string fileName;

        private const string applicationFile = "Setup";
        public HttpGetFile()
        {
            client = new WebClient();
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
            client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(client_DownloadFileCompleted);
            client.Proxy = WebRequest.DefaultWebProxy;
            client.Proxy.Credentials = new NetworkCredential();
        }

        private void client_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {

        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {

        }

        public bool StartDownloadZIP(object sender)
        {
            lock (thisLock)
            {
                object[] sArray = (object[])sender;
                string path = sArray[0].ToString();
                fileName = path.Substring(path.LastIndexOf("/") + 1);
                string destDir = sArray[1].ToString();
                try
                {
                WebRequest wr = WebRequest.Create(path);
                WebResponse response = wr.GetResponse();
                long length = response.ContentLength;
                    Stream sm = response.GetResponseStream();
                    StreamReader sr = new StreamReader(sm);
                    byte[] bt = new byte[4096];
                    int size = bt.Length;
                    int readOffset = 0;
                    if (!Directory.Exists(destDir))
                        Directory.CreateDirectory(destDir);
                    FileStream fs = new FileStream(destDir + "\\" + fileName, FileMode.Create, FileAccess.Write);

                    // When ContentLength is 0 the loop is skipped and an empty file is created.
                    // Otherwise, including an unknown length of -1, reading continues until Read
                    // returns 0, each chunk landing at the start of the buffer.
                    while (length != 0)
                    {
                        int bytesRead = sm.Read(bt, readOffset, size);
                        if (bytesRead == 0)
                            break;
                        fs.Write(bt, 0, bytesRead);
                    }
                    sm.Close();
                    sr.Close();
                    fs.Close();
                    return true;
                }
                catch (WebException w)
                {

                    return false;
                }
            }
        }

    }
}
