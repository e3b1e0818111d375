/*
 * Runs the main window of the exam system. At startup it loads the local courses into a list and
 * shows the days left until the exam date. It also subscribes to the static OnSetExamDay event,
 * which it detaches in Dispose. Choosing a course sets it as current, points the SQLite connection
 * string at that course's data file, reloads the problem types and replaces the two tab panels.
 * Downloading runs on a worker thread that builds the course database, fetches the chapter package
 * and then each server exam. It posts status text back through BeginInvoke. Activation posts JSON
 * registration data and stores a returned keyword on the local class record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using SystemFrame.FrameControls;
using SystemFrame.NewFrame;
using SystemHelpLibrary;
using SystemHelpLibrary.BLL;
using SystemHelpLibrary.Common;
using SystemHelpLibrary.Model;
using Course = SystemHelpLibrary.Common.Course;
using SystemHelp = SystemHelpLibrary.Common.SystemHelp;

namespace SystemFrame.Frame
{
    /// <summary>
    /// 主窗体：本地科目、两个题库面板、科目下载、考试日期、激活
    /// </summary>
    public class Mf : Form
    {
        /// <summary>
        /// Set to the window in the constructor, so it refers to the most recently constructed main
        /// window.
        /// </summary>
        public static Mf MainFrmf;
        private ListView lvCourse;
        private TabControl tabControl1;
        private ComboBox cbServer;
        private Button btnGetClass;
        private Button btnDownload;
        private Button btnSetDay;
        private Button btnActive;
        private TextBox txtSn;
        private Label lblDay;
        private Label lblStatus;
        /// <summary>
        /// Filled by btnGetClass_Click in the same order as the cbServer items, so a combo box
        /// index also indexes this list in btnDownload_Click.
        /// </summary>
        private List<SystemHelpLibrary.Model.Fenvevio_Class> serverClass;

        public Mf()
        {
            InitializeComponent();
            MainFrmf = this;
            // The event is static, so the handler is removed again in Dispose; otherwise the
            // static event would keep this form reachable.
            EventsHandler.OnSetExamDay += ShowExamDay;
            ShowExamDay();
            LoadCourse();
        }

        /// <summary>
        /// 读取本地科目列表
        /// </summary>
        private void LoadCourse()
        {
            // Clearing first lets the method be called again after a download or activation
            // without duplicating rows.
            lvCourse.Items.Clear();
            ObjParamers op = new SystemHelp().GetLocalCourse();
            if (op == null) return;
            foreach (Course cur in op.LocalCourseList)
            {
                // The Course object rides in Tag so the selection handler can recover it directly.
                ListViewItem item = new ListViewItem(new string[] { cur.Name, cur.Status }) { Tag = cur };
                lvCourse.Items.Add(item);
                // Preselects the row whose Sign matches the current course; with MultiSelect off,
                // only one row stays selected.
                if (cur.Sign == Parameters.CurrentCourse.Sign) item.Selected = true;
            }
        }

        /// <summary>
        /// 选择科目：设为当前科目并加载两个面板
        /// </summary>
        private void lvCourse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection is cleared, leaving no item to
            // read.
            if (lvCourse.SelectedItems.Count == 0) return;
            Course cur = (Course)lvCourse.SelectedItems[0].Tag;
            Parameters.CurrentCourse = cur;
            // For a course whose Sign is "abc", the path is the application directory followed by
            // data\abc\data.dat.
            SqliteHelper.ConStr = AppDomain.CurrentDomain.BaseDirectory + "\\data\\" + cur.Sign + "\\data.dat";
            // Must follow the connection string change so the problem types come from the newly
            // chosen course's database.
            Comon.ProblemTypeS = new SystemHelpLibrary.BLL.Fenvevio_ProblemType().GetModels();
            SetPanel(tabControl1.TabPages[0], new QLibrary());
            SetPanel(tabControl1.TabPages[1], new ELibrary());
            lblStatus.Text = "当前科目：" + cur.Name + "（" + cur.Status + "）";
        }

        private void SetPanel(TabPage page, UserControl panel)
        {
            while (page.Controls.Count > 0) page.Controls[0].Dispose();
            page.Controls.Add(panel);
        }

        private void ShowExamDay()
        {
            string s = new InitFiles("data\\ExamDay.dat").IniReadValue("setDay", "setDay");
            // A date 10 days ahead shows "距离考试还有 10 天", and a past date gives a negative count. An
            // unparseable value makes Convert.ToDateTime throw.
            lblDay.Text = string.IsNullOrEmpty(s) ? "未设置考试日期" : "距离考试还有 " + (Convert.ToDateTime(s) - DateTime.Today).Days + " 天";
        }

        private void btnSetDay_Click(object sender, EventArgs e)
        {
            new SetExamDay().ShowDialog(this);
        }

        /// <summary>
        /// 取服务器科目列表
        /// </summary>
        private void btnGetClass_Click(object sender, EventArgs e)
        {
            try
            {
                // If GetClass throws, the combo box keeps its old items and the error text goes to
                // the status label.
                serverClass = SystemHelpLibrary.BLL.Fenvevio_Class.GetClass();
                cbServer.Items.Clear();
                foreach (SystemHelpLibrary.Model.Fenvevio_Class c in serverClass) cbServer.Items.Add(c.ClassName);
            }
            catch (Exception ex)
            {
                lblStatus.Text = "获取科目失败：" + ex.Message;
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (cbServer.SelectedIndex < 0) return;
            // Stays disabled until the worker thread re-enables it at its end.
            btnDownload.Enabled = false;
            // A background thread does not keep the process alive on exit; the server model chosen
            // at click time is passed as the thread argument.
            new Thread(DownloadCourse) { IsBackground = true }.Start(serverClass[cbServer.SelectedIndex]);
        }

        /// <summary>
        /// 下载科目：建库，下载章节包和各试卷，完成后重读科目列表
        /// </summary>
        private void DownloadCourse(object obj)
        {
            SystemHelpLibrary.Model.Fenvevio_Class model = (SystemHelpLibrary.Model.Fenvevio_Class)obj;
            // Captured by the progress handler below, so the last num reported by CreateDataSource
            // decides whether files are downloaded; only 1 continues.
            int num = 0;
            try
            {
                CreateTables ct = new CreateTables();
                ct.PostMessage += (s, e) => { num = e.num; ShowMessage(s, e); };
                ct.CreateDataSource(new object[] { model.ClassId.ToString(), model });
                if (num == 1)
                {
                    DownloadFiles df = new DownloadFiles();
                    df.OnAddMessAge += ShowMessage;
                    // The chapter package is fetched first with -1 as the second argument, then
                    // each exam with 0.
                    df.StartDownload(new object[] { new DownloadChapater { Name = model.ClassName, Sign = model.Sign }, -1 });
                    foreach (SystemHelpLibrary.Model.Fenvevio_Exam exam in GetServerExam(model.Sign))
                    {
                        // the panels list category 0 (仿真考试) from the mock tables
                        Parameters.moni = exam.TyleId == 0;
                        df.StartDownload(new object[] { exam, 0 });
                    }
                    // Resets the static flag after the loop so later downloads do not see the last
                    // exam's value.
                    Parameters.moni = false;
                    ShowMessage(this, new AddMessageEventArgs { downName = "下载完成：" + model.ClassName });
                }
            }
            catch (Exception ex)
            {
                ShowMessage(this, new AddMessageEventArgs { downName = "下载失败：" + ex.Message });
            }
            // Runs after success or failure. Because this is the worker thread, reloading the list
            // and re-enabling the button are marshalled to the UI thread.
            BeginInvoke(new MethodInvoker(() => { LoadCourse(); btnDownload.Enabled = true; }));
        }

        /// <summary>
        /// 服务器试卷列表
        /// </summary>
        private List<SystemHelpLibrary.Model.Fenvevio_Exam> GetServerExam(string sign)
        {
            List<SystemHelpLibrary.Model.Fenvevio_Exam> list = new List<SystemHelpLibrary.Model.Fenvevio_Exam>();
            string result = new SystemHelpLibrary.DAL.Fenvevio_Exam().GetServerExam(sign);
            // A reply containing ">null<" means the course has no exams, so an empty list comes
            // back.
            if (result.Contains(">null<")) return list;
            DataSet ds = new DataSet();
            XmlDocument doc = new XmlDocument();
            // The reply is cut to start at the first "<DataTable" element. If that element is
            // absent, IndexOf returns -1, Substring throws, and DownloadCourse's catch reports the
            // failure.
            doc.LoadXml(result.Substring(result.IndexOf("<DataTable")));
            ds.ReadXml(new StringReader(doc.InnerXml));
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(new SystemHelpLibrary.Model.Fenvevio_Exam
                {
                    Id = Convert.ToInt32(dr["Id"]),
                    TyleId = Convert.ToInt32(dr["TyleId"]),
                    UpdateTime = Convert.ToDateTime(dr["UpdateTime"].ToString()),
                    ExamName = dr["ExamName"].ToString(),
                    TotalProb = Convert.ToInt32(dr["TotalProb"]),
                    OrderNo = Convert.ToInt32(dr["OrderNo"]),
                    Content = dr["Content"].ToString(),
                    Number = dr["Number"].ToString(),
                    Goal = Convert.ToSingle(dr["Goal"]),
                    Time = Convert.ToInt32(dr["Time"]),
                    CurrentClassName = sign
                });
            }
            return list;
        }

        private void ShowMessage(object sender, AddMessageEventArgs e)
        {
            // The text is copied out before BeginInvoke, so the UI thread's lambda reads only this
            // string.
            string text = e.downName;
            BeginInvoke(new MethodInvoker(() => lblStatus.Text = text));
        }

        /// <summary>
        /// 激活当前科目：提交注册信息，服务器授予注册码时才保存
        /// </summary>
        private void btnActive_Click(object sender, EventArgs e)
        {
            // Activation needs a current course, since its Sign goes into the posted data.
            if (string.IsNullOrEmpty(Parameters.CurrentCourse.Sign)) return;
            UserInfo ui = new UserInfo { SN = txtSn.Text, HardID = JalsaVel.HardID.GetHardIdByDll(), Sign = Parameters.CurrentCourse.Sign };
            MemoryStream ms = new MemoryStream();
            new DataContractJsonSerializer(typeof(UserInfo)).WriteObject(ms, ui);
            string back = new UserRegister().PostInfo(Encoding.UTF8.GetString(ms.ToArray()));
            // The reply may carry HTTP headers. Everything up to the first blank line is dropped,
            // so "HTTP/1.1 200 OK\r\n...\r\n\r\n<KeyWord>x</KeyWord>" becomes
            // "<KeyWord>x</KeyWord>".
            int h = back.IndexOf("\r\n\r\n");
            back = h < 0 ? back : back.Substring(h + 4);
            lblStatus.Text = Regex.Replace(back, "<[^>]+>", "");
            // The keyword and serial are saved only when the body contains a KeyWord element; its
            // inner text is group 1.
            Match key = Regex.Match(back, "<KeyWord>(.+)</KeyWord>");
            if (!key.Success) return;
            SystemHelpLibrary.BLL.Fenvevio_Class bll = new SystemHelpLibrary.BLL.Fenvevio_Class();
            SystemHelpLibrary.Model.Fenvevio_Class model = bll.GetModel();
            model.Keyword = key.Groups[1].Value;
            model.SN = txtSn.Text;
            bll.UpdateClass(model);
            LoadCourse();
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches the static exam-day handler, matching the subscription in the constructor.
            if (disposing) EventsHandler.OnSetExamDay -= ShowExamDay;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lvCourse = new ListView();
            tabControl1 = new TabControl();
            cbServer = new ComboBox();
            btnGetClass = new Button();
            btnDownload = new Button();
            btnSetDay = new Button();
            btnActive = new Button();
            txtSn = new TextBox();
            lblDay = new Label();
            lblStatus = new Label();
            SuspendLayout();
            lvCourse.Location = new Point(12, 12);
            lvCourse.Size = new Size(908, 100);
            lvCourse.View = View.Details;
            lvCourse.FullRowSelect = true;
            lvCourse.MultiSelect = false;
            lvCourse.HideSelection = false;
            lvCourse.Columns.Add("科目", 300);
            lvCourse.Columns.Add("状态", 100);
            lvCourse.SelectedIndexChanged += new EventHandler(lvCourse_SelectedIndexChanged);
            tabControl1.Location = new Point(12, 118);
            tabControl1.Size = new Size(908, 486);
            tabControl1.TabPages.Add("题库");
            tabControl1.TabPages.Add("错题库");
            cbServer.DropDownStyle = ComboBoxStyle.DropDownList;
            cbServer.Location = new Point(12, 612);
            cbServer.Size = new Size(200, 20);
            btnGetClass.Location = new Point(218, 610);
            btnGetClass.Size = new Size(90, 23);
            btnGetClass.Text = "服务器科目";
            btnGetClass.Click += new EventHandler(btnGetClass_Click);
            btnDownload.Location = new Point(314, 610);
            btnDownload.Size = new Size(75, 23);
            btnDownload.Text = "下载科目";
            btnDownload.Click += new EventHandler(btnDownload_Click);
            btnSetDay.Location = new Point(395, 610);
            btnSetDay.Size = new Size(90, 23);
            btnSetDay.Text = "设置考试日期";
            btnSetDay.Click += new EventHandler(btnSetDay_Click);
            lblDay.AutoSize = true;
            lblDay.Location = new Point(491, 615);
            txtSn.Location = new Point(660, 611);
            txtSn.Size = new Size(179, 21);
            btnActive.Location = new Point(845, 610);
            btnActive.Size = new Size(75, 23);
            btnActive.Text = "激活";
            btnActive.Click += new EventHandler(btnActive_Click);
            lblStatus.AutoSize = true;
            lblStatus.Location = new Point(12, 642);
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(932, 664);
            Controls.AddRange(new Control[] { lvCourse, tabControl1, cbServer, btnGetClass, btnDownload, btnSetDay, lblDay, txtSn, btnActive, lblStatus });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "Mf";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "考试系统";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
