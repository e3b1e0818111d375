/*
 * Builds an answer-progress view from the shared Comon.UserAnswer list. The load handler calls
 * AddProblemType once per problem type in Comon.ProblemTypeS. Each call places one group of
 * numbered rings in pMain and adds to the Total, Answered and Marked counters, which the handler
 * then writes into the header labels. Groups stack vertically because each call returns the y
 * where the next one begins. The constructor chosen fixes id and the owner window, and these
 * decide how many types are listed and what the confirm button does to the owner.
 */
namespace SystemFrame.NewFrame
{
    using SystemHelpLibrary.Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using SystemHelpLibrary.Common;

    /// <summary>
    /// Answer-progress window. It lays out numbered rings per problem type from Comon.UserAnswer,
    /// shows the totals, and can optionally ask before a section is ended.
    /// </summary>
    public class ProgressFrm : Form
    {
        /// <summary>
        /// Owner acted on for id 1. It is null when the form is built with a KaoShiUI or with no
        /// arguments.
        /// </summary>
        private ChoiceFrm fm;
        /// <summary>
        /// Owner acted on for id 2. Only the KaoShiUI constructor sets it.
        /// </summary>
        private KaoShiUI kaoShiUI;
        /// <summary>
        /// Total, Answered and Marked start at 0 and are only incremented by AddProblemType. The
        /// load handler reads them after every group has been added.
        /// </summary>
        private int Total;
        private int Answered;
        private int Marked;
        /// <summary>
        /// Mode switch. With 1, the last three types are left out, the total is fixed at 20 and
        /// confirm closes fm. With 2, every type is listed and confirm calls SubmitExam. With 0 or
        /// any other value, every type is listed and confirm does nothing to an owner.
        /// </summary>
        private int id;
        /// <summary>
        /// True only for the constructors that take an owner window; it controls whether the
        /// confirm panel shows.
        /// </summary>
        private bool showConfirm;
        /// <summary>
        /// Numbering runs across all type groups, so a second group continues from where the first
        /// ended.
        /// </summary>
        int NO = 1;
        private IContainer components;
        private Panel panel1;
        private Panel pMain;
        private PictureBox pictureBox2;
        private Label lblSign;
        private Label label7;
        private Label lblNone;
        private Label label5;
        private Label lblAnswered;
        private Label label3;
        private Label lblTotal;
        private Label label1;
        private Panel panel2;
        private Button button2;
        private Button button1;
        private Label label2;

        /// <summary>
        /// View-only variant: no confirm panel, and id stays 0, so the load takes the all-types
        /// branch.
        /// </summary>
        public ProgressFrm()
        {
            showConfirm = false;
            this.InitializeComponent();
        }

        /// <summary>
        /// Confirm closes this ChoiceFrm only when id is 1.
        /// </summary>
        public ProgressFrm(int id, ChoiceFrm fm)
        {
            this.id = id;
            this.fm = fm;
            showConfirm = true;
            this.InitializeComponent();
        }

        /// <summary>
        /// Confirm calls SubmitExam on this owner only when id is 2.
        /// </summary>
        public ProgressFrm(int id, KaoShiUI fm)
        {
            this.id = id;
            this.kaoShiUI = fm;
            showConfirm = true;
            this.InitializeComponent();
        }

        private void ProgressFrm_Load(object sender, EventArgs e)
        {
            int yPos = 0;
            // The designer creates panel2 hidden, so only the owner constructors make it appear.
            panel2.Visible = showConfirm;
            if (!showConfirm)
            {
                // Shrinks the form by the hidden panel's height so no blank strip remains.
                this.Size = new Size(Size.Width, this.Size.Height - panel2.Height);
            }
            if (id == 1)//试题
            {
                // AddProblemType accumulates Total, Answered and Marked, so it must run before the
                // labels below are filled. In this branch the last three problem types are
                // skipped.
                for (int i = 0; i < Comon.ProblemTypeS.Count - 3; i++)
                    yPos = AddProblemType(Comon.ProblemTypeS[i], yPos);
                // This mode shows a fixed total of 20 instead of the counted Total, and unanswered
                // is 20 - Answered.
                this.lblTotal.Text = "[20题]";
                // For example, 14 answered gives [14题] answered and [6题] unanswered.
                this.lblAnswered.Text = "[" + Answered.ToString() + "题]";
                this.lblNone.Text = "[" + (20 - Answered).ToString() + "题]";
                this.lblSign.Text = "[" + Marked.ToString() + "题]";
                this.label2.Text = "当前部分共有" + (20 - Answered).ToString() + "题未作答，退出后不能再次进行作答，确认结束该部分？";
            }
            else
            {
                for (int i = 0; i < Comon.ProblemTypeS.Count; i++)
                    yPos = AddProblemType(Comon.ProblemTypeS[i], yPos);
                
                // For example, groups of 10, 5 and 5 questions with 12 answered show [20题] in
                // total and [8题] unanswered.
                this.lblTotal.Text = "[" + Total.ToString() + "题]";
                this.lblAnswered.Text = "[" + Answered.ToString() + "题]";
                this.lblNone.Text = "[" + (Total - Answered).ToString() + "题]";
                this.lblSign.Text = "[" + Marked.ToString() + "题]";
                this.label2.Text = "有" + (Total - Answered).ToString() + "题未作答，确认结束该部分？";
            }
           
        }

