/*
 * Runs one download job for either an exam paper or a chapter set. It asks the server whether a
 * zip exists, downloads and unzips it under the download folder, and loads its data into the local
 * store. It then moves dll/exe and image files into the program and data folders and deletes the
 * temporary files. Progress goes out through OnAddMessAge, with num 0 before the download and num
 * 1 at the end. StartDownload's single object parameter matches a parameterized thread start, and
 * a per-instance lock runs the jobs of one DownloadFiles one at a time.
 */
using System;
using System.IO;
using JalsaVel;
using SystemHelpLibrary.Model;
using SystemHelpLibrary.DAL;
using SystemHelpLibrary.BLL;
using System.Data;
namespace SystemHelpLibrary.Common
{
    /// <summary>
    /// Progress data for OnAddMessAge. StartDownload sets downName and num: 0 when a download
    /// starts and 1 when the job ends.
    /// </summary>
    public class AddMessageEventArgs : EventArgs
    {
        public int paramStep;
        public string downName;
        public int num;
        public int speed;
    }
    public class DownloadFiles
    {
        public delegate bool InsertProAndAnswer(System.Data.DataSet table);
        //定义事件
        public event EventHandler<AddMessageEventArgs> OnAddMessAge;
        /// <summary>
        /// Serializes StartDownload calls on the same instance; separate instances do not block
        /// each other.
        /// </summary>
        private object thisLock = new object();
        /// <summary>
        /// 试卷下载构造函数
        /// </summary>
        public DownloadFiles()
        {

        }


