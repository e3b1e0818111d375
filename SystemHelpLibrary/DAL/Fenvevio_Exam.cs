/*
 * Stores exam papers in a local SQLite table and fetches a course's paper list from the server.
 * Every local query first calls getname, which picks the table from the simulation flag in
 * Parameters, so the same code serves two tables. Rows are written as text parameters and read
 * back into exam models through DataRowToModel. Writes report failure as false instead of
 * throwing.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
namespace SystemHelpLibrary.DAL
{
    /// <summary>
    /// 数据访问类:Fenvevio_Exam
    /// </summary>
    public class Fenvevio_Exam
    {
        /// <summary>
        /// 获取表名
        /// </summary>
        /// <returns></returns>
        private static string name;
        /// <summary>
        /// Sets the static name field: Fenvevio_Exam2 when Parameters.moni is true, otherwise
        /// Fenvevio_Exam. The field is shared by all instances, and each query method calls this
        /// first so it uses the table for the flag's current value.
        /// </summary>
        public static void getname()
        {
            if (Common.Parameters.moni == true)
            {
                name = "Fenvevio_Exam2";
            }
            else
            {
                name = "Fenvevio_Exam";
            }
        }
        /// <summary>
        /// 获取服务端试卷数据
        /// </summary>
        /// <returns></returns>
        public string GetServerExam(string CourseName)
        {
            // Posts the URL-encoded course name and returns the raw response text unparsed;
            // callers must handle the reply format.
            string url = Common.Parameters.CurrentServer + "/GetExamListByChapterIdToDataTable2";
            string postData = "className=" + System.Web.HttpUtility.UrlEncode(CourseName);
            JalsaVel.RequestParam requestParam = new JalsaVel.RequestParam
            {
                bPost = true,
                pPostData = postData,
                uiPostLen = postData.Length
            };
            return JalsaVel.SocketHttpPost.WebRequest(url, requestParam);
        }
        /// <summary>
        /// 查看本地试卷表
        /// </summary>
        /// <returns></returns>
        public DataTable GetLocalExam(string CourseName)
        {
            getname();
            // Reads all rows of the table chosen by getname.
            string sql = "select * from " + name;
            return SqliteHelper.ExecuteDataSet(sql);
        }
        /// <summary>
        /// 插入本地试卷库
        /// </summary>
        /// <param name="model">对象</param>
        /// <returns></returns>
        public bool InsertExam(Model.Fenvevio_Exam model)
        {
            // Any exception, from getname through Commit, is caught and reported as false.
            try
            {
                getname();
                string sql = "insert into " + name + " (Id,TyleId,UpdateTime,ExamName,TotalProb,OrderNo,Content,Number,Goal,Time,Times" +
                                ")values(@Id,@TyleId,@UpdateTime,@ExamName,@TotalProb,@OrderNo,@Content,@Number,@Goal,@Time,@Times)";
                // A paper downloaded again replaces its old row (in one transaction), so it is not
                // listed twice.
                using (DbTransaction dbTrans = SqliteHelper.SqliteConn.BeginTransaction())
                using (DbCommand dbCmd = SqliteHelper.SqliteConn.CreateCommand())
                {
                    // Delete and insert share one command text and one transaction. If anything
                    // throws, the transaction is disposed without Commit and rolled back, so a
                    // failed call leaves the old row in place.
                    dbCmd.CommandText = "delete from " + name + " where Number=@Number;" + sql;
                    // Each value is bound as its ToString text, so a null string member such as
                    // ExamName throws here and the method returns false. UpdateTime is stored as
                    // DateTime text and parsed back by Convert.ToDateTime in DataRowToModel.
                    SQLiteParameter[] parameters =
                    {
                        new SQLiteParameter("@Id", model.Id.ToString()),
                        new SQLiteParameter("@TyleId", model.TyleId.ToString()),
                        new SQLiteParameter("@UpdateTime", model.UpdateTime.ToString()),
                        new SQLiteParameter("@ExamName", model.ExamName.ToString()),
                        new SQLiteParameter("@TotalProb", model.TotalProb.ToString()),
                        new SQLiteParameter("@OrderNo", model.OrderNo.ToString()),
                        new SQLiteParameter("@Content", model.Content.ToString()),
                        new SQLiteParameter("@Number", model.Number.ToString()),
                        new SQLiteParameter("@Goal", model.Goal.ToString()),
                        new SQLiteParameter("@Time", model.Time.ToString()),
                        new SQLiteParameter("@Times", model.Times.ToString())
                    };
                    dbCmd.Parameters.AddRange(parameters);
                    dbCmd.ExecuteNonQuery();
                    dbTrans.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// 根据标识符更新试卷次数
        /// </summary>
        /// <param name="Number">标识符</param>
        /// <returns></returns>
        public bool UpdateTimesByNumber(string Number, int ID)
        {
            try
            {
                getname();
                // Adds one to Times on every row with this Number. A Number that matches no row
                // still returns true.
                string sql = "update " + name + " set Times=Times+1 where Number=@Number";
                using (DbCommand dbCmd = SqliteHelper.SqliteConn.CreateCommand())
                {
                    dbCmd.CommandText = sql;
                    dbCmd.Parameters.Add(new SQLiteParameter("@Number", Number));
                    dbCmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// 根据Number获取实体对象
        /// </summary>
        /// <param name="Number"></param>
        /// <returns></returns>
        public Model.Fenvevio_Exam GetModelByNumber(string Number)
        {
            getname();
            string sql = "select * from " + name + " where Number=@Number";
            DataTable dt = new DataTable();
            using (DbCommand dbCmd = SqliteHelper.SqliteConn.CreateCommand())
            {
                dbCmd.CommandText = sql;
                dbCmd.Parameters.Add(new SQLiteParameter("@Number", Number));
                using (DbDataReader reader = dbCmd.ExecuteReader())
                {
                    dt.Load(reader);
                }
            }
            // No match gives null; with several matches only the first row is used.
            if (dt.Rows.Count == 0) return null;
            return DataRowToModel(dt.Rows[0]);
        }

        /// <summary>
        /// 根据分类获取试卷列表
        /// </summary>
        /// <param name="TyleId">分类(0:仿真考试)</param>
        /// <returns></returns>
        public System.Collections.Generic.List<Model.Fenvevio_Exam> GetExamModels(int TyleId)
        {
            getname();
            // Rows come back ordered by OrderNo. No matching rows give an empty list, not null.
            string sql = "select * from " + name + " where TyleId=@TyleId order by OrderNo";
            DataTable dt = new DataTable();
            using (DbCommand dbCmd = SqliteHelper.SqliteConn.CreateCommand())
            {
                dbCmd.CommandText = sql;
                dbCmd.Parameters.Add(new SQLiteParameter("@TyleId", TyleId));
                using (DbDataReader reader = dbCmd.ExecuteReader())
                {
                    dt.Load(reader);
                }
            }
            System.Collections.Generic.List<Model.Fenvevio_Exam> list = new System.Collections.Generic.List<Model.Fenvevio_Exam>();
            foreach (DataRow dr in dt.Rows) list.Add(DataRowToModel(dr));
            return list;
        }

        private Model.Fenvevio_Exam DataRowToModel(DataRow dr)
        {
            Model.Fenvevio_Exam model = new Model.Fenvevio_Exam();
            // Convert.ToInt32 throws on a DBNull column, so every numeric column must hold a
            // value. Text columns turn DBNull into an empty string through ToString.
            model.Id = Convert.ToInt32(dr["Id"]);
            model.TyleId = Convert.ToInt32(dr["TyleId"]);
            model.UpdateTime = Convert.ToDateTime(dr["UpdateTime"].ToString());
            model.ExamName = dr["ExamName"].ToString();
            model.TotalProb = Convert.ToInt32(dr["TotalProb"]);
            model.OrderNo = Convert.ToInt32(dr["OrderNo"]);
            model.Content = dr["Content"].ToString();
            model.Number = dr["Number"].ToString();
            model.Goal = Convert.ToInt32(dr["Goal"]);
            model.Time = Convert.ToInt32(dr["Time"]);
            model.Times = Convert.ToInt32(dr["Times"]);
            return model;
        }
    }
}
