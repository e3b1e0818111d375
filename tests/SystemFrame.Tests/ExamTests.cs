/*
 * Drives the exam windows on a real message loop. MakePapers builds a temporary course database
 * from CourseServer.Sample and sets Comon.ExamNumber. Tests then show ChoiceFrm, KaoShiUI,
 * ProgressFrm or SetExamDay, act through private handlers reached by reflection with Call (and
 * private fields with TestHost.Field), and let pending messages run with TestHost.Settle. Modal
 * boxes would block a test, so Answer polls Application.OpenForms on a timer and answers or closes
 * each new box. Frame.Mf.MainFrmf, Comon and Parameters are static, so the constructor clears the
 * main window reference and tests reset what they change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SystemFrame.NewFrame;
using SystemHelpLibrary;
using SystemHelpLibrary.Common;
using Xunit;
using static SystemFrame.Tests.TestHost;

namespace SystemFrame.Tests
{
    public class ExamTests
    {
        /// <summary>
        /// Runs TestHost.FixBaseDirectory once, before any test of this class.
        /// </summary>
        static ExamTests() { FixBaseDirectory(); }

        public ExamTests()
        {
            // Cleared so no test finds a main window left by an earlier test.
            Frame.Mf.MainFrmf = null;
        }

        private static void Call(object o, string name, params object[] args)
        {
            // The method is looked up by name only, so an overloaded name would throw
            // AmbiguousMatchException. Exceptions it raises arrive wrapped in
            // TargetInvocationException.
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        private static HtmlElement Element(WebBrowser web, string tag, Func<HtmlElement, bool> match)
        {
            // First throws InvalidOperationException when no element matches.
            return web.Document.GetElementsByTagName(tag).Cast<HtmlElement>().First(match);
        }

        // runs act, giving each modal window of that type it shows the next answer (closing it when none are left); returns what read takes from each
        private static List<string> Answer(string type, Action act, Func<Form, string> read, params DialogResult[] answers)
        {
            List<string> got = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread while act's modal loop pumps messages,
            // so it can see the box that act is waiting on.
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // Only visible forms of the named type not handled before are taken, so each box
                // is answered once.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && f.Visible && !seen.Contains(f));
                if (box == null) return;
                seen.Add(box);
                got.Add(read(box));
                // For box n the answer is answers[n-1]. With OK and No, the first box gets OK and
                // the second No, and a third would be closed.
                if (got.Count <= answers.Length) box.DialogResult = answers[got.Count - 1];
                else box.Close();
            };
            t.Start();
            act();
            // Stopped once act returns, so boxes shown later are left alone.
            t.Dispose();
            return got;
        }

        // a course database with the sample course's problem types and its papers MN01 (four choice questions) and OP01 (a Word task)
        private static void MakePapers(string current, string path = null)
        {
            // By default a new file in the temp folder, so each call starts from an empty
            // database.
            SqliteHelper.ConStr = path ?? Path.Combine(Path.GetTempPath(), "exam" + Guid.NewGuid().ToString("N") + ".dat");
            SqliteHelper.CreateSource(SqliteHelper.ConStr);
            // Only the problem type, problem and match tables are created, through CreateTables'
            // private methods.
            foreach (string m in new[] { "CreateProblemType", "CreateProblem", "CreateMatch" })
                Call(new CreateTables(), m, SqliteHelper.ConStr);
            CourseServer.Sample sample = new CourseServer.Sample();
            // Problem types are stored with IfSub, IfGrp and TotalProb set to zero.
            foreach (DataRow t in sample.Types("MSOFFICE").Rows)
                SqliteHelper.ExecuteNonQuery("insert into Fenvevio_ProblemType(Id,Name,IfSub,IfGrp,TotalProb) values(@Id,@Name,0,0,0)",
                    new[] { new SQLiteParameter("@Id", t["Id"]), new SQLiteParameter("@Name", t["Name"]) });
            foreach (string paper in new[] { "MN01", "OP01" })
            {
                DataSet ds = new DataSet();
                // One paper's problems plus its option table, stored the same way a download is.
                ds.Tables.Add(sample.Problems("MSOFFICE", paper, null));
                ds.Tables.Add(sample.Options(ds.Tables[0]));
                new SystemHelpLibrary.BLL.Fenvevio_Problem().FastInsertMany(ds);
            }
            // Selects the paper the exam window opens, MN01 or OP01 here.
            Comon.ExamNumber = current;
        }

        [Fact]
        public void ChoicePaperAnswerMarkAndBackNextStopAtEnds()
        {
            MakePapers("MN01");
            using (ChoiceFrm frm = new ChoiceFrm())
            {
                frm.Show();
                TestHost.Settle();
                // The answer card buttons show numbers 1 to 4 and carry the problem ids as tags.
                List<BtnCard> cards = Field<Panel>(frm, "pDatika").Controls.Cast<BtnCard>().ToList();
                Assert.Equal(new[] { "1", "2", "3", "4" }, cards.Select(c => c.SetText));
                Assert.Equal(new[] { "101", "102", "103", "104" }, cards.Select(c => c.Tag));
                WebBrowser web = Field<WebBrowser>(frm, "webBrowser1");
                Assert.Contains("属于非线性结构", web.Document.Body.InnerHtml);

                // Clicking option B records "B" for the first question and marks its card
                // answered.
                Element(web, "input", e => e.GetAttribute("Sign") == "B").InvokeMember("click");
                TestHost.Settle();
                Assert.Equal("B", Comon.UserAnswer[0].Answers);
                Assert.True(cards[0].IsAnswered);
                // Clicking the tihao label marks the question, on both the answer and the card.
                Element(web, "label", e => e.Name == "tihao").InvokeMember("click");
                TestHost.Settle();
                Assert.True(Comon.UserAnswer[0].isTag);
                Assert.True(cards[0].IsTag);

                PictureBox back = Field<PictureBox>(frm, "btnBack"), next = Field<PictureBox>(frm, "btnNext");
                // Back on the first question keeps Current at 1, and its cursor shows it can't go
                // further.
                Call(frm, "btnBack_Click", back, EventArgs.Empty);
                Assert.Equal(1, Field<int>(frm, "Current"));
                Assert.Equal(Cursors.Default, back.Cursor);
                // Four clicks of Next from question 1 stop at 4, where Next gets the default
                // cursor too.
                for (int i = 0; i < 4; i++)
                {
                    Call(frm, "btnNext_Click", next, EventArgs.Empty);
                    TestHost.Settle();
                }
                Assert.Equal(4, Field<int>(frm, "Current"));
                Assert.Equal(Cursors.Default, next.Cursor);
                Assert.Contains("格式刷", web.Document.Body.InnerHtml);
                // Question 4 was never answered, so its answer is still an empty string.
                Assert.Equal("", Comon.UserAnswer[3].Answers);
            }
        }

        [Fact]
        public void SubmitCancelledKeepsOperationWindowAndRefusedScoreClosesItShowingMain()
        {
            // The main window is made first so that closing the exam window has one to show again.
            using (Frame.Mf main = new Frame.Mf())
            {
                MakePapers("OP01");
                KaoShiUI frm = new KaoShiUI("二级", "x", 1);
                frm.Show();
                TestHost.Settle();
                // With no answers given, the confirmation box is closed, and the exam window stays
                // open while the main window stays hidden.
                Assert.Single(Answer("MessageBoxForm", frm.Close, f => f.Text));
                Assert.False(frm.IsDisposed);
                Assert.True(frm.Visible);
                Assert.False(main.Visible);

                // The second close answers OK to the information box and No to the score question;
                // the window is then disposed and the main window shown.
                Assert.Equal(new[] { "全国计算机等级考试_信息提示", "全国计算机等级考试" },
                    Answer("MessageBoxForm", frm.Close, f => f.Text, DialogResult.OK, DialogResult.No));
                Assert.True(frm.IsDisposed);
                Assert.True(main.Visible);
            }
        }

        [Fact]
        public void OperationPaperTaskAndStudentFolderMarkTaskAnswered()
        {
            MakePapers("OP01");
            KaoShiUI frm = new KaoShiUI("二级", "x", 1);
            try
            {
                frm.Show();
                TestHost.Settle();
                // OP01 holds only a Word task, so only the Word button is visible and the question
                // number is 21.
                Assert.True(Field<ExamBtn>(frm, "btnWord").Visible);
                Assert.False(Field<ExamBtn>(frm, "btnExcel").Visible);
                Assert.Equal("21", Field<Label>(frm, "lblNo").Text);
                Assert.Contains("WORD.docx", Field<WebBrowser>(frm, "webBrowser1").Document.Body.InnerHtml);
                Assert.Equal("", Comon.UserAnswer.Single().Answers);
                // label1_Click opens ExplainFrm modally; Answer reads its HTML and, having no
                // answers, closes it.
                Assert.Contains("设置字体、字号和对齐方式", Answer("ExplainFrm", () => Call(frm, "label1_Click", null, EventArgs.Empty),
                    f => Field<WebBrowser>(f, "webBrowser1").Document.Body.InnerHtml).Single());

                // Opening the student folder marks the task as answered with "true".
                Call(frm, "btnStudentFolder_Click", null, null);
                TestHost.Settle();
                Assert.Equal("true", Comon.UserAnswer.Single().Answers);
                Assert.Equal("考生文件夹", Field<Button>(frm, "btnStudentFolder").Text);
            }
            finally
            {
                // Inside finally, so the window is closed even when an assertion fails.
                frm.isCloseFrm = StateOfFormClose.Exit;
                frm.Close();
            }
        }

        // Job 8 from a choice exam opened first after start: the problem types are those the main window read when it made the course current
        [Fact]
        public void ProgressControlOfAChoiceExamCountsAnsweredUnansweredMarked()
        {
            // A unique sign and folder under data, so the main window lists this database as a
            // local course.
            string sign = "EX" + Guid.NewGuid().ToString("N").Substring(0, 6), dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", sign);
            Directory.CreateDirectory(dir);
            try
            {
                MakePapers("MN01", Path.Combine(dir, "data.dat"));
                // Adds the course table and its row, which the main window reads for the course
                // list.
                Call(new CreateTables(), "CreateClass", SqliteHelper.ConStr);
                new SystemHelpLibrary.BLL.Fenvevio_Class().InsertClass(new object[] { "1", new SystemHelpLibrary.Model.Fenvevio_Class { ClassId = 1, ClassName = "计算机二级", Sign = sign } });
                Comon.ProblemTypeS = null;
                using (Frame.Mf main = new Frame.Mf())
                {
                    ListViewItem item = Field<ListView>(main, "lvCourse").Items.Cast<ListViewItem>().Single(i => ((SystemHelpLibrary.Common.Course)i.Tag).Sign == sign);
                    // Reading Handle creates the list view's native control, so selecting the item
                    // raises its selection events.
                    IntPtr handle = item.ListView.Handle;
                    item.Selected = true;
                    TestHost.Settle();
                    Assert.Equal(sign, Parameters.CurrentCourse.Sign);
                    using (ChoiceFrm frm = new ChoiceFrm())
                    {
                        frm.Show();
                        TestHost.Settle();
                        WebBrowser web = Field<WebBrowser>(frm, "webBrowser1");
                        Element(web, "input", e => e.GetAttribute("Sign") == "B").InvokeMember("click");
                        TestHost.Settle();
                        Element(web, "label", e => e.Name == "tihao").InvokeMember("click");
                        TestHost.Settle();
                        PictureBox progress = Field<PictureBox>(frm, "btnProgress");
                        Assert.True(progress.Visible);
                        // The expected counts are 4 in total, 1 answered, 3 unanswered and 1
                        // marked, with one ProgressLabel per question.
                        Assert.Equal(new[] { "[4题] [1题] [3题] [1题] 4" }, Answer("ProgressFrm", () => Click(progress),
                            f => string.Join(" ", new[] { "lblTotal", "lblAnswered", "lblNone", "lblSign" }.Select(n => Field<Label>(f, n).Text)) + " " + Field<Panel>(f, "pMain").Controls.OfType<ProgressLabel>().Count()));
                    }
                }
            }
            finally
            {
                // Resets the static current course and connection before the folder is deleted.
                Parameters.CurrentCourse = new SystemHelpLibrary.Common.Course();
                SqliteHelper.ConStr = null;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ExamDayRefusesTodayAndStoresLaterDate()
        {
            // A relative path, resolved against the current directory, like the folder created
            // below.
            const string path = "data\\ExamDay.dat";
            Directory.CreateDirectory("data");
            // File.Delete does nothing when the file is missing, so the first run needs no check.
            File.Delete(Path.Combine("data", "ExamDay.dat"));
            string later = DateTime.Today.AddDays(30).ToString("yyyy-MM-dd");
            int raised = 0;
            // Counts how many times confirming raises the static OnSetExamDay event.
            EventsHandler.SetExamDayEventHandler count = () => raised++;
            EventsHandler.OnSetExamDay += count;
            try
            {
                using (SetExamDay day = new SetExamDay())
                {
                    day.Show();
                    DateTimePicker picker = Field<DateTimePicker>(day, "dateTimePicker1");
                    picker.Value = DateTime.Today;
                    // Today's date is refused: a message box appears, the dialog result stays None
                    // and nothing is stored.
                    Assert.Equal("考试系统提示", Answer("MessageBoxForm", () => Call(day, "btnConfirm_Click", null, EventArgs.Empty), f => f.Text).Single());
                    Assert.Equal(DialogResult.None, day.DialogResult);
                    Assert.Equal("", new InitFiles(path).IniReadValue("setDay", "setDay"));

                    picker.Value = DateTime.Today.AddDays(30);
                    // A date 30 days ahead is stored as yyyy-MM-dd, and the event is raised once.
                    Call(day, "btnConfirm_Click", null, EventArgs.Empty);
                    Assert.Equal(DialogResult.OK, day.DialogResult);
                    Assert.Equal(later, new InitFiles(path).IniReadValue("setDay", "setDay"));
                    Assert.Equal(1, raised);
                }
                // shown again with the stored date; confirming it unchanged writes and raises nothing
                using (SetExamDay day = new SetExamDay())
                {
                    day.Show();
                    Assert.Equal(later, Field<DateTimePicker>(day, "dateTimePicker1").Value.ToString("yyyy-MM-dd"));
                    // Confirming the stored date unchanged still closes with OK, but the count
                    // stays at 1.
                    Call(day, "btnConfirm_Click", null, EventArgs.Empty);
                    Assert.Equal(DialogResult.OK, day.DialogResult);
                    Assert.Equal(1, raised);
                }
            }
            finally
            {
                // Unsubscribed because the event is static and would otherwise outlive the test.
                EventsHandler.OnSetExamDay -= count;
            }
        }
    }
}
