/*
 * Writes and reads exam records in one of two local SQLite tables, chosen by Parameters.moni.
 * Every statement calls getname first, so the shared static table name matches the flag at that
 * moment. Insert and DeleteAndInsert report any failure as false. GetModelByMaxID returns the
 * newest submitted record, or null if there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using SystemHelpLibrary.Model;
using JalsaVel;
using SystemHelpLibrary.Common;
using SystemHelpLibrary.DAL;

namespace SystemHelpLibrary.DAL
{
    /// <summary>
    /// 考试记录
    /// </summary>
    public class Fenvevio_ExamLog
    {
        /// <summary>
        /// Holds the current table name for all instances; it stays null until getname has run.
        /// </summary>
        static string name;
        /// <summary>
        /// Picks the table from Parameters.moni: mock exams go to Fenvevio_ExamLog2, others to
        /// Fenvevio_ExamLog. The choice lives in a static field shared by every instance, so it must be
        /// refreshed right before each statement is built.
        /// </summary>
        public static void getname()
        {
            if (Parameters.moni)
            {
                name = "Fenvevio_ExamLog2";
            }
            else {
                name = "Fenvevio_ExamLog";
            }
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Insert(SystemHelpLibrary.Model.Fenvevio_ExamLog model)
        {
            try
            {
                getname();
                // The table name is joined into the SQL text because table names cannot be bound
                // as parameters; the values themselves are parameters.
                string strSql = "insert into "+name+" (ExamType,ResId,ExamName,Answers,ElapsedTime,IsSubmit,Score,AddTime,Goal,ExamNumber)values(@ExamType,@ResId,@ExamName,@Answers,@ElapsedTime,@IsSubmit,@Score,@AddTime,@Goal,@ExamNumber)";
                SQLiteParameter[] param = new SQLiteParameter[]{
                    new SQLiteParameter("@ExamType",model.ExamType),
                    new SQLiteParameter("@ResId",model.ResId),
                    new SQLiteParameter("@ExamName",model.ExamName),
                    new SQLiteParameter("@Answers",model.Answers),
                    new SQLiteParameter("@ElapsedTime",model.ElapsedTime),
                    new SQLiteParameter("@IsSubmit",model.IsSubmit),
                    new SQLiteParameter("@Score",model.Score),
                    new SQLiteParameter("@AddTime",model.AddTime),
                    new SQLiteParameter("@Goal",model.Goal),
                    new SQLiteParameter("@ExamNumber",model.ExamNumber)
                };
                SqliteHelper.ExecuteNonQuery(strSql, param);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool DeleteAndInsert(SystemHelpLibrary.Model.Fenvevio_ExamLog model)
        {
            try
            {
                // Replaces a record: rows with the same ExamNumber are deleted, then Insert adds
                // the new one. The two steps are separate statements with no transaction, so if
                // Insert fails the delete stays and false is returned.
                getname();
                string strSql = "delete from " + name + " where ExamNumber=@ExamNumber";
                SqliteHelper.ExecuteNonQuery(strSql, new SQLiteParameter[] { new SQLiteParameter("@ExamNumber", model.ExamNumber) });
                // Insert catches its own errors, so its false is passed back here rather than
                // reaching the catch below.
                return Insert(model);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 根据最大id获得已完成的最后一次考试记录
        /// </summary>
        /// <returns></returns>
        public Model.Fenvevio_ExamLog GetModelByMaxID()
        {
            getname();
            // Only rows with a non-empty ExamNumber and IsSubmit equal to 1 count. Ordering by id
            // descending with limit 1 picks the most recently inserted of them.
            string strSql = "select * from "+name+" where ExamNumber<>\"\" and IsSubmit==1 order by id desc limit 1";

            DataTable dt = SqliteHelper.ExecuteDataSet(strSql);
            // With no finished record the result is null.
            if (dt.Rows.Count == 0) return null;
            return GetModelByDataRow(dt.Rows[0]);
        }

        /// <summary>
        /// 更新考试记录表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdateBySameExamName(SystemHelpLibrary.Model.Fenvevio_ExamLog model)
        {
            return 0;
        }
        /// <summary>
        /// 取得最近记录列表(10个)
        /// </summary>
        /// <returns></returns>
      public List<Model.Fenvevio_ExamLog> GetLastTenModels()
        {
            return null;
        }
        /// <summary>
        /// 将DataRow转换为Model
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private Model.Fenvevio_ExamLog GetModelByDataRow(DataRow dr)
        {
            // A null row or any failed conversion gives null instead of an exception, so a
            // malformed record reads the same as no record.
            if (dr == null) return null;
            try
            {
                getname();
                // Score and Goal become float, and IsSubmit becomes a bool, so a stored 1 reads as
                // true. Text columns use ToString, which turns NULL into an empty string.
                return new Model.Fenvevio_ExamLog()
                {
                    AddTime = dr["AddTime"].ToString(),
                    Answers = dr["Answers"].ToString(),
                    ElapsedTime = dr["ElapsedTime"].ToString(),
                    ExamName = dr["ExamName"].ToString(),
                    ExamType = Convert.ToInt32(dr["ExamType"]),
                    ID = Convert.ToInt32(dr["ID"]),
                    IsSubmit = Convert.ToBoolean(dr["IsSubmit"]),
                    ResId = dr["ResId"].ToString(),
                    Score = Convert.ToSingle(dr["Score"]),
                    Goal = Convert.ToSingle(dr["Goal"]),
                    ExamNumber = dr["ExamNumber"].ToString(),
                };
            }
            catch {
                return null;
            }
        }
    }
}
