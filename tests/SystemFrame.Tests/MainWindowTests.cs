/*
 * Drives the main window Mf through its private handlers by reflection. It works against a course
 * server started on a free port and course databases built in the data folder. The constructor
 * points the first server address at that port. Dispose restores it, clears the current course and
 * connection string, and deletes the course folders the test made, so tests do not see each
 * other's state. Each test creates its data before building the window, since the asserts right
 * after construction expect that data to be shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SystemFrame.Frame;
using SystemFrame.FrameControls;
using SystemFrame.NewFrame;
using SystemHelpLibrary;
using SystemHelpLibrary.Common;
using Xunit;
using Course = SystemHelpLibrary.Common.Course;

namespace SystemFrame.Tests
{
    // The main window: local courses, the current course and its panels, exam day, download, activation.
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Started once for the class; Start(0) returns the port the system picked.
        /// </summary>
        private static readonly int Port = new CourseServer.Server().Start(0);
        /// <summary>
        /// The address in use before the tests, which Dispose puts back.
        /// </summary>
        private readonly string server = Parameters.Servers[0];
        private readonly List<string> dirs = new List<string>();

        /// <summary>
        /// Runs before any test, so BaseDirectory is fixed before paths are built from it.
        /// </summary>
        static MainWindowTests() { TestHost.FixBaseDirectory(); }

        public MainWindowTests()
        {
            Parameters.Servers[0] = "http://127.0.0.1:" + Port + "/WebService.asmx";
        }

        public void Dispose()
        {
            Parameters.Servers[0] = server;
            Parameters.CurrentCourse = new Course();
            SqliteHelper.ConStr = null;
            // Only folders still present are removed, since a listed folder may never have been
            // created.
            foreach (string d in dirs) if (Directory.Exists(d)) Directory.Delete(d, true);
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Call(object o, string name)
        {
            // Handlers are invoked with the window itself as sender and empty event args.
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        // a course database with the tables CreateTables builds and one course row
        private string MakeCourse(string name)
        {
            // A random six-hex-digit suffix makes the sign, and so the folder, unique on each
            // call.
            string sign = "MW" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", sign);
            dirs.Add(dir);
            Directory.CreateDirectory(dir);
            SqliteHelper.CreateSource(dir + "/data.dat");
            SqliteHelper.ConStr = dir + "/data.dat";
            // Every non-public method of CreateTables whose name starts with Create runs on the
            // new database, so it gets the full table set.
            foreach (MethodInfo m in typeof(CreateTables).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Where(m => m.Name.StartsWith("Create")))
                m.Invoke(new CreateTables(), new object[] { SqliteHelper.ConStr });
            // The class row's Sign equals the folder name, which ties the list item to this
            // database.
            new SystemHelpLibrary.BLL.Fenvevio_Class().InsertClass(new object[] { "1",
                new SystemHelpLibrary.Model.Fenvevio_Class { ClassId = 1, ClassName = name, Sign = sign } });
            return sign;
        }

        private static ListViewItem Item(Mf mf, string sign)
        {
            // Finds the one list row whose Course tag has this sign; Single fails if none or
            // several match.
            return Field<ListView>(mf, "lvCourse").Items.Cast<ListViewItem>().Single(i => ((Course)i.Tag).Sign == sign);
        }

        // as a click on the list: the list's handle exists, the hidden window loads no panel
        private static void Choose(Mf mf, string sign)
        {
            ListViewItem item = Item(mf, sign);
            // The handle value itself is not used.
            IntPtr handle = item.ListView.Handle;
            item.Selected = true;
            Call(mf, "lvCourse_SelectedIndexChanged");
        }

        [Fact]
        public void StartListsCourseNotActivatedAndChoosingMakesItCurrent()
        {
            string sign = MakeCourse("计算机二级");
            using (Mf mf = new Mf())
            {
                Assert.Same(mf, Mf.MainFrmf);
                // A new course shows its name and the not-activated text in the two columns.
                Assert.Equal(new[] { "计算机二级", "未激活" }, Item(mf, sign).SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

                Choose(mf, sign);
                Assert.Equal(sign, Parameters.CurrentCourse.Sign);
                Assert.False(Parameters.CurrentCourse.IsActive);
                // After choosing, the connection points at the course's own database.
                Assert.Equal(sign, SqliteHelper.ExecuteScalar("select Sign from Fenvevio_Class"));
                TabControl tabs = Field<TabControl>(mf, "tabControl1");
                // The question library comes first and the wrong-answer library second.
                Assert.Equal(new[] { typeof(QLibrary), typeof(ELibrary) }, tabs.TabPages.Cast<TabPage>().Select(p => p.Controls[0].GetType()));
            }
        }

        [Fact]
        public void DaysLeftShownAtStartAndAgainWhenTheDateIsSet()
        {
            Directory.CreateDirectory("data");
            InitFiles ini = new InitFiles("data\\ExamDay.dat");
            // The day is written before the window is built, so the label at start shows 10.
            ini.IniWriteValue("setDay", "setDay", DateTime.Today.AddDays(10).ToString("yyyy-MM-dd"));
            using (Mf mf = new Mf())
            {
                Label lblDay = Field<Label>(mf, "lblDay");
                Assert.Equal("距离考试还有 10 天", lblDay.Text);
                ini.IniWriteValue("setDay", "setDay", DateTime.Today.AddDays(3).ToString("yyyy-MM-dd"));
                // Raising the event makes the window read the file again, which gives 3.
                EventsHandler.OnOnSetExamDay();
                Assert.Equal("距离考试还有 3 天", lblDay.Text);
            }
            File.Delete(Path.Combine("data", "ExamDay.dat"));
        }

        [Fact]
        public void DownloadBuildsTheChosenServerCourseAndListsItAgain()
        {
            dirs.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "MSOFFICE"));
            using (Mf mf = new Mf())
            {
                // Reading Handle creates the form's window before the download starts; the value
                // is not used.
                IntPtr handle = mf.Handle;
                Call(mf, "btnGetClass_Click");
                ComboBox cb = Field<ComboBox>(mf, "cbServer");
                // The server lists two courses, and index 0 is the one downloaded.
                Assert.Equal(new object[] { "计算机二级MS OFFICE高级应用", "计算机一级MS OFFICE" }, cb.Items.Cast<object>());
                cb.SelectedIndex = 0;
                Call(mf, "btnDownload_Click");
                Button btn = Field<Button>(mf, "btnDownload");
                // Waits up to 600 rounds of 50 ms, about 30 seconds, handling queued messages each
                // round. The wait ends when the button is enabled again, which marks the end of
                // the download.
                for (int i = 0; i < 600 && !btn.Enabled; i++) { TestHost.Settle(); Thread.Sleep(50); }

                Assert.True(btn.Enabled);
                Assert.Equal("下载完成：计算机二级MS OFFICE高级应用", Field<Label>(mf, "lblStatus").Text);
                Assert.Equal("未激活", Item(mf, "MSOFFICE").SubItems[1].Text);
                Choose(mf, "MSOFFICE");
                // After choosing the course, reads go to the downloaded database, whose class row
                // holds "ok" and whose exam table has three rows.
                Assert.Equal("ok", new SystemHelpLibrary.BLL.Fenvevio_Class().GetModel().ClassInfo);
                Assert.Equal(3, SqliteHelper.ExecuteDataSet("select * from Fenvevio_Exam").Rows.Count);
                Parameters.moni = true; // the mock papers (category 0) are listed from the mock tables
                // finally resets moni even if the assert fails, so later tests read the normal
                // tables.
                try { Assert.Equal(new[] { "MN01", "MN02" }, new SystemHelpLibrary.BLL.Fenvevio_Exam().GetExamModels(0).Select(x => x.Number)); }
                finally { Parameters.moni = false; }
            }
        }

        [Fact]
        public void ServerOutOfReachListsNothingToDownload()
        {
            // Nothing listens on port 1, so listing the courses fails.
            Parameters.Servers[0] = "http://127.0.0.1:1/WebService.asmx";
            using (Mf mf = new Mf())
            {
                Call(mf, "btnGetClass_Click");
                Assert.StartsWith("获取科目失败：", Field<Label>(mf, "lblStatus").Text);
                Assert.Empty(Field<ComboBox>(mf, "cbServer").Items);
                // With no course listed, the download click leaves the button enabled.
                Call(mf, "btnDownload_Click");
                Assert.True(Field<Button>(mf, "btnDownload").Enabled);
            }
        }

        [Fact]
        public void ActivationRefusedByTheServerStoresNoKey()
        {
            string sign = MakeCourse("计算机二级");
            using (Mf mf = new Mf())
            {
                Choose(mf, sign);
                Field<TextBox>(mf, "txtSn").Text = "SN-0001";
                Call(mf, "btnActive_Click");
                Assert.Equal("注册失败：序列号SN-0001未通过验证", Field<Label>(mf, "lblStatus").Text);
                // A refused serial leaves Keyword empty, the row not activated and the current
                // course inactive.
                Assert.Equal("", new SystemHelpLibrary.BLL.Fenvevio_Class().GetModel().Keyword);
                Assert.Equal("未激活", Item(mf, sign).SubItems[1].Text);
                Assert.False(Parameters.CurrentCourse.IsActive);
            }
        }
    }
}
