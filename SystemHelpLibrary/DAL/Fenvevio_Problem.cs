/*
 * Downloads one exam's problems from the server, loads them into the local SQLite table
 * Fenvevio_Problem, and reads them back by exam, parent problem, id or knowledge point. The
 * loaders FastInsertMany, InsertToProblem and AttachData first delete the exam's old rows, and
 * each runs that delete and the load in one transaction. The DataSet loaders take problems from
 * table 0 and options from table 1, joining each problem's options into one Options text. Id lists
 * pass between methods as comma-separated strings, which BuildInList turns into bound parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using JalsaVel;
using SystemHelpLibrary.Common;
using SystemHelpLibrary.Model;

namespace SystemHelpLibrary.DAL
{
    /// <summary>
    /// 习题
    /// </summary>
    public class Fenvevio_Problem
    {
        /// <summary>
        /// 取习题信息
        /// </summary>
        /// <param name="Number">案例编号</param>
        /// <param name="CourseName">科目名称</param>
        /// <returns>案例信息</returns>
        public string GetProblem(string Number,string CourseName)
        {
            // POSTs the exam number and subject name to Parameters.CurrentServer plus this path
            // and returns the raw reply text.
            string comurl = "/GetExamByNumberToDataSet";
            RequestParam Rp = new RequestParam();

            Rp.bPost = true;
            // The values are URL-encoded, so '&' or '=' in a name stays inside its field.
            Rp.pPostData = "number=" + System.Web.HttpUtility.UrlEncode(Number) + "&className=" + System.Web.HttpUtility.UrlEncode(CourseName);
            // Length counts characters; the encoded body is ASCII, so that is its byte count.
            Rp.uiPostLen = Rp.pPostData.Length;

            string result = SocketHttpPost.WebRequest(Parameters.CurrentServer + comurl, Rp);
            return result;
        }

        /// <summary>
        /// Loads ds.Tables[0] as problems and ds.Tables[1] as their options. Columns are read by
        /// name, so each listed column must exist. Unlike InsertToProblem, it does not store
        /// ImgPath. Returns false on any error.
        /// </summary>
        public bool FastInsertMany(DataSet ds)
        {
            // Clears the exam's old problems first so a reload does not collide on Id. This delete
            // runs inside the transaction below, so a failed insert rolls it back and the exam
            // keeps its old problems.
            string sql = "delete from Fenvevio_Problem where Id in (select Id from Fenvevio_Problem where ExamStrID=@ExamStrID)";
            using (DbTransaction dbTrans = SqliteHelper.SqliteConn.BeginTransaction())
            {
                using (DbCommand dbCmd = SqliteHelper.SqliteConn.CreateCommand())
                {
                    try
                    {
                        // The exam is taken from the first row of table 0; an empty set returns false.
                        dbCmd.CommandText = sql;
                        dbCmd.Parameters.Add(new SQLiteParameter("@ExamStrID", ds.Tables[0].Rows[0]["ExamStrID"].ToString()));
                        dbCmd.ExecuteNonQuery();
                        // Cleared so that the delete's @ExamStrID parameter is not carried into
                        // the insert statement.
                        dbCmd.Parameters.Clear();
                        dbCmd.CommandText = "insert into Fenvevio_Problem (Id,ExamStrID,UpdateTime,ParentId,Score,Level,ProblemTypeId,Title,ExamAnalysis,OrderNo,KnowId,Answers,UpId,TypeName,Options)"
                          + " values (@Id,@ExamStrID,@UpdateTime,@ParentId,@Score,@Level,@ProblemTypeId,@Title,@ExamAnalysis,@OrderNo,@KnowId,@Answers,@UpId,@TypeName,@Options)";
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // The last parameter, @Options, is a placeholder that is replaced once
                            // the options are joined below.
                            SQLiteParameter[] param = new SQLiteParameter[]{
							new SQLiteParameter("@Id",ds.Tables[0].Rows[i]["Id"]),
                            new SQLiteParameter("@ExamStrID",ds.Tables[0].Rows[i]["ExamStrID"]),
                            new SQLiteParameter("@UpdateTime",ds.Tables[0].Rows[i]["UpdateTime"]),
                            new SQLiteParameter("@ParentId",ds.Tables[0].Rows[i]["ParentId"]),
                            new SQLiteParameter("@Score",ds.Tables[0].Rows[i]["Score"]),
                            new SQLiteParameter("@Level",ds.Tables[0].Rows[i]["Level"]),
                            new SQLiteParameter("@ProblemTypeId",ds.Tables[0].Rows[i]["ProblemTypeId"]),
                            new SQLiteParameter("@Title",ds.Tables[0].Rows[i]["Title"]),
                            new SQLiteParameter("@ExamAnalysis",ds.Tables[0].Rows[i]["ExamAnalysis"]),
                            new SQLiteParameter("@OrderNo",ds.Tables[0].Rows[i]["OrderNo"]),
                            new SQLiteParameter("@KnowId",ds.Tables[0].Rows[i]["KnowId"]),
                            new SQLiteParameter("@Answers",ds.Tables[0].Rows[i]["Answers"]),
                            new SQLiteParameter("@UpId",ds.Tables[0].Rows[i]["UpId"]),
                            new SQLiteParameter("@TypeName",ds.Tables[0].Rows[i]["TypeName"]),
                            new SQLiteParameter("@Options",""),                            
							};
                            // Finds this problem's options in table 1 by matching ProblemID as
                            // text in a DataTable filter expression.
                            DataRow[] drs = ds.Tables[1].Select("ProblemID ='" + ds.Tables[0].Rows[i]["Id"].ToString() + "'");
                            string options = "";
                            if (drs.Length > 0)
                            {
                                options = drs[0]["Content"].ToString();
                            }
                            // Options are joined with @@## in the order Select returns them:
                            // contents A, B and C give "A@@##B@@##C", and no options give an empty
                            // string.
                            for (int j = 1; j < drs.Length; j++)
                            {
                                options += "@@##" + drs[j]["Content"].ToString();
                            }
                            // Replacing the last slot keeps the parameter order matching the
                            // column list.
                            param[param.Length - 1] = new SQLiteParameter("@Options", options);
                            dbCmd.Parameters.AddRange(param);
                            dbCmd.ExecuteNonQuery();
                        }
                        // The delete and the inserts are committed together; on failure the
                        // transaction is disposed without commit, so the old rows stay.
                        dbTrans.Commit();
                        return true;

                    }
                    catch
                    {
                        return false;
                    }

                }
            }
        }

        /// <summary>
        /// 导入习题声明
        /// </summary>
        /// <param name="ds">习题DataSet</param>
        /// <returns>true：插入成功  false：插入失败</returns>
        public bool InsertToProblem(DataSet ds)
        {
            // Does the same load as FastInsertMany, but stores every value as text via ToString,
            // so a NULL column becomes an empty string, and it includes ImgPath. Returns false on
            // any error, including an empty table 0.
            try
            {
                // As in FastInsertMany, the exam's rows are deleted first, in the same transaction
                // on the shared connection as the inserts, so an error mid-loop rolls back to the
                // old rows.
                using (DbTransaction dbTrans = SqliteHelper.SqliteConn.BeginTransaction())
                using (DbCommand dbCmd = SqliteHelper.SqliteConn.CreateCommand())
                {
                    string sql = "delete from Fenvevio_Problem where Id in (select Id from Fenvevio_Problem where ExamStrID=@ExamStrID)";
                    dbCmd.CommandText = sql;
                    // Only the first row's ExamStrID is used for the delete, so rows of any other
                    // exam in the set are inserted without their old rows being removed.
                    dbCmd.Parameters.Add(new SQLiteParameter("@ExamStrID", ds.Tables[0].Rows[0]["ExamStrID"].ToString()));
                    dbCmd.ExecuteNonQuery();
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        sql = "insert into Fenvevio_Problem (Id,ExamStrID,UpdateTime,ParentId,Score,Level,ProblemTypeId,ImgPath,Title,ExamAnalysis,OrderNo,KnowId,Answers,UpId,TypeName,Options)"
                        + "values (@Id,@ExamStrID,@UpdateTime,@ParentId,@Score,@Level,@ProblemTypeId,@ImgPath,@Title,@ExamAnalysis,@OrderNo,@KnowId,@Answers,@UpId,@TypeName,@Options)";
                        SQLiteParameter[] param = new SQLiteParameter[]{
                        new SQLiteParameter("@Id", ds.Tables[0].Rows[i]["Id"].ToString()),
                        new SQLiteParameter("@ExamStrID", ds.Tables[0].Rows[i]["ExamStrID"].ToString()),
                        new SQLiteParameter("@UpdateTime", ds.Tables[0].Rows[i]["UpdateTime"].ToString()),
                        new SQLiteParameter("@ParentId", ds.Tables[0].Rows[i]["ParentId"].ToString()),
                        new SQLiteParameter("@Score", ds.Tables[0].Rows[i]["Score"].ToString()),
                        new SQLiteParameter("@Level", ds.Tables[0].Rows[i]["Level"].ToString()),
                        new SQLiteParameter("@ProblemTypeId", ds.Tables[0].Rows[i]["ProblemTypeId"].ToString()),
                        new SQLiteParameter("@ImgPath", ds.Tables[0].Rows[i]["ImgPath"].ToString()),
                        new SQLiteParameter("@Title", ds.Tables[0].Rows[i]["Title"].ToString()),
                        new SQLiteParameter("@ExamAnalysis", ds.Tables[0].Rows[i]["ExamAnalysis"].ToString()),
                        new SQLiteParameter("@OrderNo", ds.Tables[0].Rows[i]["OrderNo"].ToString()),
                        new SQLiteParameter("@KnowId", ds.Tables[0].Rows[i]["KnowId"].ToString()),
                        new SQLiteParameter("@Answers", ds.Tables[0].Rows[i]["Answers"].ToString()),
                        new SQLiteParameter("@UpId", ds.Tables[0].Rows[i]["UpId"].ToString()),
                        new SQLiteParameter("@TypeName", ds.Tables[0].Rows[i]["TypeName"].ToString()),
                        new SQLiteParameter("@Options", "")
                        };
                        DataRow[] drs = ds.Tables[1].Select("ProblemID ='"+ ds.Tables[0].Rows[i]["Id"].ToString()+"'");
                        string Options = "";
                        if (drs.Length > 0)
                        {
                            Options = drs[0]["Content"].ToString();
                        }
                        for (int j = 1; j < drs.Length; j++)
                        {
                            Options += "@@##" + drs[j]["Content"].ToString();
                        }
                        param[param.Length - 1] = new SQLiteParameter("@Options", Options);
                        dbCmd.CommandText = sql;
                        // Clearing on each row means each insert carries only its own sixteen
                        // parameters; on the first row this also drops the delete's @ExamStrID.
                        dbCmd.Parameters.Clear();
                        dbCmd.Parameters.AddRange(param);
                        dbCmd.ExecuteNonQuery();
                    }
                    // Commit runs only after the last insert. An exception jumps out of the using
                    // blocks, and their disposal undoes the uncommitted work.
                    dbTrans.Commit();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }            
        }

        /// <summary>
        /// 读取习题
        /// </summary>
        /// <param name="sql">查询习题的sql语句</param>
        /// <returns>查询出的习题</returns>
        public DataTable GetProblem(string sql)
        {
            // Runs the caller's SQL text unchanged and with no parameters, so the caller builds
            // the whole query.
            return SqliteHelper.ExecuteDataSet(sql);
        }

        /// <summary>
        /// 用附加数据库的方法导入一个案例
        /// </summary>
        /// <param name="CourseName">科目名称</param>
        /// <param name="Number">案例编号</param>
        /// <returns>影响的行数</returns>
        public int AttachData(string CourseName,string Number)
        {
            string sql;
            // The subquery limits the delete to rows whose ExamStrID is Number, which is bound
            // from the same parameter list as the file path.
            sql = "delete from Fenvevio_Problem where Id in (select Id from Fenvevio_Problem where ExamStrID=@ExamStrID)";

            // Copies every column of the downloaded file's Fenvevio_Problem by position, so both tables
            // must have the same columns in the same order. The delete runs in one transaction with
            // the copy (after the ATTACH, which a transaction refuses), so a failed copy keeps the
            // exam's old problems.
            sql = "ATTACH  DATABASE @DbPath AS 'data';BEGIN;" + sql + ";insert into Fenvevio_Problem select  * from 'data'.Fenvevio_Problem;COMMIT";
            // Number names both the download folder and the exam whose rows are deleted: base
            // C:\app\ and number 12 give C:/app/download/12/data.dat.
            string dbPath = String.Format(AppDomain.CurrentDomain.BaseDirectory + "download\\{0}\\data.dat", Number).Replace('\\', '/');
            // The count returned is whatever SqliteHelper.ExecuteNonQuery reports for the whole
            // batch.
            return SqliteHelper.ExecuteNonQuery(sql, new SQLiteParameter[] { new SQLiteParameter("@DbPath", dbPath), new SQLiteParameter("@ExamStrID", Number) });
        }

        /// <summary>
        /// 获取一个题的所有子题
        /// </summary>
        /// <param name="UpId">上层习题ID</param>
        /// <returns>下层习题</returns>
        public DataTable GetProblemByUpId(string UpId)
        {
            // Child problems point to their parent through UpId; the value is bound, not joined
            // into the text.
            string sql = "select * from Fenvevio_Problem where UpId=@UpId";
            return QueryTable(sql, new SQLiteParameter[] { new SQLiteParameter("@UpId", UpId) });
        }

        /// <summary>
        /// 根据Id获取习题
        /// </summary>
        /// <param name="ResId">习题ID</param>
        /// <returns>习题</returns>
        public DataTable GetProblemById(string ResId)
        {
            string sql = "select * from Fenvevio_Problem where id=@Id";
            // Returns all rows whose id equals ResId, as a table that may be empty.
            return QueryTable(sql, new SQLiteParameter[] { new SQLiteParameter("@Id", ResId) });
        }

        /// <summary>
        /// 取做题的Id集
        /// </summary>
        /// <param name="ExamNumber">案例编号</param>
        /// <returns>Id集</returns>
        public string GetIDsByExamNumber(string ExamNumber)
        {
            // Quotes are doubled before the value goes into the literal, and null becomes empty:
            // A'1 gives ExamStrID='A''1'.
            string sql = "select Id from Fenvevio_Problem where ExamStrID='" + (ExamNumber ?? "").Replace("'", "''") + "'";
            DataTable dt= SqliteHelper.ExecuteDataSet(sql);
            // With no matching rows the id string is empty.
            string IDs = dt.Rows.Count == 0 ? "" : dt.Rows[0]["id"].ToString();
            // Ids are joined with commas: rows 3, 7 and 9 give "3,7,9". The column is selected as
            // Id but read as "id"; DataRow lookup falls back to a case-insensitive match.
            for (int i = 1; i < dt.Rows.Count; i++)
			 {
                IDs += "," + dt.Rows[i]["id"].ToString();
            }
            return IDs;
        }

        /// <summary>
        /// 取知识点下习题的Id集
        /// </summary>
        /// <param name="KnowIds">知识点Id集</param>
        /// <returns>习题Id集</returns>
        public string GetIDsByKnowIds(string KnowIds)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // Each knowledge-point id becomes its own bound parameter in the IN list.
            string sql = "select ID from Fenvevio_Problem where KnowId in(" + BuildInList(KnowIds, parameters) + ")";
            // An empty or all-comma KnowIds gives an empty IN list, which SQLite accepts and which
            // matches no row.
            DataTable dt = QueryTable(sql, parameters);
            // An empty result gives an empty id string, as in GetIDsByExamNumber.
            string IDs = dt.Rows.Count == 0 ? "" : dt.Rows[0]["id"].ToString();
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                IDs += "," + dt.Rows[i]["id"].ToString();
            }
            return IDs;
        }

        /// <summary>
        /// 取习题的DataTable
        /// </summary>
        /// <param name="IDs">ID字符串集合执行前已判断不为空</param>
        /// <returns>习题的DataTable</returns>
        public DataTable GetDataTableByIdsToRecord(string IDs)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // Picks at most 30 of the listed problems in random order, so repeated calls give
            // different sets and orders when more than 30 match.
            string sql = "select * from Fenvevio_Problem  where ID in (" + BuildInList(IDs, parameters) + ") ORDER BY RANDOM() limit 30";
            return QueryTable(sql, parameters);
        }

        private static string BuildInList(string values, List<SQLiteParameter> parameters)
        {
            string[] items = (values ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] names = new string[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                names[i] = "@p" + i;
                parameters.Add(new SQLiteParameter(names[i], items[i].Trim()));
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Works like the reader helper in Fenvevio_Classify, but accepts any sequence of
        /// parameters. The command and reader are disposed; the shared connection is not closed
        /// here.
        /// </summary>
        private static DataTable QueryTable(string sql, IEnumerable<SQLiteParameter> parameters)
        {
            using (DbCommand cmd = SqliteHelper.SqliteConn.CreateCommand())
            {
                cmd.CommandText = sql;
                // Parameters are added one at a time because the source may be a List rather than
                // an array.
                foreach (SQLiteParameter p in parameters)
                {
                    cmd.Parameters.Add(p);
                }
                DataTable dt = new DataTable();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    dt.Load(reader);
                }
                return dt;
            }
        }

        /// <summary>
        /// 更新习题信息
        /// </summary>
        /// <param name="model">习题信息</param>
        /// <returns>true：插入成功  false：插入失败</returns>
        public bool updateProblem(SystemHelpLibrary.Model.Fenvevio_Problem model)
        {
            try
            {
                // Overwrites every column of the row matching the model's Id, including ImgPath
                // and Options.
                string strsql = "update Fenvevio_Problem set ExamStrID=@ExamStrID,UpdateTime=@UpdateTime,ParentId=@ParentId,Score=@Score,Level=@Level,"
                + "ProblemTypeId=@ProblemTypeId,ImgPath=@ImgPath,Title=@Title,"
                + "ExamAnalysis=@ExamAnalysis,OrderNo=@OrderNo,KnowId=@KnowId,Answers=@Answers,UpId=@UpId,TypeName=@TypeName,Options=@Options where Id=@Id";
                SQLiteParameter[] parm ={
                              new SQLiteParameter("@ExamStrID",model.ExamStrID),
                              new SQLiteParameter("@UpdateTime",model.UpdateTime),
                              new SQLiteParameter("@ParentId",model.ParentId),
                              new SQLiteParameter("@Score",model.Score),
                              new SQLiteParameter("@Level",model.Level),
                              new SQLiteParameter("@ProblemTypeId",model.ProblemTypeId),
                              new SQLiteParameter("@ImgPath",model.ImgPath),
                              new SQLiteParameter("@Title",model.Title),
                              new SQLiteParameter("@ExamAnalysis",model.ExamAnalysis),
                              new SQLiteParameter("@OrderNo",model.OrderNo),
                              new SQLiteParameter("@KnowId",model.KnowId),
                              new SQLiteParameter("@Answers",model.Answers),
                              new SQLiteParameter("@UpId",model.UpId),
                              new SQLiteParameter("@TypeName",model.TypeName),
                              new SQLiteParameter("@Options",model.Options),                              
                              new SQLiteParameter("@Id",model.Id)
                              };
                SqliteHelper.ExecuteNonQuery(strsql,parm);
                // True whenever no exception is thrown, even if no row has the given Id, since the
                // affected row count is ignored.
                return true;
            }
            catch (Exception)
            {
                return false;
            }            
        }
    }
}
