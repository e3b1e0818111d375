/*
 * A clickable tile with a centred picture above a 20-pixel caption. Clicks on the picture or the
 * caption are forwarded as BtnClick, because a click on a child control does not raise the
 * parent's Click. Sign is only stored here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SystemFrame.NewFrame
{
    /// <summary>
    /// 考试界面上的题型按钮（图标和文字）
    /// </summary>
    public class ExamBtn : UserControl
    {
        private PictureBox picImage = new PictureBox();
        private Label lblContext = new Label();
        public string Sign;
        public event EventHandler BtnClick;

        public ExamBtn()
        {
            picImage.Dock = DockStyle.Fill;
            picImage.SizeMode = PictureBoxSizeMode.CenterImage;
            lblContext.Dock = DockStyle.Bottom;
            lblContext.Height = 20;
            lblContext.TextAlign = ContentAlignment.MiddleCenter;
            picImage.Click += Inner_Click;
            lblContext.Click += Inner_Click;
            Controls.Add(picImage);
            Controls.Add(lblContext);
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Handlers receive the ExamBtn rather than the PictureBox or Label, so one handler can
        /// serve many tiles and read each tile's Sign.
        /// </summary>
        private void Inner_Click(object sender, EventArgs e)
        {
            if (BtnClick != null)
                BtnClick(this, e);
        }

        public Color SetBackColor { get { return BackColor; } set { BackColor = value; } }
        public Color SetForeColor { get { return lblContext.ForeColor; } set { lblContext.ForeColor = value; } }
        public Image SetImage { get { return picImage.Image; } set { picImage.Image = value; } }
        public string SetContext { get { return lblContext.Text; } set { lblContext.Text = value; } }
    }
}
