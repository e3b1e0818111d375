/*
 * Reads and writes answer records in one of two tables, chosen by getname from Parameters.moni:
 * Fenvevio_Record2 when the flag is true, Fenvevio_Record otherwise. The chosen name sits in a
 * static field shared by all instances. Every query method calls getname first, so a change of the
 * flag applies from the next call on. Ids put into SQL text go through ToIdLiteral or
 * ToIdListLiteral, and other values are bound as SQLite parameters. GetIDByIDs joins the ResIds of
 * matching rows with IfRight=0 into one comma list.
 */
using System;
using System.Data;
using System.Globalization;

using System.Data.SQLite;
using SystemHelpLibrary.Common;
namespace SystemHelpLibrary.DAL
{
	/// <summary>
	/// 数据访问类:Fenvevio_Record
	/// </summary>
	public class Fenvevio_Record
	{
        /// <summary>
        /// Because the field is static, every instance and thread reads whatever value getname last
        /// wrote.
        /// </summary>
        private static string name;

        /// <summary>
        /// Must run before name is read, which is why each query method starts with this call.
        /// </summary>
        public static void getname() {
            // Parameters.moni is read on each call, not cached.
            if (Parameters.moni) {
                name = "Fenvevio_Record2";
            }
            else {
                name = "Fenvevio_Record";
            }        
        }

        /// <summary>
        /// 是否存在记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
		public bool Exists(string id)
		{
            getname();
            // Any count above zero gives true.
            string sql = "select count(1) from " + name + " where ResId=" + ToIdLiteral(id) + "";
            return Convert.ToInt32(SqliteHelper.ExecuteScalar(sql))>0;
		}

        /// <summary>
        /// 获取表数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable()
        {
            getname();
            string sql = "select * from  " + name + " ";
            // Returns all rows of the table currently selected by getname.
            return SqliteHelper.ExecuteDataSet(sql);
        }

        /// <summary>
        /// 获取记录信息
        /// </summary>
        /// <param name="ResID"></param>
        /// <returns></returns>
        public Model.Fenvevio_Record GetModel(string ResID)
        {
            getname();
            Model.Fenvevio_Record model = new Model.Fenvevio_Record();
            // ResID must parse as an integer, or ToIdLiteral throws before the query runs.
            string sql = "select * from  " + name + "  where ResId=" + ToIdLiteral(ResID) + "";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);

            // No match gives null. With several matches, only row 0 is read.
            if (dt.Rows.Count == 0)
            {
                return null;
            }