        /// <summary>
        /// Adds one problem-type group at yPos and returns the y just below it for the next group.
        /// </summary>
        private int AddProblemType(SystemHelpLibrary.Model.Fenvevio_ProblemType model, int yPos)
        {
            ProgressLabel _pLabel = new ProgressLabel();
            //查出类型下的题
            var _infos = Comon.UserAnswer.FindAll(o => o.ProblemTypeId == model.Id);
            _pLabel.SetText = model.Name;
            // Only these ids get an icon; any other type shows with no image.
            switch (model.Id)
            {
                case 1:
                    {
                        _pLabel.SetImage = global::SystemFrame.Properties.Resources.Choice;
                        break;
                    }
                case 651:
                    {
                        _pLabel.SetImage = global::SystemFrame.Properties.Resources.C1;
                        break;
                    }
                case 652:
                    {
                        _pLabel.SetImage = global::SystemFrame.Properties.Resources.C2;
                        break;
                    }
                case 653:
                    {
                        _pLabel.SetImage = global::SystemFrame.Properties.Resources.C3;
                        break;
                    }
            }
            // Ring positions are relative to the group and start 5 px in from its top-left corner.
            int xPos = 5, yPos1 = 5;
            for (int i = 0; i < _infos.Count; i++)
            {
                Total++;
                Image backImage = global::SystemFrame.Properties.Resources.Ring;
                // A flagged question counts toward Marked whether or not it is answered. Its ring
                // shows both states: LGRing for flagged and answered, LRing for flagged only,
                // GRing for answered only, Ring for neither.
                if (_infos[i].isTag)
                {
                    Marked++;
                    // A question counts as answered when its Answers value has any length.
                    if (_infos[i].Answers.Length > 0)
                    {
                        Answered++;
                        backImage = global::SystemFrame.Properties.Resources.LGRing;
                    }
                    else
                    {
                        backImage =global::SystemFrame.Properties.Resources.LRing;
                    }
                }
                else
                {
                    if (_infos[i].Answers.Length > 0)
                    {
                        Answered++;
                        backImage = global::SystemFrame.Properties.Resources.GRing;
                    }
                    else
                    {
                        backImage = global::SystemFrame.Properties.Resources.Ring;
                    }
                }
                // Wraps after every 20 rings, so i=20 starts the second row 36 px lower. Cells are
                // 36 px wide at a 38 px pitch, making a full row span 5+19*38+36 = 763 px.
                if ((i % 20) == 0 && i != 0)
                {
                    // For 45 questions, i=20 and i=40 each start a new row, so the group grows by
                    // 70 px and holds three rows.
                    _pLabel.Size = new Size(_pLabel.Width, _pLabel.Height + 35);
                    yPos1 = yPos1 + 36;
                    xPos = 5;
                }
                // NO++ numbers the rings consecutively across groups. If the first group has 12
                // questions, the next group's first ring reads 13.
                _pLabel.AddLabel(new Label()
                {
                    Text = (NO++).ToString(),
                    AutoSize = false,
                    Size = new Size(36,36),
                    Location = new Point(xPos, yPos1),
                    Image=backImage,
                    ImageAlign = ContentAlignment.MiddleCenter,
                    TextAlign = ContentAlignment.MiddleCenter
                });
                xPos = xPos + 38;
            }
            // Every group sits at the left edge, directly below the previous one.
            _pLabel.Location = new Point(0, yPos);
            this.pMain.Controls.Add(_pLabel);
            // The group's height is read after any row growth. For example, a group placed at y=0
            // that grew to 120 px high makes the next group start at 120.
            return _pLabel.Location.Y + _pLabel.Height;
        }


