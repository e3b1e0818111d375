/*
 * A titled block for one problem type: a 30-pixel title strip with its icon at the left, and below
 * it a panel that fills the remaining space and takes the labels passed to AddLabel. A Panel does
 * not arrange its children, so callers position each label themselves.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SystemFrame.NewFrame
{
    /// <summary>
    /// 作答进度中的一个题型：标题和题号，题号区随控件高度增长
    /// </summary>
    public class ProgressLabel : UserControl
    {
        private Label lblTitle = new Label();
        private Panel pItems = new Panel();

        public ProgressLabel()
        {
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 30;
            lblTitle.ImageAlign = ContentAlignment.MiddleLeft;
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            lblTitle.Padding = new Padding(30, 0, 0, 0);
            pItems.Dock = DockStyle.Fill;
            Controls.Add(pItems);
            Controls.Add(lblTitle);
            Size = new Size(830, 76);
        }

        public string SetText { get { return lblTitle.Text; } set { lblTitle.Text = value; } }
        public Image SetImage { get { return lblTitle.Image; } set { lblTitle.Image = value; } }

        public void AddLabel(Label label)
        {
            pItems.Controls.Add(label);
        }
    }
}
