namespace CProExam {
    partial class ChoiceFrm {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChoiceFrm));
            this.pLeft = new System.Windows.Forms.Panel();
            this.lblChoice = new System.Windows.Forms.Label();
            this.btnShowHide = new System.Windows.Forms.PictureBox();
            this.pRight = new System.Windows.Forms.Panel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.pRUnder = new System.Windows.Forms.Panel();
            this.pDatika = new System.Windows.Forms.Panel();
            this.pUnderRight = new System.Windows.Forms.Panel();
            this.btnExplain = new System.Windows.Forms.PictureBox();
            this.btnNext = new System.Windows.Forms.PictureBox();
            this.btnBack = new System.Windows.Forms.PictureBox();
            this.pTop = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.PictureBox();
            this.btnProgress = new System.Windows.Forms.PictureBox();
            this.btnSave = new System.Windows.Forms.PictureBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.pSetInfo = new System.Windows.Forms.Panel();
            this.lblName = new System.Windows.Forms.Label();
            this.lblNo = new System.Windows.Forms.Label();
            this.lblShowName = new System.Windows.Forms.Label();
            this.lblShowNo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowHide)).BeginInit();
            this.pRight.SuspendLayout();
            this.pRUnder.SuspendLayout();
            this.pUnderRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnExplain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
            this.pTop.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.pSetInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pLeft
            // 
            this.pLeft.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pLeft.Controls.Add(this.lblChoice);
            this.pLeft.Controls.Add(this.btnShowHide);
            this.pLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pLeft.Location = new System.Drawing.Point(0, 79);
            this.pLeft.Name = "pLeft";
            this.pLeft.Size = new System.Drawing.Size(200, 554);
            this.pLeft.TabIndex = 1;
            // 
            // lblChoice
            // 
            this.lblChoice.BackColor = System.Drawing.Color.White;
            this.lblChoice.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblChoice.Image = global::CProExam.Properties.Resources.Choice;
            this.lblChoice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblChoice.Location = new System.Drawing.Point(-7, 31);
            this.lblChoice.Name = "lblChoice";
            this.lblChoice.Size = new System.Drawing.Size(207, 44);
            this.lblChoice.TabIndex = 1;
            this.lblChoice.Text = "      选择题";
            this.lblChoice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnShowHide
            // 
            this.btnShowHide.Image = global::CProExam.Properties.Resources.Hide;
            this.btnShowHide.Location = new System.Drawing.Point(172, 1);
            this.btnShowHide.Name = "btnShowHide";
            this.btnShowHide.Size = new System.Drawing.Size(26, 26);
            this.btnShowHide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnShowHide.TabIndex = 0;
            this.btnShowHide.TabStop = false;
            this.btnShowHide.Tag = "true";
            this.btnShowHide.Click += new System.EventHandler(this.btnShowHide_Click);
            // 
            // pRight
            // 
            this.pRight.Controls.Add(this.webBrowser1);
            this.pRight.Controls.Add(this.pRUnder);
            this.pRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pRight.Location = new System.Drawing.Point(200, 79);
            this.pRight.Name = "pRight";
            this.pRight.Size = new System.Drawing.Size(945, 554);
            this.pRight.TabIndex = 2;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(945, 454);
            this.webBrowser1.TabIndex = 1;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // pRUnder
            // 
            this.pRUnder.Controls.Add(this.pDatika);
            this.pRUnder.Controls.Add(this.pUnderRight);
            this.pRUnder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pRUnder.Location = new System.Drawing.Point(0, 454);
            this.pRUnder.Name = "pRUnder";
            this.pRUnder.Size = new System.Drawing.Size(945, 100);
            this.pRUnder.TabIndex = 0;
            // 
            // pDatika
            // 
            this.pDatika.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pDatika.Location = new System.Drawing.Point(0, 0);
            this.pDatika.Name = "pDatika";
            this.pDatika.Size = new System.Drawing.Size(720, 100);
            this.pDatika.TabIndex = 1;
            // 
            // pUnderRight
            // 
            this.pUnderRight.Controls.Add(this.btnExplain);
            this.pUnderRight.Controls.Add(this.btnNext);
            this.pUnderRight.Controls.Add(this.btnBack);
            this.pUnderRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pUnderRight.Location = new System.Drawing.Point(720, 0);
            this.pUnderRight.Name = "pUnderRight";
            this.pUnderRight.Size = new System.Drawing.Size(225, 100);
            this.pUnderRight.TabIndex = 0;
            // 
            // btnExplain
            // 
            this.btnExplain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExplain.Image = global::CProExam.Properties.Resources.Analysis;
            this.btnExplain.Location = new System.Drawing.Point(63, 6);
            this.btnExplain.Name = "btnExplain";
            this.btnExplain.Size = new System.Drawing.Size(100, 30);
            this.btnExplain.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnExplain.TabIndex = 2;
            this.btnExplain.TabStop = false;
            this.btnExplain.Tag = "0";
            this.btnExplain.Visible = false;
            this.btnExplain.Click += new System.EventHandler(this.btnExplain_Click);
            // 
            // btnNext
            // 
            this.btnNext.Image = global::CProExam.Properties.Resources.bNext;
            this.btnNext.Location = new System.Drawing.Point(117, 48);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(90, 32);
            this.btnNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnNext.TabIndex = 0;
            this.btnNext.TabStop = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.Image = global::CProExam.Properties.Resources.gBack;
            this.btnBack.Location = new System.Drawing.Point(27, 48);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(88, 32);
            this.btnBack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnBack.TabIndex = 0;
            this.btnBack.TabStop = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // pTop
            // 
            this.pTop.BackgroundImage = global::CProExam.Properties.Resources.CBGImage;
            this.pTop.Controls.Add(this.panel3);
            this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTop.Location = new System.Drawing.Point(0, 0);
            this.pTop.Name = "pTop";
            this.pTop.Size = new System.Drawing.Size(1145, 79);
            this.pTop.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BackgroundImage = global::CProExam.Properties.Resources.MD51;
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel3.Controls.Add(this.btnHelp);
            this.panel3.Controls.Add(this.btnProgress);
            this.panel3.Controls.Add(this.btnSave);
            this.panel3.Controls.Add(this.lblTime);
            this.panel3.Controls.Add(this.pSetInfo);
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1145, 79);
            this.panel3.TabIndex = 3;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.Image = global::CProExam.Properties.Resources.CHelp;
            this.btnHelp.Location = new System.Drawing.Point(965, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(59, 22);
            this.btnHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnHelp.TabIndex = 7;
            this.btnHelp.TabStop = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnProgress
            // 
            this.btnProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProgress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnProgress.Image = global::CProExam.Properties.Resources.Cprogress;
            this.btnProgress.Location = new System.Drawing.Point(879, 5);
            this.btnProgress.Name = "btnProgress";
            this.btnProgress.Size = new System.Drawing.Size(78, 22);
            this.btnProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnProgress.TabIndex = 7;
            this.btnProgress.TabStop = false;
            this.btnProgress.Click += new System.EventHandler(this.btnProgress_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.Image = global::CProExam.Properties.Resources.CloseChoice;
            this.btnSave.Location = new System.Drawing.Point(1072, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(62, 62);
            this.btnSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnSave.TabIndex = 6;
            this.btnSave.TabStop = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblTime
            // 
            this.lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblTime.Location = new System.Drawing.Point(963, 48);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(62, 16);
            this.lblTime.TabIndex = 5;
            this.lblTime.Text = "119:59";
            // 
            // pSetInfo
            // 
            this.pSetInfo.Controls.Add(this.lblName);
            this.pSetInfo.Controls.Add(this.lblNo);
            this.pSetInfo.Controls.Add(this.lblShowName);
            this.pSetInfo.Controls.Add(this.lblShowNo);
            this.pSetInfo.Location = new System.Drawing.Point(313, 6);
            this.pSetInfo.Name = "pSetInfo";
            this.pSetInfo.Size = new System.Drawing.Size(372, 64);
            this.pSetInfo.TabIndex = 4;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("宋体", 10.5F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblName.Location = new System.Drawing.Point(197, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(67, 14);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "示例考生";
            // 
            // lblNo
            // 
            this.lblNo.AutoSize = true;
            this.lblNo.BackColor = System.Drawing.Color.Transparent;
            this.lblNo.Font = new System.Drawing.Font("宋体", 10.5F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNo.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblNo.Location = new System.Drawing.Point(197, 41);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(135, 14);
            this.lblNo.TabIndex = 2;
            this.lblNo.Text = "6532999999000008";
            // 
            // lblShowName
            // 
            this.lblShowName.AutoSize = true;
            this.lblShowName.BackColor = System.Drawing.Color.Transparent;
            this.lblShowName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblShowName.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblShowName.Location = new System.Drawing.Point(106, 12);
            this.lblShowName.Name = "lblShowName";
            this.lblShowName.Size = new System.Drawing.Size(82, 14);
            this.lblShowName.TabIndex = 2;
            this.lblShowName.Text = "考生姓名：";
            // 
            // lblShowNo
            // 
            this.lblShowNo.AutoSize = true;
            this.lblShowNo.BackColor = System.Drawing.Color.Transparent;
            this.lblShowNo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblShowNo.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblShowNo.Location = new System.Drawing.Point(106, 41);
            this.lblShowNo.Name = "lblShowNo";
            this.lblShowNo.Size = new System.Drawing.Size(82, 14);
            this.lblShowNo.TabIndex = 2;
            this.lblShowNo.Text = "准考证号：";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox1.Image = global::CProExam.Properties.Resources.CSide;
            this.pictureBox1.Location = new System.Drawing.Point(691, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(454, 79);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // ChoiceFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(1145, 633);
            this.Controls.Add(this.pRight);
            this.Controls.Add(this.pLeft);
            this.Controls.Add(this.pTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChoiceFrm";
            this.Text = "NCRE无纸化考试系统";
            this.Load += new System.EventHandler(this.ChoiceFrm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChoiceFrm_FormClosing);
            this.pLeft.ResumeLayout(false);
            this.pLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowHide)).EndInit();
            this.pRight.ResumeLayout(false);
            this.pRUnder.ResumeLayout(false);
            this.pUnderRight.ResumeLayout(false);
            this.pUnderRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnExplain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
            this.pTop.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.pSetInfo.ResumeLayout(false);
            this.pSetInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pTop;
        private System.Windows.Forms.Panel pLeft;
        private System.Windows.Forms.Panel pRight;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Panel pRUnder;
        private System.Windows.Forms.Label lblShowNo;
        private System.Windows.Forms.Label lblShowName;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel pSetInfo;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.PictureBox btnShowHide;
        private System.Windows.Forms.Label lblChoice;
        private System.Windows.Forms.PictureBox btnSave;
        private System.Windows.Forms.PictureBox btnProgress;
        private System.Windows.Forms.PictureBox btnHelp;
        private System.Windows.Forms.Panel pUnderRight;
        private System.Windows.Forms.Panel pDatika;
        private System.Windows.Forms.PictureBox btnNext;
        private System.Windows.Forms.PictureBox btnBack;
        private System.Windows.Forms.PictureBox btnExplain;
    }
}
