/*
 * Keeps the local Fenvevio_ProblemType table in step with the server. It fetches the course's
 * problem types as raw response text, replaces the whole local table with the first table of a
 * DataSet in one transaction, and reads all local rows back as models. Fetching and writing are
 * separate calls; the business layer parses the reply into the DataSet between them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using SystemHelpLibrary.Model;
namespace SystemHelpLibrary.DAL
{
    public class Fenvevio_ProblemType
    {
        /// <summary>
        /// 从服务器端获取数据
        /// </summary>
        /// <param name="CourseName"></param>
        /// <returns></returns>
        public string GetProblemType(string CourseName)
        {
            string url = Common.Parameters.CurrentServer + "/GetProblemType";
            // The course name goes URL-encoded into the className form field, and the response is
            // returned without any check.
            string postData = "className=" + System.Web.HttpUtility.UrlEncode(CourseName);
            JalsaVel.RequestParam requestParam = new JalsaVel.RequestParam
            {
                bPost = true,
                pPostData = postData,
                uiPostLen = postData.Length
            };
            return JalsaVel.SocketHttpPost.WebRequest(url, requestParam);
        }
        /// <summary>
        /// 批量写入
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool FastInsertMany(DataSet ds)
        {
            //先删除本地数据
            string sql = "delete from Fenvevio_ProblemType";

            // Clearing and refilling share one transaction on the shared connection, so the delete
            // only becomes permanent together with the inserts.
            using (DbTransaction dbTrans = SqliteHelper.SqliteConn.BeginTransaction())
            {
                using (DbCommand dbCmd = SqliteHelper.SqliteConn.CreateCommand())
                {
                    try
                    {
                        dbCmd.CommandText = sql;
                        dbCmd.ExecuteNonQuery();
                        dbCmd.CommandText = "insert into Fenvevio_ProblemType (Id ,Name,Sign,IfSub,IfGrp,Intro ,TotalProb ,Mode)values(@Id ,@Name,@Sign,@IfSub,@IfGrp,@Intro ,@TotalProb ,@Mode)";

                        // Each row's eight columns are bound by name from ds.Tables[0]. A missing
                        // column throws, is caught, and the rollback leaves the old rows in place.
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            SQLiteParameter[] parameters =
                            {
                                new SQLiteParameter("@Id",ds.Tables[0].Rows[i]["Id"]),
                                new SQLiteParameter("@Name",ds.Tables[0].Rows[i]["Name"]),
                                new SQLiteParameter("@Sign",ds.Tables[0].Rows[i]["Sign"]),
                                new SQLiteParameter("@IfSub",ds.Tables[0].Rows[i]["IfSub"]),
                                new SQLiteParameter("@IfGrp",ds.Tables[0].Rows[i]["IfGrp"]),
                                new SQLiteParameter("@Intro",ds.Tables[0].Rows[i]["Intro"]),
                                new SQLiteParameter("@TotalProb",ds.Tables[0].Rows[i]["TotalProb"]),
                                new SQLiteParameter("@Mode",ds.Tables[0].Rows[i]["Mode"])
                            };
                            dbCmd.Parameters.AddRange(parameters);
                            dbCmd.ExecuteNonQuery();
                        }

                        // With zero rows, only the delete is committed and true is returned.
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
        /// 获取所有的实体Model类
        /// </summary>
        /// <returns></returns>
        public List<SystemHelpLibrary.Model.Fenvevio_ProblemType> GetModels()
        {
            // Reads every row, with no filter or order.
            string sql = "select * from Fenvevio_ProblemType";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            // An empty table returns null instead of an empty list, so callers must check for
            // null.
            if (dt.Rows.Count == 0)
                return null;
            List<SystemHelpLibrary.Model.Fenvevio_ProblemType> list = new List<SystemHelpLibrary.Model.Fenvevio_ProblemType>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                SystemHelpLibrary.Model.Fenvevio_ProblemType pt = new SystemHelpLibrary.Model.Fenvevio_ProblemType();

                // Id is converted from its text form. The other integer columns go straight to
                // Convert.ToInt32, which throws on DBNull.
                pt.Id = Convert.ToInt32(dt.Rows[i]["Id"].ToString());
                pt.IfGrp = Convert.ToInt32(dt.Rows[i]["IfGrp"]);
                pt.IfSub = Convert.ToInt32(dt.Rows[i]["IfSub"]);
                pt.Intro = dt.Rows[i]["Intro"].ToString();
                pt.Mode = dt.Rows[i]["Mode"].ToString();
                pt.Name = dt.Rows[i]["Name"].ToString();
                pt.Sign = dt.Rows[i]["Sign"].ToString();
                pt.TotalProb = Convert.ToInt32(dt.Rows[i]["TotalProb"]);
                list.Add(pt);
            }
            return list;
        }
    }
}
