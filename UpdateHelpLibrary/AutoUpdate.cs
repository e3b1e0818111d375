/*
 * Downloads one update file per StartDownload call from a remote directory into a folder under the
 * application startup directory, writing the response to disk in reads of up to 4096 bytes.
 * Listeners learn of progress only through the OnAddMessAge event. Each chunk raises it with a
 * percentage and a speed, and a final raise with num set to 1 marks completion. StartDownload
 * rewrites fileName and ModelTagPath on every call and the handlers read them, so calls are
 * serialized on thisLock.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

namespace UpdateHelpLibrary
{
    class AutoUpdate
    {
        /// <summary>
        /// 显示下载信息
        /// </summary>
        public event EventHandler<AddMessageEventArgs> OnAddMessAge;
        /// <summary>
        /// 下载文件
        /// </summary>
        private WebClient client;
        /// <summary>
        /// 文件下载
        /// </summary>
        private string fileName;
        /// <summary>
        /// 文件下载地址
        /// </summary>
        private string path;
        /// <summary>
        /// 更新文件
        /// </summary>
        private const string applicationFile = "Setup";
        /// <summary>
        /// 远程服务器地址
        /// </summary>
        private string URl = "http://updates.example/";
        /// <summary>
        /// 远程服务器目录
        /// </summary>
        public string DPath;
        /// <summary>
        /// 模块
        /// </summary>
        public string ModelTagPath;

        /// <summary>
        /// Held for a whole StartDownload call, so two downloads cannot interleave their values of
        /// fileName and ModelTagPath.
        /// </summary>
        object thisLock = new object();
        /// <summary>
        /// 构造函数
        /// </summary>
        public AutoUpdate()
        {
            client = new WebClient();
            // These handlers send the same AddMessageEventArgs shape as StartDownload: message
            // carries a percentage string and num = 1 means finished.
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
            client.Proxy = WebRequest.DefaultWebProxy;
            client.Proxy.Credentials = new NetworkCredential(); 
        }

        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            AddMessageEventArgs fileMessage = new AddMessageEventArgs();
            fileMessage.downName = fileName;
            // num = 1 tells listeners the file is complete, matching the final raise in
            // StartDownload.
            fileMessage.num = 1;
            fileMessage.path = ModelTagPath;
            OnAddMessAge(this, fileMessage);
        }
        /// <summary>
        /// 用户显示进度条数值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            AddMessageEventArgs fileMessage = new AddMessageEventArgs();
            fileMessage.downName = fileName;
            fileMessage.message = e.ProgressPercentage.ToString();
            fileMessage.path = ModelTagPath;
            OnAddMessAge(this, fileMessage);
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        public void StartDownload(object sender)
        {
            lock (thisLock)
            {

                // The argument must be an updateElement; path may be empty for files at the top
                // level.
                updateElement update = sender as updateElement;

                // Trailing backslashes are trimmed from DPath before a slash is appended. For
                // example, DPath "a\\", path "m" and Name "f.dll" give the base address +
                // "a/m/f.dll", and fileName becomes "f.dll".
                string url = URl + DPath.TrimEnd('\\') + "/" + (update.path.Length > 0 ? update.path + "/" : "") + update.Name;
                fileName = url.Substring(url.LastIndexOf("/") + 1, url.Length - url.LastIndexOf("/") - 1);
                ModelTagPath = update.path;

                string copyName = update.NewName;
                this.path = Application.StartupPath;

                try
                {
                    WebRequest webRequest = WebRequest.Create(url);
                    WebResponse webResponse = webRequest.GetResponse();
                    long totalLength = webResponse.ContentLength;

                    Stream stream = webResponse.GetResponseStream();
                    StreamReader sr = new StreamReader(stream);
                    byte[] btContent = new byte[4096];
                    int DownLength;
                    int StartPos = 0;
                    // Mirrors the remote subfolder locally, so an empty path saves straight into
                    // the startup directory.
                    string dir = Application.StartupPath + "\\" + (update.path.Length > 0 ? update.path + "\\" : "");
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    // FileMode.Create overwrites any existing file. An empty NewName keeps the
                    // remote file name.
                    FileStream fs = new FileStream(dir + (copyName.Length == 0 ? fileName : copyName), FileMode.Create, FileAccess.Write);
                  
                    AddMessageEventArgs fileMessage = new AddMessageEventArgs();
                    fileMessage.downName = fileName;

                    double current = 0;

                    #region 计算下载速度
                    Stopwatch st = new Stopwatch();
                    st.Start();
                    #endregion
                    // A length of -1 (not sent) reads on until the stream ends.
                    while (totalLength != 0)
                    {
                        // The download runs synchronously, so this pumps the UI message loop
                        // between reads to let progress repaint.
                        Application.DoEvents();
                        DownLength = stream.Read(btContent, StartPos, 4096);
                        if (DownLength == 0)
                        {
                            break;
                        }
                        else
                        {
                            fs.Write(btContent, 0, DownLength);
                            current += DownLength;

                            // Integer percent of bytes received. For example, 2048 of 8192 bytes
                            // gives "25", and an unknown length (-1) always reports "0".
                            fileMessage.message = (totalLength > 0 ? current * 100 / totalLength : 0).ToString("f0");

                            #region 计算速度
                            // Kilobytes per second since the stopwatch started. For example, 2048
                            // bytes after 0.5 s gives 4.
                            fileMessage.speed = (int)(current / 1024 / st.Elapsed.TotalSeconds);
                            #endregion
                            fileMessage.path = ModelTagPath;
                            OnAddMessAge(this, fileMessage);
                        }
                    }
                    #region 清空计算速度的监听
                    st.Stop();
                    st = null;
                    #endregion


                    stream.Close();
                    sr.Close();
                    fs.Close();

                    // The same args object is reused, so this completion message also keeps the
                    // last percent and speed.
                    fileMessage.num = 1;
                    fileMessage.path = ModelTagPath;
                    OnAddMessAge(this, fileMessage);
                }
                catch (WebException err)
                {
                    // Only web failures are caught and shown to the user. Other exceptions, such
                    // as file I/O errors, propagate to the caller.
                    MessageBox.Show("更新文件下载失败！" + err.Message, "错误",MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
