/*
 * Creates or completes a course's database file under the executable's data folder, then loads
 * question types, the course row and match data, reporting progress through PostMessage.
 * CreateDataSource is the only public entry. It builds the path from the course Sign and creates
 * the file if it is absent. It then points the shared SqliteHelper.ConStr at that file and calls
 * the private Create methods in a fixed order. Each Create method asks SqliteHelper.CheckTable
 * about its table on that shared connection and issues CREATE only when the table is missing. The
 * BLL loading calls come last, after every table and the T_List view exist.
 */
using System;

using SystemHelpLibrary.Model;
namespace SystemHelpLibrary.Common
{
    /// <summary>
    /// Builds a course database from scratch and reports progress through PostMessage.
    /// </summary>
    public class CreateTables
    {
        /// <summary>
        /// Raised four times per successful run with this instance as sender: three working
        /// messages with num 0 and a final one with num 1. An early return leaves the last message
        /// unsent.
        /// </summary>
        public event EventHandler<AddMessageEventArgs> PostMessage;
        /// <summary>
        /// The lock object belongs to each instance, so it orders only the calls made through the
        /// same CreateTables object.
        /// </summary>
        private object thisLock = new object();

        /// <summary>
        /// 创建所有表
        /// </summary>
        /// <param name="objs"></param>
        public void CreateDataSource(object objs)
        {
            // The lock stops two calls on this instance from running at once, because
            // SqliteHelper.ConStr is shared and is switched during the run.
            lock (thisLock)
            {
                // The single object parameter packs two values. A non-array argument throws
                // InvalidCastException, and an array with fewer than two items throws
                // IndexOutOfRangeException before any folder is touched.
                object[] objarr = (object[])objs;
                // ID is taken as text from index 0 and passed on unchanged to InsertClass further
                // down. A null first item throws here.
                string ID = objarr[0].ToString();
                // Index 1 must be the course model. Its Sign names the folder and is passed to the
                // loaders, and its ClassName appears in every progress message.
                Fenvevio_Class model = (Fenvevio_Class)(objarr[1]);
                // Each course gets its own folder named by Sign under data beside the executable,
                // for example data\<Sign>\data.dat.
                string DataSource = AppDomain.CurrentDomain.BaseDirectory + @"data\" + model.Sign;
                // CreateDirectory makes any missing parent folders as well, so a fresh install
                // with no data folder still works.
                if (!System.IO.Directory.Exists(DataSource)) System.IO.Directory.CreateDirectory(DataSource);

                // The file name is added only after the folder exists, so DataSource now holds the
                // full file path used by CreateSource and ConStr.
                DataSource += @"\" + "data.dat";
                // The file is created only when it is absent, so an existing database and its
                // learner records are kept.
                if (!System.IO.File.Exists(DataSource)) SqliteHelper.CreateSource(DataSource);

                // One args object is reused for every message. A subscriber that keeps the
                // reference will see its downName and num change as the run goes on.
                AddMessageEventArgs e = new AddMessageEventArgs();
                // downName carries the display text, built as a fixed prefix followed by the
                // course name.
                e.downName = "正在创建数据库：" + model.ClassName;
                // A num of 0 marks a step in progress.
                e.num = 0;
                // PostMessage is raised without a null check, so a subscriber must be attached
                // before this runs.
                PostMessage(this, e);

                //表初始化
                SqliteHelper.ConStr = DataSource;
                // Each Create method skips a table that already exists, so running this again on
                // an existing database is harmless.
                CreateClass(DataSource);
                // The question-type table is created before the rest, but this order has no effect
                // on the schema because no table declares a key to another.
                CreateProblemType(DataSource);
                // The chapter tree table must exist before CreateTList, because the T_List view
                // selects from it.
                CreateClassify(DataSource);
                CreateExam(DataSource);
                CreateProblem(DataSource);
                CreateAnswer(DataSource);
                // The normal answer-record table; its twin Fenvevio_Record2 follows in CreateMock,
                // and both must keep the same columns.
                CreateRecord(DataSource);
                CreateUsers(DataSource);
                CreateControls(DataSource);
                CreateNote(DataSource);
                CreateCollection(DataSource);
                CreateMemory(DataSource);
                CreateExamLog(DataSource);
                CreateMatch(DataSource);
                // Adds the three mock-exam copies of the exam, record and exam-log tables. The
                // data class for records switches between Fenvevio_Record and Fenvevio_Record2 by
                // Parameters.moni.
                CreateMock(DataSource);
                // Runs last because the view it creates depends on Fenvevio_Classify.
                CreateTList(DataSource);

                // Sent only after every table and the view have been checked or created.
                e.downName = "正在初始化题型表：" + model.ClassName;
                e.num = 0;
                PostMessage(this, e);
                // If loading question types fails, the run stops without the completion message,
                // so num stays 0.
                if (!new BLL.Fenvevio_ProblemType().GetProblemType(model.Sign)) return;


                // Reached only when the question types loaded; the course row comes next.
                e.downName = "正在初始化信息：" + model.ClassName;
                e.num = 0;
                PostMessage(this, e);
                // The course row is inserted only after the types have loaded; a failure here also
                // stops the run before the match data is loaded.
                if (!new BLL.Fenvevio_Class().InsertClass(new object[] { ID, model })) return;

                // The result of InsertMatch is not checked, so the completion message is sent
                // whether or not the match data loaded.
                new BLL.Fenvevio_Match().InsertMatch(model.Sign);

                // The final text reuses the same args object and changes num to 1.
                e.downName = "初始化完成：" + model.ClassName;
                // A num of 1 marks completion; every earlier message uses 0.
                e.num = 1;
                // Subscribers can treat this call as the end of a successful run, because every
                // earlier return skips it.
                PostMessage(this, e);
            }

        }

