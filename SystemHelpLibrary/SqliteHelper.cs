/*
 * Gives access to one SQLite database file at a time, named by ConStr. SqliteConn is a single
 * shared connection that opens on first use and stays open for callers that need it; CheckTable
 * and the Execute methods instead open a fresh connection for each call and dispose it afterwards.
 * Changing ConStr closes the shared connection, so the next use of SqliteConn opens the new file.
 */
using System.Data;
using System.Data.SQLite;

namespace SystemHelpLibrary
{
    /// <summary>
    /// 当前科目数据库(data.dat)的访问
    /// </summary>
    public class SqliteHelper
    {
        private static string conStr;
        private static SQLiteConnection conn;

        /// <summary>
        /// 当前科目数据库文件路径
        /// </summary>
        public static string ConStr
        {
            get { return conStr; }
            set
            {
                // Only a different path closes the connection; setting the same value again keeps
                // it open, together with any transaction on it.
                if (conn != null && value != conStr) { conn.Close(); conn = null; }
                conStr = value;
            }
        }

        /// <summary>
        /// 当前科目数据库的共用连接(事务、命令)
        /// </summary>
        public static SQLiteConnection SqliteConn
        {
            get
            {
                if (conn == null) conn = Open();
                return conn;
            }
        }

        // native sqlite does not see MONO_IOMAP, so the path is given to it with '/';
        // the given SQL writes "" for an empty string, which this sqlite build refuses by default
        private static SQLiteConnection Open()
        {
            // Every connection is built from the current conStr, so ConStr must be set before any
            // access.
            SQLiteConnection c = new SQLiteConnection("Data Source=" + conStr.Replace('\\', '/'));
            c.Open();
            c.SetConfigurationOption(SQLiteConfigDbOpsEnum.SQLITE_DBCONFIG_DQS_DML, true);
            return c;
        }

        public static void CreateSource(string path)
        {
            SQLiteConnection.CreateFile(path.Replace('\\', '/'));
        }

        public static bool CheckTable(string name)
        {
            // The query does not filter sqlite_master by type, so an index or view with this name
            // also counts as present.
            using (SQLiteConnection c = Open())
            using (SQLiteCommand cmd = new SQLiteCommand("select count(*) from sqlite_master where name=@name", c))
            {
                cmd.Parameters.Add(new SQLiteParameter("@name", name));
                return System.Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        public static int ExecuteNonQuery(string sql)
        {
            return ExecuteNonQuery(sql, new SQLiteParameter[0]);
        }

        public static int ExecuteNonQuery(string sql, SQLiteParameter[] parameters)
        {
            using (SQLiteConnection c = Open())
            using (SQLiteCommand cmd = new SQLiteCommand(sql, c))
            {
                cmd.Parameters.AddRange(parameters);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query yields no rows.
        /// </summary>
        public static object ExecuteScalar(string sql)
        {
            using (SQLiteConnection c = Open())
            using (SQLiteCommand cmd = new SQLiteCommand(sql, c))
            {
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// The DataTable holds its rows in memory, so it stays usable after the connection is
        /// disposed.
        /// </summary>
        public static DataTable ExecuteDataSet(string sql)
        {
            using (SQLiteConnection c = Open())
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, c))
            {
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }
    }
}
