/*
 * Hands exam-record inserts, the replace-by-exam-number write and the latest-finished-record read
 * to DAL.Fenvevio_ExamLog unchanged. The DAL picks between two tables from Parameters.moni on
 * every call, so which table these methods touch depends on that flag at call time.
 */
using System.Data.SQLite;
using SystemHelpLibrary.Model;
using SystemHelpLibrary.Common;

namespace SystemHelpLibrary.BLL
{
    /// <summary>
    /// 考试记录
    /// </summary>
   public  class Fenvevio_ExamLog
    {
       /// <summary>
       /// 插入新记录
       /// </summary>
       /// <param name="model"></param>
       /// <returns></returns>
        public bool Insert(SystemHelpLibrary.Model.Fenvevio_ExamLog model)
        {
            return new DAL.Fenvevio_ExamLog().Insert(model);
        }

        /// <summary>
        /// 根据最大id获得已完成的最后一次考试记录
        /// </summary>
        /// <returns></returns>
        public Model.Fenvevio_ExamLog GetModelByMaxID()
        {
            return new DAL.Fenvevio_ExamLog().GetModelByMaxID();
        }
        /// <summary>
        ///插入记录（先删除后插入）
        /// </summary>
        /// <returns></returns>
        public bool DeleteAndInsert(SystemHelpLibrary.Model.Fenvevio_ExamLog model)
        {
            return new DAL.Fenvevio_ExamLog().DeleteAndInsert(model);
        }
    }
}
