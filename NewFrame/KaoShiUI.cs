/*
 * Runs one Office operation task of an exam, chosen by the id passed to the constructor: 1 for
 * Word, 2 for Excel and 3 for PowerPoint. On load it reads the exam's problems into ExamDt and
 * fills the shared Comon.UserAnswer and Comon.TestAnswer lists. It then renders the task as HTML
 * through Exam_Click. Exam_Click and webBrowser1_DocumentCompleted share the pageLoading flag: the
 * first sets it after writing a page and the second clears it. DocumentCompleted also hooks the
 * task-number labels, whose clicks toggle a mark flag and re-render. Opening the student folder
 * records the task as answered, and SubmitExam confirms, kills running Word, Excel and PowerPoint
 * processes, then closes the forms or shows the result.
 */
using JalsaVel;
using SystemFrame.Properties;
using SystemHelpLibrary.BLL;
using SystemHelpLibrary.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SystemFrame.NewFrame
{
	public class KaoShiUI : BaseFrm
	{
		public delegate void ShowHideEventHandler(bool isShow);

		/// <summary>
		/// Public so that SubmitExam can pass it to the result form through the instance it finds
		/// in Application.OpenForms.
		/// </summary>
		public DataTable ExamDt;

		/// <summary>
		/// Type id of the task on screen, kept as text ("651", "652" or "653"). The FindAll lambdas
		/// read it when they run, so Exam_Click must set it before the lookup.
		/// </summary>
		private string ProblemTypeID;

		private string goal;

		private string ThisTitle;

		private Timer timer1 = new Timer();

		private int ID;

		private bool pageLoading;

		private int kaoshinum;

		/// <summary>
		/// Name of the last rendered task button, so btnStudentFolder_Click can render the same
		/// task again.
		/// </summary>
		private string btnname;

		private ProgressFrm fm;

		private IContainer components;

		private ExamBtn btnChoice;

		private ExamBtn btnWord;

		private ExamBtn btnExcel;

		private ExamBtn btnPPT;

		private Panel pMain;

		private Panel pTop;

		private Label label1;

		private WebBrowser webBrowser1;

		private PictureBox pictureBox1;

		private Panel pUnder;

		private CheckBox checkBox1;

		private Label lblNo;

		private Label lblSubmit;

		private Label lblProgress;

		private Button btnStudentFolder;

		private Label label2;

		public KaoShiUI(string title, string goal, int id)
		{
			this.ID = id;
			this.InitializeComponent();
			this.btnChoice.BtnClick += new EventHandler(this.Exam_Click);
			this.btnWord.BtnClick += new EventHandler(this.Exam_Click);
			this.btnExcel.BtnClick += new EventHandler(this.Exam_Click);
			this.btnPPT.BtnClick += new EventHandler(this.Exam_Click);
			// These shared lists are replaced here, before Load adds one entry per problem to
			// each, so a new form never sees a previous form's answers.
			Comon.UserAnswer = new List<TiMuInfo>();
			Comon.TestAnswer = new List<TiMuInfo>();
			// SubmitExam returns early only for Exit or Close. With Hide, a user close still asks
			// whether to submit.
			base.isCloseFrm = StateOfFormClose.Hide;
			this.goal = goal;
			this.ThisTitle = title;
			this.kaoshinum = 0;
			Parameters.Score = 0f;
		}

		private void KaoShiUI_Load(object sender, EventArgs e)
		{
			this.SetWindows();
			this.webBrowser1.Navigate("about://blank");
			Comon.ProblemTypeS = new Fenvevio_ProblemType().GetModels();
			new Fenvevio_Match().Select();
			// Single quotes are doubled before the value is put inside the quoted SQL literal, so
			// "A'1" becomes "A''1". A null exam number becomes an empty string.
			string examNumber = (Comon.ExamNumber ?? "").Replace("'", "''");
			this.ExamDt = new Fenvevio_Problem().GetProblem("select * from Fenvevio_Problem where ExamStrID='" + examNumber + "' and upid<=0 order by OrderNo");
			// Rows of type 1 are left out. Each remaining row adds a matching pair of entries, one
			// to each list, with the same ResID, type and score.
			DataRow[] array = this.ExamDt.Select("ProblemTypeId<>1");
			for (int i = 0; i < array.Length; i++)
			{
				Comon.UserAnswer.Add(new TiMuInfo
				{
					ResID = array[i]["ID"].ToString(),
					ProblemTypeId = Convert.ToInt32(array[i]["ProblemTypeId"].ToString()),
					Analysis = array[i]["ExamAnalysis"].ToString(),
					Score = Convert.ToDouble(array[i]["Score"])
				});
				Comon.TestAnswer.Add(new TiMuInfo
				{
					ResID = array[i]["ID"].ToString(),
					ProblemTypeId = Convert.ToInt32(array[i]["ProblemTypeId"].ToString()),
					Answers = array[i]["Answers"].ToString().Replace(" ", "").Replace("\n", "").Replace("\r", "")
						.Replace("\u3000", ""),
					Score = Convert.ToDouble(array[i]["Score"])
				});
			}
			switch (this.ID)
			{
			case 1:
				this.btnWord.Visible = true;
				this.Exam_Click(new ExamBtn
				{
					Name = "btnWord"
				}, null);
				return;
			case 2:
				this.btnExcel.Visible = true;
				this.Exam_Click(new ExamBtn
				{
					Name = "btnExcel"
				}, null);
				return;
			case 3:
				this.btnPPT.Visible = true;
				this.Exam_Click(new ExamBtn
				{
					Name = "btnPPT"
				}, null);
				return;
			default:
				return;
			}
		}

		private void SetWindows()
		{
		}

		private void ReadQuestion(string ResId)
		{
			new Fenvevio_Problem().GetProblemById(ResId);
		}

		private void Exam_Click(object sender, EventArgs e)
		{
			// Re-entry guard: while pageLoading is true a render has started and not completed, so any
			// caller (button, label click, folder button) returns without redrawing.
			if (this.pageLoading)
			{
				return;
			}
			// Callers often pass a new ExamBtn that is not on the form, so only its Name matters
			// here and in SetBackColor.
			ExamBtn examBtn = (ExamBtn)sender;
			Htmls htmls = new Htmls();
			string content = "";
			this.btnname = examBtn.Name;
			string name;
			if ((name = examBtn.Name) != null)
			{
				DataRow[] array;
				List<TiMuInfo> list;
				if (name == "btnWord")
				{
					this.pTop.Visible = true;
					this.pUnder.Visible = true;
					// Only the first row and the first answer entry of type 651 are used. The page
					// is created as task number 21, and that same number appears in lblNo.
					array = this.ExamDt.Select("ProblemTypeId=651");
					this.ProblemTypeID = "651";
					list = Comon.UserAnswer.FindAll((TiMuInfo o) => o.ProblemTypeId == Convert.ToInt32(this.ProblemTypeID));
					content = htmls.Create(array[0], 21, list[0].Answers, list[0].isTag);
					this.webBrowser1.Document.Write(content);
					this.webBrowser1.Refresh();
					this.lblNo.Text = "21";
					this.SetRingImage(list[0]);
					// Set after Document.Write, so further renders are refused until
					// DocumentCompleted clears the flag.
					this.pageLoading = true;
				}
				else if (name == "btnExcel")
				{
					this.pTop.Visible = true;
					this.pUnder.Visible = true;
					array = this.ExamDt.Select("ProblemTypeId=652");
					this.ProblemTypeID = "652";
					list = Comon.UserAnswer.FindAll((TiMuInfo o) => o.ProblemTypeId == Convert.ToInt32(this.ProblemTypeID));
					content = htmls.Create(array[0], 22, list[0].Answers, list[0].isTag);
					this.webBrowser1.Document.Write(content);
					this.webBrowser1.Refresh();
					this.lblNo.Text = "22";
					this.SetRingImage(list[0]);
					this.pageLoading = true;
				}
				else if (name == "btnPPT")
				{
					this.pTop.Visible = true;
					this.pUnder.Visible = true;
					this.ProblemTypeID = "653";
					array = this.ExamDt.Select("ProblemTypeId=653");
					list = Comon.UserAnswer.FindAll((TiMuInfo o) => o.ProblemTypeId == Convert.ToInt32(this.ProblemTypeID));
					content = htmls.Create(array[0], 23, list[0].Answers, list[0].isTag);
					this.webBrowser1.Document.Write(content);
					this.webBrowser1.Refresh();
					this.lblNo.Text = "23";
					this.SetRingImage(list[0]);
					this.pageLoading = true;
				}
			}
			// After a render, the folder button changes from its initial "开始作答" text to "考生文件夹".
			// Its Tag is reset to false, which also overwrites the value that ClickStudentFolder
			// set.
			this.btnStudentFolder.Tag = false;
			this.btnStudentFolder.Text = "考生文件夹";
			this.SetBackColor(examBtn);
		}

		private void SetRingImage(TiMuInfo answer)
		{
			// There are four ring images for lblNo: marked or unmarked (isTag), each in an
			// answered form (non-empty Answers) and an unanswered form.
			if (answer.isTag)
			{
				if (answer.Answers.Length > 0)
				{
					this.lblNo.Image = Resources.LBGRing;
				}
				else
				{
					this.lblNo.Image = Resources.BLRing;
				}
			}
			else
			{
				if (answer.Answers.Length > 0)
				{
					this.lblNo.Image = Resources.BGRing;
				}
				else
				{
					this.lblNo.Image = Resources.BRing;
				}
			}
		}

		private void SetBackColor(ExamBtn Ebtn)
		{
			foreach (object obj in base.Controls)
			{
				if (obj.ToString().Contains("ExamBtn"))
				{
					ExamBtn examBtn = obj as ExamBtn;
					if (examBtn.Name == Ebtn.Name)
					{
						examBtn.SetBackColor = Color.White;
						examBtn.SetForeColor = Color.Black;
					}
					else
					{
						examBtn.SetBackColor = Color.Transparent;
						examBtn.SetForeColor = Color.White;
					}
				}
			}
		}

		private void KaoShiUI_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		private void KaoShiUI_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closes started by SubmitExam itself set isCloseFrm to Exit or Close first, so this
			// call returns at once instead of prompting again.
			this.SubmitExam();
		}

		/// <summary>
		/// Lets other code trigger the folder button as if it had been clicked, with the given tag.
		/// </summary>
		public void ClickStudentFolder(bool tag)
		{
			this.btnStudentFolder.Tag = tag;
			this.btnStudentFolder_Click(null, null);
		}

		private void btnStudentFolder_Click(object sender, EventArgs e)
		{
			// Opens the WEXAM\65000001 folder on the drive letter held in Comon.Volume.
			FileManage.openFolder(Comon.Volume + ":\\WEXAM\\65000001");
			List<TiMuInfo> list = Comon.UserAnswer.FindAll((TiMuInfo o) => o.ProblemTypeId == Convert.ToInt32(this.ProblemTypeID));
			// Marks the task as answered by storing the text "true"; SetRingImage only checks that
			// Answers is non-empty, so this switches the ring image to the answered form.
			list[0].Answers = "true";
			ExamBtn examBtn = new ExamBtn
			{
				Name = this.btnname
			};
			// Renders the current task again so lblNo shows the answered ring.
			this.Exam_Click(examBtn, null);
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox1.Checked)
			{
				base.TopMost = true;
				return;
			}
			base.TopMost = false;
		}

		private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// Clearing pageLoading here reopens Exam_Click, which sets it after each Document.Write; a
			// second click while a page is still loading is ignored.
			this.pageLoading = false;
			// DocumentCompleted can also fire for inner frames. Only the event for the browser's
			// own document goes on to hook the labels. pageLoading is cleared before this check
			// either way.
			if (e.Url.ToString() != this.webBrowser1.Url.ToString())
			{
				return;
			}
			// Every render writes a new document, so handlers are attached again to that
			// document's labels named with 21, 22 or 23.
			foreach (HtmlElement htmlElement in this.webBrowser1.Document.GetElementsByTagName("label"))
			{
				if (htmlElement.Name.Contains("21") || htmlElement.Name.Contains("22") || htmlElement.Name.Contains("23"))
				{
					htmlElement.Click += new HtmlElementEventHandler(this.tihaoClick);
				}
			}
		}

		private void tihaoClick(object sender, HtmlElementEventArgs e)
		{
			HtmlElement htmlElement = (HtmlElement)sender;
			ExamBtn examBtn = new ExamBtn();
			string id = "";
			// Maps the clicked label to its task: 21 to 651/btnWord, 22 to 652/btnExcel and 23 to
			// 653/btnPPT.
			if (htmlElement.Name == "21")
			{
				id = "651";
				examBtn.Name = "btnWord";
			}
			else
			{
				if (htmlElement.Name == "22")
				{
					id = "652";
					examBtn.Name = "btnExcel";
				}
				else
				{
					if (htmlElement.Name == "23")
					{
						id = "653";
						examBtn.Name = "btnPPT";
					}
				}
			}
			List<TiMuInfo> list = Comon.UserAnswer.FindAll((TiMuInfo o) => o.ProblemTypeId == Convert.ToInt32(id));
			// Toggles the task's mark flag, then renders again so SetRingImage shows the marked or
			// unmarked ring.
			if (list[0].isTag)
			{
				list[0].isTag = false;
			}
			else
			{
				list[0].isTag = true;
			}
			this.Exam_Click(examBtn, null);
		}

		public void SubmitExam()
		{
			// Both forms are looked up by name among the open forms. The KaoShiUI instance found
			// there is the one whose state and ExamDt are used.
			KaoShiUI kaoShiUI = (KaoShiUI)Application.OpenForms["KaoShiUI"];
			ChoiceFrm choiceFrm = (ChoiceFrm)Application.OpenForms["ChoiceFrm"];
			if (kaoShiUI.isCloseFrm == StateOfFormClose.Exit || kaoShiUI.isCloseFrm == StateOfFormClose.Close)
			{
				return;
			}
			if (MessageBox.Show("交卷前请确保Office2010程序及相关文件全部关闭\r\n确认要交卷吗?若要交卷，则考生不能再次进入", "全国计算机等级考试_信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
			{
				// On Cancel the form is shown again and remains open.
				base.Show();
				return;
			}
			// Checks every running process against the Word, Excel and PowerPoint process names
			// and asks about each one separately. Answering No, the default button, stops the
			// submit. Answering Yes kills the process, and any exception from Kill is ignored.
			Process[] processes = Process.GetProcesses();
			for (int i = 0; i < processes.Length; i++)
			{
				Process process = processes[i];
				string officeName = "";
				if ("WINWORD" == process.ProcessName)
				{
					officeName = "Word";
				}
				else
				{
					if ("EXCEL" == process.ProcessName)
					{
						officeName = "Excel";
					}
					else
					{
						if ("POWERPNT" == process.ProcessName)
						{
							officeName = "PowerPoint";
						}
					}
				}
				if (!string.IsNullOrEmpty(officeName))
				{
					if (MessageBox.Show("请先保存你的工作并关闭" + officeName + "，然后再交卷！\r\n\r\n如果确认已保存或关闭，请单击‘是’按钮。", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
					{
						base.Show();
						return;
					}
					try
					{
						process.Kill();
					}
					catch
					{
					}
				}
			}
			this.timer1.Enabled = false;
			if (MessageBox.Show("是否想知道您的成绩（真实考试没有这一项）", "全国计算机等级考试", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				// Exit makes the FormClosing call to SubmitExam return without asking again.
				// ChoiceFrm, if open, is closed with the same guard.
				base.isCloseFrm = StateOfFormClose.Exit;
				kaoShiUI.Close();
				base.Close();
				if (choiceFrm != null)
				{
					choiceFrm.isCloseFrm = StateOfFormClose.Close;
					choiceFrm.Close();
				}
				return;
			}
			new BlackScreenFrm().Show();
			kaoShiUI.isCloseFrm = StateOfFormClose.Close;
			// The result form gets the type id 650 + ID, so ID 2 gives 652, the Excel task.
			new ExamRerultFrm(kaoShiUI.ExamDt, 650 + this.ID).Show();
			kaoShiUI.Close();
			base.Close();
			if (choiceFrm != null)
			{
				choiceFrm.isCloseFrm = StateOfFormClose.Close;
				choiceFrm.Close();
			}
		}

		private void lblProgress_Click(object sender, EventArgs e)
		{
			new ProgressFrm().ShowDialog();
		}

		private void lblSubmit_Click(object sender, EventArgs e)
		{
			this.SubmitExam();
		}

		private void label1_Click(object sender, EventArgs e)
		{
			List<TiMuInfo> list = Comon.UserAnswer.FindAll((TiMuInfo o) => o.ProblemTypeId == Convert.ToInt32(this.ProblemTypeID));
			// Shows the written analysis stored for the current task's answer entry in a modal
			// dialog.
			MSExam.ExplainFrm ansparse = new MSExam.ExplainFrm(list[0].Analysis);
			ansparse.ShowDialog();
		}

		private void label2_Click(object sender, EventArgs e)
		{
			Comon.UserAnswer.FindAll((TiMuInfo o) => o.ProblemTypeId == Convert.ToInt32(this.ProblemTypeID));
			int examNo = Convert.ToInt32(StringTest.RemoveNotNumber(Comon.ExamNumber));
			// The page address is built from the number StringTest.RemoveNotNumber returns for
			// Comon.ExamNumber, and from the task index ProblemTypeID minus 650 (652 gives 2).
			string url = "http://video.examvideos.example/MS/" + examNo + "_" + (Convert.ToInt32(this.ProblemTypeID) - 650) + "_20150907.html";
			this.RunIE(url);
			Console.Write("");
		}

		private void RunIE(string url)
		{
			// Process.Start with an address opens it with the system's default handler.
			Process.Start(url);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every task button starts hidden, and Load shows one. Each button's Click is wired to
		/// Exam_Click here, as is BtnClick in the constructor. lblProgress sits at the same spot as
		/// lblSubmit but is hidden.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(KaoShiUI));
			this.btnChoice = new ExamBtn();
			this.btnWord = new ExamBtn();
			this.btnExcel = new ExamBtn();
			this.btnPPT = new ExamBtn();
			this.pMain = new Panel();
			this.webBrowser1 = new WebBrowser();
			this.pictureBox1 = new PictureBox();
			this.pUnder = new Panel();
			this.lblNo = new Label();
			this.pTop = new Panel();
			this.label2 = new Label();
			this.label1 = new Label();
			this.checkBox1 = new CheckBox();
			this.lblSubmit = new Label();
			this.lblProgress = new Label();
			this.btnStudentFolder = new Button();
			this.pMain.SuspendLayout();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			this.pUnder.SuspendLayout();
			this.pTop.SuspendLayout();
			base.SuspendLayout();
			this.btnChoice.BackColor = Color.White;
			this.btnChoice.Location = new Point(330, 9);
			this.btnChoice.Name = "btnChoice";
			this.btnChoice.SetBackColor = Color.White;
			this.btnChoice.SetContext = "选择题";
			this.btnChoice.SetForeColor = SystemColors.ControlText;
			this.btnChoice.SetImage = (Image)resources.GetObject("btnChoice.SetImage");
			this.btnChoice.Sign = null;
			this.btnChoice.Size = new Size(100, 85);
			this.btnChoice.TabIndex = 0;
			this.btnChoice.Visible = false;
			this.btnChoice.Click += new EventHandler(this.Exam_Click);
			this.btnWord.BackColor = Color.Transparent;
			this.btnWord.ForeColor = Color.White;
			this.btnWord.Location = new Point(12, 9);
			this.btnWord.Name = "btnWord";
			this.btnWord.SetBackColor = Color.Transparent;
			this.btnWord.SetContext = "字处理";
			this.btnWord.SetForeColor = Color.White;
			this.btnWord.SetImage = Resources.C1;
			this.btnWord.Sign = null;
			this.btnWord.Size = new Size(100, 85);
			this.btnWord.TabIndex = 0;
			this.btnWord.Visible = false;
			this.btnWord.Click += new EventHandler(this.Exam_Click);
			this.btnExcel.BackColor = Color.Transparent;
			this.btnExcel.ForeColor = Color.White;
			this.btnExcel.Location = new Point(16, 12);
			this.btnExcel.Name = "btnExcel";
			this.btnExcel.SetBackColor = Color.Transparent;
			this.btnExcel.SetContext = "电子表格";
			this.btnExcel.SetForeColor = Color.White;
			this.btnExcel.SetImage = Resources.C2;
			this.btnExcel.Sign = null;
			this.btnExcel.Size = new Size(100, 85);
			this.btnExcel.TabIndex = 0;
			this.btnExcel.Visible = false;
			this.btnExcel.Click += new EventHandler(this.Exam_Click);
			this.btnPPT.BackColor = Color.Transparent;
			this.btnPPT.ForeColor = Color.White;
			this.btnPPT.Location = new Point(29, 13);
			this.btnPPT.Name = "btnPPT";
			this.btnPPT.SetBackColor = Color.Transparent;
			this.btnPPT.SetContext = "演示文稿";
			this.btnPPT.SetForeColor = Color.White;
			this.btnPPT.SetImage = Resources.C3;
			this.btnPPT.Sign = null;
			this.btnPPT.Size = new Size(100, 85);
			this.btnPPT.TabIndex = 0;
			this.btnPPT.Visible = false;
			this.btnPPT.Click += new EventHandler(this.Exam_Click);
			this.pMain.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right);
			this.pMain.Controls.Add(this.webBrowser1);
			this.pMain.Controls.Add(this.pictureBox1);
			this.pMain.Controls.Add(this.pUnder);
			this.pMain.Controls.Add(this.pTop);
			this.pMain.Location = new Point(0, 100);
			this.pMain.Name = "pMain";
			this.pMain.Size = new Size(985, 481);
			this.pMain.TabIndex = 1;
			this.webBrowser1.Dock = DockStyle.Fill;
			this.webBrowser1.Location = new Point(0, 33);
			this.webBrowser1.MinimumSize = new Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new Size(985, 410);
			this.webBrowser1.TabIndex = 3;
			this.webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
			this.pictureBox1.BackColor = Color.DarkGray;
			this.pictureBox1.Dock = DockStyle.Bottom;
			this.pictureBox1.Location = new Point(0, 443);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(985, 3);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			this.pUnder.Controls.Add(this.lblNo);
			this.pUnder.Dock = DockStyle.Bottom;
			this.pUnder.Location = new Point(0, 446);
			this.pUnder.Name = "pUnder";
			this.pUnder.Size = new Size(985, 35);
			this.pUnder.TabIndex = 1;
			this.pUnder.Visible = false;
			this.lblNo.Font = new Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.lblNo.Image = Resources.Ring;
			this.lblNo.Location = new Point(13, -1);
			this.lblNo.Name = "lblNo";
			this.lblNo.Size = new Size(36, 36);
			this.lblNo.TabIndex = 0;
			this.lblNo.Text = "41";
			this.lblNo.TextAlign = ContentAlignment.MiddleCenter;
			this.pTop.Controls.Add(this.label2);
			this.pTop.Controls.Add(this.label1);
			this.pTop.Dock = DockStyle.Top;
			this.pTop.Location = new Point(0, 0);
			this.pTop.Name = "pTop";
			this.pTop.Size = new Size(985, 33);
			this.pTop.TabIndex = 0;
			this.pTop.Visible = false;
			this.label2.Cursor = Cursors.Hand;
			this.label2.ForeColor = Color.White;
			this.label2.Image = Resources.blue;
			this.label2.Location = new Point(99, 2);
			this.label2.Name = "label2";
			this.label2.Size = new Size(83, 29);
			this.label2.TabIndex = 1;
			this.label2.Text = "视频解析";
			this.label2.TextAlign = ContentAlignment.MiddleCenter;
			this.label2.Click += new EventHandler(this.label2_Click);
			this.label1.Cursor = Cursors.Hand;
			this.label1.ForeColor = Color.White;
			this.label1.Image = Resources.blue;
			this.label1.Location = new Point(1, 2);
			this.label1.Name = "label1";
			this.label1.Size = new Size(83, 29);
			this.label1.TabIndex = 0;
			this.label1.Text = "文字解析";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			this.label1.Click += new EventHandler(this.label1_Click);
			this.checkBox1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.checkBox1.AutoSize = true;
			this.checkBox1.BackColor = Color.Transparent;
			this.checkBox1.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.checkBox1.ForeColor = Color.White;
			this.checkBox1.Location = new Point(883, 13);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new Size(84, 16);
			this.checkBox1.TabIndex = 2;
			this.checkBox1.Text = "保持在前面";
			this.checkBox1.UseVisualStyleBackColor = false;
			this.checkBox1.Visible = false;
			this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
			this.lblSubmit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblSubmit.Cursor = Cursors.Hand;
			this.lblSubmit.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.lblSubmit.ForeColor = Color.Black;
			this.lblSubmit.Location = new Point(881, 40);
			this.lblSubmit.Name = "lblSubmit";
			this.lblSubmit.Size = new Size(92, 57);
			this.lblSubmit.TabIndex = 12;
			this.lblSubmit.Text = "交卷";
			this.lblSubmit.TextAlign = ContentAlignment.MiddleCenter;
			this.lblSubmit.Click += new EventHandler(this.lblSubmit_Click);
			this.lblProgress.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblProgress.Cursor = Cursors.Hand;
			this.lblProgress.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.lblProgress.ForeColor = Color.Black;
			this.lblProgress.Location = new Point(881, 40);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new Size(92, 57);
			this.lblProgress.TabIndex = 11;
			this.lblProgress.Text = "作答进度";
			this.lblProgress.TextAlign = ContentAlignment.MiddleCenter;
			this.lblProgress.Visible = false;
			this.lblProgress.Click += new EventHandler(this.lblProgress_Click);
			this.btnStudentFolder.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnStudentFolder.Cursor = Cursors.Hand;
			this.btnStudentFolder.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.btnStudentFolder.Location = new Point(774, 40);
			this.btnStudentFolder.Name = "btnStudentFolder";
			this.btnStudentFolder.Size = new Size(92, 57);
			this.btnStudentFolder.TabIndex = 8;
			this.btnStudentFolder.Tag = "true";
			this.btnStudentFolder.Text = "开始作答";
			this.btnStudentFolder.UseVisualStyleBackColor = true;
			this.btnStudentFolder.Click += new EventHandler(this.btnStudentFolder_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			this.BackgroundImage = Resources.KSBase;
			base.ClientSize = new Size(984, 581);
			base.Controls.Add(this.lblSubmit);
			base.Controls.Add(this.lblProgress);
			base.Controls.Add(this.btnStudentFolder);
			base.Controls.Add(this.checkBox1);
			base.Controls.Add(this.pMain);
			base.Controls.Add(this.btnPPT);
			base.Controls.Add(this.btnExcel);
			base.Controls.Add(this.btnWord);
			base.Controls.Add(this.btnChoice);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.Name = "KaoShiUI";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "二级MS OFFICE高级应用";
			base.Load += new EventHandler(this.KaoShiUI_Load);
			base.FormClosed += new FormClosedEventHandler(this.KaoShiUI_FormClosed);
			base.FormClosing += new FormClosingEventHandler(this.KaoShiUI_FormClosing);
			this.pMain.ResumeLayout(false);
			((ISupportInitialize)this.pictureBox1).EndInit();
			this.pUnder.ResumeLayout(false);
			this.pTop.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
