/*
 * Exercises the course download path end to end against a local course server. The constructor
 * points Parameters.Servers[0] at that server. CreateCourse then lists the courses and builds the
 * course database. DownloadFiles fetches the chapters and papers, and the tests read the results
 * back through the BLL classes. Progress messages from CreateTables and DownloadFiles are copied
 * into the shared log list so the tests can check their text and num values.
 * Parameters.Servers[0], Parameters.moni and SqliteHelper.ConStr are static, so the constructor
 * and Dispose set and restore them. Clean removes the data and download folders before and after
 * each test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using SystemHelpLibrary;
using SystemHelpLibrary.Common;
using Xunit;
using B = SystemHelpLibrary.BLL;
using M = SystemHelpLibrary.Model;

namespace SystemFrame.Tests
{
    // The course download job against the course server stand-in (stubs/CourseServer) on 127.0.0.1.
    public class CourseDownloadTests : IDisposable
    {
        /// <summary>
        /// Started once for the class in a static initializer; passing 0 lets Start pick a free
        /// port, which it returns and every test instance reuses.
        /// </summary>
        private static readonly int Port = new CourseServer.Server().Start(0);
        /// <summary>
        /// The configured address is kept so Dispose can put it back, because Parameters.Servers is
        /// shared by every test in the process.
        /// </summary>
        private readonly string server = Parameters.Servers[0];
        /// <summary>
        /// Folder of the MSOFFICE course that CreateCourse picks; Clean deletes it so no test sees
        /// an earlier run's downloads.
        /// </summary>
        private readonly string data = AppDomain.CurrentDomain.BaseDirectory + "data/MSOFFICE";
        /// <summary>
        /// Each entry keeps only downName and num, copied out of the event args at the moment the
        /// event is raised.
        /// </summary>
        private readonly List<AddMessageEventArgs> log = new List<AddMessageEventArgs>();

        /// <summary>
        /// Runs TestHost.FixBaseDirectory once, before the first instance is built and so before
        /// the instance fields read BaseDirectory.
        /// </summary>
        static CourseDownloadTests() { TestHost.FixBaseDirectory(); }

        public CourseDownloadTests()
        {
            // the program builds this address from the CourseServer setting; here it is the stand-in's free port
            Parameters.Servers[0] = "http://127.0.0.1:" + Port + "/WebService.asmx";
            // Mock mode off, so records, logs and papers go to the plain tables rather than those
            // ending in 2, as DataLayerTests checks.
            Parameters.moni = false;
            Clean();
        }

        public void Dispose()
        {
            Parameters.Servers[0] = server;
            // Drops the connection string that CreateCourse left pointing at this course's
            // database.
            SqliteHelper.ConStr = null;
            Clean();
        }

        private void Clean()
        {
            // Both folders are deleted recursively; a folder that does not exist is skipped.
            foreach (string d in new[] { data, AppDomain.CurrentDomain.BaseDirectory + "download" })
                if (Directory.Exists(d)) Directory.Delete(d, true);
        }

        // GetClass, then the database as the main window builds it for the chosen course
        private M.Fenvevio_Class CreateCourse()
        {
            // The list comes from the server, and the assertion pins its order, so list[0] is the
            // MSOFFICE course with ClassId 1.
            List<M.Fenvevio_Class> list = B.Fenvevio_Class.GetClass();
            Assert.Equal(new[] { "MSOFFICE:计算机二级MS OFFICE高级应用:1", "ONE:计算机一级MS OFFICE:2" }, list.Select(c => c.Sign + ":" + c.ClassName + ":" + c.ClassId));
            CreateTables ct = new CreateTables();
            ct.PostMessage += (s, e) => log.Add(new AddMessageEventArgs { downName = e.downName, num = e.num });
            // The class id goes first as a string, then the course model, in the object-array form
            // CreateDataSource takes.
            ct.CreateDataSource(new object[] { list[0].ClassId.ToString(), list[0] });
            // The last message reports completion with num 1; clearing the log afterwards leaves
            // only download messages for the tests.
            Assert.Equal("初始化完成：计算机二级MS OFFICE高级应用", log.Last().downName);
            Assert.Equal(1, log.Last().num);
            log.Clear();
            return list[0];
        }

        private DownloadFiles Downloader()
        {
            // A new DownloadFiles is made for each call, and its messages go to the shared log.
            DownloadFiles df = new DownloadFiles();
            df.OnAddMessAge += (s, e) => log.Add(new AddMessageEventArgs { downName = e.downName, num = e.num });
            return df;
        }

        [Fact]
        public void CourseChaptersAndPapersDownloadedAndReadThroughTheBll()
        {
            M.Fenvevio_Class course = CreateCourse();
            // From here on, every BLL call reads the MSOFFICE course database that CreateCourse
            // selected.
            Assert.EndsWith("MSOFFICE\\data.dat", SqliteHelper.ConStr);
            // Each entry is Id:Name:TotalProb of a problem type, as stored when the database was
            // built.
            Assert.Equal("1:单项选择题:7 651:Word操作题:1 652:Excel操作题:1 653:PowerPoint操作题:1",
                string.Join(" ", new B.Fenvevio_ProblemType().GetModels().Select(t => t.Id + ":" + t.Name + ":" + t.TotalProb)));
            Assert.Equal(6, new B.Fenvevio_Match().Select().Count);

            DownloadFiles df = Downloader();
            // With -1 as the second element, this is the chapter download; the checks below cover
            // the classifications, T_List, the course info and the images it writes.
            df.StartDownload(new object[] { new DownloadChapater { Name = course.ClassName, Sign = course.Sign }, -1 });
            Assert.Equal(new[] { "模拟考试", "章节练习", "专项练习", "易错练习" }, new B.Fenvevio_Classify().GetExamGroup().Select(c => c.Name));
            Assert.Equal("1.1 数据结构与算法:2 1.2 程序设计基础:2",
                string.Join(" ", new B.Fenvevio_Classify().GetChapterGroup("0", 1).Select(c => c.Name + ":" + c.TotalProb)));
            // top chapters as the panels list them, and the wrong-question categories (T_List) of chapter 6
            Assert.Equal("第1章 公共基础知识 第2章 Office高级应用", string.Join(" ", new B.Fenvevio_Classify().GetChapterGroup("0", 0).Select(c => c.Name)));
            // T_List(6) holds the children of chapter 6, which are the Word, Excel and PowerPoint
            // sections.
            Assert.Equal("2.1 Word 2.2 Excel 2.3 PowerPoint", string.Join(" ", new B.T_List().GetT_List(6).Rows.Cast<DataRow>().Select(r => r["Name"])));
            Assert.Equal("ok", new B.Fenvevio_Class().GetModel().ClassInfo);
            Assert.True(File.Exists(data + "/Images/BGR.png"));
            Assert.True(File.Exists(data + "/Images/Chapter/c1.png"));

            // the paper list as the main window reads it from the server, then every paper downloaded
            object mf = FormatterServices.GetUninitializedObject(typeof(Frame.Mf));
            GC.SuppressFinalize(mf);
            List<M.Fenvevio_Exam> exams = (List<M.Fenvevio_Exam>)typeof(Frame.Mf).GetMethod("GetServerExam", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mf, new object[] { course.Sign });
            Assert.Equal("MN01 MN02 OP01 OP02 OP03", string.Join(" ", exams.Select(x => x.Number)));
            log.Clear();
            // Each paper logs two messages, num 0 then 1. Five papers therefore give "0101010101",
            // and the first message names the paper being downloaded.
            foreach (M.Fenvevio_Exam exam in exams) df.StartDownload(new object[] { exam, 0 });
            Assert.Equal("0101010101", string.Concat(log.Select(e => e.num)));
            Assert.Equal("正在下载：选择题模拟试卷一", log[0].downName);
            df.StartDownload(new object[] { exams[0], 0 }); // downloaded again: replaced, not listed twice

            // Category 0 lists MN01 and MN02 once each, even though MN01 was downloaded twice.
            Assert.Equal(new[] { "MN01", "MN02" }, new B.Fenvevio_Exam().GetExamModels(0).Select(x => x.Number));
            DataTable p = new B.Fenvevio_Problem().GetProblem("select * from Fenvevio_Problem where ExamStrID='MN01' and upid<=0 order by OrderNo");
            Assert.Equal("101 102 103 104", string.Join(" ", p.Rows.Cast<DataRow>().Select(r => r["Id"])));
            // Options are the answer texts joined by "@@##"; ParentId 11 ties the question to its
            // chapter.
            Assert.Equal(new object[] { "循环队列@@##带链队列@@##二叉树@@##带链栈", "C", 11, "单项选择题" }, new[] { p.Rows[0]["Options"], p.Rows[0]["Answers"], p.Rows[0]["ParentId"], p.Rows[0]["TypeName"] });
            Assert.True(File.Exists(data + "/Images/p104.png"));
            Assert.True(File.Exists(data + "/Images/Toprar/M01Question.nfs"));
            Assert.Equal("651", new B.Fenvevio_Problem().GetProblemById("201").Rows[0]["ProblemTypeId"].ToString());
            // GetSonsId returns descendant ids each prefixed by a comma (",3" in DataLayerTests),
            // so prefixing "1" gives a list that fits the SQL in clause.
            string ids = "1" + new B.Fenvevio_Classify().GetSonsId(new B.Fenvevio_Classify().GetClassify(), "1");
            Assert.Equal(4, new B.Fenvevio_Problem().GetProblem("select * from Fenvevio_Problem where parentid in (" + ids + ") and upid<=0").Rows.Count);
            // The per-paper download folder is expected to be gone once the paper has been
            // imported.
            Assert.False(Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "download/MN01"));
        }

        [Fact]
        public void ProblemTypesTheServerHasNotAreRefused()
        {
            // A sign that the server has no problem types for makes GetProblemType return false.
            Assert.False(new B.Fenvevio_ProblemType().GetProblemType("NONE"));
        }

        [Fact]
        public void PaperTheServerHasNotIsSkipped()
        {
            M.Fenvevio_Class course = CreateCourse();
            Downloader().StartDownload(new object[] { new M.Fenvevio_Exam { Number = "MN99", ExamName = "不存在的试卷", CurrentClassName = course.Sign, Content = "", UpdateTime = DateTime.Now }, 0 });
            // A missing paper produces a single message with a null name and num 1, and stores
            // nothing.
            Assert.Equal(new object[] { null, 1 }, new object[] { log.Single().downName, log.Single().num });
            Assert.Empty(new B.Fenvevio_Exam().GetExamModels(0));
            Assert.Empty(new B.Fenvevio_Problem().GetProblem("select * from Fenvevio_Problem").Rows);
            Assert.False(Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "download/MN99"));
        }
    }
}
