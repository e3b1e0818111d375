/*
 * Fetches the subject list from the server as raw text, and stores, updates and reads subject rows
 * in the local SQLite table Fenvevio_Class. The writes and the count query catch every exception
 * and report failure as false; GetModel does not catch. The table is treated as holding one
 * current subject: GetModel reads its first row, and UpdateClass changes all rows.
 */
using System;
using System.Linq;
using System.Data;
using JalsaVel;
using SystemHelpLibrary.Model;
using SystemHelpLibrary.Common;
using System.Net;
using System.Data.SQLite;

namespace SystemHelpLibrary.DAL
{
    /// <summary>
    /// 科目
    /// </summary>
    public class Fenvevio_Class
    {
        /// <summary>
        /// 取科目信息
        /// </summary>
        /// <returns>科目信息</returns>
        public string GetClass()
        {
            // POSTs an empty body to Parameters.CurrentServer plus this path and returns the reply
            // text unparsed; BLL.Fenvevio_Class.GetClass does the parsing.
            string comurl = "/GetClassList";
            RequestParam Rp = new RequestParam();

            Rp.bPost = true;
            Rp.pPostData = "";
            Rp.uiPostLen = 0;
            string result = SocketHttpPost.WebRequest(Parameters.CurrentServer + comurl, Rp);
            return result;
        }
        /// <summary>
        /// 插入科目
        /// </summary>
        /// <returns></returns>
        public bool InsertClass(object obj)
        {
            // obj must be an object[] holding the class id at index 0, which is stored as
            // ClassIdStr, and the model at index 1. These casts sit before the try, so a wrong
            // shape throws instead of returning false.
            object[] arg = (object[])obj;
            object clsid = arg[0];
            Model.Fenvevio_Class model = (Model.Fenvevio_Class)arg[1];
            // ClassIntro is set to CSS.PaperCss whatever value the caller supplied.
            model.ClassIntro = CSS.PaperCss;
            try
            {
                string strsql = "insert into Fenvevio_Class (ClassId,ClassName,UpClass,ClassIdStr,ClassInfo,ClassIntro,Keyword,OrderNo,ClassType,IfMod,Sign)" +
                                " values (@ClassId,@ClassName,@UpClass,@ClassIdStr,@ClassInfo,@ClassIntro,@Keyword,@OrderNo,@ClassType,@IfMod,@Sign)";
                SQLiteParameter[] parm ={
                              new SQLiteParameter("@ClassId",model.ClassId),
                              new SQLiteParameter("@ClassName",model.ClassName),
                              new SQLiteParameter("@UpClass",model.UpClass),
                              new SQLiteParameter("@ClassIdStr",clsid),
                              new SQLiteParameter("@ClassInfo",model.ClassInfo),
                              new SQLiteParameter("@ClassIntro",model.ClassIntro),
                              new SQLiteParameter("@Keyword",model.Keyword),
                              new SQLiteParameter("@OrderNo",model.OrderNo),
                              new SQLiteParameter("@ClassType",model.ClassType),
                              new SQLiteParameter("@IfMod",model.IfMod),
                              new SQLiteParameter("@Sign",model.Sign)                 
                };
                SqliteHelper.ExecuteNonQuery(strsql, parm);
                // Returns true once the helper returns without throwing; the affected row count is
                // not checked.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 取更新科目
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateClass(SystemHelpLibrary.Model.Fenvevio_Class model)
        {
            try
            {
                // No WHERE clause, so every row in Fenvevio_Class is updated with these values.
                string strsql = "update Fenvevio_Class set ClassInfo=@ClassInfo,ClassIntro=@ClassIntro,Keyword=@Keyword,Sn=@Sn";
                SQLiteParameter[] parm ={
                                        new SQLiteParameter("@ClassInfo",model.ClassInfo),
                                        new SQLiteParameter("@ClassIntro",model.ClassIntro),
                                        new SQLiteParameter("@Keyword",model.Keyword),
                                        new SQLiteParameter("@Sn",model.SN)
                                      };
                SqliteHelper.ExecuteNonQuery(strsql,parm);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 科目数据是否为空
        /// </summary>
        /// <returns>科目数据是否为空</returns>
        public bool SelectClass()
        {
            try
            {
                // Counts only rows whose ClassInfo is exactly 'ok'; the method returns true when
                // there is at least one, and false when there are none or the query throws.
                string strsql = "select count(*) from  Fenvevio_Class where ClassInfo='ok'";
                int result = Convert.ToInt32(SqliteHelper.ExecuteScalar(strsql));
                return result>0;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 取当前科目信息
        /// </summary>
        /// <returns>当前科目信息</returns>
        public SystemHelpLibrary.Model.Fenvevio_Class GetModel()
        {
            SystemHelpLibrary.Model.Fenvevio_Class model = new Model.Fenvevio_Class();
            // There is no ORDER BY, so with several rows the one read below is whichever SQLite
            // returns first.
            string sql = "select * from Fenvevio_Class";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            // On an empty table the new model comes back with its default values rather than null,
            // so a null check cannot detect absence.
            if (dt.Rows.Count > 0)
            {
                model.ClassId = Convert.ToInt32(dt.Rows[0]["ClassId"]);
                model.ClassName = dt.Rows[0]["ClassName"].ToString();
                model.UpClass = Convert.ToInt32(dt.Rows[0]["UpClass"]);
                model.ClassIdStr = dt.Rows[0]["ClassIdStr"].ToString();
                model.ClassInfo = dt.Rows[0]["ClassInfo"].ToString();
                model.ClassIntro = dt.Rows[0]["ClassIntro"].ToString();
                model.Keyword = dt.Rows[0]["Keyword"].ToString();
                model.OrderNo = Convert.ToInt32(dt.Rows[0]["OrderNo"]);
                model.ClassType = dt.Rows[0]["ClassType"].ToString();
                model.IfMod = Convert.ToInt32(dt.Rows[0]["IfMod"]);
                model.Sign = dt.Rows[0]["Sign"].ToString();
                model.SN = dt.Rows[0]["SN"].ToString();
            }
            return model;
        }
    }
}
