using System.Data;

namespace SystemHelpLibrary.BLL
{
    /// <summary>
    /// Pass-through to the DAL class of the same name, built anew for each call.
    /// </summary>
    public class T_List
    {
        /// <summary>
        ///  根据Id查询数据表
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>DataTable</returns>
        public DataTable GetT_List(int id)
        {
            return new SystemHelpLibrary.DAL.T_List().GetT_List(id);
        }
        /// <summary>
        /// 根据SQL语句查询数据表
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql)
        {
            // The SQL text reaches the DAL unchanged; this layer adds no checks.
            return new SystemHelpLibrary.DAL.T_List().GetDataTable(sql);
        }
    }
}
