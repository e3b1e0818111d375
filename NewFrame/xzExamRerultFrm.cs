/*
 * Scores one problem type from the shared lists Comon.UserAnswer and Comon.TestAnswer, shows one
 * summary row, and stores the results. The public constructor scores type 1 and then saves the
 * per-problem records and the exam log. The protected constructor only scores and builds the form,
 * leaving the saving to subclasses such as ExamRerultFrm. DeFen must run before Log, because Log
 * stores the Parameters.Score that DeFen sets.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SystemHelpLibrary.Common;

namespace SystemFrame.NewFrame
{
    /// <summary>
    /// 选择题成绩：按题型比对考生答案与标准答案，保存做题记录和考试记录，关闭后回到主窗体
    /// </summary>
    public class xzExamRerultFrm : Form
    {
        private ListView lvScore;
        private Label lblScore;

        public xzExamRerultFrm(DataTable dt) : this(dt, 1, "考试成绩")
        {
            Record(dt);
            Log(1);
        }

        /// <summary>
        /// Builds a fixed 640 by 240 dialog with a nine-column list (160 pixels for the type
        /// column, 58 for each other column), a totals label and a back button. Closing the dialog
        /// in any way shows the main form again.
        /// </summary>
        protected xzExamRerultFrm(DataTable dt, int type, string title)
        {
            DeFenInfo d = DeFen(dt, type);
            this.Text = title;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.ClientSize = new Size(640, 240);
            lvScore = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
            foreach (string c in new[] { "题型", "题数", "答对", "答错", "已答", "未答", "得分", "总分", "正确率" })
                lvScore.Columns.Add(c, c == "题型" ? 160 : 58);
            lvScore.Items.Add(new ListViewItem(new[] { d.ProblemName, d.num.ToString(), d.dadui.ToString(), d.dacuo.ToString(), d.yida.ToString(), d.weida.ToString(), d.fenshu.ToString(), d.zongfen.ToString(), d.rate }));
            lblScore = new Label { Dock = DockStyle.Top, Height = 40, Font = new Font("宋体", 12f, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };
            // These totals were set by DeFen just above, so the label matches the row.
            lblScore.Text = "得分：" + Comon.Defen + "分　　总分：" + Comon.Zongfen + "分";
            Button btnBack = new Button { Dock = DockStyle.Bottom, Height = 30, Text = "返回" };
            btnBack.Click += (s, e) => this.Close();
            this.Controls.Add(lvScore);
            this.Controls.Add(lblScore);
            this.Controls.Add(btnBack);
            this.FormClosed += (s, e) => Frame.Mf.MainFrmf.Show();
        }

        private static bool IsRight(TiMuInfo user)
        {
            return user.Answers == Comon.TestAnswer.Find(o => o.ResID == user.ResID).Answers;
        }

        /// <summary>
        /// 统计一个题型：题数、答对、答错、已答、未答、得分、总分、正确率；得分和总分记入Comon.Defen、Comon.Zongfen和Parameters.Score
        /// </summary>
        private static DeFenInfo DeFen(DataTable dt, int type)
        {
            // dt must hold at least one problem of this type, otherwise indexing [0] throws.
            DeFenInfo d = new DeFenInfo { ProblemTypeID = type, ProblemName = dt.Select("ProblemTypeId=" + type)[0]["TypeName"].ToString() };
            // Each problem's score comes from the answer key. For three 2-point problems answered
            // blank, right and wrong, the result is num 3, weida 1, yida 2, dadui 1, dacuo 1,
            // fenshu 2 and zongfen 6.
            foreach (TiMuInfo user in Comon.UserAnswer.FindAll(o => o.ProblemTypeId == type))
            {
                double score = Comon.TestAnswer.Find(o => o.ResID == user.ResID).Score;
                d.num++;
                d.zongfen += score;
                if (user.Answers.Length == 0)
                    d.weida++;
                else if (IsRight(user))
                {
                    d.yida++;
                    d.dadui++;
                    d.fenshu += score;
                }
                else
                {
                    d.yida++;
                    d.dacuo++;
                }
            }
            d.rate = (d.dadui * 100 / d.num).ToString() + "%";
            // These shared values are overwritten on every call, so they hold only the last type
            // scored.
            Comon.Defen = d.fenshu;
            Comon.Zongfen = d.zongfen;
            Parameters.Score = (float)d.fenshu;
            return d;
        }

        /// <summary>
        /// 保存做过的题的记录（未做的题不记录），题库面板据此统计正确率和错题
        /// </summary>
        protected static void Record(DataTable dt)
        {
            SystemHelpLibrary.BLL.Fenvevio_Record bll = new SystemHelpLibrary.BLL.Fenvevio_Record();
            // One timestamp covers the whole submission, so all of its records share the same
            // AddTime.
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            foreach (TiMuInfo user in Comon.UserAnswer)
            {
                if (user.Answers.Length == 0)
                    continue;
                // dt must contain every answered ResID, otherwise [0] throws; ClassId, ExamId and
                // KnowId come from this row.
                DataRow dr = dt.Select("ID=" + user.ResID)[0];
                bool right = IsRight(user);
                bool exists = bll.Exists(user.ResID);
                // Loading the existing record keeps Totals and Wrongs counting across attempts: a
                // record with Totals 4 and Wrongs 1 that is answered wrongly becomes 5 and 2,
                // while IfRight and Answer describe only this attempt.
                SystemHelpLibrary.Model.Fenvevio_Record model = exists ? bll.GetModel(user.ResID) : new SystemHelpLibrary.Model.Fenvevio_Record();
                model.ResId = Convert.ToInt32(user.ResID);
                model.AddTime = time;
                model.Totals++;
                model.ClassId = Convert.ToInt32(dr["ParentId"]);
                model.Status = 1;
                model.Answer = user.Answers;
                model.IfRight = right;
                model.ExamId = dr["ParentId"].ToString();
                model.Wrongs += right ? 0 : 1;
                model.KnowId = Convert.ToInt32(dr["KnowId"]);
                if (exists)
                    bll.UpdateModel(model);
                else
                    bll.InsertModel(model);
            }
        }

        /// <summary>
        /// 保存本次考试记录（每套试卷只留最后一次）
        /// </summary>
        protected static void Log(int type)
        {
            // Answers joins this type's answers with commas, in the order of Comon.UserAnswer;
            // ResId holds the type number as text.
            new SystemHelpLibrary.BLL.Fenvevio_ExamLog().DeleteAndInsert(new SystemHelpLibrary.Model.Fenvevio_ExamLog()
            {
                ExamType = Parameters.EntryType,
                ResId = type.ToString(),
                ExamName = Parameters.examPa.ExamName,
                Answers = string.Join(",", Comon.UserAnswer.FindAll(o => o.ProblemTypeId == type).ConvertAll(o => o.Answers)),
                IsSubmit = true,
                Score = Parameters.Score,
                AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ExamNumber = Parameters.examPa.ExamNumber
            });
        }
    }
}
