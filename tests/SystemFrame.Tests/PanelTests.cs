/*
 * Builds a small course database with chapters, exam groups, papers and answer records. It then
 * shows the QLibrary and ELibrary panels on a plain form and reads the label texts of their rows.
 * Clicks are simulated by invoking private handlers with a Label whose Tag is the group index.
 * Chapter rows are opened and closed to check their height and the position of the row below. The
 * last test also opens the main window and uses a timer to catch the message box, which blocks
 * until it is closed.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SystemFrame.Frame;
using SystemFrame.FrameControls;
using SystemHelpLibrary;
using SystemHelpLibrary.Common;
using Xunit;

namespace SystemFrame.Tests
{
    public class PanelTests
    {
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Call(object o, string name, object sender)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { sender, EventArgs.Empty });
        }

        // a course database with the tables CreateTables builds: chapters 1 (sections 2, 3; 2 has 4) and 6 (section 7),
        // two exam groups, papers, and answer records in sections 2, 3 and 4
        private static string MakeCourse()
        {
            string sign = "PT" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string dir = AppDomain.CurrentDomain.BaseDirectory + "data/" + sign;
            Directory.CreateDirectory(dir);
            SqliteHelper.CreateSource(dir + "/data.dat");
            SqliteHelper.ConStr = dir + "/data.dat";
            CreateTables ct = new CreateTables();
            // Only these creation methods run, so the database has just the tables the panels
            // read.
            foreach (string m in new[] { "CreateClass", "CreateProblemType", "CreateClassify", "CreateExam", "CreateRecord", "CreateMock", "CreateTList" })
                typeof(CreateTables).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ct, new object[] { SqliteHelper.ConStr });
            // Columns are Id, ParentId, Type, Name, TotalProb, OrderNo. Type 0 rows form the
            // chapter tree, Type 1 rows are the two exam groups, and IsSub is 0 for all of them.
            foreach (string v in new[] { "1,0,0,'公共基础',10,1", "6,0,0,'MS Office',20,2", "2,1,0,'数据结构',6,1", "3,1,0,'程序设计',4,2",
                "4,2,0,'栈',3,1", "7,6,0,'Word',20,1", "100,0,1,'模拟考试',0,1", "101,0,1,'章节练习',0,2" })
                SqliteHelper.ExecuteNonQuery("insert into Fenvevio_Classify (Id,ParentId,Type,Name,TotalProb,OrderNo,IsSub) values (" + v + ",0)");
            // The two papers of group 0 go to Fenvevio_Exam2 and the paper of group 1 goes to
            // Fenvevio_Exam.
            foreach (string v in new[] { "Fenvevio_Exam2 values (1,0,'2020-01-01','模拟一',20,1,'',100,120,0,'M1')",
                "Fenvevio_Exam2 values (2,0,'2020-01-01','模拟二',20,2,'',100,120,3,'M2')", "Fenvevio_Exam values (3,1,'2020-01-01','章节卷',10,1,'',50,60,1,'C1')" })
                SqliteHelper.ExecuteNonQuery("insert into " + v);
            // Records given as ClassId and IfRight for resource 1: section 2 right, section 4
            // wrong, section 3 right.
            foreach (string v in new[] { "2,1", "4,0", "3,1" })
                SqliteHelper.ExecuteNonQuery("insert into Fenvevio_Record (ResId,ClassId,IfRight) values (1," + v + ")");
            new SystemHelpLibrary.BLL.Fenvevio_Class().InsertClass(new object[] { "1", new SystemHelpLibrary.Model.Fenvevio_Class { ClassId = 1, ClassName = "计算机二级", Sign = sign } });
            // moni false means the normal tables are read rather than the mock ones.
            Parameters.moni = false;
            Parameters.CurrentCourse = new Course { Name = "计算机二级", Sign = sign, IsActive = false };
            return SqliteHelper.ConStr;
        }

        private static Form Host(Control panel)
        {
            Form f = new Form();
            f.Controls.Add(panel);
            f.Show();
            return f;
        }

        private static Control[] Rows(Control panel)
        {
            return Field<Panel>(panel, "pRight").Controls.Cast<Control>().ToArray();
        }

        private static string Text(Control row)
        {
            // A row's text is its labels joined with '|', e.g. "1|模拟一|0|20".
            return string.Join("|", row.Controls.OfType<Label>().Select(l => l.Text));
        }

        [Fact]
        public void QLibraryListsGroupsPapersAndChapterTreeThatExpandsAndCollapses()
        {
            MakeCourse();
            QLibrary q = new QLibrary();
            using (Host(q))
            {
                Assert.Equal(new[] { "模拟考试", "章节练习" }, Field<Panel>(q, "pLeft").Controls.OfType<Label>().Select(l => l.Text));
                Assert.Equal(new[] { "1|模拟一|0|20", "2|模拟二|3|20" }, Rows(q).Select(Text));

                Call(q, "lbl_Click", new Label { Tag = 1 });
                // Chapter 公共基础 counts the records of sections 2, 3 and 4, giving 3 of TotalProb
                // 10. Two of those three are right, shown as 66%.
                Assert.Equal(new[] { "1|章节卷|1|30", "公共基础|3/10|66%", "MS Office|0/20|0%" }, Rows(q).Select(Text));
                QLibraryCharpter c1 = (QLibraryCharpter)Rows(q)[1], c6 = (QLibraryCharpter)Rows(q)[2];
                // Rows are 30 pixels high, so the third row sits at 60.
                Assert.Equal(60, c6.Top);

                Call(q, "CharpterClick", c1);
                QLibraryCharpterSub[] subs = c1.Controls.OfType<QLibraryCharpterSub>().ToArray();
                // 数据结构 counts section 2 and its child 4: 2 answered of 6, 1 right, 50%. 程序设计 has
                // section 3 alone: 1 answered of 4, 1 right, 100%.
                Assert.Equal(new[] { "数据结构|2/6|50%", "程序设计|1/4|100%" }, subs.Select(Text));
                Assert.True(c1.Checked);
                // Opening adds one 30-pixel line per section, 30 + 2 × 30 = 90, which pushes the
                // next chapter down from 60 to 120.
                Assert.Equal(90, c1.Height);
                Assert.Equal(120, c6.Top);

                // A second click closes the chapter, removing its section rows and restoring a
                // height of 30 and a top of 60.
                Call(q, "CharpterClick", c1);
                Assert.Empty(c1.Controls.OfType<QLibraryCharpterSub>());
                Assert.Equal(30, c1.Height);
                Assert.Equal(60, c6.Top);
            }
        }

        [Fact]
        public void ELibraryListsWrongQuestionCategoriesPerSubject()
        {
            MakeCourse();
            ELibrary el = new ELibrary();
            using (Host(el))
            {
                // Sections with records under the first subject are listed, and each row's Tag
                // carries the section id as a string.
                Assert.Equal(new[] { "1|数据结构", "2|程序设计" }, Rows(el).Select(Text));
                Assert.Equal("2", Rows(el)[0].Tag);

                // Tag 1 selects the second subject, whose one section is Word.
                Call(el, "lbl_Click", new Label { Tag = 1 });
                Assert.Equal(new[] { "1|Word" }, Rows(el).Select(Text));
            }
        }

        [Fact]
        public void DoubleClickOnInactiveCourseOnlyShowsTheMessage()
        {
            string db = MakeCourse();
            Course course = Parameters.CurrentCourse;
            QLibrary q = new QLibrary();
            using (Mf mf = new Mf())
            using (Host(q))
            {
                // The connection and current course are set back after the window is created, so
                // the double-click acts on this course.
                SqliteHelper.ConStr = db;
                Parameters.CurrentCourse = course;
                mf.Show();
                // what earlier test classes left is finalized and its queued messages handled first: a quit message
                // left in the queue would end the message box's loop before it shows
                GC.Collect();
                GC.WaitForPendingFinalizers();
                TestHost.Settle();
                // The form count is taken before the double-click and compared at the end, to show
                // no extra window stayed open.
                int before = Application.OpenForms.Count;
                string shown = null;
                // This is a WinForms timer, so its ticks run inside the message box's own loop.
                // Each tick looks for the box, records its text and title, and closes it.
                Timer t = new Timer { Interval = 200 };
                t.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                    if (box == null) return;
                    t.Stop();
                    shown = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box) + "/" + box.Text;
                    box.Close();
                };
                t.Start();
                ((QLibraryList)Rows(q)[0]).GetType().GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Rows(q)[0], new object[] { EventArgs.Empty });
                Assert.Equal("请激活后使用，谢谢！/提示", shown);
                Assert.Equal(before, Application.OpenForms.Count);
                Assert.True(Mf.MainFrmf.Visible);
                // The row's Time is still "0" after the refused double-click.
                Assert.Equal("0", ((QLibraryList)Rows(q)[0]).Time);
            }
        }
    }
}
