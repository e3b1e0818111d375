/*
 * Fetches the subject list from the server and parses it into models, and passes inserts, updates
 * and local reads through to the DAL class of the same name. GetClass trims the raw reply down to
 * its inner records and hands them to json_Class.CreateModel. CreateModel cuts the records apart
 * by searching for each key's text rather than using a JSON parser. Each call makes a new DAL
 * object, so no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using JalsaVel;

namespace SystemHelpLibrary.BLL
{
    /// <summary>
    /// 科目
    /// </summary>
    public class Fenvevio_Class
    {
        /// <summary>
        /// 取服务器科目信息
        /// </summary>
        /// <returns>科目信息</returns>
        public static List<SystemHelpLibrary.Model.Fenvevio_Class> GetClass()
        {
            string data = new DAL.Fenvevio_Class().GetClass();
            // Keeps the text after the first '{', dropping that brace and anything before it.
            data = data.Substring(data.IndexOf(@"{") + 1);
            // The end index is one less than the position of the last '}', so that brace and the
            // character right before it are both dropped.
            data = data.Substring(0, data.LastIndexOf(@"}") - 1);
            return  new  json_Class().CreateModel(data);
        }

        /// <summary>
        /// 插入科目
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool InsertClass(object obj)
        {
            return new DAL.Fenvevio_Class().InsertClass(obj);
        }

        /// <summary>
        /// 更新科目
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateClass(Model.Fenvevio_Class model)
        {
        return new DAL.Fenvevio_Class().UpdateClass(model);
        }

        /// <summary>
        /// 科目数据是否为空
        /// </summary>
        /// <returns>科目数据是否为空</returns>
        public bool SelectClass()
        {
        return new DAL.Fenvevio_Class().SelectClass();
        }

        /// <summary>
        /// 取当前科目信息
        /// </summary>
        /// <returns>当前科目信息</returns>
        public SystemHelpLibrary.Model.Fenvevio_Class GetModel()
        {
            return new DAL.Fenvevio_Class().GetModel();
        }
    }

    /// <summary>
    /// 科目信息
    /// </summary>
    public class json_Class
    {
       /// <summary>
        /// 取科目信息
       /// </summary>
       /// <param name="json">json格式的科目信息</param>
       /// <returns>科目信息</returns>
        public List<Model.Fenvevio_Class> CreateModel(string json)
        {
            List<Model.Fenvevio_Class> list = new List<SystemHelpLibrary.Model.Fenvevio_Class>();
            // Each record ends at a '}', so splitting there gives one piece per record; the
            // leading comma and brace of later pieces are trimmed below.
            string[] arr=json.Split('}');
            string classIdKey = "\"ClassId\":";
            string data;
            SystemHelpLibrary.Model.Fenvevio_Class model;
            string rest;
            foreach(string a in arr)
            {
                data=a;
                data = data.TrimStart(new char[] { ',' });
                data = data.Trim(new char[] { '{', '}' });
                model = new Model.Fenvevio_Class();
                rest = data.Substring(data.IndexOf(classIdKey) + classIdKey.Length);
                // Each value runs from its key to the next comma and then loses its quotes: for
                // "ClassId":"5","ClassName":... the cut gives "5", which becomes 5.
                model.ClassId = Convert.ToInt32(FileManage.MyUrlDeCode(rest.Substring(0, rest.IndexOf(",")).Trim(new char[] { '\"' }), null));
                rest = data.Substring(data.IndexOf("\"ClassName\":") + "\"ClassName\":".Length);
                model.ClassName = FileManage.MyUrlDeCode(rest.Substring(0, rest.IndexOf(",")), null).Trim(new char[] { '\"' });
                rest = data.Substring(data.IndexOf("\"UpClass\":") + "\"UpClass\":".Length);
                model.UpClass = Convert.ToInt32(FileManage.MyUrlDeCode(rest.Substring(0, rest.IndexOf(",")), null).Trim(new char[] { '\"' }));
                rest = data.Substring(data.IndexOf("\"Sign\":") + "\"Sign\":".Length);
                // Sign takes everything after its key to the end of the piece, so it must be the
                // last field of each record.
                model.Sign = FileManage.MyUrlDeCode(rest, null).Trim(new char[] { '\"' });
                list.Add(model);
            }
            return list;
        }
    }
}
