/*
 * Drives the practice screens end to end against a throwaway SQLite file. MakeCourse builds a
 * small course of one chapter, two sections and three choice problems. Each test then opens
 * chapter lists, papers and wrong-question lists through private handlers and fields, which it
 * reaches with reflection helpers. Answers go in through the same picture-box clicks a user makes,
 * so submitting covers the scoring, the exam log and the per-problem records that later screens
 * read back. Parameters and the connection string are static and shared by every test, so the
 * constructor and MakeCourse reset them before the screens under test are built.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SystemControls.Common;
using SystemFrame.Frame;
using SystemFrame.FrameControls;
using SystemFrame.NewFrame;
using SystemHelpLibrary;
using SystemHelpLibrary.Common;
using Xunit;
using static SystemFrame.Tests.TestHost;

namespace SystemFrame.Tests
{
    public class PracticeTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this reset runs before each one and
        /// clears static state left by the previous test.
        /// </summary>
        public PracticeTests()
        {
            Mf.MainFrmf = null;
            // no local course matches, so the main window selects none and keeps the test's database
            Parameters.CurrentCourse = new SystemHelpLibrary.Common.Course();
        }

        /// <summary>
        /// Looks up the private PictureBox field named box, such as pbA to pbE on an answer
        /// control, and clicks it, so the control's own click handling runs as it would for a user.
        /// </summary>
        private static void Click(Control c, string box)
        {
            TestHost.Click(Field<PictureBox>(c, box));
        }

        /// <summary>
        /// Joins the row's label texts with '|' in control order; a chapter row reads e.g. '第1章
        /// 公共基础知识|0/3|0%' as name, answered/total and rate.
        /// </summary>
        private static string Text(Control row)
        {
            return string.Join("|", row.Controls.OfType<Label>().Select(l => l.Text));
        }

        /// <summary>
        /// Rereads the private pRight panel on every call, so callers call again after the screen
        /// rebuilds its rows.
        /// </summary>
        private static Control[] Rows(Control panel)
        {
            return Field<Panel>(panel, "pRight").Controls.Cast<Control>().ToArray();
        }

        /// <summary>
        /// Showing the control on a form gives it a window handle; disposing the returned form in a
        /// using block also disposes the hosted control.
        /// </summary>
        private static Form Host(Control panel)
        {
            Form f = new Form();
            f.Controls.Add(panel);
            f.Show();
            return f;
        }

        // the sample course's chapter 1 (sections 211, 212) and its choice problems 101-103 (answers C, A, A)
        private static void MakeCourse()
        {
            // A new file name in the temp folder per call keeps each test's data apart, since the
            // connection string is static.
            SqliteHelper.ConStr = Path.Combine(Path.GetTempPath(), "practice" + Guid.NewGuid().ToString("N") + ".dat");
            SqliteHelper.CreateSource(SqliteHelper.ConStr);
            // CreateTables keeps its table builders non-public, so each one is found by name
            // through reflection and invoked on a new instance against the new file.
            foreach (string m in new[] { "CreateClassify", "CreateExam", "CreateProblem", "CreateRecord", "CreateExamLog", "CreateMock", "CreateTList", "CreateMatch" })
                typeof(CreateTables).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new CreateTables(), new object[] { SqliteHelper.ConStr });
            // Each value fills Id, ParentId, Name and TotalProb, and the shared suffix sets Type
            // 0, OrderNo 1 and IsSub 0; chapter 1's total of 3 matches its sections' 2 and 1.
            foreach (string v in new[] { "1,0,'第1章 公共基础知识',3", "211,1,'1.1 数据结构与算法',2", "212,1,'1.2 程序设计基础',1" })
                SqliteHelper.ExecuteNonQuery("insert into Fenvevio_Classify (Id,ParentId,Name,TotalProb,Type,OrderNo,IsSub) values (" + v + ",0,1,0)");
            // QLibrary's side buttons: the exam groups 模拟考试 (0) and 章节练习 (1)
            SqliteHelper.ExecuteNonQuery("insert into Fenvevio_Classify (Id,ParentId,Name,TotalProb,Type,OrderNo,IsSub) values (100,0,'模拟考试',0,1,1,0),(101,0,'章节练习',0,1,2,0)");
            // Each problem uses its section as both ParentId and KnowId, and its analysis is the
            // title with '的解析' appended by SQL concatenation, which the first test looks for on
            // the result page; options are separated by '@@##'.
            foreach (object[] p in new[] { new object[] { 101, 211, "下列数据结构中，属于非线性结构的是", "循环队列@@##带链队列@@##二叉树@@##带链栈", "C" },
                new object[] { 102, 211, "算法的空间复杂度是指", "存储空间@@##数据量@@##语句条数@@##执行时间", "A" }, new object[] { 103, 212, "结构化程序设计的基本原则不包括", "多态性@@##自顶向下@@##模块化@@##逐步求精", "A" } })
                SqliteHelper.ExecuteNonQuery("insert into Fenvevio_Problem (Id,ExamStrID,ParentId,Score,ProblemTypeId,Title,Options,ExamAnalysis,KnowId,Answers,UpId,TypeName) values (@Id,'MN01',@Ch,1,1,@T,@O,@T||'的解析',@Ch,@A,0,'单项选择题')",
                    new[] { new SQLiteParameter("@Id", p[0]), new SQLiteParameter("@Ch", p[1]), new SQLiteParameter("@T", p[2]), new SQLiteParameter("@O", p[3]), new SQLiteParameter("@A", p[4]) });
            Parameters.moni = false;
            Parameters.CurrentCourse = new SystemHelpLibrary.Common.Course { Name = "计算机二级", Sign = "MSOFFICE", IsActive = true };
        }

        /// <summary>
        /// The limit is set before the frame is built, so the paper starts with that many minutes:
        /// 120 shows '120:00' and 0 shows '00:00'. The ids go straight into an IN list ordered by
        /// id, so the card order follows the problem ids.
        /// </summary>
        private static TestPaperFrame Paper(string ids, int minutes)
        {
            Parameters.TestTimeleft = minutes;
            TestPaperFrame tp = new TestPaperFrame(new SystemHelpLibrary.BLL.Fenvevio_Problem().GetProblem("select * from Fenvevio_Problem where id in (" + ids + ") order by id"), "错题库");
            tp.Show();
            TestHost.Settle();
            return tp;
        }

        // answers each problem with the given letter through the answer card and the choice control
        private static void AnswerAll(TestPaperFrame tp, string letter)
        {
            // Clicking a card shows that problem in pAnswer, so the first control there is the
            // current problem's answer control when the letter is clicked.
            foreach (SelectButton sb in Field<Panel>(tp, "pCard").Controls)
            {
                sb.SelOnClick(sb, EventArgs.Empty);
                TestHost.Settle();
                Click(Field<Panel>(tp, "pAnswer").Controls[0], "pb" + letter);
            }
        }

        /// <summary>
        /// Opens the wrong-question practice for the category and reads the problem id kept in each
        /// card's Tag in pDatika, sorted so the result does not depend on card order; the form is
        /// disposed once read.
        /// </summary>
        private static string[] WrongCards(string category)
        {
            new ChoiceOper { ids = category }.Show();
            using (ChoiceFrm cf = Application.OpenForms.OfType<ChoiceFrm>().Last())
                return Field<Panel>(cf, "pDatika").Controls.Cast<Control>().Select(c => c.Tag.ToString()).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void ChapterPracticeAnsweredPartlyRightChangesRatesAndListsTheWrongProblem()
        {
            using (Mf mf = new Mf())
            {
                MakeCourse();
                QLibrary q = new QLibrary();
                using (Host(q))
                {
                    // A label tagged 1 selects the 章节练习 group, which lists chapter rows; with
                    // nothing answered yet, the chapter shows 0/3 and 0%.
                    Call(q, "lbl_Click", new Label { Tag = 1 });
                    QLibraryCharpter ch = Rows(q).OfType<QLibraryCharpter>().Single();
                    Assert.Equal("第1章 公共基础知识|0/3|0%", Text(ch));
                    // Double-clicking the chapter opens a paper of its three problems, titled with
                    // the chapter name.
                    Call(q, "CharpterDoubleClick", ch);
                    using (TestPaperFrame tp = Application.OpenForms.OfType<TestPaperFrame>().Last())
                    {
                        Assert.Equal("第1章 公共基础知识", tp.Text);
                        Assert.Equal("剩余时间：120:00", Field<Label>(tp, "lblTime").Text);
                        Assert.Equal(3, Field<Panel>(tp, "pCard").Controls.Count);
                        // Answering A to all against the keys C, A, A gets 102 and 103 right and
                        // 101 wrong, hence 3 problems, 2 right and 2 points at one point each.
                        AnswerAll(tp, "A");
                        Call(tp, "btnSubmit_Click", null);
                        Assert.Equal("共3题，答对2题，得分：2", Field<Label>(tp, "lblTime").Text);
                        string html = Field<WebBrowser>(tp, "webBrowser1").Document.Body.InnerHtml;
                        Assert.Contains("正确答案", html);
                        Assert.Contains("的解析", html);
                    }
                    // The chapter submission is logged as type 1 with exam number '-1' and the
                    // answers joined by commas.
                    SystemHelpLibrary.Model.Fenvevio_ExamLog log = new SystemHelpLibrary.BLL.Fenvevio_ExamLog().GetModelByMaxID();
                    Assert.Equal(new object[] { 1, "-1", 2f, "A,A,A" }, new object[] { log.ExamType, log.ExamNumber, log.Score, log.Answers });

                    // Reselecting the group rebuilds the rows: all 3 answered and 2 of 3 right,
                    // shown as 66% because 66.67 is cut down rather than rounded.
                    Call(q, "lbl_Click", new Label { Tag = 1 });
                    Assert.Equal("第1章 公共基础知识|3/3|66%", Text(Rows(q).OfType<QLibraryCharpter>().Single()));
                }
                ELibrary el = new ELibrary();
                using (Host(el))
                {
                    // Section 211 holds the only wrong answer, 101, so it is the first row, and
                    // opening it lists just that problem.
                    Assert.Equal("1|1.1 数据结构与算法", Text(Rows(el)[0]));
                    Call(el, "ExamDoubleClick", Rows(el)[0]);
                    using (ChoiceFrm cf = Application.OpenForms.OfType<ChoiceFrm>().Last())
                        Assert.Equal(new object[] { "101" }, Field<Panel>(cf, "pDatika").Controls.Cast<Control>().Select(c => c.Tag));
                }
            }
        }

        // the mock paper MN01 (problems 101-103): 20 minutes, opened twice before
        [Fact]
        public void MockPaperOpenedFromTheQuestionBankGetsItsTimeLimit()
        {
            using (Mf mf = new Mf())
            {
                MakeCourse();
                SqliteHelper.ExecuteNonQuery("insert into Fenvevio_Exam2 values (1,0,'2024-03-01','选择题模拟试卷一',3,1,'',3,20,2,'MN01')");
                QLibrary q = new QLibrary();
                using (Host(q))
                {
                    // Double-clicking the paper row opens it; the row's Time reads '3', and the 20
                    // from the exam row becomes the remaining time.
                    TestHost.DoubleClick(Rows(q)[0]);
                    using (Application.OpenForms.OfType<ChoiceFrm>().Last())
                        Assert.Equal(new object[] { "3", 20 }, new object[] { ((QLibraryList)Rows(q)[0]).Time, Parameters.TestTimeleft });
                }
            }
        }

        [Fact]
        public void MockPaperDoubleClickedInZjQLibraryOpensItsQuestions()
        {
            using (Mf mf = new Mf())
            {
                MakeCourse();
                SqliteHelper.ExecuteNonQuery("insert into Fenvevio_Exam2 values (1,0,'2024-03-01','选择题模拟试卷一',3,1,'',3,20,2,'MN01')");
                zjQLibrary zj = new zjQLibrary();
                using (Host(zj))
                {
                    // The row for MN01 opens every problem whose ExamStrID is MN01, in id order.
                    TestHost.DoubleClick(Rows(zj)[0]);
                    using (ChoiceFrm cf = Application.OpenForms.OfType<ChoiceFrm>().Last())
                        Assert.Equal(new object[] { "101", "102", "103" }, Field<Panel>(cf, "pDatika").Controls.Cast<Control>().Select(c => c.Tag));
                }
            }
        }

        [Fact]
        public void RepeatedPracticeUpdatesRecordsSkipsUnansweredAndSubmitsWhenTimeRunsOut()
        {
            MakeCourse();
            using (TestPaperFrame tp = Paper("101,103", 120))
            {
                // B is wrong for both 101 (key C) and 103 (key A), so both land in the wrong list.
                AnswerAll(tp, "B");
                Call(tp, "btnSubmit_Click", null);
            }
            Assert.Equal(new[] { "101", "103" }, WrongCards("1"));

            // With zero minutes the first shown problem, 101, is answered C, and a single timer
            // tick submits at once: submit is disabled and the score is 1 of 2.
            using (TestPaperFrame tp = Paper("101,102", 0))
            {
                Assert.Equal("剩余时间：00:00", Field<Label>(tp, "lblTime").Text);
                Click(Field<Panel>(tp, "pAnswer").Controls[0], "pbC");
                Call(tp, "timer1_Tick", null);
                Assert.False(Field<Button>(tp, "btnSubmit").Enabled);
                Assert.Equal("共2题，答对1题，得分：1", Field<Label>(tp, "lblTime").Text);
                // After submission a click no longer changes the stored answers, and the
                // unanswered 102 stays empty.
                Click(Field<Panel>(tp, "pAnswer").Controls[0], "pbD");
                Assert.Equal(new[] { "C", "" }, Field<string[]>(tp, "answers"));
            }
            SystemHelpLibrary.BLL.Fenvevio_Record rec = new SystemHelpLibrary.BLL.Fenvevio_Record();
            // 101 was answered twice, wrong and then right, so its record counts 2 tries and 1
            // wrong, marks the latest answer as right and keeps section 211 in ClassId, ExamId and
            // KnowId.
            SystemHelpLibrary.Model.Fenvevio_Record r = rec.GetModel("101");
            Assert.Equal(new object[] { 2, 1, true, "C", 211, "211", 211 }, new object[] { r.Totals, r.Wrongs, r.IfRight, r.Answer, r.ClassId, r.ExamId, r.KnowId });
            // The unanswered 102 gets no record, leaving rows for 101 and 103, and only 103 is
            // still wrong.
            Assert.False(rec.Exists("102"));
            Assert.Equal(2, rec.GetDataTable().Rows.Count);
            Assert.Equal(new[] { "103" }, WrongCards("1"));
        }

        [Fact]
        public void AnswerControlsReportTheOptionClickedAndShowTheRightAnswerOnceSubmitted()
        {
            using (Form f = new Form())
            {
                USingel us = new USingel(4, "", "C", "单项选择题", false);
                Checking ck = new Checking(2, "", "B", "判断题", false);
                USingel done = new USingel(4, "", "C", "单项选择题", true);
                f.Controls.AddRange(new Control[] { us, ck, done });
                f.Show();
                string got = null;
                us.DanXuan_Click += (s, e) => got = "us" + ((PictureBox)s).Tag;
                ck.PanDuan_Click += (s, e) => got = "ck" + ((PictureBox)s).Tag;

                // Before submission the right-answer box is hidden, and with four options pbE is
                // hidden too.
                Assert.False(Field<GroupBox>(us, "gbAnsw").Visible);
                Assert.False(Field<PictureBox>(us, "pbE").Visible);
                // A click raises the control's event with the clicked PictureBox, whose Tag is the
                // letter, and stores that letter as Answer.
                Click(us, "pbD");
                Assert.Equal(new[] { "usD", "D" }, new[] { got, us.Answer });
                Click(ck, "pbB");
                Assert.Equal(new[] { "ckB", "B" }, new[] { got, ck.Answer });
                Assert.False(Field<GroupBox>(ck, "gbAnsw").Visible);

                // A control built as submitted shows the right-answer box and holds no answer of
                // its own.
                Assert.True(Field<GroupBox>(done, "gbAnsw").Visible);
                Assert.Null(done.Answer);
            }
        }
    }
}
