/*
 * Business-layer class for classification rows that hands each call to a new DAL.Fenvevio_Classify
 * instance and keeps no state between calls. Only two methods do work of their own.
 * GetClassify(string) turns the XML text from the data layer into a DataSet. GetSonsId walks a
 * flat parent/child table recursively to collect descendant ids.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using SystemHelpLibrary.Model;
namespace SystemHelpLibrary.BLL
{
    /// <summary>
    /// 业务逻辑类Jft_Classify 的摘要说明。
    /// </summary>
    public class Fenvevio_Classify
    {
        /// <summary>
        /// 根据科目名称获取章或者节
        /// </summary>
        /// <param name="CourseName"></param>
        /// <returns></returns>
        public DataSet GetClassify(string CourseName)
        {
            DataSet ds = new DataSet();
            // The data layer returns XML text, and the next line drops everything before the first
            // "<DataTable" tag.
            string strxml = new DAL.Fenvevio_Classify().GetClassify(CourseName);
            // If the tag is missing, IndexOf gives -1 and Substring throws
            // ArgumentOutOfRangeException, so the caller gets an exception rather than an empty
            // DataSet.
            strxml = strxml.Substring(strxml.IndexOf("<DataTable"));

            XmlDocument xmldoc = new XmlDocument();
            // LoadXml throws XmlException when the remaining text is not well-formed, before the
            // DataSet is touched.
            xmldoc.LoadXml(strxml);
            TextReader reader = new StringReader(xmldoc.InnerXml);
            // ReadXml takes the tables and columns from the markup itself, so the result's shape
            // follows what the data layer returned.
            ds.ReadXml(reader);
            return ds;
        }

        /// <summary>
        /// 批量插入大型数据
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool FastInsertMany(DataSet ds)
        {
            // A fresh data-access object is made for each call, and nothing is cached here.
            return new DAL.Fenvevio_Classify().FastInsertMany(ds);
        }




        /// <summary>
        /// 获取顶层栏目
        /// </summary>
        /// <returns></returns>
        public List<Model.Fenvevio_Classify> GetExamGroup()
        {
            return new DAL.Fenvevio_Classify().GetExamGroup();
        }

        /// <summary>
        /// 右侧或者章节为顶层节点
        /// </summary>
        /// <param name="strType"></param>
        /// <param name="Parentid"></param>
        /// <returns></returns>
        public List<Model.Fenvevio_Classify> GetChapterGroup(string strType, object Parentid)
        {
            return new DAL.Fenvevio_Classify().GetChapterGroup(strType, Parentid);
        }




        /// <summary>
        /// 获取所有的章和节
        /// </summary>
        /// <returns></returns>
        public DataTable GetClassify()
        {
            return new DAL.Fenvevio_Classify().GetClassify();
        }

        /// <summary>
        /// 获取章的下所有节id
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="ParentId"></param>
        /// <returns></returns>
        public string GetSonsId(DataTable dt, string ParentId)
        {
            // The result is a comma-prefixed list of every descendant id in depth-first order, or
            // "" when there are no children. For example, rows 2 and 3 under 1 and row 4 under 2
            // give ",2,4,3" for ParentId "1".
            string strID = "";
            // ParentId is pasted into a DataTable filter expression, so it must be text that
            // parser accepts. The parentid links must form a tree, because a cycle would recurse
            // without end.
            DataRow[] rows = dt.Select("parentid=" + ParentId);
            foreach (DataRow row in rows)
            {
                strID += "," + row["id"].ToString();
                // Recursing right after a child is appended puts that child's descendants before
                // its next sibling.
                strID += GetSonsId(dt, row["id"].ToString());
            }
            return strID;
        }

        /// <summary>
        /// 初始化时归其它分类
        /// </summary>
        /// <param name="CourseName"></param>
        /// <returns></returns>
        public int AttachData(string CourseName)
        {
            return new DAL.Fenvevio_Classify().AttachData(CourseName); ;
        }
    }
}