        /// <summary>
        /// 线程开启函数，执行试卷下载
        /// </summary>
        /// <param name="sender"></param>
        public void StartDownload(object sender)
        {
            lock (thisLock)
            {
                // sender must be an object[] whose item 0 is the model and item 1 an int status.
                // Status -1 selects the chapter branch; any other value selects the exam branch.
                object[] objs = (object[])sender;
                int status = (int)objs[1];
                if (status != -1)
                {
                    SystemHelpLibrary.Model.Fenvevio_Exam exam = objs[0] as SystemHelpLibrary.Model.Fenvevio_Exam;
                    AddMessageEventArgs log = new AddMessageEventArgs();
                    string url = Common.Parameters.CurrentServer + "/GetExamByNumberToZip";
                    // Both values are URL-encoded so that spaces or & in a number or class name
                    // cannot break the form body.
                    string postData = "number=" + System.Web.HttpUtility.UrlEncode(exam.Number) + "&className=" + System.Web.HttpUtility.UrlEncode(exam.CurrentClassName);
                    //返回值
                    JalsaVel.RequestParam requestParam = new JalsaVel.RequestParam
                    {
                        bPost = true,
                        pPostData = postData,
                        uiPostLen = postData.Length
                    };
                    string result = JalsaVel.SocketHttpPost.WebRequest(url, requestParam);

                    // A reply holding >null< means the server has no zip for this paper. The
                    // download steps are skipped, but num 1 is still reported below.
                    if (!result.Contains(">null<"))
                    {
                        log.downName = "正在下载：" + exam.ExamName;
                        log.num = 0;
                        // OnAddMessAge is raised without a null check, so a handler must be
                        // attached before StartDownload runs.
                        OnAddMessAge(this, log);
                        HttpGetFile download = new HttpGetFile();
                        // The zip URL replaces WebService.asmx in the server address with Images/
                        // and appends the class name, the number and .zip. The second item is the
                        // local download folder.
                        object[] downloadArgs = { Common.Parameters.CurrentServer.Replace("WebService.asmx", "Images/") + exam.CurrentClassName + "/" + exam.Number + ".zip", AppDomain.CurrentDomain.BaseDirectory
                                    + @"\download\"
                           };
                        // A failed download logs the number and returns early, so no num 1 message
                        // is sent for this job.
                        if (download.StartDownloadZIP(downloadArgs) == false)
                        {
                            FileManage.WriteLog("正在下载", exam.Number + ":下载失败");
                            return;
                        }
                        //开始解压缩
                        string zipPath = AppDomain.CurrentDomain.BaseDirectory + "download\\" + exam.Number + ".zip";
                        string targetDir = AppDomain.CurrentDomain.BaseDirectory + @"download\" + exam.Number;
                        FileManage.UnZip(zipPath, targetDir);
                        //试卷数据插入
                        SystemHelpLibrary.BLL.Fenvevio_Problem problemBLL = new SystemHelpLibrary.BLL.Fenvevio_Problem();
                        // Data loading runs after UnZip and before any file leaves targetDir, so
                        // the extracted content is still in place. The exam row is inserted after
                        // it.
                        problemBLL.AttachData(exam.CurrentClassName, exam.Number);
                        SystemHelpLibrary.BLL.Fenvevio_Exam examBLL = new SystemHelpLibrary.BLL.Fenvevio_Exam();
                        examBLL.InsertExam(exam);
                        //删除zip包
                        FileManage.DeleteFile(AppDomain.CurrentDomain.BaseDirectory + @"download\" + exam.Number + ".zip");
                        //将dll和exe文件移动到程序目录下
                        FileManage.MoveFiles(targetDir, AppDomain.CurrentDomain.BaseDirectory, ".dll.exe");
                        //将图片目录迁移到Data目录下
                        FileManage.MoveFiles(targetDir, AppDomain.CurrentDomain.BaseDirectory + @"data\" + exam.CurrentClassName + @"\Images", ".jpg.png.bmp.gif");
                        //将图片拷贝到对应的图片目录

                        System.IO.DirectoryInfo[] imgpath = FileManage.GetDirectorys(AppDomain.CurrentDomain.BaseDirectory + @"download\" + exam.Number);
                        foreach (DirectoryInfo item in imgpath)
                        {
                            FileManage.MoveFiles(item.FullName, AppDomain.CurrentDomain.BaseDirectory + @"data\" + exam.CurrentClassName + @"\Images\" + item.Name, "");
                        }

                        //删除临时文件

                        FileManage.DirectoryDeleted(targetDir);
                    }
                    log.num = 1;
                    OnAddMessAge(this, log);
                }
                else
                {
                    // In the chapter branch, objs[0] is a DownloadChapater, and its Sign serves as
                    // class name, zip name and folder name.
                    DownloadChapater downloadCha = objs[0] as DownloadChapater;
                    AddMessageEventArgs log = new AddMessageEventArgs();

                    string url = Common.Parameters.CurrentServer + "/GetChapterListToZip";
                    string postData = "className=" + System.Web.HttpUtility.UrlEncode(downloadCha.Sign);
                    //返回值
                    JalsaVel.RequestParam requestParam = new JalsaVel.RequestParam
                    {
                        bPost = true,
                        pPostData = postData,
                        uiPostLen = postData.Length
                    };
                    string result = JalsaVel.SocketHttpPost.WebRequest(url, requestParam);


                    if (!result.Contains(">null<"))
                    {
                        log.downName = "正在下载：" + downloadCha.Name;
                        log.num = 0;
                        OnAddMessAge(this, log);
                        HttpGetFile download = new HttpGetFile();
                        if (download.StartDownloadZIP(new object[] {Common.Parameters.CurrentServer.Replace("WebService.asmx", "Images/") + downloadCha.Sign + "/" + downloadCha.Sign+ ".zip", 
                            AppDomain.CurrentDomain.BaseDirectory + "\\download" 
                        }) == false)
                        {
                            FileManage.WriteLog("正在下载", downloadCha.Sign + ":下载失败");
                            return;
                        }
                        //开始解压缩

                        FileManage.UnZip(AppDomain.CurrentDomain.BaseDirectory + @"download\" + downloadCha.Sign + ".zip", AppDomain.CurrentDomain.BaseDirectory + @"download\" + downloadCha.Sign);

                        SystemHelpLibrary.BLL.Fenvevio_Classify classifyBLL = new SystemHelpLibrary.BLL.Fenvevio_Classify();
                        // Runs after UnZip and before the extracted folder is moved out and
                        // deleted.
                        classifyBLL.AttachData(downloadCha.Sign);

                        FileManage.DeleteFile(AppDomain.CurrentDomain.BaseDirectory + @"download\" + downloadCha.Sign + ".zip");
                        //将dll和exe文件移动到程序目录下
                        FileManage.MoveFiles(AppDomain.CurrentDomain.BaseDirectory + @"download\" + downloadCha.Sign, AppDomain.CurrentDomain.BaseDirectory, ".dll.exe");
                        //将图片目录迁移到Data目录下
                        FileManage.MoveFiles(AppDomain.CurrentDomain.BaseDirectory + @"download\" + downloadCha.Sign, AppDomain.CurrentDomain.BaseDirectory + @"data\" + downloadCha.Sign + "\\Images", ".jpg.png.bmp.gif");

                        System.IO.DirectoryInfo[] imgpath = FileManage.GetDirectorys(AppDomain.CurrentDomain.BaseDirectory + @"download\" + downloadCha.Sign);
                        foreach (DirectoryInfo item in imgpath)
                        {
                            FileManage.MoveFiles(item.FullName, AppDomain.CurrentDomain.BaseDirectory + @"data\" + downloadCha.Sign + @"\Images\" + item.Name, "");
                        }
                        //删除临时文件
                        FileManage.DirectoryDeleted(AppDomain.CurrentDomain.BaseDirectory + @"download\" + downloadCha.Sign);
                    }
                    // Each chapter job that gets past its download ends by loading the class
                    // record and setting ClassInfo to ok. This happens even when the server had no
                    // zip.
                    SystemHelpLibrary.BLL.Fenvevio_Class classBll = new SystemHelpLibrary.BLL.Fenvevio_Class();
                    SystemHelpLibrary.Model.Fenvevio_Class model = classBll.GetModel();
                    model.ClassInfo = "ok";
                    classBll.UpdateClass(model);
                    log.num = 1;
                    OnAddMessAge(this, log);
                }
            }
        }


    }
}
