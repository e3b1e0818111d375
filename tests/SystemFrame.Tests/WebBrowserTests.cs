/*
 * Runs the single-choice practice form end to end through its embedded WebBrowser. Each test
 * builds a new two-question paper in a temporary SQLite file, runs the form's private load handler
 * by reflection, then acts on elements of the rendered page. Every action is followed by
 * TestHost.Settle, because the page is rewritten and its completion arrives through the message
 * loop. Assertions read both the static Comon state and the DOM, so each test relies on
 * SamplePaper first resetting the connection string and the paper number.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SystemFrame.NewFrame;
using SystemHelpLibrary;
using Xunit;

namespace SystemFrame.Tests
{
    // The pages run on the engine stand-in stubs/MonoWebKit (mono-webkit.dll beside the tests); Mono picks it
    // when MONO_BROWSER_ENGINE=webkit, read each time a WebBrowser is made.
    public class WebBrowserTests
    {
        /// <summary>
        /// Setting it in the static constructor puts it in place before any test creates a form,
        /// and with it the form's WebBrowser.
        /// </summary>
        static WebBrowserTests() { Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit"); }

        // A sample paper of two single-choice questions in a fresh course database.
        static void SamplePaper()
        {
            // A new GUID-named file on each call keeps the tests from sharing rows; the file is
            // not deleted here.
            string db = Path.Combine(Path.GetTempPath(), "wbtest-" + Guid.NewGuid().ToString("N") + ".dat");
            SqliteHelper.CreateSource(db);
            SqliteHelper.ConStr = db;
            // Options holds four texts joined by @@##, which the tests expect to render as four
            // inputs. Answers holds C and ExamAnalysis holds "because n", and the explain
            // assertions look for both.
            SqliteHelper.ExecuteNonQuery("CREATE TABLE [Fenvevio_Problem] ([Id] INTEGER, [ExamStrID] CHAR(50), [Score] INTEGER, [ProblemTypeId] INTEGER,"
                + " [Title] CHAR(4000), [Options] CHAR(4000), [ExamAnalysis] CHAR(4000), [OrderNo] INTEGER, [Answers] CHAR(4000), [UpId] INTEGER)");
            // Id and OrderNo both take i, so Question 1 is ordered first, which is what the
            // first-page assertions expect.
            for (int i = 1; i <= 2; i++)
                SqliteHelper.ExecuteNonQuery("insert into Fenvevio_Problem values (@id, 'P1', 2, 1, @title, 'one@@##two@@##three@@##four', @ana, @id, 'C', 0)",
                    new[] { new SQLiteParameter("@id", i), new SQLiteParameter("@title", "Question " + i), new SQLiteParameter("@ana", "because " + i) });
            // Selects P1, the ExamStrID given to both rows.
            Comon.ExamNumber = "P1";
        }

        /// <summary>
        /// Looks only on the object's own type, unlike TestHost.Field, which also walks base types.
        /// </summary>
        static object Get(object o, string field) => o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        // a page re-written and refreshed is completed once the message loop runs
        static void Call(object o, string handler)
        {
            // The handler receives a null sender.
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
            TestHost.Settle();
        }
        /// <summary>
        /// The click is raised inside the page, so it reaches whatever handler the form attached to
        /// that element.
        /// </summary>
        static void Click(HtmlElement e) { e.InvokeMember("click"); TestHost.Settle(); }
        /// <summary>
        /// Single throws when no input or more than one input carries the sign, so a page rewritten
        /// with duplicate options fails here.
        /// </summary>
        static HtmlElement Option(WebBrowser wb, string sign) =>
            wb.Document.GetElementsByTagName("input").Cast<HtmlElement>().Single(e => e.GetAttribute("Sign") == sign);

        [Fact]
        public void ChoiceFrm_OptionClick_RecordsAndRewritesPage_ExplainShowsAndHidesAnswer()
        {
            SamplePaper();
            using (var frm = new ChoiceFrm())
            {
                Call(frm, "ChoiceFrm_Load");
                var wb = (WebBrowser)Get(frm, "webBrowser1");
                Assert.Contains("Question 1", wb.Document.Body.InnerText);
                Assert.Equal(4, wb.Document.GetElementsByTagName("input").Count);
                Assert.Equal("", Option(wb, "B").GetAttribute("checked"));

                Click(Option(wb, "B"));
                Assert.Equal("B", Comon.UserAnswer.Single(a => a.ResID == "1").Answers);
                Assert.Equal(4, wb.Document.GetElementsByTagName("input").Count);
                Assert.Equal("checked", Option(wb, "B").GetAttribute("checked"));
                Assert.Equal("", Option(wb, "A").GetAttribute("checked"));
                // the rewritten page's inputs are wired again: a second choice replaces the first
                Click(Option(wb, "D"));
                Assert.Equal("D", Comon.UserAnswer.Single(a => a.ResID == "1").Answers);
                Assert.Equal("checked", Option(wb, "D").GetAttribute("checked"));

                // s3 and s4 start hidden. The first explain call shows the answer and the
                // analysis, and the second hides them again.
                Assert.Equal("display:none", wb.Document.GetElementById("s3").Style);
                Call(frm, "btnExplain_Click");
                Assert.Equal("display:", wb.Document.GetElementById("s3").Style);
                Assert.Equal("display:", wb.Document.GetElementById("s4").Style);
                Assert.Contains("C", wb.Document.GetElementById("s3").InnerText);
                Assert.Contains("because 1", wb.Document.GetElementById("s4").InnerText);
                Call(frm, "btnExplain_Click");
                Assert.Equal("display:none", wb.Document.GetElementById("s3").Style);
                Assert.Equal("display:none", wb.Document.GetElementById("s4").Style);
            }
        }

        [Fact]
        public void ChoiceFrm_MarkLabel_TogglesTheMarkAndKeepsTheAnswer()
        {
            SamplePaper();
            using (var frm = new ChoiceFrm())
            {
                Call(frm, "ChoiceFrm_Load");
                var wb = (WebBrowser)Get(frm, "webBrowser1");
                Click(Option(wb, "A"));
                // The first label toggles the mark on question 1. The option chosen before it must
                // still be checked after the rewrite.
                Click(wb.Document.GetElementsByTagName("label")[0]);
                Assert.True(Comon.UserAnswer[0].isTag);
                Assert.EndsWith("LGR.png", wb.Document.GetElementsByTagName("img")[0].GetAttribute("src"));
                Assert.Equal("checked", Option(wb, "A").GetAttribute("checked"));
                Click(wb.Document.GetElementsByTagName("label")[0]);
                Assert.False(Comon.UserAnswer[0].isTag);
                Assert.EndsWith("BGR.png", wb.Document.GetElementsByTagName("img")[0].GetAttribute("src"));
            }
        }
    }
}
