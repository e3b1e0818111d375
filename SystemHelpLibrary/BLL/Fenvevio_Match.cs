/*
 * Fetches a course's match table from the server as XML text, turns it into a DataSet and replaces
 * the local match table with it. It also lists the local rows through the data-access class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using SystemHelpLibrary.Model;
namespace SystemHelpLibrary.BLL
{
    public class Fenvevio_Match
    {
        /// <summary>
        /// 向本地插入服务器Match表
        /// </summary>
        /// <returns></returns>
        public bool InsertMatch(string Course)
        {
            SystemHelpLibrary.DAL.Fenvevio_Match matchDal = new SystemHelpLibrary.DAL.Fenvevio_Match();
            try
            {
                DataSet ds = new DataSet();
                string result = matchDal.GetMatch(Course);
                // The reply is cut to start at its <DataTable element. If that marker is absent,
                // IndexOf gives -1, Substring throws and the catch returns false.
                result = result.Substring(result.IndexOf("<DataTable"));
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(result);
                TextReader tr = new StringReader(doc.InnerXml);
                ds.ReadXml(tr);
                return matchDal.FastInsertMany(ds);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public List<SystemHelpLibrary.Model.Fenvevio_Match> Select()
        {
            return new SystemHelpLibrary.DAL.Fenvevio_Match().Select();
        }
    }
}
