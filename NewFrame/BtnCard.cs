/*
 * A 36 by 36 answer-card cell: a clickable label fills it, and a 2-pixel strip along the bottom
 * shows BottomColor. Clicks on the label are raised again as btnClick with the card itself as
 * sender, so handlers can read IsTag and IsAnswered from that card.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SystemFrame.NewFrame
{
    /// <summary>
    /// 答题卡上的题号
    /// </summary>
    public class BtnCard : UserControl
    {
        private Label lblCard = new Label();
        private Panel pBottom = new Panel();
        public bool IsTag;//是否标记
        public bool IsAnswered;//是否已作答
        public event EventHandler btnClick;

        public BtnCard()
        {
            lblCard.Dock = DockStyle.Fill;
            lblCard.Cursor = Cursors.Hand;
            lblCard.Font = new Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblCard.TextAlign = ContentAlignment.MiddleCenter;
            lblCard.Click += (s, e) => { if (btnClick != null) btnClick(this, e); };
            pBottom.Dock = DockStyle.Bottom;
            pBottom.Height = 2;
            Controls.Add(lblCard);
            Controls.Add(pBottom);
            Size = new Size(36, 36);
        }

        public string SetText { get { return lblCard.Text; } set { lblCard.Text = value; } }
        public Image SetImage { get { return lblCard.Image; } set { lblCard.Image = value; } }
        public Color BottomColor { get { return pBottom.BackColor; } set { pBottom.BackColor = value; } }
    }
}
