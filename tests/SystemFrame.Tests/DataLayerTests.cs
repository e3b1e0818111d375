/*
 * Tests the data and business layers, each test against a fresh course database. The constructor
 * picks a random sign and runs Build, which creates the tables with CreateTables while the server
 * address points at port 1. It then writes the course row. Each test writes rows through a BLL or
 * DAL class and reads them back, either through the same layer or with raw SQL via SqliteHelper.
 * Parameters.moni switches records, exam logs and papers to the tables ending in 2. Dispose turns
 * mock mode off, clears SqliteHelper.ConStr and deletes the course folder.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using SystemHelpLibrary;
using SystemHelpLibrary.Common;
using Xunit;
using B = SystemHelpLibrary.BLL;
using D = SystemHelpLibrary.DAL;
using M = SystemHelpLibrary.Model;

namespace SystemFrame.Tests
{
    // Each test gets its own course database data\<Sign>\data.dat, built by CreateTables.
    public class DataLayerTests : IDisposable
    {
        /// <summary>
        /// The course model whose Sign names this test's folder under data.
        /// </summary>
        private readonly M.Fenvevio_Class course;
        /// <summary>
        /// Folder holding data.dat for this course; Dispose deletes it with everything inside.
        /// </summary>
        private readonly string dir;

        static DataLayerTests() { TestHost.FixBaseDirectory(); }

        public DataLayerTests()
        {
            Parameters.moni = false;
            // The sign is DL plus the first six hex digits of a new Guid, so tests running side by
            // side never share a folder.
            course = new M.Fenvevio_Class { ClassId = 1, ClassName = "测试科目", Sign = "DL" + Guid.NewGuid().ToString("N").Substring(0, 6) };
            dir = AppDomain.CurrentDomain.BaseDirectory + "data/" + course.Sign;
            // Build leaves SqliteHelper.ConStr on the new database, and InsertClass below writes
            // into it.
            Build();
            // the course row that CreateDataSource writes once the server has sent the problem types
            Assert.True(new B.Fenvevio_Class().InsertClass(new object[] { "1", course }));
        }

        public void Dispose()
        {
            // Reset here as well, because a test that fails while mock mode is on would otherwise
            // leave it on for later tests.
            Parameters.moni = false;
            SqliteHelper.ConStr = null;
            Directory.Delete(dir, true);
        }

        // Builds the tables; no course server answers on port 1, so the run stops after them.
        private void Build()
        {
            string server = Parameters.Servers[0];
            // Nothing listens on port 1, so CreateDataSource stops once the tables exist;
            // Record.Exception swallows the failure.
            Parameters.Servers[0] = "http://127.0.0.1:1/WebService.asmx";
            CreateTables ct = new CreateTables();
            ct.PostMessage += (s, e) => { };
            Record.Exception(() => ct.CreateDataSource(new object[] { "1", course }));
            // Restored right away, because Parameters.Servers is shared with the download tests.
            Parameters.Servers[0] = server;
        }

        private static string Schema()
        {
            // Every create statement in sqlite_master, ordered by name and joined by newlines, so
            // two snapshots compare as a single string.
            return string.Join("\n", SqliteHelper.ExecuteDataSet("select sql from sqlite_master order by name").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        /// <summary>
        /// Stores count problems for one exam with two options each, in the Problem and Answer
        /// table shape that FastInsertMany reads.
        /// </summary>
        private static void AddProblems(string exam, int count)
        {
            DataSet ds = new DataSet();
            DataTable p = ds.Tables.Add("Problem");
            foreach (string c in "Id,ExamStrID,UpdateTime,ParentId,Score,Level,ProblemTypeId,Title,ExamAnalysis,OrderNo,KnowId,Answers,UpId,TypeName".Split(','))
                p.Columns.Add(c);
            DataTable a = ds.Tables.Add("Answer");
            a.Columns.Add("ProblemID");
            a.Columns.Add("Content");
            for (int i = 1; i <= count; i++)
            {
                // KnowId is 100 + i % 2, which is 101 for odd i and 100 for even i; of 35
                // problems, the 18 odd ones get 101.
                p.Rows.Add(i, exam, "", 0, 1, 1, 1, "题" + i, "", i, 100 + i % 2, "A", 0, "单选");
                // Answer rows end up joined into their problem's Options, which gives
                // "选项A2@@##选项B2" for problem 2.
                a.Rows.Add(i, "选项A" + i);
                a.Rows.Add(i, "选项B" + i);
            }
            Assert.True(new B.Fenvevio_Problem().FastInsertMany(ds));
        }

        [Fact]
        public void BuildingTwiceKeepsSchemaAndLearnerData()
        {
            Assert.EndsWith(course.Sign + "\\data.dat", SqliteHelper.ConStr);
            // A learner note written before the rebuild, to check that building again keeps it.
            Assert.True(new B.Fenvevio_Note().Insert(new M.Fenvevio_Note { ID = 1, ResId = 7, Notes = "笔记" }));
            string schema = Schema();
            // The mock tables and T_List must exist after the first build.
            foreach (string t in new[] { "Fenvevio_Exam2", "Fenvevio_Record2", "Fenvevio_ExamLog2", "T_List" })
                Assert.True(SqliteHelper.CheckTable(t), t);

            // Rebuilds over the same database; the schema, the note and the course row must all
            // survive.
            Build();

            Assert.Equal(schema, Schema());
            Assert.Equal("笔记", new B.Fenvevio_Note().GetModel("7").Notes);
            Assert.Equal(course.Sign, new B.Fenvevio_Class().GetModel().Sign);
        }

        [Fact]
        public void NoteWrittenReadChangedRemoved()
        {
            // Notes are keyed by ResId, not ID: Exists, GetModel and Delete all take "12".
            B.Fenvevio_Note bll = new B.Fenvevio_Note();
            Assert.True(bll.Insert(new M.Fenvevio_Note { ID = 3, UserId = 1, ResId = 12, AddTime = "2020-01-01", Notes = "第一次" }));
            Assert.True(bll.Exists("12"));
            Assert.True(bll.update(new M.Fenvevio_Note { ID = 3, UserId = 1, ResId = 12, AddTime = "2020-01-02", Notes = "改过" }));
            M.Fenvevio_Note n = bll.GetModel("12");
            Assert.Equal(new object[] { 3, "改过", "2020-01-02" }, new object[] { n.ID, n.Notes, n.AddTime });
            Assert.True(bll.Delete("12"));
            Assert.False(bll.Exists("12"));
            Assert.Null(bll.GetModel("12"));
            // Once the row is gone, Delete and update both return false rather than throwing.
            Assert.False(bll.Delete("12"));
            Assert.False(bll.update(n));
        }

        [Fact]
        public void FavouriteWrittenReadChangedRemoved()
        {
            B.Fenvevio_Collection bll = new B.Fenvevio_Collection();
            Assert.False(bll.Exists("20"));
            Assert.True(bll.Insert(new M.Fenvevio_Collection { ID = 1, UserId = 1, ResId = 20, AddTime = "t1" }));
            // Updating by ResId 20 replaces ID and AddTime, so one row remains, with ID 2 and
            // "t2".
            Assert.True(bll.update(new M.Fenvevio_Collection { ID = 2, UserId = 1, ResId = 20, AddTime = "t2" }));
            M.Fenvevio_Collection c = bll.GetModel("20");
            Assert.Equal(new object[] { 2, "t2" }, new object[] { c.ID, c.AddTime });
            Assert.Single(bll.GetDataTable().Rows);
            Assert.True(bll.Delete("20"));
            Assert.Null(bll.GetModel("20"));
            // The key is parsed as a number, so "20 or 1=1" throws FormatException.
            Assert.Throws<FormatException>(() => bll.Exists("20 or 1=1"));
        }

        [Fact]
        public void AnswerRecordWrittenReadChangedAndWrongOnesFound()
        {
            B.Fenvevio_Record bll = new B.Fenvevio_Record();
            Assert.True(bll.InsertModel(new M.Fenvevio_Record { ResId = 1, ExamId = "9", ClassId = 4, Answer = "A", IfRight = false, SessionId = 5 }));
            Assert.True(bll.InsertModel(new M.Fenvevio_Record { ResId = 2, ExamId = "9", Answer = "B", IfRight = true }));
            Assert.True(bll.InsertModel(new M.Fenvevio_Record { ResId = 3, ExamId = "8", Answer = "C", IfRight = false }));
            Assert.True(bll.InsertModel(new M.Fenvevio_Record { ResId = 4, ExamId = "9", Answer = "D", IfRight = false }));
            M.Fenvevio_Record r = bll.GetModel("1");
            Assert.Equal(new object[] { 1, 4, "A", false, 5 }, new object[] { r.ID, r.ClassId, r.Answer, r.IfRight, r.SessionId });

            // Returns those of the given ids that have a wrong answer in exam 9. That is 1 and 4:
            // 2 is right and 3 belongs to exam 8. The trailing comma is ignored.
            Assert.Equal("1,4", bll.GetIDByIDs("1,2,3,4,", "9"));
            // Record 1 becomes right, so only 4 is left. Asking about 1 and 2 alone then gives an
            // empty string.
            Assert.True(bll.UpdateModel(new M.Fenvevio_Record { ResId = 1, ExamId = "9", Answer = "C", IfRight = true }));
            Assert.Equal("C", bll.GetModel("1").Answer);
            Assert.Equal("4", bll.GetIDByIDs("1,2,3,4", "9"));
            Assert.Equal("", bll.GetIDByIDs("1,2", "9"));
            Assert.Null(bll.GetModel("99"));
            // Updating a ResId with no row reports false.
            Assert.False(bll.UpdateModel(new M.Fenvevio_Record { ResId = 99 }));
        }

        [Fact]
        public void ExamLogWrittenReadAndReplaced()
        {
            B.Fenvevio_ExamLog bll = new B.Fenvevio_ExamLog();
            // The table is empty at first, so no model comes back.
            Assert.Null(bll.GetModelByMaxID());
            Assert.True(bll.Insert(new M.Fenvevio_ExamLog { ExamName = "试卷一", ExamNumber = "E1", IsSubmit = true, Score = 80, Goal = 60, Answers = "A,B" }));
            Assert.True(bll.Insert(new M.Fenvevio_ExamLog { ExamName = "未交", ExamNumber = "E2", IsSubmit = false }));
            Assert.True(bll.Insert(new M.Fenvevio_ExamLog { ExamName = "无编号", ExamNumber = "", IsSubmit = true }));
            // The first row is returned even though two were added after it; one is not submitted
            // and one has an empty number, so both are passed over.
            M.Fenvevio_ExamLog last = bll.GetModelByMaxID();
            Assert.Equal(new object[] { "试卷一", 80f, 60f, "A,B" }, new object[] { last.ExamName, last.Score, last.Goal, last.Answers });

            // The log with the same ExamNumber is removed before the insert, so E1 is counted
            // once, with score 95.
            Assert.True(bll.DeleteAndInsert(new M.Fenvevio_ExamLog { ExamName = "试卷一", ExamNumber = "E1", IsSubmit = true, Score = 95 }));
            Assert.Equal(95f, bll.GetModelByMaxID().Score);
            Assert.Equal(1L, SqliteHelper.ExecuteScalar("select count(*) from Fenvevio_ExamLog where ExamNumber='E1'"));
        }

        [Fact]
        public void ProblemsPickedByIdsForWrongAnswerPractice()
        {
            AddProblems("E1", 35);
            B.Fenvevio_Problem bll = new B.Fenvevio_Problem();
            DataTable one = bll.GetProblemById("2");
            Assert.Equal("选项A2@@##选项B2", one.Rows[0]["Options"]);

            // Empty entries between commas are skipped.
            DataTable dt = bll.GetDataTableByIdsToRecord("3,5,,7");
            Assert.Equal(new long[] { 3, 5, 7 }, dt.Rows.Cast<DataRow>().Select(r => (long)r["Id"]).OrderBy(i => i));
            // At most 30 rows come back, even when 35 ids are given.
            Assert.Equal(30, bll.GetDataTableByIdsToRecord(string.Join(",", Enumerable.Range(1, 35))).Rows.Count);
            Assert.Empty(bll.GetDataTableByIdsToRecord("99").Rows);
            Assert.Equal(18, bll.GetIDsByKnowIds("101").Split(',').Length);
            // No match gives an empty string, not null.
            Assert.Equal("", bll.GetIDsByKnowIds("99"));
            Assert.Equal("", bll.GetIDsByExamNumber("E9"));
        }

        // A reply table that lacks a column fails on its first row; every reload must keep the rows stored before.
        [Fact]
        public void FailedReloadKeepsTheStoredRows()
        {
            AddProblems("E1", 2);
            string[] tables = { "Fenvevio_Classify", "Fenvevio_ProblemType", "Fenvevio_Match" };
            // One row in each table stands for data that a failed reload must keep.
            foreach (string t in tables) SqliteHelper.ExecuteNonQuery("insert into " + t + " (Id) values (1)");
            DataSet ds = new DataSet();
            // The reply has only Id and ExamStrID, so every load below returns false.
            DataTable p = ds.Tables.Add();
            p.Columns.Add("Id");
            p.Columns.Add("ExamStrID");
            p.Rows.Add(1, "E1");
            Assert.False(new B.Fenvevio_Classify().FastInsertMany(ds));
            Assert.False(new D.Fenvevio_ProblemType().FastInsertMany(ds));
            Assert.False(new D.Fenvevio_Match().FastInsertMany(ds));
            Assert.False(new B.Fenvevio_Problem().FastInsertMany(ds));
            Assert.False(new B.Fenvevio_Problem().InsertToProblem(ds));
            // no downloaded package to copy from
            Assert.ThrowsAny<Exception>(() => new B.Fenvevio_Problem().AttachData("C1", "E1"));
            Assert.ThrowsAny<Exception>(() => new B.Fenvevio_Classify().AttachData("C1"));
            // Each table still holds its one row, and E1 still has 2 problems, so a failed load
            // leaves the earlier rows in place.
            Assert.Equal(new object[] { 1L, 1L, 1L }, tables.Select(t => SqliteHelper.ExecuteScalar("select count(*) from " + t)));
            Assert.Equal(2L, SqliteHelper.ExecuteScalar("select count(*) from Fenvevio_Problem where ExamStrID='E1'"));
        }

        [Fact]
        public void PapersListedByCategoryWithTheirAttempts()
        {
            B.Fenvevio_Exam bll = new B.Fenvevio_Exam();
            int[][] papers = { new[] { 1, 1, 2 }, new[] { 2, 2, 1 }, new[] { 3, 1, 1 } }; // Id, category, order
            foreach (int[] p in papers)
                Assert.True(bll.InsertExam(new M.Fenvevio_Exam { Id = p[0], TyleId = p[1], OrderNo = p[2], ExamName = "卷" + p[0], Number = "N" + p[0], Content = "", Goal = 60, Time = 120 }));
            // Category 1 holds papers 1 and 3; by OrderNo, N3 (order 1) comes before N1 (order 2).
            Assert.Equal(new[] { "N3", "N1" }, bll.GetExamModels(1).Select(e => e.Number));
            Assert.Single(bll.GetExamModels(2));
            Assert.Empty(bll.GetExamModels(3));

            // Each call adds one to Times, so two calls give 2 and the other fields stay the same.
            Assert.True(bll.UpdateTimesByNumber("N1", 1));
            Assert.True(bll.UpdateTimesByNumber("N1", 1));
            M.Fenvevio_Exam e1 = bll.GetExamModels(1).Single(e => e.Number == "N1");
            Assert.Equal(new object[] { 2, 120, 60f, "卷1" }, new object[] { e1.Times, e1.Time, e1.Goal, e1.ExamName });
            // An unknown number gives null from the DAL.
            Assert.Null(new D.Fenvevio_Exam().GetModelByNumber("N9"));
        }

        [Fact]
        public void MockModeSendsRecordsLogsAndPapersToTheMockTables()
        {
            Parameters.moni = true;
            Assert.True(new B.Fenvevio_Record().InsertModel(new M.Fenvevio_Record { ResId = 1, ExamId = "9" }));
            Assert.True(new B.Fenvevio_ExamLog().Insert(new M.Fenvevio_ExamLog { ExamName = "仿真", ExamNumber = "M1", IsSubmit = true }));
            Assert.True(new B.Fenvevio_Exam().InsertExam(new M.Fenvevio_Exam { ExamName = "仿真卷", Number = "M1", Content = "" }));
            // Reads in mock mode use the mock tables too, so the record and paper are found there.
            Assert.Equal("1", new B.Fenvevio_Record().GetIDByIDs("1", "9"));
            Assert.Equal("仿真卷", new B.Fenvevio_Exam().GetExamModels(0).Single().ExamName);
            Parameters.moni = false;

            // After mock mode is switched off, each plain table is empty and each table ending in
            // 2 has one row.
            foreach (string t in new[] { "Fenvevio_Record", "Fenvevio_ExamLog", "Fenvevio_Exam" })
            {
                Assert.Equal(0L, SqliteHelper.ExecuteScalar("select count(*) from " + t));
                Assert.Equal(1L, SqliteHelper.ExecuteScalar("select count(*) from " + t + "2"));
            }
            Assert.Null(new B.Fenvevio_Record().GetModel("1"));
            Assert.Empty(new B.Fenvevio_Exam().GetExamModels(0));
        }

        [Fact]
        public void WrongQuestionCategoriesMirrorTheChapterTree()
        {
            DataSet ds = new DataSet();
            DataTable c = ds.Tables.Add("Classify");
            foreach (string col in "Id,ParentId,Type,UpdateTime,ParentIDStr,Name,TotalProb,Intro,OrderNo,Practice,Sprint,Know,Content,IsSub".Split(','))
                c.Columns.Add(col);
            // Id 1 is the course root (Type 1); 2 and 4 are chapters under it, and 3 is a section
            // under chapter 2.
            c.Rows.Add(1, 0, 1, "2020-01-01", "", "科目", 0, "", 1, 0, 0, 0, "", 1);
            c.Rows.Add(2, 1, 0, "2020-01-01", "", "第一章", 3, "", 1, 0, 0, 0, "", 1);
            c.Rows.Add(3, 2, 0, "2020-01-01", "", "第一节", 3, "", 1, 0, 0, 0, "", 0);
            c.Rows.Add(4, 1, 0, "2020-01-01", "", "第二章", 0, "", 2, 0, 0, 0, "", 0);
            Assert.True(new B.Fenvevio_Classify().FastInsertMany(ds));

            // GetT_List(1) gives the children of id 1, which are the two chapters.
            DataTable top = new B.T_List().GetT_List(1);
            Assert.Equal(new[] { "第一章", "第二章" }, top.Rows.Cast<DataRow>().Select(r => r["Name"].ToString()).OrderBy(s => s));
            DataTable all = new B.T_List().GetDataTable("select * from T_List");
            // Descendants of chapter 2 come back comma-prefixed, here just ",3".
            Assert.Equal(",3", new B.Fenvevio_Classify().GetSonsId(all, "2"));
            // Here GetChapterGroup takes the parent as a string, where the download test passes an
            // int.
            Assert.Equal(new[] { "第一章", "第二章" }, new B.Fenvevio_Classify().GetChapterGroup("0", "1").Select(m => m.Name));
        }

        [Fact]
        public void LocalCourseFoundButNotActivated()
        {
            // The course is found from its folder. Its row was written without activation, so
            // Status is "未激活" and IsActive is false.
            ObjParamers op = new SystemHelp().GetLocalCourse();
            Course found = op.LocalCourseList.Single(x => x.Sign == course.Sign);
            Assert.Equal(new object[] { "测试科目", "1", "未激活", false }, new object[] { found.Name, found.ParentName, found.Status, found.IsActive });
        }
    }
}
