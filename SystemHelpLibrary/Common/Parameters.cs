/*
 * Holds static state that the whole process shares: the server address, the current course, exam
 * and problem-type lists, answer lists and session values. Servers is built once from the
 * CourseServer app setting, or from a local default when that setting is missing. CurrentServer
 * reads the first entry of Servers, and the data layer uses it as the base of its request URLs.
 * Most fields start as null or their default and are filled by other code, so readers must allow
 * for null.
 */
using System;
using System.Collections.Generic;
using SystemFrame.NewFrame;

namespace SystemHelpLibrary.Common
{
    public class Parameters
    {
     
        /// <summary>
        /// 服务器列表
        /// </summary>
        static string Server = System.Configuration.ConfigurationManager.AppSettings["CourseServer"] ?? "http://127.0.0.1:8081";
        public static string[] Servers = { Server + "/WebService.asmx", new Uri(Server).Host };

        /// <summary>
        /// 当前服务器
        /// </summary>
        public static string CurrentServer { get { return Servers[0]; } }

        public static Course CurrentCourse = new Course();

        public static List<SystemHelpLibrary.Model.Fenvevio_Exam> ExamModels = null;
    

        /// <summary>
        /// 是否有考试
        /// </summary>
        public static bool HasExam = false;

        /// <summary>
        /// 磁盘模式：在线int=0，离线int=1，试用int=2
        /// </summary>
        public static string DiskModel;


        /// <summary>
        /// 判断题目是否选择
        /// </summary>
        public static bool IsChecked = false;

        /// <summary>
        /// 题目类型
        /// </summary>
        public static List<SystemHelpLibrary.Model.Fenvevio_ProblemType> ProblemTypes = null;

        /// <summary>
        /// 题目收藏列表
        /// </summary>
        public static System.Data.DataTable CollectionDt = null;

        /// <summary>
        /// 记录用户的答案
        /// </summary>
        public static List<TiMuInfo> UserAnswer = null;

        /// <summary>
        /// 保存考试的答案
        /// </summary>
        public static List<TiMuInfo> TestAnswer = null;

        /// <summary>
        /// 保存做题记录文件
        /// </summary>
        public static string operFile;

        /// <summary>
        /// Takes the first character of the base directory, which is the drive letter C for a path
        /// such as C:\app\.
        /// </summary>
        public static string Volume = AppDomain.CurrentDomain.BaseDirectory.Substring(0, 1);

        /// <summary>
        /// 题目总分值
        /// </summary>
        public static float Score;

        /// <summary>
        /// 进入模块
        /// </summary>
        public static int EntryType;

        /// <summary>
        /// 剩余考试时间
        /// </summary>
        public static int TestTimeleft;



        public static int isExam = -1;

        public static ExamPara examPa = null;
        public static bool moni = false;
    }

    public class ExamPara
    {
        public string ExamName;
        public string ExamNumber;
    }

    public class ObjParamers
    {
        public List<Course> LocalCourseList;
    }

    public class DownloadChapater
    {
        public string Name;
        public string Sign;
    }
}