        /// <summary>
        /// 检查TEMP文件夹下是否有已作答暂时文件存在
        /// </summary>
        /// <returns></returns>
        private bool CheckFileIsAnswered(string StartChar, string Extension)
        {
            // GetFiles throws if the temp folder does not exist. Substring(2) always drops the
            // first two characters, whatever StartChar's length.
            List<string> Ls = new List<string>();
            string path = AppDomain.CurrentDomain.BaseDirectory + "temp";
            DirectoryInfo TheFolder = new DirectoryInfo(path);
            FileInfo[] fileInfo = TheFolder.GetFiles();
            foreach (FileInfo FIleInfoItem in fileInfo)
            {
                // Each matching name loses its first two characters and has ".xlsx" replaced by
                // Extension. For example, with StartChar "ab" and Extension ".docx", "ab1.xlsx"
                // becomes "1.docx".
                if (FIleInfoItem.Name.StartsWith(StartChar))
                    Ls.Add(FIleInfoItem.Name.Substring(2).Replace(".xlsx",Extension));
            }
            // The method returns true at the first name whose file under WEXAM\65000001 was
            // modified today. It returns false when no name qualifies, including when the list is
            // empty.
            foreach (string filename in Ls)
            {
                //路径d:\wexam\65000001下有用户已经作答的记录，说明作为作答过，不存在的话，temp下作答的记录将删除
                if (JalsaVel.FileManage.IsModifiedToday(Comon.Volume + ":\\WEXAM\\65000001\\" + filename))
                    return true;
            }
            return false;
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        private void ProgressFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Confirm: closes this window, then its owner. id 1 closes the ChoiceFrm and id 2 calls
        /// SubmitExam on the KaoShiUI. Either way only the owner passed in is acted on.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            // Close does not clear the fields, so id, fm and kaoShiUI are still read after it.
            this.Hide();
            this.Close();
            if (this.id == 1)
            {
                if (fm != null)
                {
                    fm.Close();
                }
            }
            // The two checks are independent. An id other than 1 or 2 only closes this window.
            if (this.id == 2)
            {
                if (kaoShiUI != null)
                {
                    kaoShiUI.SubmitExam();
                }
            }
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            // Cancel closes only this window and leaves the section running.
            this.Close();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressFrm));
            this.pMain = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSign = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblNone = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblAnswered = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pMain.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pMain
            // 
            this.pMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pMain.AutoScroll = true;
            this.pMain.Controls.Add(this.panel2);
            this.pMain.Location = new System.Drawing.Point(2, 41);
            this.pMain.Name = "pMain";
            this.pMain.Size = new System.Drawing.Size(853, 502);
            this.pMain.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Yellow;
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Location = new System.Drawing.Point(0, 401);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(853, 99);
            this.panel2.TabIndex = 1;
            this.panel2.Visible = false;
            // 
            // button2
            // 
            this.button2.BackgroundImage = global::SystemFrame.Properties.Resources.cancel;
            this.button2.Location = new System.Drawing.Point(417, 46);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(92, 40);
            this.button2.TabIndex = 1;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // button1
            // 
            this.button1.BackgroundImage = global::SystemFrame.Properties.Resources.sure;
            this.button1.Location = new System.Drawing.Point(321, 46);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(92, 40);
            this.button1.TabIndex = 1;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(847, 32);
            this.label2.TabIndex = 0;
            this.label2.Text = "label2";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.Image = global::SystemFrame.Properties.Resources.pSign;
            this.pictureBox2.Location = new System.Drawing.Point(615, 6);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(232, 30);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::SystemFrame.Properties.Resources.Pinfo;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Controls.Add(this.lblSign);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.lblNone);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lblAnswered);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblTotal);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(2, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(495, 32);
            this.panel1.TabIndex = 0;
            // 
            // lblSign
            // 
            this.lblSign.AutoSize = true;
            this.lblSign.BackColor = System.Drawing.Color.Transparent;
            this.lblSign.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSign.Location = new System.Drawing.Point(429, 8);
            this.lblSign.Name = "lblSign";
            this.lblSign.Size = new System.Drawing.Size(31, 14);
            this.lblSign.TabIndex = 0;
            this.lblSign.Text = "[0]";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(398, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "标记:";
            // 
            // lblNone
            // 
            this.lblNone.AutoSize = true;
            this.lblNone.BackColor = System.Drawing.Color.Transparent;
            this.lblNone.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNone.Location = new System.Drawing.Point(316, 8);
            this.lblNone.Name = "lblNone";
            this.lblNone.Size = new System.Drawing.Size(31, 14);
            this.lblNone.TabIndex = 0;
            this.lblNone.Text = "[0]";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(271, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "未作答:";
            // 
            // lblAnswered
            // 
            this.lblAnswered.AutoSize = true;
            this.lblAnswered.BackColor = System.Drawing.Color.Transparent;
            this.lblAnswered.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAnswered.Location = new System.Drawing.Point(187, 8);
            this.lblAnswered.Name = "lblAnswered";
            this.lblAnswered.Size = new System.Drawing.Size(31, 14);
            this.lblAnswered.TabIndex = 0;
            this.lblAnswered.Text = "[0]";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(141, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "已作答:";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblTotal.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotal.Location = new System.Drawing.Point(67, 8);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(31, 14);
            this.lblTotal.TabIndex = 0;
            this.lblTotal.Text = "[0]";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(17, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "总题量：";
            // 
            // ProgressFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(859, 543);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pMain);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "作答进度";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ProgressFrm_Load);
            this.pMain.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
