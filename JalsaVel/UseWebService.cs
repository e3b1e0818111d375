/*
 * Exposes the remote service as static methods, each of which forwards its arguments unchanged to
 * one shared proxy instance.
 */
using System;
using System.Data;

namespace JalsaVel
{
    public class UseWebService
    {
        /// <summary>
        /// One proxy is shared by every static method, and calls go through it with no locking.
        /// </summary>
        static UseService.WeiLaiService _Conn;
            /// <summary>
            /// Runs once, before the first static member is used; if creating the proxy throws,
            /// every later call fails with TypeInitializationException.
            /// </summary>
            static UseWebService()
        {
            _Conn = new UseService.WeiLaiService();
        }
        public static Boolean ProblemFeedBack(string Content)
        {
            // Return values and exceptions from the remote call pass straight to the caller,
            // because these wrappers neither catch errors nor retry.
            return _Conn.ProblemFeedBack(Content);
        }

        public static string GetProblemByID(string Resid, string className)
        {
            return _Conn.GetProblemByID(Resid, className);
        }
        public static string GetExamByNumberToZip(string number, string className, string CallType)
        {
            return _Conn.GetExamByNumberToZip(number, className, CallType);
        }
        public static string GetChapterListToZip(string className, string CallType)
        { 
            return _Conn.GetChapterListToZip(className, CallType);
        }
        public static string GetClassList()
        {
            return _Conn.GetClassList();
        }
        public static bool CheckSnExists(string sn)
        {
            return _Conn.CheckSnExists(sn);
        }
        public static DataTable GetExamListByCourseName(string className)
        {
            return _Conn.GetExamListByCourseName(className);
        }
        public static DataTable GetMatchTable(string Course)
        {
            return _Conn.GetMatchTable(Course);
        }
        public static DataTable GetProblemType(string className)
        {
            return _Conn.GetProblemType(className);        
        }
        public static string UserRegister(string infos)
        {
            return _Conn.UserRegister(infos);
        }
        public static string GetExamTypeTable(string Course)
        {
            return _Conn.GetExamTypeTable(Course);
        }
        public static string GetCourseUpdateTable(string Course)
        {
            return _Conn.GetCourseUpdateTable(Course);
        }
    }
}
