/*
 * Hands a whole DataSet of answers to the data-access class of the same name and returns its
 * true/false result.
 */
using System.Data;
namespace SystemHelpLibrary.BLL
{
    public class Fenvevio_Answer
    {
        /// <summary>
        /// 批量插入试题答案
        /// </summary>
        /// <param name="ds">需要插入的数据集</param>
        /// <returns>成功返回true 失败返回false</returns>
        public bool InsertToAnswer(DataSet ds)
        {
            return new SystemHelpLibrary.DAL.Fenvevio_Answer().InsertToAnswer(ds);
        }
    }
}
