/*
 * A 35-pixel square clickable button made of one label that shows an image with centered text;
 * clicking the label invokes the public SelOnClick delegate with this control as sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SystemControls.Common
{
    public class SelectButton : UserControl
    {


        #region Property

        /// <summary>
        /// Setting stores the value in Tag as well as on the label, and reading returns Tag's
        /// string, so text set through lblText is shown but not returned here.
        /// </summary>
        public override string Text
        { get { return this.Tag.ToString(); } set { pbSel.Text = value; this.Tag = value; } }

        public string lblText
        {  set { pbSel.Text = value; } }

        public Boolean Check
        {
            get { return check; }
            set { check = value; }
        }

        public Image BGimage
        {
            get { return this.pbSel.Image; }

        }
        #endregion




        public SelectButton()
        {
            InitializeComponent();
        }
       public void SetImage(Image image)
        {
            pbSel.Image = image;
        }


        private Boolean check = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.pbSel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // pbSel
            this.pbSel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSel.Font = new System.Drawing.Font("微軟正黑體", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pbSel.Image = global::SystemControls.Properties.Resources.N;
            this.pbSel.Location = new System.Drawing.Point(0, 0);
            this.pbSel.Name = "pbSel";
            this.pbSel.Size = new System.Drawing.Size(35, 35);
            this.pbSel.TabIndex = 0;
            this.pbSel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pbSel.Click += new System.EventHandler(this.pbSel_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbSel);
            this.Name = "UC_SelectButton";
            this.Size = new System.Drawing.Size(35, 35);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        public EventHandler SelOnClick;
        private Label pbSel;


        #region function

        /// <summary>
        /// Passes the label's click on as a click of the whole control, and does nothing when no
        /// handler is attached.
        /// </summary>
        private void pbSel_Click(object sender, EventArgs e)
        {
            if (SelOnClick != null)
                SelOnClick(this, new EventArgs());
        }




        #endregion
    }
}
