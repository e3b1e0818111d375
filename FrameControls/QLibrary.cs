/*
 * Builds a question-library screen with a left column of category buttons, a header strip and a
 * scrolling right panel. The right panel lists exam papers and, for one category, an expandable
 * chapter tree showing answer rates per chapter. On load the control creates the buttons from the
 * top-level groups and at once shows category 0. Clicking a button rebuilds the right panel for
 * that button's index, which is stored in the ID field. Double-clicking a paper or chapter checks
 * that the course is active, fills the shared Parameters settings (and, for papers, Comon), then
 * opens the next window. Chapter expansion and the rate figures read the classification and record
 * tables, which the chapter branch of the category click loads first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SystemHelpLibrary.BLL;
using SystemHelpLibrary.Common;
using SystemHelpLibrary.Model;
using static SystemFrame.Frame.Mf;
using SystemFrame.Frame;
using SystemFrame.Properties;
using JalsaVel;
using SystemFrame.NewFrame;

namespace SystemFrame.FrameControls
{
    public class QLibrary : UserControl
    {
        /// <summary>
        /// Classification table passed to GetSonsId to collect a chapter's descendant ids. It is
        /// loaded only when category 1 is shown, which is also the only place chapter rows, and so
        /// their click handlers, are created.
        /// </summary>
        private DataTable classifyDt;
        /// <summary>
        /// Answer records filtered by ClassId and ifRight to count attempts and correct answers per
        /// chapter; loaded together with classifyDt.
        /// </summary>
        private DataTable recordDt;
        private IContainer components = null;
        /// <summary>
        /// Index of the selected left-hand button (its Tag), not a database id. It decides which
        /// list lbl_Click builds, the Goal values, and whether ExamDoubleClick opens the exam
        /// window or the choice form.
        /// </summary>
        private int ID;
        private Panel pLeft;
        private Panel pRight;
        private PictureBox pictureBox1;
        private Panel pTitle;

        public QLibrary()
        {
            InitializeComponent();
        }

        private void QLibrary_Load(object sender, EventArgs e)
        {
            int x = 0;
            int y = 0;

            List<SystemHelpLibrary.Model.Fenvevio_Classify> fenvevioClassifyList = new SystemHelpLibrary.BLL.Fenvevio_Classify().GetExamGroup();
            // A null list stops loading with a message and shows no category; an empty list still
            // falls through to show category 0.
            if (fenvevioClassifyList != null)
            {
                // Only groups whose ParentId is 0 or -1 become buttons. Their position in this
                // list, not their Id, becomes the Tag that lbl_Click reads.
                List<SystemHelpLibrary.Model.Fenvevio_Classify> topGroups = fenvevioClassifyList.FindAll(o=>o.ParentId== 0 || o.ParentId == -1);
                for (int i = 0; i < topGroups.Count; i++)
                {
                    Label label = new Label();
                    Image img = null;
                    // The first button uses the E artwork and the rest use the C artwork, matching
                    // the pairs lbl_MouseUp swaps between.
                    if (i > 0)
                    {
                        img = Resources.btnSideC1;
                    }
                    else
                    {
                        img = Resources.btnSideE1;
                    }
                    label.Text = topGroups[i].Name;
                    label.Size = new Size(190, 45);
                    label.Location = new Point(x, y);
                    label.Image = img;
                    label.AutoSize = false;
                    label.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte) (134)));
                    label.ForeColor = Color.White;
                    label.TextAlign = ContentAlignment.MiddleCenter;
                    label.MouseLeave += new EventHandler(lbl_MouseLeave);
                    label.MouseMove += new MouseEventHandler(lbl_MouseMove);
                    label.MouseUp += new MouseEventHandler(lbl_MouseUp);
                    label.Click += new EventHandler(lbl_Click);
                    label.Tag = i;
                    label.Cursor = Cursors.Hand;
                    // 45 is the label height, so the buttons stack with no gap.
                    y += 45;
                    pLeft.Controls.Add(label);
                }
            }
            else
            {
                MessageBox.Show(this, "课程没有数据，请下载数据！");
                return;
            }
            // A throwaway label with Tag 0 shows the first category on load without a user click;
            // lbl_Click does not change the button images.
            lbl_Click(new Label {Tag = 0}, null);
        }

        /// <summary>
        /// Toggles a chapter row, with Checked holding the expanded state. Expanding loads the
        /// child chapters as sub rows inside the row and pushes lower rows down. Collapsing removes
        /// the sub rows and pulls lower rows back up.
        /// </summary>
        private void CharpterClick(object sender, EventArgs e)
        {
            QLibraryCharpter charpter = sender as QLibraryCharpter;
            SystemHelpLibrary.Model.Fenvevio_Classify tag = (SystemHelpLibrary.Model.Fenvevio_Classify) charpter.Tag;
            if (!charpter.Checked)
            {
                charpter.ImgStatus = Resources.subtract;
                charpter.Checked = true;

                List<SystemHelpLibrary.Model.Fenvevio_Classify> listFenvevioClassify = new SystemHelpLibrary.BLL.Fenvevio_Classify().GetChapterGroup("0", tag.Id.ToString());
                int x = 0;
                // Sub rows start just below the chapter's own header, so the first one sits at the
                // current height of the collapsed row.
                int y = charpter.Height;
                for(int i = 0; i < listFenvevioClassify.Count; i++)
                {
                    QLibraryCharpterSub chapterSub = new QLibraryCharpterSub();
                    chapterSub.ImgStatus = Resources.sanjiao;
                    chapterSub.ClickEnable = false;
                    chapterSub.Title = listFenvevioClassify[i].Name;
                    chapterSub.Step = listFenvevioClassify[i].TotalProb.ToString();
                    chapterSub.Tag = listFenvevioClassify[i];
                    chapterSub.Location = new Point(x, y);

                    string sonIds = new SystemHelpLibrary.BLL.Fenvevio_Classify().GetSonsId(classifyDt, listFenvevioClassify[i].Id.ToString());
                    // The id list is the chapter id followed by whatever GetSonsId returns, so
                    // attempts on all descendant classes count toward this row.
                    int totalCount = recordDt.Select("ClassId in(" + listFenvevioClassify[i].Id.ToString() + sonIds + ")").Length;
                    int totalRight = recordDt.Select("ClassId in(" + listFenvevioClassify[i].Id.ToString() + sonIds + ") and ifRight=1").Length;

                    // Integer percentage of correct records, truncated: 7 right out of 9 gives 700
                    // / 9 = 77, shown as "77%". No records gives "0%" instead of dividing by zero.
                    chapterSub.Rate = totalCount == 0 ? "0%" : (totalRight * 100 / totalCount).ToString() + "%";
                    // Step is overwritten here with attempts over total problems, replacing the
                    // TotalProb-only value set above.
                    chapterSub.Step = totalCount.ToString() + "/" + listFenvevioClassify[i].TotalProb.ToString();

                    chapterSub.CharpterSubClick += new EventHandler(CharpterClick);
                    chapterSub.CharpterSubDoubleClick += new EventHandler(CharpterDoubleClick);
                    chapterSub.Cursor = Cursors.Hand;

                    y += chapterSub.Height;
                    charpter.Controls.Add(chapterSub);
                    // The chapter grows after each sub row, so its final height covers all of
                    // them.
                    charpter.Size = new Size(charpter.Width, y);
                }
                foreach (object item in pRight.Controls)
                {
                    if (item.ToString().Contains("QLibraryCharpter"))
                    {
                        QLibraryCharpter QLibraryCharpterTmp = item as QLibraryCharpter;
                        Point PointTmp = QLibraryCharpterTmp.Location;
                        // Rows lying below the expanded one shift down by its growth over the
                        // collapsed height of 30. For example, three 25-pixel sub rows make it 105
                        // high and move later rows down 75.
                        if (PointTmp.Y > charpter.Location.Y)
                        {
                            QLibraryCharpterTmp.Location = new Point(QLibraryCharpterTmp.Location.X, QLibraryCharpterTmp.Location.Y + charpter.Height - 30);
                        }
                    }
                }
            }
            else
            {
                charpter.ImgStatus = Resources.plus;
                charpter.Checked = false;
                // The index is reset after each removal because Remove shifts the later controls
                // to lower positions.
                for (int i = 0; i < charpter.Controls.Count; i++)
                {
                    if (charpter.Controls[i].ToString().Contains("QLibraryCharpterSub"))
                    {
                        charpter.Controls.Remove(charpter.Controls[i]);
                        i = 0;
                    }
                }
                int x = 0;
                // The expanded height is kept before the row is set back to 30, so lower rows move
                // up by the amount they moved down, e.g. 105 - 30 = 75.
                int y = charpter.Height;
                charpter.Size = new Size(charpter.Width, 30);
                foreach (object item in pRight.Controls)
                {
                    if (item.ToString().Contains("QLibraryCharpter"))
                    {
                        QLibraryCharpter QLibraryCharpterTmp = item as QLibraryCharpter;
                        Point PointTmp = QLibraryCharpterTmp.Location;
                        if (PointTmp.Y > charpter.Location.Y)
                        {
                            QLibraryCharpterTmp.Location = new Point(x, QLibraryCharpterTmp.Location.Y - (y - charpter.Height));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts a random practice from a chapter or sub row. It draws up to 30 top-level problems
        /// (upid &lt;= 0) at random from the chapter and its descendant classes, with TestTimeleft
        /// 120 and exam number "-1".
        /// </summary>
        private void CharpterDoubleClick(object sender, EventArgs e)
        {
            if (!Parameters.CurrentCourse.IsActive)
            {
                MessageBox.Show(this, "请激活后使用，谢谢！", "提示");
                return;
            }
            Parameters.isExam = 0;
            // The sender's type name decides which control class the Tag is read from; both carry
            // a classify model.
            string typeName = sender.GetType().ToString();
            SystemHelpLibrary.Model.Fenvevio_Classify tag = null;
            if (typeName.Contains(".QLibraryCharpterSub"))
            {
                QLibraryCharpterSub sub = sender as QLibraryCharpterSub;
                tag = (SystemHelpLibrary.Model.Fenvevio_Classify) sub.Tag;
            }
            else
            {
                QLibraryCharpter charpter = sender as QLibraryCharpter;
                tag = (SystemHelpLibrary.Model.Fenvevio_Classify) charpter.Tag;
            }
            string strSqlID = tag.Id.ToString() + new SystemHelpLibrary.BLL.Fenvevio_Classify().GetSonsId(classifyDt, tag.Id.ToString());
            DataTable problemdt = new SystemHelpLibrary.BLL.Fenvevio_Problem().GetProblem("select * from Fenvevio_Problem where parentid in (" + strSqlID + ") and upid<=0 ORDER BY RANDOM() limit 30");
            // An empty result stops here, before any shared Parameters other than isExam have
            // changed.
            if (problemdt.Rows.Count == 0)
            {
                MessageBox.Show(this, "未找到该考点试题！", "提示");
                return;
            }
            Parameters.TestTimeleft = 120;
            Parameters.examPa = new ExamPara { ExamName = tag.Name, ExamNumber = "-1" };
            Parameters.EntryType = 1;
            new TestPaperFrame(problemdt, tag.Name).Show();
        }

        /// <summary>
        /// Opens a paper from a list row whose Tag holds the exam number. The row's attempt counter
        /// is raised and UpdateTimesByNumber is called only after the paper's problems are found.
        /// </summary>
        private void ExamDoubleClick(object sender, EventArgs e)
        {
            if (!Parameters.CurrentCourse.IsActive)
            {
                MessageBox.Show(this, "请激活后使用，谢谢！", "提示");
                return;
            }
            Parameters.isExam = 1;
            QLibraryList list = sender as QLibraryList;
            string ExamStrID = list.Tag.ToString();
            new SystemHelpLibrary.BLL.Fenvevio_Match().Select();
            // Single quotes in the number are doubled so it stays one SQL string literal, e.g. a'b
            // becomes a''b.
            DataTable problemdt = new SystemHelpLibrary.BLL.Fenvevio_Problem().GetProblem("select * from Fenvevio_Problem where ExamStrID ='" + ExamStrID.Replace("'", "''") + "' and upid<=0 order by OrderNo");
            if (problemdt.Rows.Count == 0)
            {
                MessageBox.Show(this, "未找到该试卷所包含的试题！", "提示");
                return;
            }
            list.Time = (Convert.ToInt32(list.Time) + 1).ToString();
            new SystemHelpLibrary.BLL.Fenvevio_Exam().UpdateTimesByNumber(ExamStrID, this.ID);
            Parameters.examPa = new ExamPara { ExamName = list.Title, ExamNumber = ExamStrID };
            // TestTimeleft receives the paper's time limit, the Time column of its exam model (the
            // list's Time column shows the attempt count).
            Parameters.TestTimeleft = new SystemHelpLibrary.DAL.Fenvevio_Exam().GetModelByNumber(ExamStrID).Time;
            Parameters.EntryType = 2;
            Comon.ExamNumber = ExamStrID;
            //删除文件夹
            FileManage.DirectoryDeleted(Comon.Volume+":\\WEXAM\\65000001");
            int paperNo = 0;
            // Categories 1 to 3 unpack and stage the paper's files and open the exam window;
            // category 0 clears moni and opens the choice form instead.
            if (this.ID != 0)//正式考试
            {
                // Only the digits of the exam number are kept. The archive prefix is the course
                // Sign's first character plus the paper number padded to two digits, e.g. paper 7
                // gives "07" and 12 gives "12".
                paperNo = Convert.ToInt32(StringTest.RemoveNotNumber(ExamStrID));
                Comon.operFile = Parameters.CurrentCourse.Sign.Substring(0, 1) + (paperNo <= 9 ? "0" + paperNo.ToString() : paperNo.ToString());//规定试卷压缩包文件名格式
                FileManage.CreateDirectory(Comon.Volume + ":\\WEXAM\\65000001");//创建指定文件夹
                FileManage.UnRar(AppDomain.CurrentDomain.BaseDirectory + "data\\" + Parameters.CurrentCourse.Sign + "\\Images\\Toprar\\" + Comon.operFile + "Question.nfs", Comon.Volume + ":\\WEXAM\\65000001");//解压缩 
              
                FileManage.DirectoryDeleted(AppDomain.CurrentDomain.BaseDirectory + "temp");//删除文件夹数据，防止出现之前的版本问题
                FileManage.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "temp");//防止数据文件保存不完整

                // Files are moved only after temp has been emptied and recreated, so the next
                // module sees only this paper's files.
                SystemFrame.NewFrame.SystemHelp.MoveTwoMsStandardFiles(Comon.Volume + ":\\WEXAM\\65000001", AppDomain.CurrentDomain.BaseDirectory + "temp");//移动下一个模块
                new KaoShiUI(list.Title, list.Goal,this.ID).Show();
            }
            else
            {
                Parameters.moni = false;
                new ChoiceFrm().Show();
            }
            // The main window is hidden after either window opens.
            MainFrmf.Hide();
        }

        /// <summary>
        /// Rebuilds the header and right panel for the category index held in the sender's Tag.
        /// Case 0 lists simulated papers with Goal 20. Cases 1 to 3 list that type's papers, with
        /// Goal 30 for 1 and 2 and Goal 20 for 3. Any other index leaves both panels empty.
        /// </summary>
        private void lbl_Click(object sender, EventArgs e)
        {
            // The previous category's rows are disposed, as removing them alone keeps their
            // window handles.
            for (int i = pRight.Controls.Count - 1; i >= 0; i--) pRight.Controls[i].Dispose();
            for (int i = pTitle.Controls.Count - 1; i >= 0; i--) pTitle.Controls[i].Dispose();
            pRight.Controls.Clear();
            pTitle.Controls.Clear();
            int x = 0;
            int y = 0;
            Label label = sender as Label;
            // Tag is the button index set in QLibrary_Load, or 0 from the load-time call.
            this.ID = Convert.ToInt32(label.Tag);
            switch (this.ID)
            {
                case 0:  //仿考试
                    // An empty QLibraryList serves as the column header row in pTitle.
                    pTitle.Controls.Add(new QLibraryList());
                    Parameters.moni = true;//代表是仿真考试
                    List<SystemHelpLibrary.Model.Fenvevio_Exam> list = new SystemHelpLibrary.BLL.Fenvevio_Exam().GetExamModels(0);
                    for (int i = 0; i < list.Count; i++)
                    {
                        QLibraryList qlist = new QLibraryList();
                        qlist.Number = (i + 1).ToString();
                        qlist.Title = list[i].ExamName;
                        // The exam number travels in Tag and is read back by ExamDoubleClick.
                        qlist.Tag = list[i].Number;
                        qlist.Time = list[i].Times.ToString();
                        qlist.Goal = "20";
                        qlist.Location = new Point(x, y);
                        qlist.pDoubleClick += new EventHandler(ExamDoubleClick);
                        qlist.Cursor = Cursors.Hand;
                        y += qlist.Height;
                        pRight.Controls.Add(qlist);
                    }

                    break;
                case 1:  //章节练习
                case 2:  //专项练习
                case 3:  //易错练习
                    Parameters.moni = false;
                    pTitle.Controls.Add(new QLibraryList());
                    Parameters.moni = false;//代表其它两种考试
                    List<SystemHelpLibrary.Model.Fenvevio_Exam> exams = new SystemHelpLibrary.BLL.Fenvevio_Exam().GetExamModels(this.ID);
                    for (int i = 0; i < exams.Count; i++)
                    {
                        QLibraryList qlist = new QLibraryList();
                        qlist.Number = (i + 1).ToString();
                        qlist.Title = exams[i].ExamName;
                        qlist.Tag = exams[i].Number;
                        qlist.Time = exams[i].Times.ToString();
                        if (ID == 1 || ID == 2)
                        {
                            qlist.Goal = "30";
                        }
                        else
                        {
                            qlist.Goal = "20";
                        }
                        qlist.Location = new Point(x, y);
                        qlist.pDoubleClick += new EventHandler(ExamDoubleClick);
                        qlist.Cursor = Cursors.Hand;
                        y += qlist.Height;
                        pRight.Controls.Add(qlist);
                    }
                    // Chapter rows continue at y below the paper rows, so the papers stay on top
                    // and never move when chapters expand.
                    if (ID == 1)//章节练习：章节树
                    {
                        classifyDt = new SystemHelpLibrary.BLL.Fenvevio_Classify().GetClassify();
                        recordDt = new SystemHelpLibrary.BLL.Fenvevio_Record().GetDataTable();
                        List<SystemHelpLibrary.Model.Fenvevio_Classify> chapters = new SystemHelpLibrary.BLL.Fenvevio_Classify().GetChapterGroup("0", 0);
                        // A null chapter list leaves only the papers.
                        for (int i = 0; chapters != null && i < chapters.Count; i++)
                        {
                            QLibraryCharpter charpter = new QLibraryCharpter();
                            charpter.ImgStatus = Resources.plus;
                            charpter.Title = chapters[i].Name;
                            string ids = chapters[i].Id.ToString() + new SystemHelpLibrary.BLL.Fenvevio_Classify().GetSonsId(classifyDt, chapters[i].Id.ToString());
                            int totalCount = recordDt.Select("ClassId in(" + ids + ")").Length;
                            int totalRight = recordDt.Select("ClassId in(" + ids + ") and ifRight=1").Length;
                            charpter.Rate = totalCount == 0 ? "0%" : (totalRight * 100 / totalCount).ToString() + "%";
                            charpter.Step = totalCount.ToString() + "/" + chapters[i].TotalProb.ToString();
                            charpter.Tag = chapters[i];
                            charpter.Location = new Point(x, y);
                            charpter.Click += new EventHandler(CharpterClick);
                            charpter.DoubleClick += new EventHandler(CharpterDoubleClick);
                            charpter.Cursor = Cursors.Hand;
                            y += charpter.Height;
                            pRight.Controls.Add(charpter);
                        }
                    }
                    break;
            }
        }

        private void lbl_MouseLeave(object sender, EventArgs e)
        {
            Label label = sender as Label;
            label.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Hovering gives a translucent grey backing (alpha 75), which MouseLeave clears back to
        /// transparent.
        /// </summary>
        private void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            Label label = sender as Label;
            label.BackColor = Color.FromArgb(75, 210, 210, 210);
        }

        /// <summary>
        /// Marks the pressed button by giving it the "2" image of its pair and resetting every
        /// other button to its "1" image. Tag 0 uses the E pair and higher tags the C pair; the
        /// PictureBox divider in pLeft is skipped.
        /// </summary>
        private void lbl_MouseUp(object sender, MouseEventArgs e)
        {
            Image Img = null;
            Label label = sender as Label;
            foreach (object item in pLeft.Controls)
            {
                if (!item.ToString().Contains("PictureBox"))
                {
                    Label labelTmp = item as Label;
                    if (Convert.ToInt32(labelTmp.Tag) > 0)
                    {
                        Img = Resources.btnSideC1;
                        if(label== labelTmp)
                        {
                            Img = Resources.btnSideC2;
                        }
                    }
                    else
                    {
                        Img = Resources.btnSideE1;
                        if (label == labelTmp)
                        {
                            Img = Resources.btnSideE2;
                        }
                    }
                    labelTmp.Image = Img;
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed layout: pLeft is the button column with a 3-pixel divider docked on its right, and
        /// pTitle is a 30-pixel header at x 190. pRight is the scrolling list directly below
        /// pTitle, so rows placed from y 0 start under the header.
        /// </summary>
        private void InitializeComponent()
        {
            this.pLeft = new System.Windows.Forms.Panel();
            this.pRight = new System.Windows.Forms.Panel();
            this.pTitle = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pLeft
            // 
            this.pLeft.BackColor = System.Drawing.Color.Transparent;
            this.pLeft.Controls.Add(this.pictureBox1);
            this.pLeft.Location = new System.Drawing.Point(1, 0);
            this.pLeft.Name = "pLeft";
            this.pLeft.Size = new System.Drawing.Size(189, 459);
            this.pLeft.TabIndex = 0;
            // 
            // pRight
            // 
            this.pRight.AutoScroll = true;
            this.pRight.BackColor = System.Drawing.Color.White;
            this.pRight.Location = new System.Drawing.Point(190, 30);
            this.pRight.Name = "pRight";
            this.pRight.Size = new System.Drawing.Size(708, 429);
            this.pRight.TabIndex = 0;
            // 
            // pTitle
            // 
            this.pTitle.BackColor = System.Drawing.Color.White;
            this.pTitle.Location = new System.Drawing.Point(190, 0);
            this.pTitle.Name = "pTitle";
            this.pTitle.Size = new System.Drawing.Size(707, 30);
            this.pTitle.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox1.Image = global::SystemFrame.Properties.Resources.GayLineV;
            this.pictureBox1.Location = new System.Drawing.Point(186, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(3, 459);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // QLibrary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pTitle);
            this.Controls.Add(this.pRight);
            this.Controls.Add(this.pLeft);
            this.Name = "QLibrary";
            this.Size = new System.Drawing.Size(900, 460);
            this.Load += new System.EventHandler(this.QLibrary_Load);
            this.pLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
