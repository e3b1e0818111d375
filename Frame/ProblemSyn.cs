/*
 * Compares one question's local copy with the server's copy, side by side in a browser control. On
 * load, the form writes both versions into the CorrectCss template; the server copy is fetched by
 * POST and may be null. When the document finishes loading, click handlers are attached to
 * elements named "sysn" and "continue". "sysn" overwrites the local question with the server row
 * and redraws. "continue" posts a feedback request and closes the form when the server answers
 * true.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using JalsaVel;
using SystemHelpLibrary.Common;

namespace SystemFrame.Frame
{
    /// <summary>
    /// 试题纠错：本地试题和服务器端试题对照，同步服务器上的数据到本地或继续提交纠错
    /// </summary>
    public class ProblemSyn : Form
    {
        private WebBrowser webBrowser1;
        /// <summary>
        /// Question id used for the local lookup, the server query and the feedback post.
        /// </summary>
        private string ResId;
        private DataRow ServerRow;//服务器端的试题，服务器上没有时为null

        public ProblemSyn(string resId)
        {
            InitializeComponent();
            ResId = resId;
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new WebBrowser();
            this.SuspendLayout();
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            this.ClientSize = new System.Drawing.Size(740, 460);
            this.Controls.Add(this.webBrowser1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ProblemSyn";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "试题纠错";
            this.Load += new EventHandler(this.ProblemSyn_Load);
            this.ResumeLayout(false);
        }

        private void ProblemSyn_Load(object sender, EventArgs e)
        {
            // Gives the browser a document to write into before ReadProblem fills it.
            webBrowser1.Navigate("about:blank");
            ReadProblem();
        }

        /// <summary>
        /// 读取本地和服务器端的试题并显示
        /// </summary>
        private void ReadProblem()
        {
            // Throws when the id has no local row, because Rows[0] is read directly.
            DataRow local = new SystemHelpLibrary.BLL.Fenvevio_Problem().GetProblemById(ResId).Rows[0];
            ServerRow = GetServerProblem();
            // Template slots 0–2 take the local title, answers and analysis, and slots 3–5 the
            // server's; empty strings stand in when the server row is null.
            string html = string.Format(CSS.CorrectCss, local["Title"], local["Answers"], local["ExamAnalysis"],
                ServerRow == null ? "" : ServerRow["Title"], ServerRow == null ? "" : ServerRow["Answers"], ServerRow == null ? "" : ServerRow["ExamAnalysis"]);
            // Image references marked "@PicPath=" are pointed at the application's
            // data\MSOFFICE\Images folder.
            webBrowser1.Document.Write(html.Replace("@PicPath=", AppDomain.CurrentDomain.BaseDirectory + "data\\MSOFFICE\\Images\\"));
            webBrowser1.Refresh();
        }

        /// <summary>
        /// 服务器端的试题(GetProblemByID)，服务器上没有或连不上时为null
        /// </summary>
        private DataRow GetServerProblem()
        {
            // For ResId "12" and course Sign "abc", the body is "Resid=12&className=abc"; neither
            // value is URL-encoded.
            string result = Post("/GetProblemByID", "Resid=" + ResId + "&className=" + Parameters.CurrentCourse.Sign);
            // Any reply without a DataTable element, such as an error text, is treated as no
            // server copy.
            if (result.IndexOf("<DataTable") < 0) return null;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(result.Substring(result.IndexOf("<DataTable")));
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(doc.InnerXml));
            return ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0];
        }

        private static string Post(string method, string data)
        {
            RequestParam Rp = new RequestParam();
            Rp.bPost = true;
            Rp.pPostData = data;
            // The length is the string's character count.
            Rp.uiPostLen = Rp.pPostData.Length;
            return SocketHttpPost.WebRequest(Parameters.CurrentServer + method, Rp);
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Compares the completed URL with the browser's own, so handlers are wired only when
            // the top-level document finishes.
            if (e.Url.ToString() != webBrowser1.Url.ToString())
            {
                return;
            }
            foreach (string tag in new string[] { "a", "input" })
            {
                foreach (HtmlElement item in webBrowser1.Document.GetElementsByTagName(tag))
                {
                    if (item.Name == "sysn" || item.Name == "continue")
                    {
                        item.Click += new HtmlElementEventHandler(ActionClick);
                    }
                }
            }
        }

        /// <summary>
        /// sysn：服务器上的数据写到本地；continue：提交纠错
        /// </summary>
        private void ActionClick(object sender, HtmlElementEventArgs e)
        {
            if (((HtmlElement)sender).Name == "sysn")
            {
                // Without a server copy there is nothing to copy, so the click is ignored.
                if (ServerRow == null) return;
                // Every field is taken from the server row; a DBNull in any numeric column makes
                // its Convert call throw.
                new SystemHelpLibrary.BLL.Fenvevio_Problem().updateProblem(new SystemHelpLibrary.Model.Fenvevio_Problem
                {
                    Id = Convert.ToInt32(ServerRow["Id"]),
                    ExamStrID = ServerRow["ExamStrID"].ToString(),
                    UpdateTime = ServerRow["UpdateTime"].ToString(),
                    ParentId = Convert.ToInt32(ServerRow["ParentId"]),
                    Score = Convert.ToInt32(ServerRow["Score"]),
                    Level = Convert.ToInt32(ServerRow["Level"]),
                    ProblemTypeId = Convert.ToInt32(ServerRow["ProblemTypeId"]),
                    ImgPath = ServerRow["ImgPath"].ToString(),
                    Title = ServerRow["Title"].ToString(),
                    ExamAnalysis = ServerRow["ExamAnalysis"].ToString(),
                    OrderNo = Convert.ToInt32(ServerRow["OrderNo"]),
                    KnowId = Convert.ToInt32(ServerRow["KnowId"]),
                    Answers = ServerRow["Answers"].ToString(),
                    UpId = Convert.ToInt32(ServerRow["UpId"]),
                    TypeName = ServerRow["TypeName"].ToString(),
                    Options = ServerRow["Options"].ToString()
                });
                // Re-renders so the left side now shows the updated local copy.
                ReadProblem();
            }
            else if (Post("/ProblemFeedBack", "Content=" + Parameters.CurrentCourse.Sign + "," + ResId).Contains(">true<"))
            {
                this.Close();
            }
            else
            {
                MessageBox.Show("提交纠错失败，请检查网络连接");
            }
        }
    }
}
