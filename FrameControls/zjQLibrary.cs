/*
 * Builds a two-pane question library view: a column of category labels on the left and, on the
 * right, paper or chapter rows for the chosen category. On load it creates two side labels in
 * pLeft and calls lbl_Click with a throwaway label tagged 0, so category 0 is shown first.
 * lbl_Click empties pRight and pTitle, stores the category in ID and lists that category's papers.
 * Double-clicking a paper runs ExamDoubleClick, which sets shared
 * SystemHelpLibrary.Common.Parameters values, prepares files and opens an exam window chosen by
 * ID. CharpterClick expands or collapses chapter rows, and CharpterDoubleClick starts a random
 * self-test of at most 30 problems.
 */
namespace SystemFrame.FrameControls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    public class zjQLibrary : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Left column holding the category labels, placed under one another, next to a 3-pixel
        /// divider image (pictureBox1) docked at its right edge.
        /// </summary>
        private Panel pLeft;
        /// <summary>
        /// Scrollable list area. lbl_Click stacks rows in it from Y = 0, each row one row-height
        /// below the one before.
        /// </summary>
        private Panel pRight;
        private PictureBox pictureBox1;
        private Panel pTitle;
        /// <summary>
        /// Classification table passed to GetSonsId when a chapter row is expanded or
        /// double-clicked.
        /// </summary>
        private System.Data.DataTable classifyDt;
        /// <summary>
        /// Answer records filtered on ClassId and ifRight to work out each chapter's progress and
        /// accuracy.
        /// </summary>
        private System.Data.DataTable recordDt;
        /// <summary>
        /// Category of the list shown last, set in lbl_Click. ExamDoubleClick reads it to choose
        /// between the choice window (0) and the operation exam (any other value).
        /// </summary>
        private int ID;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only when called from Dispose(), not from the
            // finalizer. The base call then releases the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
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
            this.pLeft.Location = new System.Drawing.Point(1,0);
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

        #endregion
        /// <summary>
        /// Control layout comes from InitializeComponent. The category labels and the first list
        /// are built later, in the Load handler.
        /// </summary>
        public zjQLibrary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the two category labels and then shows category 0.
        /// </summary>
        private void QLibrary_Load(object sender, System.EventArgs e)
        {
            int recordX = 0;
            int recordY = 0;
            // Each label is 45 high, so label i sits at Y = 45 × i: 0 for "公共基础" (Tag 0) and 45
            // for "MS教程" (Tag 1).
            const int recordHeight = 45;           
           
             for (int i = 0; i < 2; i++)
            {
                Label lbl = new Label();               
                Image img=null;
               
                    // Every label starts with the btnSideC1 image. lbl_MouseUp later swaps in
                    // images according to each label's Tag.
                    img = Properties.Resources.btnSideC1;                
                if (i == 0)
                {
                    lbl.Text = "公共基础";
                }
                else
                {
                    lbl.Text = "MS教程";

                }

                lbl.Size = new System.Drawing.Size(190, recordHeight);
                lbl.Location = new System.Drawing.Point(recordX, recordY);
                lbl.Image=img;               
                lbl.AutoSize = false;
                lbl.Font=new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,  ((byte)(134)));                 
                lbl.ForeColor = System.Drawing.Color.White;                
                lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                lbl.MouseLeave += new System.EventHandler(this.lbl_MouseLeave);
                lbl.MouseMove += new MouseEventHandler(this.lbl_MouseMove);
                lbl.MouseUp += new MouseEventHandler(this.lbl_MouseUp);
                lbl.Click += new System.EventHandler(this.lbl_Click);                
                // The Tag is the category index that lbl_Click reads. It also decides which image
                // set lbl_MouseUp uses.
                lbl.Tag = i;
                lbl.Cursor = System.Windows.Forms.Cursors.Hand;
                recordY = recordY + recordHeight;
                pLeft.Controls.Add(lbl);
            }
            // The sender here is a new Label that is not in pLeft. Only its Tag is read, so the
            // first list loads without a mouse event and no side label image changes.
            lbl_Click(new Label() { Tag = 0 }, null);          
        }

        /// <summary>
        /// Removes the hover tint that lbl_MouseMove applies.
        /// </summary>
        private void lbl_MouseLeave(object sender, System.EventArgs e)
        {
            Label lbl = sender as Label;
            lbl.BackColor = System.Drawing.Color.Transparent;
        }

        private void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            Label lbl = sender as Label;
            // Alpha 75 gives a light grey overlay while the label's own image still shows through.
            lbl.BackColor = System.Drawing.Color.FromArgb(75,210, 210, 210);
        }

        /// <summary>
        /// Repaints every side label after a mouse release: the label that was released gets the
        /// "2" image of its set and all the others get the "1" image.
        /// </summary>
        private void lbl_MouseUp(object sender, MouseEventArgs e)
        {
            Image img = null;
            Label label = (sender as Label);
            foreach (object control in this.pLeft.Controls)
            {
                // The divider PictureBox is skipped by checking its type name. Any other control
                // in pLeft is assumed to be a Label.
                if (!control.ToString().Contains("PictureBox"))
                {
                    Label sideLabel = control as Label;
                    // Labels with a Tag above 0 use the btnSideC images and the label tagged 0
                    // uses btnSideE. For example, releasing on Tag 1 gives it btnSideC2 and gives
                    // Tag 0 btnSideE1.
                    if (System.Convert.ToInt32(sideLabel.Tag) > 0)
                    {
                        img = SystemFrame.Properties.Resources.btnSideC1;
                        if (label == sideLabel)
                        {
                            img = SystemFrame.Properties.Resources.btnSideC2;
                        }
                    }
                    else
                    {
                        img = SystemFrame.Properties.Resources.btnSideE1;
                        if (label == sideLabel)
                        {
                            img = SystemFrame.Properties.Resources.btnSideE2;
                        }
                    }
                    sideLabel.Image = img;
                }
            }
        }

        /// <summary>
        /// Rebuilds the title and list for the category in the sender's Tag. An unknown category
        /// (anything outside 0–3) returns after both panels have already been emptied.
        /// </summary>
        private void lbl_Click(object sender, System.EventArgs e)
        {
            // Both panels are emptied first because recordY restarts at 0, so leftover rows would
            // sit under the new ones. They are disposed, as removing them alone keeps their window
            // handles.
            for (int i = pRight.Controls.Count - 1; i >= 0; i--) pRight.Controls[i].Dispose();
            for (int i = pTitle.Controls.Count - 1; i >= 0; i--) pTitle.Controls[i].Dispose();
            pRight.Controls.Clear();
            pTitle.Controls.Clear();
            int recordX = 0;
            int recordY = 0;
            Label lbl = sender as Label;        
            int category = System.Convert.ToInt32(lbl.Tag);
            // The category is kept for ExamDoubleClick, which opens its papers by it.
            this.ID = category;
      
            switch (category)
            {
                case 0:
                    // Category 0 uses a QLibraryList as its column header row.
                    pTitle.Controls.Add(new QLibraryList());
                    // moni is set to true only while the category-0 papers are fetched and built,
                    // and it is set back to false afterwards.
                    SystemHelpLibrary.Common.Parameters.moni = true;
                    System.Collections.Generic.List<SystemHelpLibrary.Model.Fenvevio_Exam> examSource = new SystemHelpLibrary.BLL.Fenvevio_Exam().GetExamModels(0);                    
                    for (int i = 0; i < examSource.Count; i++)
                    {
                        QLibraryList qlist = new QLibraryList();
                        // Rows are numbered from 1 in fetch order. The row's Tag holds the paper
                        // number that ExamDoubleClick queries by.
                        qlist.Number = (i + 1).ToString();
                        qlist.Title = examSource[i].ExamName;
                        qlist.Tag = examSource[i].Number;
                        qlist.Time = examSource[i].Time.ToString();
                        qlist.Goal = examSource[i].Goal.ToString();
                        qlist.Location = new System.Drawing.Point(recordX, recordY);
                        qlist.pDoubleClick+=new System.EventHandler(this.ExamDoubleClick);
                        qlist.Cursor = System.Windows.Forms.Cursors.Hand;
                        // The next row goes directly below this one. With rows 30 high, for
                        // example, three papers sit at Y = 0, 30 and 60.
                        recordY = recordY + qlist.Height;
                        pRight.Controls.Add(qlist);
                    }
                    SystemHelpLibrary.Common.Parameters.moni = false; 
                    break;
                case 1:
                case 2:
                case 3:
                    // Categories 1 to 3 use a QLibraryCharpter as their header. Their papers are
                    // fetched with the category itself as the argument.
                    pTitle.Controls.Add(new QLibraryCharpter());
                    SystemHelpLibrary.Common.Parameters.moni = false;
                    System.Collections.Generic.List<SystemHelpLibrary.Model.Fenvevio_Exam> exams = new SystemHelpLibrary.BLL.Fenvevio_Exam().GetExamModels(System.Convert.ToInt32(lbl.Tag));
                    for (int i = 0; i < exams.Count; i++)
                    {
                        QLibraryList qlist = new QLibraryList();
                        qlist.Number = (i + 1).ToString();
                        qlist.Title = exams[i].ExamName;
                        qlist.Tag = exams[i].Number;
                        qlist.Time = exams[i].Time.ToString();
                        qlist.Goal = exams[i].Goal.ToString();
                        qlist.Location = new System.Drawing.Point(recordX, recordY);
                        qlist.pDoubleClick += new System.EventHandler(this.ExamDoubleClick);
                        qlist.Cursor = System.Windows.Forms.Cursors.Hand;
                        recordY = recordY + qlist.Height;
                        pRight.Controls.Add(qlist);
                    }

               

                    break;
                default:
                    return;

              }          

        }  
        //试卷双击
        private void ExamDoubleClick(object sender, System.EventArgs e)
        {
            // Papers open only when the current course is activated.
            if (!SystemHelpLibrary.Common.Parameters.CurrentCourse.IsActive)
            {
                MessageBox.Show(this,"请激活后使用，谢谢！","提示");
                return;
            }
            // Marks this entry as a paper exam. CharpterDoubleClick sets the same value to 0.
            SystemHelpLibrary.Common.Parameters.isExam=1;
            QLibraryList qlist = sender as QLibraryList;
            string tag = qlist.Tag.ToString();//试卷编号
            new SystemHelpLibrary.BLL.Fenvevio_Match().Select();
            // Only top-level problems (upid <= 0) of the paper are taken, in OrderNo order. Single
            // quotes in the paper number are doubled so they stay inside the SQL string literal.
            System.Data.DataTable problemdt = new SystemHelpLibrary.BLL.Fenvevio_Problem().GetProblem("select * from Fenvevio_Problem where ExamStrID ='" + tag.Replace("'", "''") + "' and upid<=0 order by OrderNo");
            if (problemdt.Rows.Count == 0)
            {
                MessageBox.Show(this, "未找到该试卷所包含的试题！", "提示");
                return;
            }
            SystemHelpLibrary.Common.Parameters.examPa = new SystemHelpLibrary.Common.ExamPara() { ExamName = qlist.Title, ExamNumber = tag };
            // This list's Time column holds the paper's time limit.
            SystemHelpLibrary.Common.Parameters.TestTimeleft = System.Convert.ToInt32(qlist.Time);
            // Entry type 2 marks a paper exam. The chapter self-test uses 1.
            SystemHelpLibrary.Common.Parameters.EntryType = 2;
            SystemFrame.NewFrame.Comon.ExamNumber = tag;
            // The student folder is cleared before every paper, so no files from a previous exam
            // remain.
            JalsaVel.FileManage.DirectoryDeleted(SystemFrame.NewFrame.Comon.Volume + ":\\WEXAM\\65000001");
            // The paper opens as in QLibrary: category 0 in the choice window, the others as an
            // operation exam whose task files are unpacked into the student folder.
            if (this.ID != 0)
            {
                // Builds the operation file name from the first character of the course Sign and
                // the paper number padded to two digits. For example, tag "E7" gives 7, and with
                // Sign "S…" that becomes "S07".
                int paperNo = System.Convert.ToInt32(JalsaVel.StringTest.RemoveNotNumber(tag));
                SystemFrame.NewFrame.Comon.operFile = SystemHelpLibrary.Common.Parameters.CurrentCourse.Sign.Substring(0, 1) + (paperNo <= 9 ? "0" + paperNo.ToString() : paperNo.ToString());
                JalsaVel.FileManage.CreateDirectory(SystemFrame.NewFrame.Comon.Volume + ":\\WEXAM\\65000001");
                // Unpacks data\<Sign>\Images\Toprar\<operFile>Question.nfs from the application
                // folder into the student folder that was just created.
                JalsaVel.FileManage.UnRar(System.AppDomain.CurrentDomain.BaseDirectory + "data\\" + SystemHelpLibrary.Common.Parameters.CurrentCourse.Sign + "\\Images\\Toprar\\" + SystemFrame.NewFrame.Comon.operFile + "Question.nfs", SystemFrame.NewFrame.Comon.Volume + ":\\WEXAM\\65000001");
                // The temp folder is deleted and recreated so that it holds only the files copied
                // next from the student folder.
                JalsaVel.FileManage.DirectoryDeleted(System.AppDomain.CurrentDomain.BaseDirectory + "temp");
                JalsaVel.FileManage.CreateDirectory(System.AppDomain.CurrentDomain.BaseDirectory + "temp");
                SystemFrame.NewFrame.SystemHelp.MoveTwoMsStandardFiles(SystemFrame.NewFrame.Comon.Volume + ":\\WEXAM\\65000001", System.AppDomain.CurrentDomain.BaseDirectory + "temp");
                new SystemFrame.NewFrame.KaoShiUI(qlist.Title, qlist.Goal, this.ID).Show();
            }
            else
            {
                new SystemFrame.NewFrame.ChoiceFrm().Show();
            }
            // The main frame is hidden after either exam window opens.
            SystemFrame.Frame.Mf.MainFrmf.Hide();         
          
        }

        /// <summary>
        /// Toggles a chapter row. When it expands, its child chapters are added inside it as sub
        /// rows. When it collapses, they are removed. In both cases the chapter rows below are
        /// shifted to match the new height.
        /// </summary>
        private void CharpterClick(object sender, System.EventArgs e)
        {
            QLibraryCharpter zj = sender as QLibraryCharpter;
            SystemHelpLibrary.Model.Fenvevio_Classify classify = (SystemHelpLibrary.Model.Fenvevio_Classify)zj.Tag;
            if (!zj.Checked)
            {
                zj.ImgStatus = Properties.Resources.subtract;
                zj.Checked = true;
                // Fetches the child chapters of the clicked chapter's Id. The first argument is
                // passed as "0".
                System.Collections.Generic.List<SystemHelpLibrary.Model.Fenvevio_Classify> classifys = new SystemHelpLibrary.BLL.Fenvevio_Classify().GetChapterGroup("0",classify.Id.ToString());
                const int recordX = 0;
                int recordY = zj.Height;
                for (int i = 0; i < classifys.Count; i++)
                {
                    QLibraryCharpterSub lblSub = new QLibraryCharpterSub();
                    lblSub.ImgStatus = Properties.Resources.sanjiao;
                    lblSub.ClickEnable = false;
                    lblSub.Title = classifys[i].Name;
                    lblSub.Step = classifys[i].TotalProb.ToString();
                    lblSub.Tag = classifys[i];                 
                    lblSub.Location = new System.Drawing.Point(recordX, recordY);
                    // The ClassId filter appends the GetSonsId result straight after the chapter's
                    // own Id, so the separators between ids must come from that string.
                    string sonsId = new SystemHelpLibrary.BLL.Fenvevio_Classify().GetSonsId(this.classifyDt, classifys[i].Id.ToString());
                    int totalNum= this.recordDt.Select("ClassId in(" + classifys[i].Id.ToString() + sonsId + ")").Length;

                    int rightNum = this.recordDt.Select("ClassId in(" + classifys[i].Id.ToString() + sonsId + ") and ifRight=1" ).Length;
                   
                    // The accuracy uses integer division, so it rounds down. For example, 7 right
                    // out of 9 answered gives 700 / 9 = 77%. No answers at all gives "0%" and
                    // avoids dividing by zero.
                    lblSub.Rate =totalNum==0?"0%":(rightNum * 100 /totalNum).ToString() + "%";
                    // Replaces the Step set above with answered/total, for example "9/20".
                    lblSub.Step = totalNum + "/" + classifys[i].TotalProb.ToString();
                    // Sub rows reuse these handlers, so a sub row can itself be expanded and
                    // double-clicked.
                    lblSub.CharpterSubClick += new System.EventHandler(this.CharpterClick);
                    lblSub.CharpterSubDoubleClick += new System.EventHandler(this.CharpterDoubleClick);
                    lblSub.Cursor = System.Windows.Forms.Cursors.Hand;
                    recordY = recordY + lblSub.Height;
                    zj.Controls.Add(lblSub);
                    // The row grows to enclose its sub rows. With a 30-high header and three
                    // 25-high sub rows, it ends at 105.
                    zj.Size = new System.Drawing.Size(zj.Width, recordY);
                }

                // Chapter rows below the expanded one move down by the added height: the new
                // height minus the 30-pixel collapsed header. Rows above, and the row itself, stay
                // where they are.
                foreach (object ctlForeach in pRight.Controls)
                {
                    if (ctlForeach.ToString().Contains("QLibraryCharpter"))
                    {
                        QLibraryCharpter zj_ = ctlForeach as QLibraryCharpter;
                        System.Drawing.Point zjPoint = zj_.Location;
                        if(zjPoint.Y>zj.Location.Y)
                            zj_.Location = new System.Drawing.Point(zj_.Location.X, zj_.Location.Y + zj.Height - 30);
                    }
                }
            }               
            else
            {
                // Collapsing removes the sub rows, shrinks the row back to its 30-pixel header and
                // moves the rows below back up.
                zj.ImgStatus = Properties.Resources.plus;
                zj.Checked = false;                
                for (int i = 0; i < zj.Controls.Count;i++ )
                {
                    if (zj.Controls[i].ToString().Contains("QLibraryCharpterSub"))
                    {
                        zj.Controls.Remove(zj.Controls[i]);
                        i = 0;
                    }
                }

                const int recordX = 0;
                // The expanded height is captured before the resize, so the rows below move up by
                // the old height minus 30. For example, 105 − 30 = 75.
                int recordY = zj.Height;
                zj.Size = new System.Drawing.Size(zj.Width, 30);
                foreach (object ctlForeach in pRight.Controls)
                {
                    if (ctlForeach.ToString().Contains("QLibraryCharpter"))
                    {
                        QLibraryCharpter zj_ = ctlForeach as QLibraryCharpter;
                        System.Drawing.Point zjPoint = zj_.Location;
                        if (zjPoint.Y > zj.Location.Y)
                            zj_.Location = new System.Drawing.Point(recordX, zj_.Location.Y - (recordY - zj.Height));
                    }
                }
            }


        }

        //目录双击
        private void CharpterDoubleClick(object sender, System.EventArgs e)
        {
            // Like papers, chapter tests require an activated course.
            if (!SystemHelpLibrary.Common.Parameters.CurrentCourse.IsActive)
            {
                MessageBox.Show(this, "请激活后使用，谢谢！", "提示");
                return;
            }
            SystemHelpLibrary.Common.Parameters.isExam = 0;
            string name = sender.GetType().ToString();
            SystemHelpLibrary.Model.Fenvevio_Classify classify = null;
            // The sender may be a sub row or a top chapter row. The type name decides which cast
            // is used to read the Fenvevio_Classify from its Tag.
            if (name.Contains(".QLibraryCharpterSub"))
            { 
                QLibraryCharpterSub zj = sender as QLibraryCharpterSub;
                classify = (SystemHelpLibrary.Model.Fenvevio_Classify)zj.Tag;
            }
            else
            {
                QLibraryCharpter zj = sender as QLibraryCharpter;
                classify = (SystemHelpLibrary.Model.Fenvevio_Classify)zj.Tag;
            }
            string sonsId = classify.Id.ToString() + new SystemHelpLibrary.BLL.Fenvevio_Classify().GetSonsId(this.classifyDt, classify.Id.ToString());
            // Picks up to 30 random top-level problems whose parentid is the chapter's Id or one
            // of the ids added by GetSonsId.
            System.Data.DataTable dataTable = new SystemHelpLibrary.BLL.Fenvevio_Problem().GetProblem("select * from Fenvevio_Problem where parentid in (" + sonsId + ") and upid<=0 ORDER BY RANDOM() limit 30");
            if (dataTable.Rows.Count == 0)
            {
                MessageBox.Show(this, "未找到该考点试题！", "提示");
                return;
            }
            // A chapter self-test always gets a time of 120. ExamNumber "-1" marks it as not tied
            // to a stored paper.
            SystemHelpLibrary.Common.Parameters.TestTimeleft = 120;
            SystemHelpLibrary.Common.Parameters.examPa = new SystemHelpLibrary.Common.ExamPara() {ExamName=classify.Name,ExamNumber="-1"};
            SystemHelpLibrary.Common.Parameters.EntryType= 1;//考点自测
            // The fetched problems are passed straight to the test window. Unlike ExamDoubleClick,
            // the main frame is left visible.
            new SystemFrame.Frame.TestPaperFrame(dataTable,classify.Name).Show(); 
        }    

   
    }
}
