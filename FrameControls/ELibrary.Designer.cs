namespace SystemFrame.FrameControls
{
    partial class ELibrary
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pTitle = new System.Windows.Forms.Panel();
            this.pRight = new System.Windows.Forms.Panel();
            this.pLeft = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pTitle
            // 
            this.pTitle.BackColor = System.Drawing.Color.White;
            this.pTitle.Location = new System.Drawing.Point(191, 1);
            this.pTitle.Name = "pTitle";
            this.pTitle.Size = new System.Drawing.Size(707, 30);
            this.pTitle.TabIndex = 4;
            // 
            // pRight
            // 
            this.pRight.AutoScroll = true;
            this.pRight.BackColor = System.Drawing.Color.White;
            this.pRight.Location = new System.Drawing.Point(191, 31);
            this.pRight.Name = "pRight";
            this.pRight.Size = new System.Drawing.Size(708, 429);
            this.pRight.TabIndex = 3;
            // 
            // pLeft
            // 
            this.pLeft.BackColor = System.Drawing.Color.Transparent;
            this.pLeft.Controls.Add(this.pictureBox1);
            this.pLeft.Location = new System.Drawing.Point(2, 1);
            this.pLeft.Name = "pLeft";
            this.pLeft.Size = new System.Drawing.Size(189, 459);
            this.pLeft.TabIndex = 2;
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
            // ELibrary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pTitle);
            this.Controls.Add(this.pRight);
            this.Controls.Add(this.pLeft);
            this.Name = "ELibrary";
            this.Size = new System.Drawing.Size(900, 460);
            this.Load += new System.EventHandler(this.ELibrary_Load);
            this.pLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pTitle;
        private System.Windows.Forms.Panel pRight;
        private System.Windows.Forms.Panel pLeft;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
