/*
 * Checks the correction dialog that compares a local problem with the server's copy. A local HTTP
 * server, started once for the class, listens on a free port; each test points
 * Parameters.Servers[0] at it and builds a temp database holding problems 101 and 999. Buttons on
 * the dialog's HTML page are pressed by name, and the local row is read back to see whether
 * syncing replaced it. Instance fields capture the global server address and course sign before
 * the constructor changes them, and Dispose puts them back.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SystemFrame.Frame;
using SystemHelpLibrary;
using SystemHelpLibrary.Common;
using Xunit;

namespace SystemFrame.Tests
{
    // The correction window against the course server stand-in, whose problem 101 differs from the local copy.
    public class ProblemSynTests : IDisposable
    {
        /// <summary>
        /// Static initializers run in text order, so the server exists before Start(0) asks for a
        /// free port and returns the one it got; all tests in the class share it.
        /// </summary>
        private static readonly CourseServer.Server Server = new CourseServer.Server();
        private static readonly int Port = Server.Start(0);
        /// <summary>
        /// Field initializers run before the constructor body, so these hold the values from before
        /// the constructor overwrites them.
        /// </summary>
        private readonly string server = Parameters.Servers[0], sign = Parameters.CurrentCourse.Sign;

        /// <summary>
        /// Set in the static constructor so the browser engine choice is in place before any
        /// WebBrowser in this class is created.
        /// </summary>
        static ProblemSynTests() { Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit"); }

        public ProblemSynTests()
        {
            Parameters.Servers[0] = "http://127.0.0.1:" + Port + "/WebService.asmx";
            Parameters.CurrentCourse.Sign = "MSOFFICE";
            SqliteHelper.ConStr = Path.Combine(Path.GetTempPath(), "syntest-" + Guid.NewGuid().ToString("N") + ".dat");
            SqliteHelper.CreateSource(SqliteHelper.ConStr);
            typeof(CreateTables).GetMethod("CreateProblem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new CreateTables(), new object[] { SqliteHelper.ConStr });
            // Both rows get the same local title, answer B and analysis; the server holds its own
            // version of 101 only.
            foreach (int id in new[] { 101, 999 })
                SqliteHelper.ExecuteNonQuery("insert into Fenvevio_Problem (Id,ExamStrID,ParentId,ProblemTypeId,Title,Options,ExamAnalysis,Answers,UpId,Score,OrderNo) values (@id,'MN01',0,1,'本地题目','甲@@##乙','本地解析','B',0,1,@id)",
                    new[] { new SQLiteParameter("@id", id) });
        }

        public void Dispose()
        {
            Parameters.Servers[0] = server;
            Parameters.CurrentCourse.Sign = sign;
            SqliteHelper.ConStr = null;
        }

        /// <summary>
        /// Calls the private load handler directly with a null sender instead of showing the form,
        /// then waits so the page can load before its browser is returned.
        /// </summary>
        private static WebBrowser Open(ProblemSyn frm)
        {
            frm.GetType().GetMethod("ProblemSyn_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty });
            TestHost.Settle();
            return TestHost.Field<WebBrowser>(frm, "webBrowser1");
        }

        private static void Click(WebBrowser wb, string name)
        {
            // Single throws unless exactly one input carries that name, so a missing or duplicated
            // button fails the test.
            wb.Document.GetElementsByTagName("input").Cast<HtmlElement>().Single(e => e.Name == name).InvokeMember("click");
            TestHost.Settle();
        }

        private static string Local(string id)
        {
            // Null columns print empty, since DBNull.ToString returns an empty string; for 999
            // this gives '本地题目|B|本地解析|甲@@##乙|0|' with no TypeName.
            DataRow r = new SystemHelpLibrary.BLL.Fenvevio_Problem().GetProblemById(id).Rows[0];
            return string.Join("|", new[] { "Title", "Answers", "ExamAnalysis", "Options", "ParentId", "TypeName" }.Select(c => r[c].ToString()));
        }

        // Job 11 as the user reaches it: the help control of a choice exam on the paper MN01 (101, 999) opens the correction of the question shown
        [Fact]
        public void HelpControlOfAChoiceExam_PageShowsBothVersions_SysnWritesTheServers_ContinueSendsAndCloses()
        {
            // The choice form loads paper MN01, which holds problems 101 and 999.
            SystemFrame.NewFrame.Comon.ExamNumber = "MN01";
            using (SystemFrame.NewFrame.ChoiceFrm cf = new SystemFrame.NewFrame.ChoiceFrm())
            {
                cf.Show();
                TestHost.Settle();
                string shown = null, synced = null;
                ProblemSyn frm = null;
                // The help click blocks until the dialog closes, so a timer ticking inside its
                // message loop does the clicking once a visible dialog has a loaded document.
                using (Timer t = new Timer { Interval = 50 })
                {
                    t.Tick += (s, e) =>
                    {
                        frm = Application.OpenForms.OfType<ProblemSyn>().FirstOrDefault(f => f.Visible);
                        WebBrowser wb = frm == null ? null : TestHost.Field<WebBrowser>(frm, "webBrowser1");
                        if (wb?.Document == null) return;
                        // Stopped first so that ticks during the clicks below do not act on the
                        // same dialog again.
                        t.Stop();
                        shown = wb.Document.Body.InnerText;
                        Click(wb, "sysn");
                        synced = wb.Document.Body.InnerText;
                        Click(wb, "continue");
                    };
                    t.Start();
                    TestHost.Click(TestHost.Field<PictureBox>(cf, "btnHelp"));
                }
                Assert.Contains("本地题目", shown);
                Assert.Contains("本地解析", shown);
                Assert.Contains("下列数据结构中，属于非线性结构的是", shown);
                Assert.Contains("树是非线性结构，队列和栈都是线性结构。", shown);
                // After sysn the page drops the local title, and the stored row now holds the
                // server's title, answer C, analysis, options, ParentId 11 and type name.
                Assert.DoesNotContain("本地题目", synced);
                Assert.Equal("下列数据结构中，属于非线性结构的是|C|树是非线性结构，队列和栈都是线性结构。|循环队列@@##带链队列@@##二叉树@@##带链栈|11|单项选择题", Local("101"));
                // Pressing continue sent the course sign and problem id as 'sign,id'; the
                // collection is locked while it is searched.
                lock (Server.FeedBack) Assert.Contains("MSOFFICE,101", Server.FeedBack);
                Assert.False(frm.Visible); // the dialog closed, so the click returned
            }
        }

        [Fact]
        public void ProblemTheServerHasNot_SysnKeepsTheLocal()
        {
            using (ProblemSyn frm = new ProblemSyn("999"))
            {
                // 999 exists locally only, so syncing leaves every stored column as inserted.
                WebBrowser wb = Open(frm);
                Assert.Contains("本地题目", wb.Document.Body.InnerText);
                Click(wb, "sysn");
                Assert.Equal("本地题目|B|本地解析|甲@@##乙|0|", Local("999"));
            }
        }
    }
}
