/*
 * Runs a timed practice paper over a table of questions. The constructor builds one answer-card
 * button per row, five to a line, and sets the countdown from Parameters.TestTimeleft minutes.
 * Load shows the first question and starts a one-second timer. Each answer click stores that
 * answer at the current index, turns its card green and redraws the question. Submitting, by the
 * button or when time runs out, stops the timer and sets isSubmit, which freezes answers and adds
 * the correct answer and analysis to every view. It then writes a cumulative record for each
 * answered question and one exam log entry.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SystemControls.Common;
using SystemFrame.NewFrame;
using SystemHelpLibrary.Common;

namespace SystemFrame.Frame
{
    /// <summary>
    /// 练习试卷（考点自测、错题练习）：答题卡、计时、交卷后显示答案解析并保存做题记录和成绩
    /// </summary>
    public class TestPaperFrame : BaseFrm
    {
        private IContainer components;
        private Panel pLeft;
        private Panel pCard;
        private Panel pAnswer;
        private Label lblTime;
        private Button btnSubmit;
        private WebBrowser webBrowser1;
        private Timer timer1;
        private DataTable problems;
        /// <summary>
        /// Same indexing as problems.Rows; an empty string marks an unanswered question.
        /// </summary>
        private string[] answers;//用户答案
        private int Current = 0;
        /// <summary>
        /// With TestTimeleft of 30 minutes, the countdown starts at 1800 seconds.
        /// </summary>
        private int timeLeft;//剩余秒数
        /// <summary>
        /// Counts elapsed seconds and is stored as the log's ElapsedTime.
        /// </summary>
        private int timeUsed = 0;
        /// <summary>
        /// Once true, answer clicks are ignored and questions render with their answers and
        /// analysis.
        /// </summary>
        private bool isSubmit = false;
        Htmls htmlModel = new Htmls();

        public TestPaperFrame(DataTable problems, string title)
        {
            InitializeComponent();
            this.Text = title;
            this.problems = problems;
            answers = new string[problems.Rows.Count];
            timeLeft = Parameters.TestTimeleft * 60;
            //答题卡
            for (int i = 0; i < problems.Rows.Count; i++)
            {
                answers[i] = "";
                SelectButton sb = new SelectButton();
                sb.Text = (i + 1).ToString();
                // Question index 7 lands in column 2, row 1, at point (76, 38).
                sb.Location = new Point(i % 5 * 38, i / 5 * 38);
                sb.SelOnClick += new EventHandler(Card_Click);
                pCard.Controls.Add(sb);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.pLeft = new Panel();
            this.pCard = new Panel();
            this.pAnswer = new Panel();
            this.lblTime = new Label();
            this.btnSubmit = new Button();
            this.webBrowser1 = new WebBrowser();
            this.timer1 = new Timer(this.components);
            this.pLeft.SuspendLayout();
            this.SuspendLayout();
            this.lblTime.Dock = DockStyle.Top;
            this.lblTime.Size = new Size(200, 40);
            this.lblTime.TextAlign = ContentAlignment.MiddleCenter;
            this.btnSubmit.Dock = DockStyle.Bottom;
            this.btnSubmit.Size = new Size(200, 40);
            this.btnSubmit.Text = "交卷";
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            this.pCard.AutoScroll = true;
            this.pCard.Dock = DockStyle.Fill;
            this.pLeft.Controls.Add(this.pCard);
            this.pLeft.Controls.Add(this.btnSubmit);
            this.pLeft.Controls.Add(this.lblTime);
            this.pLeft.Dock = DockStyle.Left;
            this.pLeft.Size = new Size(200, 600);
            this.pAnswer.Dock = DockStyle.Bottom;
            this.pAnswer.Size = new Size(700, 145);
            this.webBrowser1.Dock = DockStyle.Fill;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.ClientSize = new Size(900, 600);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.pAnswer);
            this.Controls.Add(this.pLeft);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.TestPaperFrame_Load);
            this.pLeft.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void TestPaperFrame_Load(object sender, EventArgs e)
        {
            webBrowser1.Navigate("about:blank");
            ShowTime();
            // Reads row 0, so an empty question table throws here.
            ReadQuestion(0);
            timer1.Start();
        }

        /// <summary>
        /// 显示第i题：题目、选项（交卷后加答案和解析）及答题组件
        /// </summary>
        private void ReadQuestion(int i)
        {
            Current = i;
            DataRow dr = problems.Rows[i];
            string html = "<html><head><style type=\"text/css\">" + CSS.PaperCss + "</style></head><body>" + (i + 1) + "." + htmlModel.GroupTitelChioce(dr);
            if (isSubmit)
            {
                html += "<div id=s3><font color=red>正确答案：</font>" + dr["Answers"] + "</div>";
                html += "<div id=s4><font color=red>答疑：</font>" + dr["ExamAnalysis"] + "</div>";
            }
            webBrowser1.Document.Write((html + "</body></html>").Replace("@PicPath=", AppDomain.CurrentDomain.BaseDirectory + "data\\MSOFFICE\\Images\\"));
            webBrowser1.Refresh();
            pAnswer.Controls.Clear();
            string type = dr["TypeName"].ToString();
            // Type names containing "判断" get the two-choice Checking control; every other type
            // gets USingel sized to its option count.
            if (type.Contains("判断"))
            {
                Checking ck = new Checking(2, answers[i], RightAnswer(dr), type, isSubmit);
                ck.PanDuan_Click += new EventHandler(Answer_Click);
                pAnswer.Controls.Add(ck);
            }
            else
            {
                // Options are separated by "@@##"; "A@@##B@@##C@@##D" gives 4, and a trailing
                // separator adds no empty option.
                USingel us = new USingel(dr["Options"].ToString().Split(new string[] { "@@##" }, StringSplitOptions.RemoveEmptyEntries).Length, answers[i], RightAnswer(dr), type, isSubmit);
                us.DanXuan_Click += new EventHandler(Answer_Click);
                pAnswer.Controls.Add(us);
            }
        }

        private string RightAnswer(DataRow dr)
        {
            // Removes ASCII spaces, carriage returns, line feeds and full-width spaces; " A B\r\n"
            // becomes "AB". The stored user answer is compared against this form as is.
            return dr["Answers"].ToString().Replace(" ", "").Replace("\n", "").Replace("\r", "").Replace("　", "");
        }

        private void Card_Click(object sender, EventArgs e)
        {
            // Card text is the 1-based question number, so subtracting 1 gives the row index.
            ReadQuestion(Convert.ToInt32((sender as SelectButton).Text) - 1);
        }

        /// <summary>
        /// 选项点击：记录答案，答题卡标记已做
        /// </summary>
        private void Answer_Click(object sender, EventArgs e)
        {
            if (isSubmit)
            {
                return;
            }
            // The clicked PictureBox's Tag holds the chosen answer text.
            answers[Current] = (sender as PictureBox).Tag.ToString();
            (pCard.Controls[Current] as SelectButton).SetImage(Properties.Resources.Green);
            ReadQuestion(Current);
        }

        private void ShowTime()
        {
            // 125 seconds shows as "02:05".
            lblTime.Text = "剩余时间：" + (timeLeft / 60).ToString("00") + ":" + (timeLeft % 60).ToString("00");
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timeLeft--;
            timeUsed++;
            ShowTime();
            //时间到自动交卷
            if (timeLeft <= 0)
            {
                // Submit stops the timer, so this automatic submit happens once.
                btnSubmit_Click(btnSubmit, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 交卷：保存做过的题的记录和本次成绩，显示答案解析
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Stopping first keeps a pending tick from submitting a second time.
            timer1.Stop();
            isSubmit = true;
            btnSubmit.Enabled = false;
            int rights = 0;
            float score = 0;
            string ids = "";
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            SystemHelpLibrary.BLL.Fenvevio_Record bll = new SystemHelpLibrary.BLL.Fenvevio_Record();
            for (int i = 0; i < problems.Rows.Count; i++)
            {
                DataRow dr = problems.Rows[i];
                string id = dr["Id"].ToString();
                // Every question id is listed, answered or not, in the same order as the joined
                // answers below.
                ids += (i == 0 ? "" : ",") + id;
                //未做的题不记录
                if (answers[i].Length == 0)
                {
                    continue;
                }
                // An exact, case-sensitive match against the normalized correct answer.
                bool right = answers[i] == RightAnswer(dr);
                if (right)
                {
                    rights++;
                    score += Convert.ToSingle(dr["Score"]);
                }
                // An existing record is loaded so Totals and Wrongs keep accumulating across
                // attempts; a new record starts from the model's defaults.
                bool exists = bll.Exists(id);
                SystemHelpLibrary.Model.Fenvevio_Record model = exists ? bll.GetModel(id) : new SystemHelpLibrary.Model.Fenvevio_Record();
                model.ResId = Convert.ToInt32(id);
                model.AddTime = time;
                model.Totals++;
                // ClassId and ExamId are both taken from the question's ParentId.
                model.ClassId = Convert.ToInt32(dr["ParentId"]);
                model.Answer = answers[i];
                model.IfRight = right;
                model.ExamId = dr["ParentId"].ToString();
                model.Wrongs += right ? 0 : 1;
                model.KnowId = Convert.ToInt32(dr["KnowId"]);
                if (exists)
                    bll.UpdateModel(model);
                else
                    bll.InsertModel(model);
            }
            // One log row per submission; answers ["A", "", "B"] are stored as "A,,B".
            new SystemHelpLibrary.BLL.Fenvevio_ExamLog().Insert(new SystemHelpLibrary.Model.Fenvevio_ExamLog()
            {
                ExamType = Parameters.EntryType,
                ResId = ids,
                ExamName = this.Text,
                Answers = string.Join(",", answers),
                ElapsedTime = timeUsed.ToString(),
                IsSubmit = true,
                Score = score,
                AddTime = time,
                ExamNumber = Parameters.examPa == null ? "" : Parameters.examPa.ExamNumber
            });
            lblTime.Text = "共" + problems.Rows.Count + "题，答对" + rights + "题，得分：" + score;
            // Redraws the current question so its correct answer and analysis appear.
            ReadQuestion(Current);
        }
    }
}
