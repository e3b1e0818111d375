/*
 * Submits choice, wrong-question and operation papers through the real forms, then checks the
 * score table, the exam log, the per-problem records and the chapter rates they leave behind.
 * MakeCourse fills a temp database from the sample course's papers. Submit and the operation test
 * fill Comon.UserAnswer directly before saving, and Modal answers the message boxes and summary
 * windows that would otherwise block. Parameters, Comon and the connection string are static and
 * shared across tests, so the course is reset in the constructor and each test builds its own
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
using static SystemFrame.Tests.TestHost;
using B = SystemHelpLibrary.BLL;

namespace SystemFrame.Tests
{
    // Jobs 6 and 7: what submitting a choice or operation paper shows and stores
    public class ResultTests
    {
        /// <summary>
        /// Set before any instance exists, so every WebBrowser these tests create uses the chosen
        /// engine.
        /// </summary>
        static ResultTests() { Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit"); }

        public ResultTests()
        {
            Mf.MainFrmf = null;
            // no local course matches, so the main window selects none and keeps the test's database
            Parameters.CurrentCourse = new SystemHelpLibrary.Common.Course();
        }

        private static string[] Rows(Form result)
        {
            // Gives one string per score row with its subitems joined by '|', e.g.
            // '单项选择题|4|2|1|3|1|2|4|50%'.
            return Field<ListView>(result, "lvScore").Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        // gives each modal window of that type the next answer (closing it when none are left) while act runs
        private static List<Form> Modal(string type, Action act, params DialogResult[] answers)
        {
            List<Form> seen = new List<Form>();
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += (s, e) =>
                {
                    // Matching by type name lets the helper find form types the test does not
                    // reference, and seen makes sure each window is handled once.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && f.Visible && !seen.Contains(f));
                    if (box == null) return;
                    seen.Add(box);
                    // Setting DialogResult ends a modal window with that result; windows beyond
                    // the given answers are closed, so with OK and Yes a third window would be
                    // closed.
                    if (seen.Count <= answers.Length) box.DialogResult = answers[seen.Count - 1];
                    else box.Close();
                };
                t.Start();
                // act runs on this thread and may block in a modal loop, where the timer's ticks
                // still run.
                act();
            }
            // Callers count the windows seen to check how many appeared.
            return seen;
        }

        // the sample course's chapters 1 and 6, its choice paper MN01 (101-104: C, A, A, A; sections 11, 11, 12, 61) and Excel paper OP02 holding the Word task 201 too
        private static void MakeCourse()
        {
            SqliteHelper.ConStr = Path.Combine(Path.GetTempPath(), "result" + Guid.NewGuid().ToString("N") + ".dat");
            SqliteHelper.CreateSource(SqliteHelper.ConStr);
            foreach (string m in new[] { "CreateProblemType", "CreateClassify", "CreateExam", "CreateProblem", "CreateRecord", "CreateExamLog", "CreateMatch", "CreateMock", "CreateTList" })
                typeof(CreateTables).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new CreateTables(), new object[] { SqliteHelper.ConStr });
            foreach (string v in new[] { "1,0,'第1章 公共基础知识',3", "11,1,'1.1 数据结构与算法',2", "12,1,'1.2 程序设计基础',1", "6,0,'第2章 Office高级应用',1", "61,6,'2.1 Word',1" })
                SqliteHelper.ExecuteNonQuery("insert into Fenvevio_Classify (Id,ParentId,Name,TotalProb,Type,OrderNo,IsSub) values (" + v + ",0,1,0)");
            // QLibrary's side buttons: the exam groups 模拟考试 (0) and 章节练习 (1)
            SqliteHelper.ExecuteNonQuery("insert into Fenvevio_Classify (Id,ParentId,Name,TotalProb,Type,OrderNo,IsSub) values (100,0,'模拟考试',0,1,1,0),(101,0,'章节练习',0,1,2,0)");
            CourseServer.Sample sample = new CourseServer.Sample();
            // Each paper's problems and options come from the sample course and are bulk inserted,
            // then task 201 is moved into OP02 so that paper holds two task types.
            foreach (string paper in new[] { "MN01", "OP01", "OP02" })
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(sample.Problems("MSOFFICE", paper, null));
                ds.Tables.Add(sample.Options(ds.Tables[0]));
                new B.Fenvevio_Problem().FastInsertMany(ds);
            }
            SqliteHelper.ExecuteNonQuery("update Fenvevio_Problem set ExamStrID='OP02' where Id=201");
            Parameters.moni = false;
            Parameters.EntryType = 2;
        }

        // opens the choice paper as QLibrary does, answers it and submits
        private static xzExamRerultFrm Submit(params string[] answers)
        {
            Parameters.examPa = new ExamPara { ExamName = "选择题模拟试卷一", ExamNumber = "MN01" };
            Comon.ExamNumber = "MN01";
            ChoiceFrm cf = new ChoiceFrm();
            cf.Show();
            TestHost.Settle();
            // Only the first answers.Length entries are set and the rest stay as loaded, so
            // passing fewer answers leaves the trailing problems unanswered.
            for (int i = 0; i < answers.Length; i++) Comon.UserAnswer[i].Answers = answers[i];
            Call(cf, "btnSave_Click", null);
            Assert.True(cf.IsDisposed);
            // Saving disposes the paper and opens a result form, taken as the last one of its
            // type.
            return Application.OpenForms.OfType<xzExamRerultFrm>().Last();
        }

        private static string Chapters()
        {
            QLibrary q = new QLibrary();
            using (Form host = new Form())
            {
                host.Controls.Add(q);
                host.Show();
                Call(q, "lbl_Click", new Label { Tag = 1 });
                // Chapter rows are separated by spaces and each row's labels by '|'.
                return string.Join(" ", Field<Panel>(q, "pRight").Controls.OfType<QLibraryCharpter>().Select(c => string.Join("|", c.Controls.OfType<Label>().Select(l => l.Text))));
            }
        }

        private static long Logs()
        {
            // count(*) comes back as a boxed long, so it has to be unboxed as long.
            return (long)SqliteHelper.ExecuteScalar("select count(*) from Fenvevio_ExamLog");
        }

        [Fact]
        public void ChoicePaperScoresRightWrongUnansweredAndLeavesLogAndRecordsThePanelsRead()
        {
            using (Mf main = new Mf())
            {
                MakeCourse();
                // Against the keys C, A, A, A, the answers C, B, A get 101 and 103 right, 102
                // wrong and 104 blank, giving 2 of 4 points, 50%.
                using (xzExamRerultFrm result = Submit("C", "B", "A"))
                {
                    Assert.Equal(new[] { "单项选择题|4|2|1|3|1|2|4|50%" }, Rows(result));
                    Assert.Equal("得分：2分　　总分：4分", Field<Label>(result, "lblScore").Text);
                    Assert.Equal(new object[] { 2.0, 4.0, 2f }, new object[] { Comon.Defen, Comon.Zongfen, Parameters.Score });
                    // Hiding it first shows that closing the result makes it visible again.
                    main.Hide();
                    result.Close();
                    Assert.True(main.Visible);
                }
                SystemHelpLibrary.Model.Fenvevio_ExamLog log = new B.Fenvevio_ExamLog().GetModelByMaxID();
                // The blank fourth answer leaves a trailing comma in the logged answers.
                Assert.Equal(new object[] { 2, "1", "选择题模拟试卷一", "C,B,A,", 2f, "MN01" }, new object[] { log.ExamType, log.ResId, log.ExamName, log.Answers, log.Score, log.ExamNumber });
                // Chapter 1 has all 3 answered with 2 right (66%), and 104 was blank, so chapter 6
                // stays at 0/1; 102 is the only wrong id in section 11.
                Assert.Equal("第1章 公共基础知识|3/3|66% 第2章 Office高级应用|0/1|0%", Chapters());
                Assert.Equal("102", new B.Fenvevio_Record().GetIDByIDs("101,102,103,104", "11"));

                // the same paper again, unanswered: nothing right, no record touched, one log per paper
                using (xzExamRerultFrm result = Submit())
                    Assert.Equal(new[] { "单项选择题|4|0|0|0|4|0|4|0%" }, Rows(result));
                // Resubmitting the same paper keeps a single log row, now scored 0, and adds no
                // record.
                Assert.Equal(1L, Logs());
                Assert.Equal(0f, new B.Fenvevio_ExamLog().GetModelByMaxID().Score);
                Assert.Equal(3, new B.Fenvevio_Record().GetDataTable().Rows.Count);
            }
        }

        [Fact]
        public void WrongQuestionPracticeSummaryCorrectsTheRecordWithoutALog()
        {
            using (Mf main = new Mf())
            {
                MakeCourse();
                // Leaves 102 wrong and 103 blank, so the category 1 practice offers only 102.
                Submit("C", "B").Dispose();
                new ChoiceOper { ids = "1" }.Show();
                ChoiceFrm cf = Application.OpenForms.OfType<ChoiceFrm>().Last();
                Assert.Equal("102", Comon.UserAnswer.Single().ResID);
                Comon.UserAnswer[0].Answers = "A";
                // Modal closes the summary, and Single requires that exactly one appeared; it
                // shows 1 problem with 1 right, 100%.
                Form summary = Modal("Form1", () => Call(cf, "btnSave_Click", null)).Single();
                Assert.Equal(new[] { "单项选择题|1|1|0|1|0|1|1|100%" }, Rows(summary));
                Assert.True(cf.IsDisposed);
                SystemHelpLibrary.Model.Fenvevio_Record r = new B.Fenvevio_Record().GetModel("102");
                // The record now counts 2 tries and 1 wrong, with the latest answer A right, and
                // no log is added.
                Assert.Equal(new object[] { 2, 1, true, "A" }, new object[] { r.Totals, r.Wrongs, r.IfRight, r.Answer });
                Assert.Equal(1L, Logs());
                // Chapter 1 now has 2 of 3 answered, both right, so it shows 100%.
                Assert.Equal("第1章 公共基础知识|2/3|100% 第2章 Office高级应用|0/1|0%", Chapters());
            }
        }

        [Fact]
        public void OperationPaperResultCountsOnlyItsTaskTypeOverABlackScreen()
        {
            using (Mf main = new Mf())
            {
                MakeCourse();
                Parameters.examPa = new ExamPara { ExamName = "Excel操作题一", ExamNumber = "OP02" };
                Comon.ExamNumber = "OP02";
                KaoShiUI frm = new KaoShiUI("二级", "20", 2);
                frm.Show();
                TestHost.Settle();
                // The paper holds the moved task 201 and its own task, of types 651 and 652.
                Assert.Equal(new[] { 651, 652 }, Comon.UserAnswer.Select(u => u.ProblemTypeId).OrderBy(i => i));
                Comon.UserAnswer.ForEach(u => u.Answers = "true");
                // Closing the paper brings up two message boxes, answered OK and then Yes.
                Assert.Equal(2, Modal("MessageBoxForm", frm.Close, DialogResult.OK, DialogResult.Yes).Count);
                Assert.True(frm.IsDisposed);
                Form black = Application.OpenForms["BlackScreenFrm"];
                Assert.True(black.Visible);
                ExamRerultFrm result = Application.OpenForms.OfType<ExamRerultFrm>().Last();
                // Only one task type shows in the table, though the paper holds two.
                Assert.Equal(new[] { "Excel操作题|1|0|1|1|0|0|30|0%" }, Rows(result));
                SystemHelpLibrary.Model.Fenvevio_ExamLog log = new B.Fenvevio_ExamLog().GetModelByMaxID();
                Assert.Equal(new object[] { "652", "Excel操作题一", "true", 0f, "OP02" }, new object[] { log.ResId, log.ExamName, log.Answers, log.Score, log.ExamNumber });
                // The operation paper writes a log but no per-problem records.
                Assert.Equal(0, new B.Fenvevio_Record().GetDataTable().Rows.Count);
                result.Close();
                // Closing the result also disposes the black screen and shows the hidden window
                // again.
                Assert.True(black.IsDisposed);
                Assert.True(main.Visible);
            }
        }
    }
}
