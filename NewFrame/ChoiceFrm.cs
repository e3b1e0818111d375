/*
 * Runs a multiple-choice question session: the constructors load the rows with ProblemTypeId 1 and
 * fill Comon.UserAnswer with the user's entries and Comon.TestAnswer with the stored answers, one
 * pair per question in the same order. Load builds one numbered card per question in pDatika and
 * shows the question at Current. Card clicks, back and next, and clicks on options or the tihao
 * label inside the page all set or use Current, call FindLab to repaint every card and get the
 * current one, then call ReadQuestion to rewrite the page. DocumentCompleted attaches the
 * page-level click handlers, and submitting opens a follow-up form chosen by state before closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SystemHelpLibrary;
using System.Diagnostics;

namespace SystemFrame.NewFrame
{
    public partial class ChoiceFrm : BaseFrm
    {
        /// <summary>
        /// Question rows for this session, either queried in the parameterless constructor or
        /// passed in by the caller; the same table is handed to the form opened on submit.
        /// </summary>
        private DataTable ExamDt;
        ProgressFrm fm;
        Htmls htmlModel = new Htmls();//生成题目界面
        /// <summary>
        /// One-based number of the question on screen, equal to a card's SetText and to the index
        /// plus one into the type-1 entries of Comon.UserAnswer; back and next keep it between 1
        /// and the card count.
        /// </summary>
        int Current = 1;
      

        /// <summary>
        /// Stays empty on the exam path; only the DataTable constructor sets it to "同步", and
        /// btnSave_Click branches on that exact text.
        /// </summary>
        string state="";//判断同步试题还是全真考试

        private List<SystemHelpLibrary.Model.Fenvevio_Record> ListRecord =
            new List<SystemHelpLibrary.Model.Fenvevio_Record>();
        /// <summary>
        /// 选择题
        /// </summary>
        public ChoiceFrm()
        {
            InitializeComponent();
            // The exam number is copied into Comon.XExamNumber before it is used in the query
            // below.
            Comon.XExamNumber = Comon.ExamNumber;
            // Fresh lists replace whatever answers an earlier session left in Comon.
            Comon.UserAnswer = new List<TiMuInfo>();
            Comon.TestAnswer = new List<TiMuInfo>();
            // Takes the exam's rows with upid <= 0 ordered by OrderNo; single quotes in the exam
            // number are doubled inside the SQL literal, so O'X becomes O''X.
            ExamDt = new SystemHelpLibrary.BLL.Fenvevio_Problem().GetProblem("select * from Fenvevio_Problem where ExamStrID='" + (Comon.XExamNumber + "").Replace("'", "''") + "' and upid<=0 order by OrderNo");
            // Only type-1 rows get entries, and because the rows keep OrderNo order, card i+1
            // later maps to rows[i].
            DataRow[] rows = ExamDt.Select("ProblemTypeId=1");
            for (int i = 0; i < rows.Length; i++)
            {//一个对象是用户做题的答案一个试题库存储的标准答案
                Comon.UserAnswer.Add(new TiMuInfo()
                {
                    ResID = rows[i]["ID"].ToString(),
                    ProblemTypeId = Convert.ToInt32(rows[i]["ProblemTypeId"].ToString()),
                    Analysis = rows[i]["ExamAnalysis"].ToString(),
                    Score = Convert.ToDouble(rows[i]["Score"])
                });
                // The stored answer loses ASCII spaces, line feeds, carriage returns and
                // full-width spaces, so a cell holding " A\r\n" is kept as "A".
                Comon.TestAnswer.Add(new TiMuInfo()
                {//将字符串 s 转换为它的等效 Double - 精度浮点数字表示形式
                    ResID = rows[i]["ID"].ToString(),
                    ProblemTypeId = Convert.ToInt32(rows[i]["ProblemTypeId"].ToString()),
                    Answers = rows[i]["Answers"].ToString().Replace(" ", "").Replace("\n", "").Replace("\r", "").Replace("　", ""),
                    Score = Convert.ToDouble(rows[i]["Score"])
                });
            }
            // isCloseFrm comes from BaseFrm; it starts at None here and only the synchronised
            // submit path sets it to Close.
            isCloseFrm = StateOfFormClose.None;
        }
        /// <summary>
        /// 选择题同步练习
        /// </summary>
        /// <param name="dt"></param>
        public ChoiceFrm(DataTable dt)
        {
            InitializeComponent();
            // Marks the practice path that btnSave_Click checks; unlike the other constructor,
            // Comon.XExamNumber is left unchanged.
            state = "同步";
            Comon.UserAnswer = new List<TiMuInfo>();
            Comon.TestAnswer = new List<TiMuInfo>();
            // The caller's table is used as is, so it must have ID, ProblemTypeId, ExamAnalysis,
            // Score and Answers columns or the indexing below throws.
            ExamDt = dt;
            DataRow[] rows = ExamDt.Select("ProblemTypeId=1");
            for (int i = 0; i < rows.Length; i++)
            {
                // Same pairing as the parameterless constructor: one user entry and one
                // stored-answer entry per type-1 row, in table order.
                Comon.UserAnswer.Add(new TiMuInfo()
                {
                    ResID = rows[i]["ID"].ToString(),
                    ProblemTypeId = Convert.ToInt32(rows[i]["ProblemTypeId"].ToString()),
                    Analysis = rows[i]["ExamAnalysis"].ToString(),
                    Score = Convert.ToDouble(rows[i]["Score"])
                });
                Comon.TestAnswer.Add(new TiMuInfo()
                {
                    ResID = rows[i]["ID"].ToString(),
                    ProblemTypeId = Convert.ToInt32(rows[i]["ProblemTypeId"].ToString()),
                    Answers = rows[i]["Answers"].ToString().Replace(" ", "").Replace("\n", "").Replace("\r", "").Replace("　", ""),
                    Score = Convert.ToDouble(rows[i]["Score"])
                });
            }
            // Same starting close state as the exam path.
            isCloseFrm = StateOfFormClose.None;
        }
        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChoiceFrm_Load(object sender, EventArgs e)
        {
            //更新显示
            webBrowser1.Navigate("about:blank");
            //最大尺寸
            MaxWindows();
            //创建答题卡
            List<TiMuInfo> ChoiceProlems = Comon.UserAnswer.FindAll(o => o.ProblemTypeId == 1);
            int left = 0;
            int top = 0;
            for (int i = 0; i < ChoiceProlems.Count; i++)
            {
                BtnCard btncard = new BtnCard();
                btncard.Location = new Point(left, top);
                // The card's text is its one-based position, the key FindLab and Current use; its
                // Tag holds the question's ResID that ReadQuestion loads.
                btncard.SetText = (i + 1).ToString();
                btncard.Tag = ChoiceProlems[i].ResID.ToString();
                // Every card routes its click to Card_Click.
                btncard.btnClick += new EventHandler(Card_Click);
                pDatika.Controls.Add(btncard);
                // Cards sit on a 38-pixel grid. A new row starts at left 0 once the next card
                // would pass pDatika's right edge. Rows are not limited, so many questions can run
                // past the panel's 100-pixel height.
                left = left + 38;
                if (pDatika.Width < left + btncard.Width)
                {
                    left = 0;
                    top = top + 38;
                }
            }
            // FindLab returns null when no card has the text, so at least one type-1 question is
            // needed here for card.Tag to be read.
            BtnCard card = FindLab(Current.ToString());//手动点击题号。
            ReadQuestion(card.Tag.ToString(), card.IsTag);
           
        }
        /// <summary>
        /// 最大尺寸
        /// </summary>
        private void MaxWindows()
        {
            // Covers the working area, the screen minus the taskbar, from the top-left corner.
            this.Location = new Point(0, 0);
            this.Size = new Size(SystemInformation.WorkingArea.Width, SystemInformation.WorkingArea.Height);
            // Centres the examinee panel across the new width; with a width of 1920 and pSetInfo
            // 372 wide, x = (1920 - 372) / 2 = 774.
            pSetInfo.Location = new Point((this.Width - pSetInfo.Width) / 2, 0);
        }
        /// <summary>
        /// 读取题目内容
        /// </summary>
        /// <param name="ResId">题目的id</param>
        private void ReadQuestion(string ResId, bool isTag)
        {
            // Resets the explanation toggle because the page about to be written shows the
            // explanation hidden, so the next btnExplain click must show it.
            btnExplain.Tag = 0;
            // Loads the full row for the question; Rows[0] must exist, so the id has to match a
            // stored question.
            DataTable dt = new SystemHelpLibrary.BLL.Fenvevio_Problem().GetProblemById(ResId);
            // The page is built from the row, the question number, the user's saved answer (none
            // until an option is picked) and the mark flag, so it reflects the current state.
            String html = htmlModel.CreateSingle(dt.Rows[0], Current, Comon.UserAnswer.Find(o => o.ResID == ResId).Answers, isTag);
            webBrowser1.Document.Write(html);
            webBrowser1.Refresh();//刷新
           
        }
        /// <summary>
        /// 按照显示文本查找答题卡上的题目号
        /// </summary>
        /// <returns></returns>
        private BtnCard FindLab(string Text)
        {
            // Before searching, sets the back and next images by position: question 1 gets gBack
            // with a default cursor, the question whose number equals the card count gets GNext
            // with a default cursor, and any other gets bBack and bNext with hand cursors.
            if (Text == "1")
            {
                btnBack.Image = Properties.Resources.gBack;
                btnBack.Cursor = Cursors.Default;
                btnNext.Image = Properties.Resources.bNext;
                btnNext.Cursor = Cursors.Hand;
            }
            else
            {
                if (Text == pDatika.Controls.Count.ToString())
                {
                    btnBack.Image = Properties.Resources.bBack;
                    btnBack.Cursor = Cursors.Hand;
                    btnNext.Image = Properties.Resources.GNext;
                    btnNext.Cursor = Cursors.Default;
                }
                else
                {
                    btnBack.Image = Properties.Resources.bBack;
                    btnNext.Image = Properties.Resources.bNext;
                    btnBack.Cursor = Cursors.Hand;
                    btnNext.Cursor = Cursors.Hand;
                }
            }
            BtnCard reslab = null;
            // Repaints every card: the matching card gets LBGRing, BLRing, BGRing or BRing by its
            // IsTag and IsAnswered flags, every other card gets LGRing, LRing, GRing or Ring by
            // the same flags.
            foreach (BtnCard temp in pDatika.Controls)
            {
                if (temp.SetText == Text)
                {
                    reslab = temp;
                    if (temp.IsTag)
                    {
                        if (temp.IsAnswered)
                            temp.SetImage = Properties.Resources.LBGRing;
                        else
                            temp.SetImage = Properties.Resources.BLRing;
                    }
                    else
                    {
                        if (temp.IsAnswered)
                            temp.SetImage = Properties.Resources.BGRing;
                        else
                            temp.SetImage = Properties.Resources.BRing;
                    }
                }
                else
                {
                    if (temp.IsTag)
                    {
                        if (temp.IsAnswered)
                        {
                            temp.SetImage = Properties.Resources.LGRing;
                        }
                        else
                        {
                            temp.SetImage = Properties.Resources.LRing;
                        }
                    }
                    else
                    {
                        if (temp.IsAnswered)
                            temp.SetImage = Properties.Resources.GRing;
                        else
                            temp.SetImage = Properties.Resources.Ring;
                    }
                }
            }
            // The card whose text matched, or null if none did.
            return reslab;
        }

        /// <summary>
        /// 选择后答题卡颜色变更
        /// </summary>
        /// <param name="Text"></param>
        private void SetLabBackColor(string Text)
        {
            // Stops at the first card with the given text, marking it answered and blue
            // underneath.
            foreach (BtnCard temp in pDatika.Controls)
            {
                //找到文本相同，然后颜色改变并答题卡题目已解答属性设置为true
                if (temp.SetText == Text)
                {
                    temp.BottomColor = Color.Blue;
                    temp.IsAnswered = true;
                    break;
                }
            }
        }
        /// <summary>
        /// 选题事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Card_Click(object sender, EventArgs e)
        {
            BtnCard btncard = sender as BtnCard;
            // The clicked card's text becomes the new position, so back and next continue from
            // there.
            Current = Convert.ToInt32(btncard.SetText);
            BtnCard card = FindLab(Current.ToString());
            ReadQuestion(card.Tag.ToString(), card.IsTag);
        }
        /// <summary>
        /// 是否显示左侧答题卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShowHide_Click(object sender, EventArgs e)
        {
            // The designer sets Tag to the string "true" and later clicks store a bool; ToString
            // gives "true", "True" or "False", all of which bool.Parse accepts.
            if (bool.Parse(btnShowHide.Tag.ToString()))
            {
                pLeft.Visible = false;
                // Moved onto panel3 so the button stays reachable while pLeft is hidden.
                btnShowHide.Parent = panel3;
                btnShowHide.BringToFront();
                btnShowHide.Location = new Point(0, 51);
                btnShowHide.Tag = false;
                btnShowHide.Image = Properties.Resources.show;
            }
            else
            {
                pLeft.Visible = true;
                // Returned to pLeft at its designer position of 172, 1.
                btnShowHide.Parent = pLeft;
                btnShowHide.BringToFront();
                btnShowHide.Location = new Point(172, 1);
                btnShowHide.Tag = true;
                btnShowHide.Image = Properties.Resources.Hide;
            }
        }
        /// <summary>
        /// 交卷事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The practice path shows Frame.Form1 modally with the question table, sets the close
            // state, then closes this form.
            if (state.Equals("同步"))
            {
                new Frame.Form1(ExamDt).ShowDialog();
                isCloseFrm = StateOfFormClose.Close;
                this.Close();
                return;
            }
            // The exam path opens the result form modelessly with the same table, then closes this
            // form.
            new xzExamRerultFrm(ExamDt).Show();
            this.Close();
        }
        /// <summary>
        /// 考试窗口关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChoiceFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// 文档加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Events for a frame inside the page carry a URL different from the top-level one and
            // are skipped, so handlers are attached once per top-level document.
            if (e.Url.ToString() != webBrowser1.Url.ToString())
            {
                return;
            }
            //单选框点击事件
            foreach (HtmlElement item in webBrowser1.Document.GetElementsByTagName("input"))
            {
                // Any input whose name contains "radio" picks an answer through RadioClick.
                if (item.Name.Contains("radio"))
                {
                    item.Click += new HtmlElementEventHandler(RadioClick);
                }
            }
            //标记点击事件
            foreach (HtmlElement item in webBrowser1.Document.GetElementsByTagName("label"))
            {
                // Labels whose name contains "tihao" toggle the mark through tihaoClick.
                if (item.Name.Contains("tihao"))
                {
                    item.Click += new HtmlElementEventHandler(tihaoClick);
                }
            }
        }
        /// <summary>
        /// tag点击事件路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tihaoClick(object sender, HtmlElementEventArgs e)
        {
            HtmlElement control = (HtmlElement)sender;
            // Requires the name to be exactly "tihao", stricter than the Contains filter used when
            // attaching.
            if (control.Name.Equals("tihao"))
            {
                BtnCard btncard = FindLab(Current.ToString());
                List<TiMuInfo> ChoiceProlems = Comon.UserAnswer.FindAll(o => o.ProblemTypeId == 1);
                // Index Current - 1 matches the card because the cards were built from this same
                // filtered list in the same order; the flag is flipped on the answer entry.
                if (ChoiceProlems[Current - 1].isTag)
                {
                    ChoiceProlems[Current - 1].isTag = false;
                }
                else
                {
                    ChoiceProlems[Current - 1].isTag = true;
                }
                // The card's own flag is flipped too, so both copies of the mark stay equal.
                if (btncard.IsTag)
                    btncard.IsTag = false;
                else
                    btncard.IsTag = true;
                if (btncard.IsTag)
                {
                    if (btncard.IsAnswered)
                        btncard.SetImage = Properties.Resources.LBGRing;
                    else
                        btncard.SetImage = Properties.Resources.BLRing;
                }
                else
                {
                    if (btncard.IsAnswered)
                        btncard.SetImage = Properties.Resources.BGRing;
                    else
                        btncard.SetImage = Properties.Resources.BRing;
                }
                // Rewrites the page so it shows the new mark state.
                ReadQuestion(btncard.Tag.ToString(), btncard.IsTag);
            }

        }
        /// <summary>
        /// 选项点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioClick(object sender, HtmlElementEventArgs e)
        {
            HtmlElement control = (HtmlElement)sender;
            string html = control.OuterHtml;
            // Reads the Sign attribute from the element markup: for <input name="radio1" Sign="B">
            // the text after Sign=" is B"> and cutting at the next quote leaves "B".
            string choice = html.Substring(html.IndexOf("Sign=") + "Sign=\"".Length);
            choice = choice.Substring(0, choice.IndexOf("\""));
            BtnCard btncard = FindLab(Current.ToString());
            // Set before the repaint, so the check below always picks LBGRing or BGRing.
            btncard.IsAnswered = true;
            if (btncard.IsTag)
            {
                if (btncard.IsAnswered)
                    btncard.SetImage = Properties.Resources.LBGRing;
                else
                    btncard.SetImage = Properties.Resources.BLRing;
            }
            else
            {
                if (btncard.IsAnswered)
                    btncard.SetImage = Properties.Resources.BGRing;
                else
                    btncard.SetImage = Properties.Resources.BRing;
            }
            // Stores the choice on the user's entry whose ResID is the card's Tag, replacing any
            // earlier pick.
            TiMuInfo Resp = Comon.UserAnswer.Find(o => o.ResID == btncard.Tag.ToString());
            Resp.Answers = choice;
            // Rewrites the page so it shows the saved choice.
            ReadQuestion(btncard.Tag.ToString(), btncard.IsTag);
        }
        /// <summary>
        /// 显示答案
        /// </summary>
        private void ShowInfo()
        {
            // s3 and s4 are elements of the generated page; an empty display value restores their
            // default display.
            HtmlElement element = webBrowser1.Document.GetElementById("s3");
            element.Style = "display:";
            element = webBrowser1.Document.GetElementById("s4");
            element.Style = "display:";
        }
        /// <summary>
        /// 隐藏答案
        /// </summary>
        private void HideInfo()
        {
            // display:none hides the same two elements that ShowInfo reveals.
            HtmlElement element = webBrowser1.Document.GetElementById("s3");
            element.Style = "display:none";
            element = webBrowser1.Document.GetElementById("s4");
            element.Style = "display:none";
        }
        /// <summary>
        /// 返回题目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Lower bound of the question range.
            if (Current == 1)
            {
                return;
            }
            Current--;
            BtnCard card = FindLab(Current.ToString());
            ReadQuestion(card.Tag.ToString(), card.IsTag);
        }
        /// <summary>
        /// 下一题事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Upper bound: pDatika holds only the cards, so its control count is the number of
            // questions.
            if (Current == pDatika.Controls.Count)
            {
                return;
            }
            Current++;
            BtnCard card = FindLab(Current.ToString());
            ReadQuestion(card.Tag.ToString(), card.IsTag);
        }
        /// <summary>
        /// 进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnProgress_Click(object sender, EventArgs e)
        {
            // Shown modally and disposed when closed.
            using (ProgressFrm progressFrm = new ProgressFrm())
                progressFrm.ShowDialog();
        }
        /// <summary>
        /// 答案解析。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExplain_Click(object sender, EventArgs e)
        {
            // Tag 0 means the explanation is hidden and 1 means shown; Convert.ToInt32 reads both
            // the designer's string "0" and the ints set in code.
            if (Convert.ToInt32(btnExplain.Tag) == 0)
            {
                ShowInfo();
                btnExplain.Tag = 1;
            }
            else
            {
                HideInfo();
                btnExplain.Tag = 0;
            }
        }
        /// <summary>
        /// 帮助事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens ProblemSyn modally with the current question's ResID.
            BtnCard btncard = FindLab(Current.ToString());
            new Frame.ProblemSyn(btncard.Tag.ToString()).ShowDialog();
        }

        /// <summary>
        /// 调用外部windows程序.
        /// </summary>
        /// <param name="path"></param>
        static void Shell(string path)
        {
            Process pro = new Process();
            //设置pro对象的文件名为系统路径下的hh.exe
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // hh.exe is started by name and found through the system search path. The help file
            // path is made relative to the application base directory and quoted, so a folder
            // name with spaces stays one argument.
            startInfo.FileName = "hh.exe";
            //最大窗口
            startInfo.WindowStyle = ProcessWindowStyle.Maximized;
            //不创建新窗口
            startInfo.CreateNoWindow = true;
            // With the error dialog off, a launch failure raises an exception instead of showing a
            // system error dialog.
            startInfo.ErrorDialog = false;
            //路径
            startInfo.Arguments = "\"" + AppDomain.CurrentDomain.BaseDirectory + path + "\"";
            pro.StartInfo = startInfo;
            // Start returns without waiting for the help window to close.
            pro.Start();
        }
    }
}
