/*
 * Downloads a course's problem-type table from the server as XML, loads it into a DataSet and
 * replaces the local table with it. It also reads the local rows back as models.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Xml;
using SystemHelpLibrary.Model;
namespace SystemHelpLibrary.BLL
{
    public class Fenvevio_ProblemType
    {
        /// <summary>
        /// 从服务器上获取表
        /// </summary>
        /// <param name="CourseName"></param>
        /// <returns></returns>
        public bool GetProblemType(string CourseName)
        {
            DataSet ds = new DataSet();
            string result = new SystemHelpLibrary.DAL.Fenvevio_ProblemType().GetProblemType(CourseName);
            // A reply without a <DataTable element returns false before any parsing. A later XML
            // parse error is not caught here and reaches the caller.
            if (result.IndexOf("<DataTable") < 0) return false;
            result = result.Substring(result.IndexOf("<DataTable"));
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(result);
            TextReader tr = new StringReader(doc.InnerXml);
            ds.ReadXml(tr);
            return FastInsertMany(ds);
        }
        private bool FastInsertMany(DataSet ds)
        {
            return new SystemHelpLibrary.DAL.Fenvevio_ProblemType().FastInsertMany(ds);
        }
        /// <summary>
        /// Passes on the data layer's null when the local table is empty.
        /// </summary>
        public List<SystemHelpLibrary.Model.Fenvevio_ProblemType> GetModels()
        {
            return new SystemHelpLibrary.DAL.Fenvevio_ProblemType().GetModels();
        }
    }
}
