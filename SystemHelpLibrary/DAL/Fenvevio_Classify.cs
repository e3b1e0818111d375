/*
 * Downloads a subject's category data from the server as text and keeps the local
 * Fenvevio_Classify table. That table is replaced as a whole, either from a DataSet or by copying
 * from a downloaded database file. The bulk loaders run inside one transaction, so the table is
 * never left half-replaced. The list readers turn rows into models and return null rather than an
 * empty list when nothing matches, so callers must check for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using JalsaVel;
using SystemHelpLibrary.Model;
using SystemHelpLibrary.Common;
namespace SystemHelpLibrary.DAL
{
    /// <summary>
    /// 自定义分类
    /// </summary>
    public class Fenvevio_Classify
    {
        /// <summary>
        /// 取分类信息声明
        /// </summary>
        /// <param name="CourseName">科目名称</param>
        /// <returns>当前科目的分类信息</returns>
        public string GetClassify(string CourseName)
        {
            // POSTs className to Parameters.CurrentServer plus this path and returns the reply
            // text unparsed.
            string comurl = "/GetChapterDataTable";
            RequestParam Rp = new RequestParam();

            Rp.bPost = true;
            // The course name is URL-encoded into the form body.
            Rp.pPostData = "className="+System.Web.HttpUtility.UrlEncode(CourseName);
            Rp.uiPostLen = Rp.pPostData.Length;
            string result = SocketHttpPost.WebRequest(Parameters.CurrentServer + comurl, Rp);
            return result;
        }

        /// <summary>
        /// Replaces every category with the rows of ds.Tables[0]. Columns are read by name, so each
        /// listed column must exist in that table. Returns false on any error.
        /// </summary>
        public bool FastInsertMany(DataSet ds)
        {
            // The whole table is cleared inside the transaction, so a failed insert rolls the
            // delete back too and the old categories stay.
            string sql = "delete from Fenvevio_Classify";
            using (DbTransaction dbTrans = SqliteHelper.SqliteConn.BeginTransaction())
            {
                using (DbCommand dbCmd = SqliteHelper.SqliteConn.CreateCommand())
                {
                    try
                    {
                        dbCmd.CommandText = sql;
                        dbCmd.ExecuteNonQuery();
                        dbCmd.CommandText = "insert into Fenvevio_Classify (Id, ParentId,Type,UpdateTime,ParentIDStr,Name,TotalProb ,Intro,OrderNo ,Practice,Sprint ,Know ,Content,IsSub)"
                          + " values (@Id,@ParentId,@Type,@UpdateTime,@ParentIDStr,@Name,@TotalProb ,@Intro,@OrderNo ,@Practice,@Sprint ,@Know ,@Content ,@IsSub)";
                        // An empty table still runs the delete and commits, leaving no categories
                        // and returning true.
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            SQLiteParameter[] param = new SQLiteParameter[]{
							new SQLiteParameter("@Id",ds.Tables[0].Rows[i]["Id"]),
                            new SQLiteParameter("@ParentId",ds.Tables[0].Rows[i]["ParentId"]),
                            new SQLiteParameter("@Type",ds.Tables[0].Rows[i]["Type"]),
                            new SQLiteParameter("@UpdateTime",ds.Tables[0].Rows[i]["UpdateTime"]),
                            new SQLiteParameter("@ParentIDStr",ds.Tables[0].Rows[i]["ParentIDStr"]),
                            new SQLiteParameter("@Name",ds.Tables[0].Rows[i]["Name"]),
                            new SQLiteParameter("@TotalProb",ds.Tables[0].Rows[i]["TotalProb"]),
                            new SQLiteParameter("@Intro",ds.Tables[0].Rows[i]["Intro"]),
                            new SQLiteParameter("@OrderNo",ds.Tables[0].Rows[i]["OrderNo"]),
                            new SQLiteParameter("@Practice",ds.Tables[0].Rows[i]["Practice"]),
                            new SQLiteParameter("@Sprint",ds.Tables[0].Rows[i]["Sprint"]),
                            new SQLiteParameter("@Know",ds.Tables[0].Rows[i]["Know"]),                     
                            new SQLiteParameter("@Content",ds.Tables[0].Rows[i]["Content"]),
                            new SQLiteParameter("@IsSub",ds.Tables[0].Rows[i]["IsSub"])                                                        
							};
                            // As in Fenvevio_Problem, parameters accumulate on the reused command with
                            // each row.
                            dbCmd.Parameters.AddRange(param);
                            dbCmd.ExecuteNonQuery();
                        }
                        // Commit happens only after every row is inserted. On an exception the
                        // catch returns before it, and disposing the uncommitted transaction
                        // undoes the delete and the inserts.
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
        /// 取分类列表
        /// </summary>
        /// <returns>分类列表</returns>
        public List<SystemHelpLibrary.Model.Fenvevio_Classify> GetExamGroup()
        {
            // Rows with type 0 are left out, and the rest come back sorted by OrderNo with only
            // Id, ParentId, Type and Name filled in.
            string strsql = "select * from Fenvevio_Classify where type <> 0 order by OrderNo";
            DataTable dt = SqliteHelper.ExecuteDataSet(strsql);
            List<SystemHelpLibrary.Model.Fenvevio_Classify> list = new List<SystemHelpLibrary.Model.Fenvevio_Classify>();
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    list.Add(new SystemHelpLibrary.Model.Fenvevio_Classify()
                    {
                        Id = Convert.ToInt32(dt.Rows[i]["Id"]),
                        ParentId = Convert.ToInt32(dt.Rows[i]["ParentId"]),
                        Type = Convert.ToInt32(dt.Rows[i]["Type"]),
                        Name = dt.Rows[i]["Name"].ToString()
                    });
                }
                return list;
            }
            else
            {
                // Null, not an empty list, when no row matches.
                return null;
            }
        }

        /// <summary>
        /// 取分类列表
        /// </summary>
        /// <returns>分类列表</returns>
        public List<SystemHelpLibrary.Model.Fenvevio_Classify> GetChapterGroup(string strType, Object Parentid)
        {
            // Both filters are bound parameters; strType is passed as a string and compared with
            // the type column as given.
            string strsql = "select * from Fenvevio_Classify where type = @Type and Parentid = @Parentid order by OrderNo";
            DataTable dt = QueryTable(strsql, new SQLiteParameter[] {
                new SQLiteParameter("@Type", strType),
                new SQLiteParameter("@Parentid", Parentid)
            });
            List<SystemHelpLibrary.Model.Fenvevio_Classify> list = new List<SystemHelpLibrary.Model.Fenvevio_Classify>();
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // IsSub and TotalProb are read here as well, so a NULL in either column makes
                    // its Convert call throw.
                    list.Add(new SystemHelpLibrary.Model.Fenvevio_Classify()
                    {
                        Id = Convert.ToInt32(dt.Rows[i]["Id"]),
                        ParentId = Convert.ToInt32(dt.Rows[i]["ParentId"]),
                        Type = Convert.ToInt32(dt.Rows[i]["Type"]),
                        Name = dt.Rows[i]["Name"].ToString(),
                        IsSub = Convert.ToBoolean(dt.Rows[i]["IsSub"]),
                        TotalProb = Convert.ToInt32(dt.Rows[i]["TotalProb"])
                    });
                }
                return list;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Runs a parameterised query on the shared SqliteHelper.SqliteConn and loads every row
        /// into a new DataTable. The reader and command are disposed before returning; the
        /// connection itself is not closed here.
        /// </summary>
        private static DataTable QueryTable(string sql, SQLiteParameter[] parameters)
        {
            using (DbCommand cmd = SqliteHelper.SqliteConn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Parameters.AddRange(parameters);
                DataTable dt = new DataTable();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    dt.Load(reader);
                }
                return dt;
            }
        }

       /// <summary>
        /// 取分类
        /// </summary>
        /// <returns></returns>
        public DataTable GetClassify()
        {
            // Returns every category row with all columns, unsorted.
            string sql = "select * from Fenvevio_Classify";
            return SqliteHelper.ExecuteDataSet(sql);
        }

        /// <summary>
        /// 附加分类
        /// </summary>
        /// <param name="CourseName">科目名称</param>
        /// <returns></returns>
        public int AttachData(string CourseName)
        {
            string sql;
            // Clears every category before the copy, so only the downloaded set remains; both run
            // in one transaction (after the ATTACH, which a transaction refuses), so a failed copy
            // keeps the old categories.
            sql = "delete from Fenvevio_Classify";

            // The copy uses select *, so columns are matched by position and both tables must have
            // the same columns in the same order.
            sql = "ATTACH  DATABASE @DbPath AS 'data';BEGIN;" + sql + ";insert into Fenvevio_Classify select  * from 'data'.Fenvevio_Classify;COMMIT";
            // Builds an absolute path under the program folder with forward slashes: base C:\app\
            // and course Math give C:/app/download/Math/data.dat.
            string dbPath = String.Format(AppDomain.CurrentDomain.BaseDirectory + "download\\{0}\\data.dat", CourseName).Replace('\\', '/');
            return SqliteHelper.ExecuteNonQuery(sql, new SQLiteParameter[] { new SQLiteParameter("@DbPath", dbPath) });
        }

    }
}