        /// <summary>
        ///考试大纲表
        /// </summary>
        /// <param name="DataSource">数据源</param>
        /// <returns></returns>
        private bool CreateClass(string DataSource)
        {
            // The check runs against the connection in SqliteHelper.ConStr; the DataSource
            // argument is not used by these methods.
            if (SqliteHelper.CheckTable("Fenvevio_Class")) return true;
            // The column list has no primary key or constraints, so the schema does not stop two
            // course rows with the same ClassId or Sign. The square brackets are SQLite identifier
            // quoting.
            string sql = "CREATE TABLE [Fenvevio_Class] ([ClassId] INTEGER," +
                                                 "[ClassName] CHAR(50)," +
                                                 "[UpClass] INTEGER," +
                                                 "[ClassIdStr] CHAR(50)," +
                                                 "[ClassInfo] TEXT," +
                                                 "[ClassIntro] TEXT," +
                                                 "[Keyword] TEXT," +
                                                 "[Sn] TEXT," +
                                                 "[OrderNo] INTEGER," +
                                                 "[ClassType] CHAR(50)," +
                                                 "[IfMod] INTEGER," +
                                                 "[Sign] CHAR(50)," +
                                                "[Titleimg] CHAR(350)," +
                                                 "[IsVip] INTEGER " +
                                                  ");";

            // Returns whatever ExecuteNonQuery reports being greater than zero; callers in this
            // file ignore the result.
            return SqliteHelper.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 章节表
        /// </summary>
        /// <param name="DataSource">数据源</param>
        /// <returns></returns>
        private bool CreateClassify(string DataSource)
        {
            // As in every Create method, an existing table is left untouched even if its columns
            // differ from this definition. A changed column list only applies to new database
            // files.
            if (SqliteHelper.CheckTable("Fenvevio_Classify")) return true;
            // ParentId builds the chapter tree. The T_List view exposes it as ParentID, and
            // GetT_List in the T_List data class filters on that name.
            string sql = "CREATE TABLE [Fenvevio_Classify] ([Id] INTEGER," +
                                                    "[ParentId] INTEGER," +
                                                    "[Type] INTEGER," +
                                                    "[UpdateTime] DATETIME," +
                                                    "[ParentIDStr] CHAR(50)," +
                                                    "[Name] CHAR(350)," +
                                                    "[TotalProb] INTEGER," +
                                                    "[Intro] TEXT," +
                                                    "[OrderNo] INTEGER," +
                                                    "[Practice] INTEGER," +
                                                    "[Sprint] INTEGER," +
                                                    "[Know] INTEGER," +
                                                    "[Content] TEXT, [IsSub] INTEGER" +
                                                  ");";

            return SqliteHelper.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 考试表
        /// </summary>
        /// <param name="DataSource">数据源</param>
        /// <returns></returns>
        private bool CreateExam(string DataSource)
        {
            // The existing table is reused as it stands, including any rows from an earlier
            // download.
            if (SqliteHelper.CheckTable("Fenvevio_Exam")) return true;
            // Fenvevio_Exam2 in CreateMock repeats this exact column list. Any column change here
            // must be made there too, or the mock tables will differ.
            string sql = "CREATE TABLE [Fenvevio_Exam] ([Id] INTEGER," +
                                                  "[TyleId] INTEGER," +
                                                  "[UpdateTime] TEXT," +
                                                  "[ExamName] CHAR(150) ," +
                                                  "[TotalProb] INTEGER," +
                                                  "[OrderNo] INTEGER," +
                                                  "[Content] TEXT," +
                                                  "[Goal] FLOAT," +
                                                  "[Time] INTEGER," +
                                                  "[Times] INTEGER,"+
                                                  "[Number] Text(50) );";

            return SqliteHelper.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 大题型表
        /// </summary>
        /// <param name="DataSource">数据源</param>
        /// <returns></returns>
        private bool CreateProblemType(string DataSource)
        {
            // This check lets GetProblemType, called later with the course Sign, find an existing
            // table on a repeat run.
            if (SqliteHelper.CheckTable("Fenvevio_ProblemType")) return true;
            // Holds the question types that CreateDataSource loads right after the tables are
            // created; the run stops if that load reports failure.
            string sql = "CREATE TABLE [Fenvevio_ProblemType] ([Id] INTEGER," +
                                                         "[Name] CHAR(50)," +
                                                         "[Sign] CHAR(10)," +
                                                         "[IfSub] INTEGER," +
                                                         "[IfGrp] INTEGER," +
                                                         "[Intro] CHAR(50)," +
                                                         "[TotalProb] INTEGER," +
                                                         "[Mode] CHAR(50));";

            return SqliteHelper.ExecuteNonQuery(sql) > 0;
        }


        /// <summary>
        /// 小题表
        /// </summary>
        /// <param name="DataSource">数据源</param>
        /// <returns></returns>
        private bool CreateProblem(string DataSource)
        {
            // The question table is checked by name only, like the others.
            if (SqliteHelper.CheckTable("Fenvevio_Problem")) return true;
            // The columns have no keys; Id comes from the downloaded data.
            string sql = "CREATE TABLE [Fenvevio_Problem] ([Id] INTEGER," +
                                                     "[ExamStrID] CHAR(50)," +
                                                     "[UpdateTime] TEXT," +
                                                     "[ParentId] [int]," +
                                                     "[Score] INTEGER," +
                                                     "[Level] INTEGER," +
                                                     "[ProblemTypeId] INTEGER," +
                                                     "[ImgPath] CHAR(500) ," +
                                                     "[Title] CHAR(4000)," +
                                                     "[Options] CHAR(4000),"+
                                                    "[ExamAnalysis] CHAR(4000) ,"+
                                                    "[OrderNo] INTEGER ,"+
                                                    "[KnowId] INTEGER ,"+
                                                    "[Answers] CHAR(4000) ," +
                                                    "[UpId] INTEGER ," +
                                                    "[TypeName] CHAR(50));";

            // The boolean mirrors the other Create methods and is discarded by CreateDataSource.
            return SqliteHelper.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 选项表
        /// </summary>
        /// <param name="DataSource">数据源</param>
        /// <returns></returns>
        private bool CreateAnswer(string DataSource)
        {
            if (SqliteHelper.CheckTable("Fenvevio_Answer")) return true;
            // Options are stored one per row with ProblemID, OptionTag, OrderNo and IsRight. No
            // foreign key ties ProblemID to Fenvevio_Problem, so orphan options are not rejected.
            string sql = "CREATE TABLE [Fenvevio_Answer] ([ID] INTEGER," +
                                                   "[ProblemID] INTEGER," +
                                                   "[UpdateTime] TEXT," +
                                                   "[OptionTag] CHAR(10) NULL," +
                                                   "[OrderNo] INTEGER," +
                                                   "[IsRight] INTEGER," +
                                                   "[Content] TEXT,"+
                                                   "[ProblemTypeId] INTEGER);";

            return SqliteHelper.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 记录表
        /// </summary>
        /// <param name="DataSource">数据源</param>
        /// <returns></returns>
        private bool CreateRecord(string DataSource)
        {
            // The record data class reads and writes these columns by name on both this table and
            // Fenvevio_Record2, so the two definitions have to stay in step.
            if (SqliteHelper.CheckTable("Fenvevio_Record")) return true;
            // ID is an AUTOINCREMENT key, which is why inserts leave it out. The mock-exam table
            // Fenvevio_Record2 is created in CreateMock.
            string sql = "CREATE TABLE [Fenvevio_Record] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, " +
                                                        "[UserId] INTEGER," +
                                                        "[ResId] INTEGER," +
                                                        "[AddTime] TEXT," +
                                                        "[Totals] INTEGER," +
                                                        "[ClassId] INTEGER," +
                                                        "[Status] BOOL," +
                                                        "[Answer] CHAR(200)," +
                                                        "[IfRight] INTEGER," +
                                                        "[SessionId] CHAR(20),"+
                                                        "[ExamId] INTEGER," +
                                                        "[Wrongs] INTEGER," +
                                                        "[KnowId] INTEGER)";

            return SqliteHelper.ExecuteNonQuery(sql) > 0;
        }



        /// <summary>
        /// 用户表
        /// </summary>
        /// <param name="DataSource"></param>
        /// <returns></returns>
        private bool CreateUsers(string DataSource)
        {
            // The user table is created empty; this class inserts no users.
            if (SqliteHelper.CheckTable("Fenvevio_Users")) return true;
            // ID and UserId are separate plain INTEGER columns with no key on either.
            string sql = "CREATE TABLE [Fenvevio_Users] ([ID] INTEGER," +
                                                    "[UserId] INTEGER," +
                                                    "[UserName] CHAR(100)," +
                                                    "[Password] CHAR(100)," +
                                                    "[sn] CHAR(100)," +
                                                    "[UserInfos] CHAR(500)," +
                                                    "[AddTime] TEXT);";

            return SqliteHelper.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 自定义类表
        /// </summary>
        /// <param name="DataSource"></param>
        /// <returns></returns>
        private bool CreateControls(string DataSource)
        {
            if (SqliteHelper.CheckTable("Fenvevio_Controls")) return true;
            // Three columns only: an ID, a file name and a class name, all without constraints.
            string sql = "CREATE TABLE [Fenvevio_Controls] ([ID] INTEGER,"+
                                                    "[FileName] CHAR(100),"+
                                                    "[ClassName] CHAR(500));";

            return SqliteHelper.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 用户笔记表
        /// </summary>
        /// <param name="DataSource"></param>
        /// <returns></returns>
        private bool CreateNote(string DataSource)
        {
            // Notes get their own table per course database, since each course has its own
            // data.dat.
            if (SqliteHelper.CheckTable("Fenvevio_Note")) return true;
            // Like Fenvevio_Record, the ID column is an AUTOINCREMENT key, so inserts may omit it
            // and SQLite assigns increasing values.
            string sql = "CREATE TABLE [Fenvevio_Note] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, " +
                                              "[UserId] INTEGER," +
                                              "[ResId] INTEGER," +
                                              "[AddTime] TEXT," +
                                              "[Notes] TEXT);";

            return SqliteHelper.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 用户收藏记录表
        /// </summary>
        /// <param name="DataSource"></param>
        /// <returns></returns>
        private bool CreateCollection(string DataSource)
        {
            if (SqliteHelper.CheckTable("Fenvevio_Collection")) return true;
            // Unlike Note and Memory, ID here is a plain column, so the Collection data class has
            // to write it itself.
            string sql = "CREATE TABLE [Fenvevio_Collection] ([ID] INTEGER," +
                                                        "[UserId] INTEGER," +
                                                        "[ResId] INTEGER," +
                                                        "[AddTime] TEXT)";

            return SqliteHelper.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 记忆表
        /// </summary>
        /// <param name="DataSource"></param>
        /// <returns></returns>
        private bool CreateMemory(string DataSource)
        {
            // The check uses the same shared connection as the other Create methods.
            if (SqliteHelper.CheckTable("Fenvevio_Memory")) return true;
            // ID autoincrements here, yet the DAL insert still supplies an explicit ID.
            string sql = "CREATE TABLE [Fenvevio_Memory] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT," +
                                                    "[UserId] INTEGER," +
                                                    "[ResId] INTEGER," +
                                                    "[AddTime] TEXT," +
                                                    "[MemoryStep] INTEGER);";

            return SqliteHelper.ExecuteNonQuery(sql) > 0;
        }


        /// <summary>
        /// 考试日志
        /// </summary>
        /// <param name="DataSource"></param>
        /// <returns></returns>
        private bool CreateExamLog(string DataSource)
        {
            // The same check pattern applies; Fenvevio_ExamLog2 in CreateMock mirrors this table.
            if (SqliteHelper.CheckTable("Fenvevio_ExamLog")) return true;
            // This table keeps exam sessions: the answers, the time taken and whether the paper
            // was submitted.
            string sql = "CREATE TABLE [Fenvevio_ExamLog] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT," +
                                                    "[ExamType] INTEGER," +
                                                    "[ResId] Text," +
                                                    "[ExamName] TEXT," +
                                                    "[Answers] TEXT," +
                                                    "[ElapsedTime] TEXT," +
                                                    "[IsSubmit]BOOL," +
                                                    "[Score]float," +
                                                    "[ExamNumber]TEXT," +
                                                    "[Goal]float," +
                                                    "[AddTime] TEXT);";

            return SqliteHelper.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 对应考试表
        /// </summary>
        /// <returns></returns>
        private bool CreateMatch(string DataSource)
        {
            // Created empty; the rows come from InsertMatch at the end of CreateDataSource.
            if (SqliteHelper.CheckTable("Fenvevio_Match")) return true;
            // Links an exam number and problem type to a matching exam number; it is filled by
            // InsertMatch after the course row exists.
            string sql = "CREATE TABLE [Fenvevio_Match] ([ID] INTEGER ," +
                                                    "[ExamNumber] TEXT," +
                                                    "[ProblemTypeId] INTEGER," +
                                                    "[MatchExamNumber] TEXT);";

            return SqliteHelper.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 仿真考试表(与Fenvevio_Exam、Fenvevio_Record、Fenvevio_ExamLog同结构)
        /// </summary>
        private void CreateMock(string DataSource)
        {
            // Each of the three tables is checked on its own, so a database holding only some of
            // them still gets the missing ones. The method returns nothing, and ExecuteNonQuery
            // results are dropped.
            if (!SqliteHelper.CheckTable("Fenvevio_Exam2"))
                SqliteHelper.ExecuteNonQuery("CREATE TABLE [Fenvevio_Exam2] ([Id] INTEGER,[TyleId] INTEGER,[UpdateTime] TEXT,[ExamName] CHAR(150),[TotalProb] INTEGER," +
                    "[OrderNo] INTEGER,[Content] TEXT,[Goal] FLOAT,[Time] INTEGER,[Times] INTEGER,[Number] Text(50));");
            // Same columns and AUTOINCREMENT ID as Fenvevio_Record, because the record data class
            // sends the same insert and update column lists to whichever table Parameters.moni
            // selects.
            if (!SqliteHelper.CheckTable("Fenvevio_Record2"))
                SqliteHelper.ExecuteNonQuery("CREATE TABLE [Fenvevio_Record2] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT,[UserId] INTEGER,[ResId] INTEGER,[AddTime] TEXT," +
                    "[Totals] INTEGER,[ClassId] INTEGER,[Status] BOOL,[Answer] CHAR(200),[IfRight] INTEGER,[SessionId] CHAR(20),[ExamId] INTEGER,[Wrongs] INTEGER,[KnowId] INTEGER)");
            // Same columns as Fenvevio_ExamLog, in the same order.
            if (!SqliteHelper.CheckTable("Fenvevio_ExamLog2"))
                SqliteHelper.ExecuteNonQuery("CREATE TABLE [Fenvevio_ExamLog2] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT,[ExamType] INTEGER,[ResId] Text,[ExamName] TEXT," +
                    "[Answers] TEXT,[ElapsedTime] TEXT,[IsSubmit]BOOL,[Score]float,[ExamNumber]TEXT,[Goal]float,[AddTime] TEXT);");
        }

        /// <summary>
        /// 错题分类(章节树Fenvevio_Classify的视图)
        /// </summary>
        private void CreateTList(string DataSource)
        {
            // The view is guarded by the same CheckTable call, so a second run does not try to
            // create it again.
            if (SqliteHelper.CheckTable("T_List")) return;
            // A view stores no rows. It exposes Id, ParentId renamed to ParentID, and Name from
            // the chapter table, and always shows that table's current contents.
            SqliteHelper.ExecuteNonQuery("CREATE VIEW [T_List] AS SELECT [Id],[ParentId] AS [ParentID],[Name] FROM [Fenvevio_Classify];");
        }
    }
}
