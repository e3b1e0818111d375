/*
 * Downloads one URL into a local folder and streams the response body to a file named after the
 * last path segment of the URL.
 */
using System.IO;
using System.Net;

namespace JalsaVel
{
    public class WebRequestDownloadFile
    {
        /// <param name="URl">下载URL</param>
        /// <param name="DestinationDir">下载到本地的文件目录</param>
        /// <returns></returns>
        public static bool DownloadFile(string URl, string DestinationDir)
        {

            try
            {
                string filename = Path.GetFileName(URl);
                //根据传进来的文件的下载链接创建一个WebRequest对象
                WebRequest myrequest = WebRequest.Create(URl);
                WebResponse myResponse = myrequest.GetResponse();

                //得到文件的大小
                long totalBytes = myResponse.ContentLength;

                //读取信息流
                Stream ResponseStream = myResponse.GetResponseStream();
                StreamReader sr = new StreamReader(ResponseStream);

                //把流分配到缓冲流上面去
                byte[] by = new byte[1024 * 4];
                int bufferSize = by.Length;

                // Always 0, so each Read fills the buffer from its start and Write copies exactly
                // bytesRead bytes.
                int readOffset = 0;

                // A missing folder is created, parents included, and FileMode.Create below
                // replaces any existing file of the same name.
                if (!Directory.Exists(DestinationDir))
                {
                    Directory.CreateDirectory(DestinationDir);
                }
                //写入文件流
                FileStream myFileStream = new FileStream(DestinationDir + @"\" + filename, FileMode.Create, FileAccess.Write);

                //检测是否完结，没结束的话就接着读；
                while (totalBytes != 0)
                {
                    // The loop ends when Read returns 0. A ContentLength of -1, meaning unknown
                    // size, still enters the loop, while a reported length of 0 skips it and
                    // leaves an empty file.
                    int bytesRead = ResponseStream.Read(by, readOffset, bufferSize);
                    //如果是0 的话 退出循环读取
                    if (bytesRead == 0)
                    {
                        break;
                    }
                    //从by 数组中的0 索引开始 写入myFileStream文件流
                    myFileStream.Write(by, 0, bytesRead);
                }
                ResponseStream.Close();
                sr.Close();
                myFileStream.Close();
                return true;
            }
            catch (WebException)
            {
                // Only network errors return false; file-system errors, such as denied access,
                // propagate to the caller.
                return false;
            }
        }
    }
}
