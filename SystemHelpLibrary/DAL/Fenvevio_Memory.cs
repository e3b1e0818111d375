/*
 * Reads and writes Fenvevio_Memory rows, which carry a MemoryStep count beside the ID, UserId,
 * ResId and AddTime columns. Rows are looked up by ResId through SqliteHelper, and nothing is kept
 * between calls. Exists and GetModel splice an integer-checked id into the SQL text. update,
 * Insert and Delete use bound parameters.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;

namespace SystemHelpLibrary.DAL
{
	/// <summary>
	/// 数据访问类:Fenvevio_Memory
	/// </summary>
	public class Fenvevio_Memory
	{
		#region  Method

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string id)
		{
            // ToIdLiteral throws FormatException for a non-integer id, so the query runs only with
            // a numeric ResId.
            string sql = "select count(1) from Fenvevio_Memory where ResId=" + ToIdLiteral(id) + "";
            return Convert.ToInt32(SqliteHelper.ExecuteScalar(sql)) > 0;
		}

    
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool update(Model.Fenvevio_Memory model)
		{
            // The WHERE clause keys on ResId, and the other four columns, ID included, take the
            // model's values.
            string sql = "update Fenvevio_Memory set ID=@ID,UserId=@UserId,AddTime=@AddTime,MemoryStep=@MemoryStep where ResId=@ResId";
            SQLiteParameter[] para ={
                                    new SQLiteParameter("@ID",model.ID),
                                    new SQLiteParameter("@UserId",model.UserId),
                                    new SQLiteParameter("@ResId",model.ResId),
                                  new SQLiteParameter("@AddTime",model.AddTime),
                                  new SQLiteParameter("@MemoryStep",model.MemoryStep)};
            // Returns true only when the helper reports one or more affected rows.
            return SqliteHelper.ExecuteNonQuery(sql, para) > 0;
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Insert(Model.Fenvevio_Memory model)
        {
            // Every column is supplied from the model, ID included.
            string sql = "insert into Fenvevio_Memory  (ID,UserId,ResId,AddTime,MemoryStep) values(@ID,@UserId,@ResId,@AddTime,@MemoryStep)";
            SQLiteParameter[] parameters ={
                                    new SQLiteParameter("@ID",model.ID),
                                    new SQLiteParameter("@UserId",model.UserId),
                                    new SQLiteParameter("@ResId",model.ResId),
                                  new SQLiteParameter("@AddTime",model.AddTime),
                                  new SQLiteParameter("@MemoryStep",model.MemoryStep)};
            return SqliteHelper.ExecuteNonQuery(sql, parameters) > 0;
        }

        /// <summary>
        /// 根据ResID删除一条记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Delete( string id)
        {
            string sql = "delete from Fenvevio_Memory where ResId=@ResId";
            // The id string is bound as given, without the integer parse that Exists and GetModel
            // use.
            SQLiteParameter[] parameters = { new SQLiteParameter("@ResId", id) };
            return SqliteHelper.ExecuteNonQuery(sql, parameters) > 0;
        }


        /// <summary>
        /// 获取记忆步骤模型
        /// </summary>		
        public Model.Fenvevio_Memory GetModel(string id)
        {
            string sql = "select * from Fenvevio_Memory where ResId=" + ToIdLiteral(id) + "";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            // A missing table or no match returns null. With several matches, only the first row
            // is converted.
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
        public Model.Fenvevio_Memory DataRowToModel(DataRow dr)
        {
            Model.Fenvevio_Memory model = new Model.Fenvevio_Memory();
            // A null row yields a model with default field values instead of throwing.
            if (dr != null)
            {
                model.ID = Convert.ToInt32(dr["ID"]);
                model.UserId = Convert.ToInt32(dr["UserId"]);
                model.ResId = Convert.ToInt32(dr["ResId"]);
                model.AddTime = dr["AddTime"].ToString();
                // MemoryStep goes through ToString before parsing. Text like "3" parses to 3, but
                // a DBNull column becomes "" and throws FormatException.
                model.MemoryStep = Convert.ToInt32(dr["MemoryStep"].ToString());
            }
            return model;
        }

        /// <summary>
        /// For example, "-12" stays "-12" and " 42 " becomes "42". Null or empty input throws
        /// FormatException before any SQL is built.
        /// </summary>
        private static string ToIdLiteral(string id)
        {
            return long.Parse((id ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
		#endregion  Method
	}
}
