using System.Data;
using System.Data.SQLite;

namespace SystemHelpLibrary.BLL
{
    /// <summary>
	/// 业务逻辑类:Fenvevio_Record
	/// </summary>
	public class Fenvevio_Record
	{
		#region  BasicMethod


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetDataTable()
		{
			// Each call creates a fresh data-access object; this class holds no state.
			return new SystemHelpLibrary.DAL.Fenvevio_Record().GetDataTable();
		}


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public SystemHelpLibrary.Model.Fenvevio_Record GetModel(string ResID)
        {
            return new SystemHelpLibrary.DAL.Fenvevio_Record().GetModel(ResID);
        }


        /// <summary>
        /// 修改一条数据
        /// </summary>
        public bool UpdateModel(SystemHelpLibrary.Model.Fenvevio_Record model)
        {
            return new SystemHelpLibrary.DAL.Fenvevio_Record().UpdateOneRecord(model);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool InsertModel(SystemHelpLibrary.Model.Fenvevio_Record model)
        {
            return new SystemHelpLibrary.DAL.Fenvevio_Record().InsertOneRecord(model);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string id)
        {
            // Forwards the raw string; parsing and lookup rules belong to the data-access
            // Fenvevio_Record.
            return new SystemHelpLibrary.DAL.Fenvevio_Record().Exists(id);
        }

        /// <summary>
        /// 由所有做过的试题id con,有考试id，then返回可以做的试题id,注意字符串有逗号包围
        /// </summary>
        public string GetIDByIDs(string ids, string examid)
        {
            return new SystemHelpLibrary.DAL.Fenvevio_Record().GetIDByIDs(ids, examid);
        }

		#endregion  BasicMethod
	}
}
