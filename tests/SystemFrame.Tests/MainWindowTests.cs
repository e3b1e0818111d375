using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
    public class MainWindowTests
    {
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        // a course database with the tables CreateTables builds and one course row
        private static string MakeCourse(string name)
        {
            string sign = "MW" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", sign);
            Directory.CreateDirectory(dir);
            SqliteHelper.CreateSource(dir + "/data.dat");
            SqliteHelper.ConStr = dir + "/data.dat";
            foreach (MethodInfo m in typeof(CreateTables).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Where(m => m.Name.StartsWith("Create")))
                m.Invoke(new CreateTables(), new object[] { SqliteHelper.ConStr });
            new SystemHelpLibrary.BLL.Fenvevio_Class().InsertClass(new object[] { "1",
                new SystemHelpLibrary.Model.Fenvevio_Class { ClassId = 1, ClassName = name, Sign = sign } });
            return sign;
        }

        private static ListViewItem Item(Mf mf, string sign)
        {
            return Field<ListView>(mf, "lvCourse").Items.Cast<ListViewItem>().Single(i => ((Course)i.Tag).Sign == sign);
        }

        [Fact]
        public void StartListsCourseNotActivatedAndChoosingMakesItCurrent()
        {
            string sign = MakeCourse("计算机二级");
            using (Mf mf = new Mf())
            {
                Assert.Same(mf, Mf.MainFrmf);
                ListViewItem item = Item(mf, sign);
                Assert.Equal(new[] { "计算机二级", "未激活" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

                mf.Show();
                item.Selected = true;
                Assert.Equal(sign, Parameters.CurrentCourse.Sign);
                Assert.False(Parameters.CurrentCourse.IsActive);
                Assert.Equal(sign, SqliteHelper.ExecuteScalar("select Sign from Fenvevio_Class"));
                TabControl tabs = Field<TabControl>(mf, "tabControl1");
                Assert.IsType<QLibrary>(tabs.TabPages[0].Controls[0]);
                Assert.IsType<zjQLibrary>(tabs.TabPages[1].Controls[0]);
                Assert.IsType<ELibrary>(tabs.TabPages[2].Controls[0]);
            }
        }

        [Fact]
        public void DaysLeftShownAtStartAndAgainWhenTheDateIsSet()
        {
            Directory.CreateDirectory("data");
            InitFiles ini = new InitFiles("data\\ExamDay.dat");
            ini.IniWriteValue("setDay", "setDay", DateTime.Today.AddDays(10).ToString("yyyy-MM-dd"));
            using (Mf mf = new Mf())
            {
                Label lblDay = Field<Label>(mf, "lblDay");
                Assert.Equal("距离考试还有 10 天", lblDay.Text);
                ini.IniWriteValue("setDay", "setDay", DateTime.Today.AddDays(3).ToString("yyyy-MM-dd"));
                EventsHandler.OnOnSetExamDay();
                Assert.Equal("距离考试还有 3 天", lblDay.Text);
            }
        }
    }
}
