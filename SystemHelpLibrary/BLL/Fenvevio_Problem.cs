using System;
using System.Data;

using System.Xml;
using System.IO;
namespace SystemHelpLibrary.BLL
{
	/// <summary>
	/// 业务逻辑类Jft_Problem 的摘要说明。
	/// </summary>
	public class Fenvevio_Problem
	{
		public Fenvevio_Problem()
		{
			
		}

        /// <summary>
        /// 获取小题
        /// </summary>
        /// <param name="Number"></param>
        /// <param name="CourseName"></param>
        /// <returns></returns>
        public DataSet GetProblem(string Number, string CourseName)
        {
            // The downloaded text may carry content before the DataSet element, so everything
            // before "<DataSet" is cut off first; if that marker is absent IndexOf returns -1 and
            // Substring throws.
            DataSet ds = new DataSet();
            string strxml = new DAL.Fenvevio_Problem().GetProblem(Number, CourseName);
            strxml = strxml.Substring(strxml.IndexOf("<DataSet"));
            // Loading into XmlDocument first makes malformed XML fail here, before the DataSet is
            // filled; InnerXml then hands ReadXml the parsed document text.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(strxml);
            TextReader reader = new StringReader(xmldoc.InnerXml);
            ds.ReadXml(reader);
            return ds;
        }

        /// <summary>
        /// 插入小题
        /// </summary>
        /// <param name="ds"></param>
        public bool InsertToProblem(DataSet ds)
        {
            // Each call creates a fresh data-access object; this class holds no state of its own.
            return new DAL.Fenvevio_Problem().InsertToProblem(ds);
        }

        /// <summary>
        /// 批量插入大型数据
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool FastInsertMany(DataSet ds)
        {
            // Passes the whole DataSet through for bulk insertion into the current course
            // database.
            return new DAL.Fenvevio_Problem().FastInsertMany(ds);
        }

        /// <summary>
        /// 根据SQL获取小题
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetProblem(string sql)
        {
            // The SQL text is passed through unchanged, so the caller owns its correctness and its
            // quoting.
            return new DAL.Fenvevio_Problem().GetProblem(sql); 
        }

        /// <summary>
        /// 初始化数据时归其它分类
        /// </summary>
        /// <param name="CourseName"></param>
        /// <returns></returns>
        public int AttachData(string CourseName, string Number)
        {
            // Returns the count that the data layer reports for rows placed in the other category
            // during initial data setup.
            return new DAL.Fenvevio_Problem().AttachData(CourseName, Number); ;
        }


        /// <summary>
        /// 根据题型编号获取所有小题
        /// </summary>
        /// <param name="UpId"></param>
        /// <returns></returns>
        public DataTable GetProblemByUpId(string UpId)
        {
            return new DAL.Fenvevio_Problem().GetProblemByUpId(UpId);
        }

        /// <summary>
        /// 根据编号获取小题
        /// </summary>
        /// <param name="ResId"></param>
        /// <returns></returns>
        public DataTable GetProblemById(string ResId)
        {
            return new DAL.Fenvevio_Problem().GetProblemById(ResId);
        }

        /// <summary>
        /// 根据测试成绩编号返回题库编号
        /// </summary>
        /// <param name="ExamNumber"></param>
        /// <returns></returns>
        public string GetIDsByExamNumber(string ExamNumber)
        {
            // The result is a string of question bank ids, not a table, so callers split it
            // themselves.
            return new DAL.Fenvevio_Problem().GetIDsByExamNumber(ExamNumber);
        }

        /// <summary>
        /// 根据知识点获取ID
        /// </summary>
        /// <param name="KnowIds"></param>
        /// <returns></returns>
        public string GetIDsByKnowIds(string KnowIds)
        {
            return new DAL.Fenvevio_Problem().GetIDsByKnowIds(KnowIds);
        }

 

        /// <summary>
        /// 根据IDs获取相连接的记录
        /// </summary>
        /// <param name="IDs"></param>
        /// <returns></returns>
        public DataTable GetDataTableByIdsToRecord(string IDs)
        {
            return new DAL.Fenvevio_Problem().GetDataTableByIdsToRecord(IDs);
        }


        /// <summary>
        /// 更新小题信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool updateProblem(Model.Fenvevio_Problem model)
        {
            return new DAL.Fenvevio_Problem().updateProblem(model);
        }
	}
}
