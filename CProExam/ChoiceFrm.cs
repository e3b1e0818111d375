/*
 * Shows the type-1 questions one at a time in a WebBrowser, with a grid of answer cards for
 * jumping between them and Back/Next buttons. The 1-based Current field is the shared position:
 * each navigation path sets it, calls FindLab to restyle the cards and get the matching one, then
 * calls ReadQuestion to rebuild the page from the question row and the saved answer. After a page
 * load, DocumentCompleted hooks the page's radio inputs and "tihao" labels. Their clicks update
 * the shared Comon.UserAnswer list or the mark flag, then rewrite the page. Closing the window
 * hides it and shows the TipFrm and KaoShiUI forms instead, unless isCloseFrm is Close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SystemHelpLibrary.BLL;

namespace CProExam {
    public partial class ChoiceFrm : BaseFrm {
        #region 全局变量
        /// <summary>
        /// Builds the HTML of each question page inside ReadQuestion.
        /// </summary>
        Htmls htmlModel = new Htmls();
        /// <summary>
        /// The ProgressFrm opened by the close button; any earlier one is closed before a new one
        /// is created.
        /// </summary>
        ProgressFrm fm;
        /// <summary>
        /// 1-based number of the shown question, matching a card's SetText; the Back and Next
        /// guards keep it between 1 and the card count.
        /// </summary>
        int Current = 1;
        #endregion

        public ChoiceFrm() {
            // The time event delivers an already formatted string, which is written straight into
            // lblTime.
            InitializeComponent(); SetTime.SetTimeEvent += (s) => {
                lblTime.Text= s;
            };
             // While the state is None, FormClosing hides the form instead of letting it close.
             isCloseFrm = StateOfFormClose.None;
        }

        #region 相关方法
        //窗体加载
        private void ChoiceFrm_Load(object sender, EventArgs e) {
            // Opening a blank page first gives webBrowser1 a Document that ReadQuestion can write
            // into.
            webBrowser1.Navigate("about:blank");
            // The form is resized before the cards are laid out, because pDatika is docked and
            // only gets its final width here, and the row-wrapping check reads that width.
            MaxWindows();
            // One answer-card button is created for each question of problem type 1. Each button
            // sits on a 38 px grid, and a new row starts once the next button would pass the
            // panel's right edge, so no button of a row is cut off.
            List<TiMuInfo> list = Comon.UserAnswer.FindAll(o => o.ProblemTypeId == 1);
            // Position of the next card inside pDatika. With a 720 px panel and a 30 px card, the
            // 19th card sits at x=684 (684+30=714 fits); x then becomes 722, 722+30 > 720, so the
            // next card starts a new row at y=38.
            int x = 0, y = 0;
            for (int i = 0; i < list.Count; i++) {
                BtnCard btn = new BtnCard();
                btn.Location = new Point(x, y);
                btn.SetText = (i + 1).ToString();
                btn.Tag = list[i].ResID.ToString();
                btn.btnClick += Card_Click;
                pDatika.Controls.Add(btn);
                x = x + 38;
                if (pDatika.Width < x + btn.Width) {
                    x = 0;
                    y = y + 38;
                }
            }
            // Current is 1 here, so this selects the first card and greys out Back. With no type-1
            // questions FindLab returns null, and the next line throws a NullReferenceException.
            BtnCard lab = FindLab(Current.ToString());

            //读取题
            ReadQuestion(lab.Tag.ToString(), lab.IsTag);
            // Shows the value of Comon.zhunkaozheng in the candidate-number label.
            lblNo.Text = Comon.zhunkaozheng;
        }
        //窗体能覆盖屏幕大小
        private void MaxWindows() {
            this.Location = new Point(0, 0);
            // Fills the working area, which is the screen minus the taskbar.
            this.Size = new Size(SystemInformation.WorkingArea.Width, SystemInformation.WorkingArea.Height);
            // Centres the candidate info horizontally: a 1920 px form and a 372 px panel give x =
            // (1920-372)/2 = 774.
            pSetInfo.Location = new Point((this.Width - pSetInfo.Width) / 2, 0);
        }
        //读取试题
        private void ReadQuestion(string ResId, bool flag) {
            // Loads the question by its id and builds the page from the first row, the question
            // number Current, the answer saved in Comon.UserAnswer, and the mark flag. It throws
            // if no row or no saved entry exists for ResId.
            Fenvevio_Problem fenvevio_model = new Fenvevio_Problem();
            DataTable dt = fenvevio_model.GetProblemById(ResId);
            string html = this.htmlModel.CreateSingle(dt.Rows[0], Current, Comon.UserAnswer.Find(o => o.ResID == ResId).Answers, flag);
            // The page is replaced each time a click changes an answer or mark, so what is shown
            // comes from the current saved state.
            this.webBrowser1.Document.Write(html);
            this.webBrowser1.Refresh();
        }
        //查找Lab
        private BtnCard FindLab(string Text) {
            // Greys out Back on the first question and Next on the last; Text equals the card
            // count only for the last card.
            if (Text == "1") {
                btnBack.Image = global::CProExam.Properties.Resources.gBack;
                btnBack.Cursor = Cursors.Default;
                btnNext.Image = global::CProExam.Properties.Resources.bNext;
                btnNext.Cursor = Cursors.Hand;
            } else if (Text == pDatika.Controls.Count.ToString()) {
                btnBack.Image = global::CProExam.Properties.Resources.bBack;
                btnBack.Cursor = Cursors.Hand;
                btnNext.Image = global::CProExam.Properties.Resources.GNext;
                btnNext.Cursor = Cursors.Default;
            } else {
                btnBack.Image = global::CProExam.Properties.Resources.bBack;
                btnNext.Image = global::CProExam.Properties.Resources.bNext;
                btnBack.Cursor = Cursors.Hand;
                btnNext.Cursor = Cursors.Hand;
            }
            // Returns the card whose number equals Text, or null if none does.
            BtnCard label = null;
            // A single pass restyles every card. The matching card gets one of four highlighted
            // images chosen by IsTag and IsAnswered; every other card gets one of four plain
            // images. This also clears the previous highlight.
            foreach (BtnCard l in pDatika.Controls) {
                if (l.SetText == Text) {
                    label = l;
                    if (l.IsTag) {
                        if (l.IsAnswered) {
                            l.SetImage = global::CProExam.Properties.Resources.LBGRing;
                        } else {
                            l.SetImage = global::CProExam.Properties.Resources.BLRing;
                        }
                    }
                    else {
                        if (l.IsAnswered) {
                            l.SetImage = global::CProExam.Properties.Resources.BGRing;
                        } else {
                            l.SetImage = global::CProExam.Properties.Resources.BRing;
                        }
                    }
                }
                else {
                    if (l.IsTag) {
                        if (l.IsAnswered) {
                            l.SetImage = global::CProExam.Properties.Resources.LGRing;
                        }
                        else {
                            l.SetImage = global::CProExam.Properties.Resources.LRing;
                        }
                    }
                    else {
                        if (l.IsAnswered) {
                            l.SetImage = global::CProExam.Properties.Resources.GRing;
                        } else {
                            l.SetImage = global::CProExam.Properties.Resources.Ring;
                        }
                    }
                }
            }
            return label;
        }
        //设置LAB颜色
        private void SetLabBackColor(string Text) {
            // Marks the first card numbered Text as answered with a blue bottom colour and stops
            // there.
            foreach (BtnCard l in pDatika.Controls) {
                if (l.SetText == Text) {
                    l.BottomColor = Color.Blue; l.IsAnswered = true;
                    break;
                }
            }
        }
        #endregion
        #region 事件方法
        //Lab点击事件
        void Card_Click(object sender, EventArgs e) {
            BtnCard label = sender as BtnCard;
            // A card's SetText is its 1-based number, so Current follows the clicked card.
            Current = Convert.ToInt32(label.SetText);
            BtnCard lab = FindLab(Current.ToString());
            //读取题
            ReadQuestion(lab.Tag.ToString(),lab.IsTag);
        }
        //显影与隐藏按钮
        private void btnShowHide_Click(object sender, EventArgs e) {
            // Tag starts as the string "true" from the designer and later holds a bool. Both
            // ToString forms ("true" or "True") parse with bool.Parse.
            if (bool.Parse(btnShowHide.Tag.ToString())) {
                pLeft.Visible = false;
                // Hiding pLeft would hide the button with it, so the button moves onto panel3 to
                // stay clickable. The else branch moves it back to its designer spot on pLeft.
                btnShowHide.Parent = panel3;
                btnShowHide.BringToFront();
                btnShowHide.Location = new Point(0, 51);
                btnShowHide.Tag = false;
                btnShowHide.Image = global::CProExam.Properties.Resources.show;
            } else {
                pLeft.Visible = true;
                btnShowHide.Parent = pLeft;
                btnShowHide.BringToFront();
                btnShowHide.Location = new Point(172, 1);
                btnShowHide.Tag = true;
                btnShowHide.Image = global::CProExam.Properties.Resources.Hide;
            }
        }
        //关闭界面
        private void btnSave_Click(object sender, EventArgs e) {
            // ShowDialog blocks until the progress window closes; fm keeps a reference so a later
            // click can close it.
            if (fm != null) { fm.Close(); }
            fm = new ProgressFrm(1,this);
            fm.ShowDialog();
        }
        //窗体关闭时
        private void ChoiceFrm_FormClosing(object sender, FormClosingEventArgs e) {
            // Only the Close state lets the window really close. Otherwise the close is cancelled,
            // this form is hidden, and the open TipFrm and KaoShiUI forms are found by name and
            // shown.
            if (isCloseFrm == StateOfFormClose.Close) { return; }
                this.Hide();
                TipFrm tipfrm = (TipFrm)Application.OpenForms["TipFrm"]; tipfrm.Show();
                KaoShiUI kaoshify = (KaoShiUI)Application.OpenForms["KaoShiUI"]; kaoshify.Show();
                e.Cancel = true;
        }
        //被点击单选题结果
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
            // DocumentCompleted can fire for sub-documents, so handlers are hooked only when the
            // top-level page finishes.
            if (e.Url.ToString()!=webBrowser1.Url.ToString()) { return; }
            // Hooks inputs whose name contains "radio" to RadioClick and labels whose name
            // contains "tihao" to tihaoClick.
            foreach (HtmlElement item in webBrowser1.Document.GetElementsByTagName("input")) {
                if (item.Name.Contains("radio")) { item.Click += new HtmlElementEventHandler(RadioClick); }
            }
            foreach (HtmlElement item in webBrowser1.Document.GetElementsByTagName("label")) {
                if (item.Name.Contains("tihao")) { item.Click += new HtmlElementEventHandler(tihaoClick); }
            }
        }
        //题号按钮点击事件
        void tihaoClick(object sender, HtmlElementEventArgs e) {
            HtmlElement ele = (HtmlElement)sender;
            // Matches the exact name "tihao", although the hooking used Contains.
            if (ele.Name.Equals("tihao")) {
                BtnCard lab = FindLab(Current.ToString());
                // The list is filtered the same way as in Load, so card number n pairs with
                // list[n-1]. Flipping both the list entry's isTag and the card's IsTag keeps the
                // saved mark and the card in step.
                List<TiMuInfo> list = Comon.UserAnswer.FindAll(o => o.ProblemTypeId == 1);
                if (list[Current - 1].isTag) {
                    list[Current - 1].isTag = false;
                } else {
                    list[Current - 1].isTag = true;
                }
                if (lab.IsTag) {
                    lab.IsTag = false;
                } else {
                    lab.IsTag = true;
                }
                // Chooses the highlighted image the same way FindLab does for the current card.
                if (lab.IsTag) {
                    if (lab.IsAnswered) {
                        lab.SetImage = global::CProExam.Properties.Resources.LBGRing;
                    } else {
                        lab.SetImage = global::CProExam.Properties.Resources.BLRing;
                    }
                } else {
                    if (lab.IsAnswered) {
                        lab.SetImage = global::CProExam.Properties.Resources.BGRing;
                    } else {
                        lab.SetImage = global::CProExam.Properties.Resources.BRing;
                    }
                }
                ReadQuestion(lab.Tag.ToString(), lab.IsTag);
            }
        }

        //单选按钮点击事件
        void RadioClick(object sender, HtmlElementEventArgs e) {
            HtmlElement ele = (HtmlElement)sender;
            string outerHtml = ele.OuterHtml;
            // Reads the Sign attribute out of the element's markup. For `<input name="radio1"
            // Sign="B">`, afterSign begins `B">`, and the text up to the next quote gives "B".
            string afterSign = outerHtml.Substring(outerHtml.IndexOf("Sign=") + "Sign=\"".Length);
            string letter = afterSign.Substring(0, afterSign.IndexOf("\""));
            //清除选项Lab颜色
            BtnCard lab = FindLab(Current.ToString());
            // IsAnswered is set before the image is chosen, so the answered images are the ones
            // picked below.
            lab.IsAnswered = true;
            if (lab.IsTag) {
                if (lab.IsAnswered) {
                    lab.SetImage = global::CProExam.Properties.Resources.LBGRing;
                } else {
                    lab.SetImage = global::CProExam.Properties.Resources.BLRing;
                }
            } else {
                if (lab.IsAnswered) {
                    lab.SetImage = global::CProExam.Properties.Resources.BGRing;
                } else {
                    lab.SetImage = global::CProExam.Properties.Resources.BRing;
                }
            }
            // Saves the chosen letter into the matching Comon.UserAnswer entry, then rebuilds the
            // page from it.
            TiMuInfo model = Comon.UserAnswer.Find(o => o.ResID == lab.Tag.ToString());
            model.Answers = letter;
            ReadQuestion(lab.Tag.ToString(), lab.IsTag);
        }
        //显示
        private void ShowInfo() {
            // Clearing the display style makes the s3 and s4 elements visible again.
            HtmlElement html = webBrowser1.Document.GetElementById("s3");
            html.Style = "display:";
            html = webBrowser1.Document.GetElementById("s4");
            html.Style = "display:";
        }
        //隐藏
        private void HideInfo() {
            HtmlElement html = webBrowser1.Document.GetElementById("s3");
            html.Style = "display:none";
            html = webBrowser1.Document.GetElementById("s4");
            html.Style = "display:none";
        }
        //上一题
        private void btnBack_Click(object sender, EventArgs e) {
            // Stops at the first question, so Current never drops below 1.
            if (Current == 1) { return; }
            Current--;
            BtnCard back = FindLab(Current.ToString());
            //读取题
            ReadQuestion(back.Tag.ToString(), back.IsTag);
            
        }
        //下一题
        private void btnNext_Click(object sender, EventArgs e) {
            // Stops at the last card, so Current never passes the card count.
            if (Current == pDatika.Controls.Count) {
                return;
            }
            Current++;
            BtnCard next = FindLab(Current.ToString());
            //读取题
            ReadQuestion(next.Tag.ToString(), next.IsTag);
            
        }
        //进度查看
        private void btnProgress_Click(object sender, EventArgs e) {
            // Unlike btnSave, this ProgressFrm is disposed as soon as its dialog closes.
            using (ProgressFrm progress = new ProgressFrm()) { progress.ShowDialog(); }
        }
        //解析按钮
        private void btnExplain_Click(object sender, EventArgs e) {
            // Tag starts as the string "0" and later holds an int; Convert.ToInt32 accepts both,
            // and each click toggles between showing and hiding.
            if(Convert.ToInt32(btnExplain.Tag)==0){
                ShowInfo(); btnExplain.Tag = 1;
            }else{
                HideInfo(); btnExplain.Tag = 0;
            }
            
        }
        //帮助按钮
        private void btnHelp_Click(object sender, EventArgs e) {
            // The path is relative to the application folder; Shell joins it to the base
            // directory.
            Shell(@"help\NCRE65.CHM");
        }
        //打开帮助文档
        private static void Shell(String path) {
            //调用帮助文档
            Process hp = new Process();
            // The help file is opened by hh.exe with a path relative to the application folder, so
            // it does not depend on the current directory; the path is quoted so a folder name
            // with spaces stays one argument.
            ProcessStartInfo starInfo = new ProcessStartInfo {
                FileName = "hh.exe",
                WindowStyle = ProcessWindowStyle.Maximized,
                CreateNoWindow = true,
                ErrorDialog = false,
                Arguments = "\"" + AppDomain.CurrentDomain.BaseDirectory + path + "\""
            };
            hp.StartInfo = starInfo;
            hp.Start();
        }
        #endregion
    }
}
