/*
 * Reads and writes rows of the SQLite table Fenvevio_Note through SqliteHelper, each row keyed by
 * its ResId. Exists, Delete and GetModel take the ResId as text and return false or null, before
 * any query runs, when it does not parse as a long. GetModel hands the first matching row to
 * DataRowToModel to build a model. update and Insert send every model field as a named parameter.
 */
using System.Data;
using System.Data.SQLite;

namespace SystemHelpLibrary.DAL
{
    /// <summary>
	/// 数据访问类:Fenvevio_Note
	/// </summary>
    public class Fenvevio_Note
    {
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string id)
        {
            long resId;
            if (!long.TryParse(id, out resId))
            {
                return false;
            }
            // Only the parsed number goes into the SQL text, not the caller's string; for example
            // " 12" parses and the query becomes ResId=12.
            string strSql = "select count(1) from Fenvevio_Note where ResId=" + resId;
            return System.Convert.ToInt32(SqliteHelper.ExecuteScalar(strSql)) > 0;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool update(SystemHelpLibrary.Model.Fenvevio_Note model)
        {
            // Rows are matched by ResId, so ResId is only the key and is never changed; ID,
            // UserId, AddTime and Notes are overwritten on every row with that ResId.
            string strSql = "update Fenvevio_Note set ID=@ID,UserId=@UserId,AddTime=@AddTime,Notes=@Notes where ResId=@ResId";

            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", model.ID),
					new SQLiteParameter("@UserId", model.UserId),
					new SQLiteParameter("@ResId", model.ResId),
					new SQLiteParameter("@AddTime", model.AddTime),
					new SQLiteParameter("@Notes", model.Notes)};

            // True when at least one row changed; a ResId with no row gives false rather than an
            // error.
            return SqliteHelper.ExecuteNonQuery(strSql, parameters) > 0;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(SystemHelpLibrary.Model.Fenvevio_Note model)
        {
            string strSql = "insert into Fenvevio_Note  (ID,UserId,ResId,AddTime,Notes) values(@ID,@UserId,@ResId,@AddTime,@Notes)";
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", model.ID),
					new SQLiteParameter("@UserId", model.UserId),
					new SQLiteParameter("@ResId", model.ResId),
					new SQLiteParameter("@AddTime", model.AddTime),
					new SQLiteParameter("@Notes", model.Notes)};

            return SqliteHelper.ExecuteNonQuery(strSql, parameters) > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string id)
        {
            long resId;
            if (!long.TryParse(id, out resId))
            {
                return false;
            }
            string strSql = "delete from Fenvevio_Note where ResId=" + resId;
            return SqliteHelper.ExecuteNonQuery(strSql) > 0;
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public SystemHelpLibrary.Model.Fenvevio_Note GetModel(string id)
        {
            long resId;
            if (!long.TryParse(id, out resId))
            {
                return null;
            }
            string strSql = "select * from Fenvevio_Note where ResId=" + resId;
            DataTable dt = SqliteHelper.ExecuteDataSet(strSql);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // If several rows share the ResId, only the first row returned becomes the
                    // model.
                    return DataRowToModel(dt.Rows[0]);
                }
            }
            return null;
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public SystemHelpLibrary.Model.Fenvevio_Note DataRowToModel(DataRow dr)
        {
            SystemHelpLibrary.Model.Fenvevio_Note model = new SystemHelpLibrary.Model.Fenvevio_Note();
            if (dr != null)
            {
                // Convert.ToInt32 throws on a DBNull cell or a stored value outside the int range;
                // a null row instead yields a model left at its defaults.
                model.ID = System.Convert.ToInt32(dr["ID"]);
                model.UserId = System.Convert.ToInt32(dr["UserId"]);
                model.ResId = System.Convert.ToInt32(dr["ResId"]);
                model.AddTime = dr["AddTime"].ToString();
                model.Notes =dr["Notes"].ToString();
            }
            return model;
        }


        #endregion  BasicMethod
    }
}