            // Each column is converted directly, so a DBNull in an int or bool column throws
            // InvalidCastException.
            model.ID = Convert.ToInt32(dt.Rows[0]["ID"]);
            model.UserId = Convert.ToInt32(dt.Rows[0]["UserId"]);
            model.ResId = Convert.ToInt32(dt.Rows[0]["ResId"]);
            model.AddTime = dt.Rows[0]["AddTime"].ToString();
            model.Totals = Convert.ToInt32(dt.Rows[0]["Totals"]);
            model.ClassId = Convert.ToInt32(dt.Rows[0]["ClassId"]);
            model.Status = Convert.ToInt32(dt.Rows[0]["Status"]);
            model.Answer = dt.Rows[0]["Answer"].ToString();
            // For a numeric column value, Convert.ToBoolean gives true for any non-zero number.
            model.IfRight = Convert.ToBoolean(dt.Rows[0]["IfRight"]);
            model.SessionId = Convert.ToInt32(dt.Rows[0]["SessionId"]);
            model.ExamId = dt.Rows[0]["ExamId"].ToString();
            model.Wrongs =Convert.ToInt32(dt.Rows[0]["Wrongs"]);
            model.KnowId = Convert.ToInt32(dt.Rows[0]["KnowId"]);
            return model;
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertOneRecord(Model.Fenvevio_Record model)
        {
            getname();
            // ID is left out of the column list, so model.ID is not written.
            string sql = "insert into  " + name + "  (UserId,ResId,AddTime,Totals,ClassId,Status,Answer,IfRight,SessionId,ExamId,Wrongs,KnowId)"
                + "values (@UserId,@ResId,@AddTime,@Totals,@ClassId,@Status,@Answer,@IfRight,@SessionId,@ExamId,@Wrongs,@KnowId)";
            SQLiteParameter[] parameters = {
               new SQLiteParameter("@UserId",model.UserId),
               new SQLiteParameter("@ResId",model.ResId),
               new SQLiteParameter("@AddTime",model.AddTime),
               new SQLiteParameter("@Totals",model.Totals),
               new SQLiteParameter("@ClassId",model.ClassId),
               new SQLiteParameter("@Status",model.Status),
               new SQLiteParameter("@Answer",model.Answer),
               new SQLiteParameter("@IfRight",model.IfRight),
               new SQLiteParameter("@SessionId",model.SessionId),
               new SQLiteParameter("@ExamId",model.ExamId),
               new SQLiteParameter("@Wrongs",model.Wrongs),
               new SQLiteParameter("@KnowId",model.KnowId)
            };
            // True only when the helper's returned count is above zero.
            return SqliteHelper.ExecuteNonQuery(sql, parameters) > 0;
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateOneRecord(Model.Fenvevio_Record model)
        {
            getname();
            // Rows are matched by ResId, and every row with that ResId is updated. The SET list
            // leaves ID and UserId as stored.
            string sql = "update  " + name + "  set AddTime=@AddTime,Totals=@Totals,ClassId=@ClassId,Status=@Status,"
                + "Answer=@Answer,IfRight=@IfRight,SessionId=@SessionId,ExamId=@ExamId,Wrongs=@Wrongs,KnowId=@KnowId where ResId=@ResId";
            SQLiteParameter[] parameters = {
               new SQLiteParameter("@UserId",model.UserId),
               new SQLiteParameter("@ResId",model.ResId),
               new SQLiteParameter("@AddTime",model.AddTime),
               new SQLiteParameter("@Totals",model.Totals),
               new SQLiteParameter("@ClassId",model.ClassId),
               new SQLiteParameter("@Status",model.Status),
               new SQLiteParameter("@Answer",model.Answer),
               new SQLiteParameter("@IfRight",model.IfRight),
               new SQLiteParameter("@SessionId",model.SessionId),
               new SQLiteParameter("@ExamId",model.ExamId),
               new SQLiteParameter("@Wrongs",model.Wrongs),
               new SQLiteParameter("@KnowId",model.KnowId)
            };
            return SqliteHelper.ExecuteNonQuery(sql, parameters) > 0;
        }

        /// <summary>
        /// 返回未做题目的ID
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public string GetIDByIDs(string ids, string examId)
        {
            getname();
            // ids is rebuilt as a checked integer list, and examId has each single quote doubled
            // so it stays one SQL string literal. Only rows with IfRight=0 for that exam are
            // selected.
            string sql = "select ResId from  " + name + "  where ResId in (" + ToIdListLiteral(ids) + ") and IfRight=0 and ExamId='" + (examId ?? "").Replace("'", "''") + "'";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            // Matching ResIds are joined with commas and no leading comma, so ResIds 5 and 9 give
            // "5,9". No match gives "".
            if (dt.Rows.Count > 0)
            {
                string resIds = dt.Rows[0]["ResId"].ToString();
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    resIds += "," + dt.Rows[i]["ResId"].ToString();
                }
                return resIds;
            }
            return "";
        }

        /// <summary>
        /// Parses the id as a long and prints it back with the invariant culture, so "+8" becomes
        /// "8". Null, empty or non-integer text throws FormatException, and values beyond long's
        /// range throw OverflowException.
        /// </summary>
        private static string ToIdLiteral(string id)
        {
            return long.Parse((id ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        private static string ToIdListLiteral(string ids)
        {
            // RemoveEmptyEntries drops empty pieces between commas, but pieces made only of spaces
            // survive the split and are skipped by the next check. For example, "3, ,4,,+5"
            // becomes "3,4,5".
            string[] parts = (ids ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string result = "";
            foreach (string part in parts)
            {
                if (part.Trim().Length == 0) continue;
                // Each piece goes through ToIdLiteral, so a single non-integer piece throws for
                // the whole list.
                result += (result.Length > 0 ? "," : "") + ToIdLiteral(part);
            }
            // Null, empty or all-blank input returns "", which leaves the IN list in the query
            // empty.
            return result;
        }



	}
}
