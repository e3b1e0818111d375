/*
 * Reads and writes Fenvevio_Collection rows keyed by ResId through SqliteHelper, one statement per
 * call, with no shared state. Exists and GetModel put the id into the SQL text after ToIdLiteral
 * has turned it into a plain integer. update, Insert and Delete bind their values as SQLite
 * parameters instead. GetModel passes the first matching row to DataRowToModel, which converts
 * each column into a model field.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;

namespace SystemHelpLibrary.DAL
{
	/// <summary>
	/// 数据访问类:Fenvevio_Collection
	/// </summary>
	public class Fenvevio_Collection
	{
        #region Mehod
        /// <summary>
        /// 是否存在记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
		public bool Exists(string id)
		{
            // count(1) counts the rows with that ResId, and ToIdLiteral throws before any query
            // runs if id is not an integer.
            string sql = "select count(1) from Fenvevio_Collection where ResId=" + ToIdLiteral(id) + "";
            // Any count above zero gives true, so duplicate ResIds still report existence.
            return Convert.ToInt32(SqliteHelper.ExecuteScalar(sql)) > 0;
		}

        /// <summary>
        /// 获取表数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable()
        {
            string sql = "select * from Fenvevio_Collection ";
            // Returns every row of the table, with no filter or ordering.
            return SqliteHelper.ExecuteDataSet(sql);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool update(Model.Fenvevio_Collection model)
        {
            // Rows are matched by ResId, and ID, UserId and AddTime are overwritten with the
            // model's values. Every row sharing that ResId receives the same values.
            string sql = "update Fenvevio_Collection set ID=@ID,UserId=@UserId,AddTime=@AddTime where ResId=@ResId";
            SQLiteParameter[] para ={
                                new SQLiteParameter("@ID",model.ID),
                                    new SQLiteParameter("@UserId",model.UserId),
                                    new SQLiteParameter("@ResId",model.ResId),
                                    new SQLiteParameter("@AddTime",model.AddTime)};

            // True only when the helper's returned count is above zero.
            return SqliteHelper.ExecuteNonQuery(sql, para) > 0;
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Insert(Model.Fenvevio_Collection model)
        {
            // All four columns, ID included, come from the model, so the caller supplies the key.
            string sql = "insert into Fenvevio_Collection  (ID,UserId,ResId,AddTime) values(@ID,@UserId,@ResId,@AddTime)";
            SQLiteParameter[] parameters =
            {
                                new SQLiteParameter("@ID",model.ID),
                                    new SQLiteParameter("@UserId",model.UserId),
                                    new SQLiteParameter("@ResId",model.ResId),
                                    new SQLiteParameter("@AddTime",model.AddTime)};

            return SqliteHelper.ExecuteNonQuery(sql, parameters) > 0;
        }

        /// <summary>
        /// 根据ResID删除记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Delete(string id)
        {
            string sql = "delete from Fenvevio_Collection where ResId=@ResId";
            // id is bound unchanged as a parameter rather than parsed, so this method raises no
            // FormatException for non-numeric text.
            SQLiteParameter[] parameters = { new SQLiteParameter("@ResId", id) };

            return SqliteHelper.ExecuteNonQuery(sql, parameters) > 0;
        }


        /// <summary>
        /// 获取用户收藏记录记录
        /// </summary>		
        public Model.Fenvevio_Collection GetModel(string id)
        {
            // Uses the same integer check as Exists. Several matching rows are allowed, but only
            // the first is used.
            string sql = "select * from Fenvevio_Collection where ResId=" + ToIdLiteral(id) + "";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            // A null table and zero rows both give null to the caller.
            if (dt != null && dt.Rows.Count>0)
            {
                return DataRowToModel(dt.Rows[0]);
            }
            else
            {
                return null;
            }
        }



        /// <summary>
        /// 行转模型
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public Model.Fenvevio_Collection DataRowToModel(DataRow dr)
        {
            Model.Fenvevio_Collection model = new Model.Fenvevio_Collection();
            // A null row yields a model left at its defaults: zeros for the ints and null for
            // AddTime.
            if (dr != null)
            {
                // Convert.ToInt32 throws InvalidCastException if a column holds DBNull, so ID,
                // UserId and ResId must be filled.
                model.ID = Convert.ToInt32(dr["ID"]);
                model.UserId = Convert.ToInt32(dr["UserId"]);
                model.ResId = Convert.ToInt32(dr["ResId"]);
                // AddTime is kept as text, and a DBNull value becomes an empty string.
                model.AddTime = dr["AddTime"].ToString();
            }
            return model;
        }

        /// <summary>
        /// Parses id as a 64-bit integer with the invariant culture and renders it back, so " +007
        /// " becomes "7". Null or non-numeric text throws FormatException, and values outside
        /// long's range throw OverflowException.
        /// </summary>
        private static string ToIdLiteral(string id)
        {
            return long.Parse((id ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        #endregion  Method
	}
}
