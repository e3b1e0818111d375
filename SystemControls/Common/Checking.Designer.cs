namespace SystemControls.Common
{
    partial class Checking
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
            this.gbAnsw = new System.Windows.Forms.GroupBox();
            this.gbSel = new System.Windows.Forms.GroupBox();
            this.ApbB = new System.Windows.Forms.PictureBox();
            this.ApbA = new System.Windows.Forms.PictureBox();
            this.pbB = new System.Windows.Forms.PictureBox();
            this.pbA = new System.Windows.Forms.PictureBox();
            this.gbAnsw.SuspendLayout();
            this.gbSel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ApbB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbA)).BeginInit();
            this.SuspendLayout();
            // 
            // gbAnsw
            // 
            this.gbAnsw.Controls.Add(this.ApbB);
            this.gbAnsw.Controls.Add(this.ApbA);
            this.gbAnsw.Enabled = false;
            this.gbAnsw.Location = new System.Drawing.Point(7, 71);
            this.gbAnsw.Name = "gbAnsw";
            this.gbAnsw.Size = new System.Drawing.Size(550, 64);
            this.gbAnsw.TabIndex = 3;
            this.gbAnsw.TabStop = false;
            this.gbAnsw.Text = "正确答案";
            this.gbAnsw.Visible = false;
            // 
            // gbSel
            // 
            this.gbSel.Controls.Add(this.pbB);
            this.gbSel.Controls.Add(this.pbA);
            this.gbSel.Location = new System.Drawing.Point(7, 4);
            this.gbSel.Name = "gbSel";
            this.gbSel.Size = new System.Drawing.Size(550, 64);
            this.gbSel.TabIndex = 2;
            this.gbSel.TabStop = false;
            this.gbSel.Text = "选项";
            // 
            // ApbB
            // 
            this.ApbB.Image = global::SystemControls.Properties.Resources._1c;
            this.ApbB.Location = new System.Drawing.Point(68, 19);
            this.ApbB.Name = "ApbB";
            this.ApbB.Size = new System.Drawing.Size(56, 38);
            this.ApbB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ApbB.TabIndex = 0;
            this.ApbB.TabStop = false;
            this.ApbB.Tag = "B";
            // 
            // ApbA
            // 
            this.ApbA.Image = global::SystemControls.Properties.Resources._1d;
            this.ApbA.Location = new System.Drawing.Point(6, 19);
            this.ApbA.Name = "ApbA";
            this.ApbA.Size = new System.Drawing.Size(56, 38);
            this.ApbA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ApbA.TabIndex = 0;
            this.ApbA.TabStop = false;
            this.ApbA.Tag = "A";
            // 
            // pbB
            // 
            this.pbB.Image = global::SystemControls.Properties.Resources._1c;
            this.pbB.Location = new System.Drawing.Point(68, 18);
            this.pbB.Name = "pbB";
            this.pbB.Size = new System.Drawing.Size(56, 38);
            this.pbB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB.TabIndex = 0;
            this.pbB.TabStop = false;
            this.pbB.Tag = "B";
            this.pbB.Click += new System.EventHandler(this.pbA_Click);
            // 
            // pbA
            // 
            this.pbA.Image = global::SystemControls.Properties.Resources._1d;
            this.pbA.Location = new System.Drawing.Point(6, 18);
            this.pbA.Name = "pbA";
            this.pbA.Size = new System.Drawing.Size(56, 38);
            this.pbA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbA.TabIndex = 0;
            this.pbA.TabStop = false;
            this.pbA.Tag = "A";
            this.pbA.Click += new System.EventHandler(this.pbA_Click);
            // 
            // Checking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbAnsw);
            this.Controls.Add(this.gbSel);
            this.Name = "Checking";
            this.Size = new System.Drawing.Size(560, 139);
            this.gbAnsw.ResumeLayout(false);
            this.gbSel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ApbB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbA)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox gbAnsw;
        private System.Windows.Forms.PictureBox ApbB;
        private System.Windows.Forms.PictureBox ApbA;
        private System.Windows.Forms.GroupBox gbSel;
        private System.Windows.Forms.PictureBox pbB;
        private System.Windows.Forms.PictureBox pbA;

    }
}
