/*
 * Runs SELECT queries through SqliteHelper and returns the rows as a DataTable.
 */
using System.Data;

namespace SystemHelpLibrary.DAL
{
	/// <summary>
	/// 数据访问类:T_List
	/// </summary>
	public class T_List
	{
		public DataTable GetT_List(int id)
		{
            // id is an int, so only a number ends up in the ParentID filter.
            string sql = "select * from T_List where ParentID=" + id + "";
            return SqliteHelper.ExecuteDataSet(sql);
		}


        /// <summary>
        /// 获取表数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable(string sql)
        {
            // Executes the given SQL text unchanged.
            return SqliteHelper.ExecuteDataSet(sql);
        }

	}
}
