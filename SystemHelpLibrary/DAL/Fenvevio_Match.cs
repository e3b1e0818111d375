/*
 * Reads the course match table from the server as raw text and lists the local rows as match
 * models. It replaces the local Fenvevio_Match table with a DataSet's first table in one
 * transaction. The server reply is returned unparsed; the business layer turns it into the DataSet
 * passed to FastInsertMany.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using SystemHelpLibrary.Model;

namespace SystemHelpLibrary.DAL
{
    public class Fenvevio_Match
    {
        /// <summary>
        /// 获取服务器的Match表数据
        /// </summary>
        public string GetMatch(string CourseName)
        {
            string url = Common.Parameters.CurrentServer + "/GetMatchTable";
            string postData = "Course=" + System.Web.HttpUtility.UrlEncode(CourseName);
            JalsaVel.RequestParam requestParam = new JalsaVel.RequestParam
            {
                bPost = true,
                pPostData = postData,
                uiPostLen = postData.Length
            };
            // The reply text is returned as received; the caller cuts it to the <DataTable
            // element.
            return JalsaVel.SocketHttpPost.WebRequest(url, requestParam);
        }
        /// <summary>
        /// 获取本地Match表内容
        /// </summary>
        /// <returns></returns>
        public List<SystemHelpLibrary.Model.Fenvevio_Match> Select()
        {
            string sql = "select * from Fenvevio_Match";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            List<SystemHelpLibrary.Model.Fenvevio_Match> list = new List<SystemHelpLibrary.Model.Fenvevio_Match>();
            // An empty table gives an empty list, not null, unlike the problem-type GetModels.
            if (dt.Rows.Count == 0)
                return list;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                list.Add(GetModelByDataRow(dt.Rows[i]));
            }
            return list;
        }
        private SystemHelpLibrary.Model.Fenvevio_Match GetModelByDataRow(DataRow dr)
        {
            // Returns null for a null row, though Select never passes one.
            if (dr == null)
                return null;
            SystemHelpLibrary.Model.Fenvevio_Match model = new SystemHelpLibrary.Model.Fenvevio_Match();
            model.Id = Convert.ToInt32(dr["id"]);
            model.ExamNumber = dr["ExamNumber"].ToString();
            model.ProblemTypeId = Convert.ToInt32(dr["ProblemTypeId"]);
            model.MatchExamNumber = dr["MatchExamNumber"].ToString();
            return model;
        }
        /// <summary>
        /// 批量写入DataSet中相关数据
        /// </summary>
        /// <param name="ds">需要写入的DataSet数据集</param>
        /// <returns>是否写入成功</returns>
        public bool FastInsertMany(DataSet ds)
        {
            //先删除本地数据
            string sql = "delete from Fenvevio_Match";
            // The delete and all inserts run under one transaction begun on the shared connection
            // that also creates the command.
            using (DbTransaction dbTrans = SqliteHelper.SqliteConn.BeginTransaction())
            {
                using (DbCommand dbCmd = SqliteHelper.SqliteConn.CreateCommand())
                {
                    try
                    {
                        dbCmd.CommandText = sql;
                        dbCmd.ExecuteNonQuery();
                        dbCmd.CommandText = "insert into Fenvevio_Match (Id,ExamNumber,ProblemTypeId,MatchExamNumber" +
                                                ")values(@Id,@ExamNumber,@ProblemTypeId,@MatchExamNumber" +
                                                ")";
                        // Only ds.Tables[0] is read. A DataSet with no table throws inside the try
                        // and returns false. Zero rows still commit the delete, leaving the local
                        // table empty.
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            SQLiteParameter[] parameters =
                            {
                                new SQLiteParameter("@Id",ds.Tables[0].Rows[i]["Id"]),
                                new SQLiteParameter("@ExamNumber",ds.Tables[0].Rows[i]["ExamNumber"]),
                                new SQLiteParameter("@ProblemTypeId",ds.Tables[0].Rows[i]["ProblemTypeId"]),
                                new SQLiteParameter("@MatchExamNumber",ds.Tables[0].Rows[i]["MatchExamNumber"]),
                            };
                            dbCmd.Parameters.AddRange(parameters);
                            dbCmd.ExecuteNonQuery();
                        }
                        // Commit runs only after every row is inserted. On any exception the catch
                        // returns false, and disposing the uncommitted transaction rolls it back,
                        // so the earlier delete is undone as well.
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
    }
}
