namespace SystemControls.Common
{
    partial class USingel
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
            this.ApbI = new System.Windows.Forms.PictureBox();
            this.ApbG = new System.Windows.Forms.PictureBox();
            this.ApbJ = new System.Windows.Forms.PictureBox();
            this.ApbH = new System.Windows.Forms.PictureBox();
            this.ApbA = new System.Windows.Forms.PictureBox();
            this.ApbB = new System.Windows.Forms.PictureBox();
            this.ApbF = new System.Windows.Forms.PictureBox();
            this.ApbC = new System.Windows.Forms.PictureBox();
            this.ApbE = new System.Windows.Forms.PictureBox();
            this.ApbD = new System.Windows.Forms.PictureBox();
            this.pbJ = new System.Windows.Forms.PictureBox();
            this.pbI = new System.Windows.Forms.PictureBox();
            this.pbH = new System.Windows.Forms.PictureBox();
            this.pbG = new System.Windows.Forms.PictureBox();
            this.pbF = new System.Windows.Forms.PictureBox();
            this.pbE = new System.Windows.Forms.PictureBox();
            this.pbD = new System.Windows.Forms.PictureBox();
            this.pbC = new System.Windows.Forms.PictureBox();
            this.pbB = new System.Windows.Forms.PictureBox();
            this.pbA = new System.Windows.Forms.PictureBox();
            this.gbAnsw.SuspendLayout();
            this.gbSel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ApbI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbJ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbJ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbA)).BeginInit();
            this.SuspendLayout();
            // 
            // gbAnsw
            // 
            this.gbAnsw.Controls.Add(this.ApbI);
            this.gbAnsw.Controls.Add(this.ApbG);
            this.gbAnsw.Controls.Add(this.ApbJ);
            this.gbAnsw.Controls.Add(this.ApbH);
            this.gbAnsw.Controls.Add(this.ApbA);
            this.gbAnsw.Controls.Add(this.ApbB);
            this.gbAnsw.Controls.Add(this.ApbF);
            this.gbAnsw.Controls.Add(this.ApbC);
            this.gbAnsw.Controls.Add(this.ApbE);
            this.gbAnsw.Controls.Add(this.ApbD);
            this.gbAnsw.Enabled = false;
            this.gbAnsw.Location = new System.Drawing.Point(7, 71);
            this.gbAnsw.Name = "gbAnsw";
            this.gbAnsw.Size = new System.Drawing.Size(542, 64);
            this.gbAnsw.TabIndex = 2;
            this.gbAnsw.TabStop = false;
            this.gbAnsw.Text = "正确答案";
            this.gbAnsw.Visible = false;
            // 
            // gbSel
            // 
            this.gbSel.Controls.Add(this.pbJ);
            this.gbSel.Controls.Add(this.pbI);
            this.gbSel.Controls.Add(this.pbH);
            this.gbSel.Controls.Add(this.pbG);
            this.gbSel.Controls.Add(this.pbF);
            this.gbSel.Controls.Add(this.pbE);
            this.gbSel.Controls.Add(this.pbD);
            this.gbSel.Controls.Add(this.pbC);
            this.gbSel.Controls.Add(this.pbB);
            this.gbSel.Controls.Add(this.pbA);
            this.gbSel.Location = new System.Drawing.Point(7, 4);
            this.gbSel.Name = "gbSel";
            this.gbSel.Size = new System.Drawing.Size(542, 64);
            this.gbSel.TabIndex = 1;
            this.gbSel.TabStop = false;
            this.gbSel.Text = "选项";
            // 
            // ApbI
            // 
            this.ApbI.Image = global::SystemControls.Properties.Resources.i;
            this.ApbI.Location = new System.Drawing.Point(486, 18);
            this.ApbI.Name = "ApbI";
            this.ApbI.Size = new System.Drawing.Size(56, 38);
            this.ApbI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ApbI.TabIndex = 0;
            this.ApbI.TabStop = false;
            this.ApbI.Visible = false;
            // 
            // ApbG
            // 
            this.ApbG.Image = global::SystemControls.Properties.Resources.g;
            this.ApbG.Location = new System.Drawing.Point(366, 18);
            this.ApbG.Name = "ApbG";
            this.ApbG.Size = new System.Drawing.Size(56, 38);
            this.ApbG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ApbG.TabIndex = 0;
            this.ApbG.TabStop = false;
            this.ApbG.Visible = false;
            // 
            // ApbJ
            // 
            this.ApbJ.Image = global::SystemControls.Properties.Resources.j;
            this.ApbJ.Location = new System.Drawing.Point(546, 18);
            this.ApbJ.Name = "ApbJ";
            this.ApbJ.Size = new System.Drawing.Size(56, 38);
            this.ApbJ.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ApbJ.TabIndex = 0;
            this.ApbJ.TabStop = false;
            this.ApbJ.Visible = false;
            // 
            // ApbH
            // 
            this.ApbH.Image = global::SystemControls.Properties.Resources.h;
            this.ApbH.Location = new System.Drawing.Point(426, 18);
            this.ApbH.Name = "ApbH";
            this.ApbH.Size = new System.Drawing.Size(56, 38);
            this.ApbH.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ApbH.TabIndex = 0;
            this.ApbH.TabStop = false;
            this.ApbH.Visible = false;
            // 
            // ApbA
            // 
            this.ApbA.Image = global::SystemControls.Properties.Resources.a;
            this.ApbA.Location = new System.Drawing.Point(6, 18);
            this.ApbA.Name = "ApbA";
            this.ApbA.Size = new System.Drawing.Size(56, 38);
            this.ApbA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ApbA.TabIndex = 0;
            this.ApbA.TabStop = false;
            this.ApbA.Visible = false;
            // 
            // ApbB
            // 
            this.ApbB.Image = global::SystemControls.Properties.Resources.b;
            this.ApbB.Location = new System.Drawing.Point(66, 18);
            this.ApbB.Name = "ApbB";
            this.ApbB.Size = new System.Drawing.Size(56, 38);
            this.ApbB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ApbB.TabIndex = 0;
            this.ApbB.TabStop = false;
            this.ApbB.Visible = false;
            // 
            // ApbF
            // 
            this.ApbF.Image = global::SystemControls.Properties.Resources.f;
            this.ApbF.Location = new System.Drawing.Point(306, 18);
            this.ApbF.Name = "ApbF";
            this.ApbF.Size = new System.Drawing.Size(56, 38);
            this.ApbF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ApbF.TabIndex = 0;
            this.ApbF.TabStop = false;
            this.ApbF.Visible = false;
            // 
            // ApbC
            // 
            this.ApbC.Image = global::SystemControls.Properties.Resources.c;
            this.ApbC.Location = new System.Drawing.Point(126, 18);
            this.ApbC.Name = "ApbC";
            this.ApbC.Size = new System.Drawing.Size(56, 38);
            this.ApbC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ApbC.TabIndex = 0;
            this.ApbC.TabStop = false;
            this.ApbC.Visible = false;
            // 
            // ApbE
            // 
            this.ApbE.Image = global::SystemControls.Properties.Resources.e;
            this.ApbE.Location = new System.Drawing.Point(246, 18);
            this.ApbE.Name = "ApbE";
            this.ApbE.Size = new System.Drawing.Size(56, 38);
            this.ApbE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ApbE.TabIndex = 0;
            this.ApbE.TabStop = false;
            this.ApbE.Visible = false;
            // 
            // ApbD
            // 
            this.ApbD.Image = global::SystemControls.Properties.Resources.d;
            this.ApbD.Location = new System.Drawing.Point(186, 18);
            this.ApbD.Name = "ApbD";
            this.ApbD.Size = new System.Drawing.Size(56, 38);
            this.ApbD.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ApbD.TabIndex = 0;
            this.ApbD.TabStop = false;
            this.ApbD.Visible = false;
            // 
            // pbJ
            // 
            this.pbJ.Image = global::SystemControls.Properties.Resources.j;
            this.pbJ.Location = new System.Drawing.Point(546, 20);
            this.pbJ.Name = "pbJ";
            this.pbJ.Size = new System.Drawing.Size(56, 38);
            this.pbJ.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbJ.TabIndex = 0;
            this.pbJ.TabStop = false;
            this.pbJ.Tag = "J";
            this.pbJ.Visible = false;
            this.pbJ.Click += new System.EventHandler(this.pbA_Click);
            // 
            // pbI
            // 
            this.pbI.Image = global::SystemControls.Properties.Resources.i;
            this.pbI.Location = new System.Drawing.Point(486, 20);
            this.pbI.Name = "pbI";
            this.pbI.Size = new System.Drawing.Size(56, 38);
            this.pbI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbI.TabIndex = 0;
            this.pbI.TabStop = false;
            this.pbI.Tag = "I";
            this.pbI.Visible = false;
            this.pbI.Click += new System.EventHandler(this.pbA_Click);
            // 
            // pbH
            // 
            this.pbH.Image = global::SystemControls.Properties.Resources.h;
            this.pbH.Location = new System.Drawing.Point(426, 20);
            this.pbH.Name = "pbH";
            this.pbH.Size = new System.Drawing.Size(56, 38);
            this.pbH.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbH.TabIndex = 0;
            this.pbH.TabStop = false;
            this.pbH.Tag = "H";
            this.pbH.Visible = false;
            this.pbH.Click += new System.EventHandler(this.pbA_Click);
            // 
            // pbG
            // 
            this.pbG.Image = global::SystemControls.Properties.Resources.g;
            this.pbG.Location = new System.Drawing.Point(366, 20);
            this.pbG.Name = "pbG";
            this.pbG.Size = new System.Drawing.Size(56, 38);
            this.pbG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbG.TabIndex = 0;
            this.pbG.TabStop = false;
            this.pbG.Tag = "G";
            this.pbG.Visible = false;
            this.pbG.Click += new System.EventHandler(this.pbA_Click);
            // 
            // pbF
            // 
            this.pbF.Image = global::SystemControls.Properties.Resources.f;
            this.pbF.Location = new System.Drawing.Point(306, 20);
            this.pbF.Name = "pbF";
            this.pbF.Size = new System.Drawing.Size(56, 38);
            this.pbF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbF.TabIndex = 0;
            this.pbF.TabStop = false;
            this.pbF.Tag = "F";
            this.pbF.Visible = false;
            this.pbF.Click += new System.EventHandler(this.pbA_Click);
            // 
            // pbE
            // 
            this.pbE.Image = global::SystemControls.Properties.Resources.e;
            this.pbE.Location = new System.Drawing.Point(246, 20);
            this.pbE.Name = "pbE";
            this.pbE.Size = new System.Drawing.Size(56, 38);
            this.pbE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbE.TabIndex = 0;
            this.pbE.TabStop = false;
            this.pbE.Tag = "E";
            this.pbE.Visible = false;
            this.pbE.Click += new System.EventHandler(this.pbA_Click);
            // 
            // pbD
            // 
            this.pbD.Image = global::SystemControls.Properties.Resources.d;
            this.pbD.Location = new System.Drawing.Point(186, 20);
            this.pbD.Name = "pbD";
            this.pbD.Size = new System.Drawing.Size(56, 38);
            this.pbD.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbD.TabIndex = 0;
            this.pbD.TabStop = false;
            this.pbD.Tag = "D";
            this.pbD.Visible = false;
            this.pbD.Click += new System.EventHandler(this.pbA_Click);
            // 
            // pbC
            // 
            this.pbC.Image = global::SystemControls.Properties.Resources.c;
            this.pbC.Location = new System.Drawing.Point(126, 20);
            this.pbC.Name = "pbC";
            this.pbC.Size = new System.Drawing.Size(56, 38);
            this.pbC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbC.TabIndex = 0;
            this.pbC.TabStop = false;
            this.pbC.Tag = "C";
            this.pbC.Visible = false;
            this.pbC.Click += new System.EventHandler(this.pbA_Click);
            // 
            // pbB
            // 
            this.pbB.Image = global::SystemControls.Properties.Resources.b;
            this.pbB.Location = new System.Drawing.Point(66, 20);
            this.pbB.Name = "pbB";
            this.pbB.Size = new System.Drawing.Size(56, 38);
            this.pbB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB.TabIndex = 0;
            this.pbB.TabStop = false;
            this.pbB.Tag = "B";
            this.pbB.Visible = false;
            this.pbB.Click += new System.EventHandler(this.pbA_Click);
            // 
            // pbA
            // 
            this.pbA.Image = global::SystemControls.Properties.Resources.a;
            this.pbA.Location = new System.Drawing.Point(6, 20);
            this.pbA.Name = "pbA";
            this.pbA.Size = new System.Drawing.Size(56, 38);
            this.pbA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbA.TabIndex = 0;
            this.pbA.TabStop = false;
            this.pbA.Tag = "A";
            this.pbA.Visible = false;
            this.pbA.Click += new System.EventHandler(this.pbA_Click);
            // 
            // USingel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbAnsw);
            this.Controls.Add(this.gbSel);
            this.Name = "USingel";
            this.Size = new System.Drawing.Size(560, 139);
            this.gbAnsw.ResumeLayout(false);
            this.gbSel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ApbI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbJ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApbD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbJ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbA)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox gbAnsw;
        private System.Windows.Forms.PictureBox ApbI;
        private System.Windows.Forms.PictureBox ApbG;
        private System.Windows.Forms.PictureBox ApbJ;
        private System.Windows.Forms.PictureBox ApbH;
        private System.Windows.Forms.PictureBox ApbA;
        private System.Windows.Forms.PictureBox ApbB;
        private System.Windows.Forms.PictureBox ApbF;
        private System.Windows.Forms.PictureBox ApbC;
        private System.Windows.Forms.PictureBox ApbE;
        private System.Windows.Forms.PictureBox ApbD;
        private System.Windows.Forms.GroupBox gbSel;
        private System.Windows.Forms.PictureBox pbJ;
        private System.Windows.Forms.PictureBox pbI;
        private System.Windows.Forms.PictureBox pbH;
        private System.Windows.Forms.PictureBox pbG;
        private System.Windows.Forms.PictureBox pbF;
        private System.Windows.Forms.PictureBox pbE;
        private System.Windows.Forms.PictureBox pbD;
        private System.Windows.Forms.PictureBox pbC;
        private System.Windows.Forms.PictureBox pbB;
        private System.Windows.Forms.PictureBox pbA;


    }
}
