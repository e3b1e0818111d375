/*
 * Provides the row controls stacked in the question-library and wrong-question panels. LibraryRow
 * fixes a 690×30 white row and offers Col and Img, which place labels and a status icon at fixed x
 * positions. Through Join, clicks and double-clicks on any child reach the row's own OnClick and
 * OnDoubleClick. The subclasses lay out their columns with header text as the initial label text,
 * and their properties read and write those labels. Each sub-row passes an x of 25 instead of 5,
 * indenting its icon and title under its parent style.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SystemFrame.FrameControls
{
    /// <summary>
    /// 题库面板的一行：并排的列；点击或双击任一列即点击或双击整行。不设值时各列显示表头文字。
    /// </summary>
    public abstract class LibraryRow : UserControl
    {
        protected LibraryRow()
        {
            this.Size = new Size(690, 30);
            this.BackColor = Color.White;
        }

        /// <summary>
        /// Labels span the full 30-pixel row height at the given x and width.
        /// </summary>
        protected Label Col(int x, int width, string text)
        {
            Label lbl = new Label { Location = new Point(x, 0), Size = new Size(width, 30), Text = text, TextAlign = ContentAlignment.MiddleLeft };
            Join(lbl);
            return lbl;
        }

        protected PictureBox Img(int x)
        {
            // A 16-pixel icon at y 7 sits centred in the 30-pixel row, since (30 − 16) / 2 = 7.
            PictureBox pic = new PictureBox { Location = new Point(x, 7), Size = new Size(16, 16), SizeMode = PictureBoxSizeMode.Zoom };
            Join(pic);
            return pic;
        }

        private void Join(Control c)
        {
            // Forwarding through the row's protected handlers raises the row's own Click and
            // DoubleClick events and runs subclass overrides, whichever child was hit.
            c.Click += (s, e) => OnClick(e);
            c.DoubleClick += (s, e) => OnDoubleClick(e);
            this.Controls.Add(c);
        }
    }

    /// <summary>试卷行：序号、试卷名称、次数、目标；双击引发 pDoubleClick。</summary>
    public class QLibraryList : LibraryRow
    {
        private Label lblNumber, lblTitle, lblTime, lblGoal;
        public event EventHandler pDoubleClick;

        public QLibraryList()
        {
            lblNumber = Col(0, 60, "序号");
            lblTitle = Col(60, 420, "试卷名称");
            lblTime = Col(480, 100, "次数");
            lblGoal = Col(580, 100, "目标");
        }

        public string Number { get { return lblNumber.Text; } set { lblNumber.Text = value; } }
        public string Title { get { return lblTitle.Text; } set { lblTitle.Text = value; } }
        public string Time { get { return lblTime.Text; } set { lblTime.Text = value; } }
        public string Goal { get { return lblGoal.Text; } set { lblGoal.Text = value; } }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // base.OnDoubleClick raises the ordinary DoubleClick event first, then pDoubleClick
            // follows.
            if (pDoubleClick != null) pDoubleClick(this, e);
        }
    }

    /// <summary>章节行：状态图、章节名称、进度、正确率；Checked 为展开状态，子行加在其下。</summary>
    public class QLibraryCharpter : LibraryRow
    {
        private PictureBox picStatus;
        private Label lblTitle, lblStep, lblRate;

        public QLibraryCharpter() : this(5) { }

        /// <summary>
        /// With x 5 the title runs from 25 to 475; with x 25 it runs from 45 to 475. Either way it
        /// ends before the progress column at 480.
        /// </summary>
        protected QLibraryCharpter(int x)
        {
            picStatus = Img(x);
            lblTitle = Col(x + 20, 455 - x, "章节名称");
            lblStep = Col(480, 100, "进度");
            lblRate = Col(580, 100, "正确率");
        }

        /// <summary>
        /// Stored only; the row itself does not read it.
        /// </summary>
        public bool Checked { get; set; }
        public Image ImgStatus { get { return picStatus.Image; } set { picStatus.Image = value; } }
        public string Title { get { return lblTitle.Text; } set { lblTitle.Text = value; } }
        public string Step { get { return lblStep.Text; } set { lblStep.Text = value; } }
        public string Rate { get { return lblRate.Text; } set { lblRate.Text = value; } }
    }

    /// <summary>章节子行：ClickEnable 为真时单击引发 CharpterSubClick；双击引发 CharpterSubDoubleClick。</summary>
    public class QLibraryCharpterSub : QLibraryCharpter
    {
        public event EventHandler CharpterSubClick;
        public event EventHandler CharpterSubDoubleClick;

        public QLibraryCharpterSub() : base(25)
        {
            // Defaults to true. Turning it off blocks only CharpterSubClick, not the row's Click
            // event or CharpterSubDoubleClick.
            ClickEnable = true;
        }

        public bool ClickEnable { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The row's Click event fires first, then CharpterSubClick if enabled and subscribed.
            if (ClickEnable && CharpterSubClick != null) CharpterSubClick(this, e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (CharpterSubDoubleClick != null) CharpterSubDoubleClick(this, e);
        }
    }

    /// <summary>错题分类行：序号、名称；双击引发 pDoubleClick。</summary>
    public class ELibraryList : LibraryRow
    {
        private Label lblNumber, lblTitle;
        public event EventHandler pDoubleClick;

        public ELibraryList()
        {
            lblNumber = Col(0, 60, "序号");
            lblTitle = Col(60, 620, "名称");
        }

        public string Number { get { return lblNumber.Text; } set { lblNumber.Text = value; } }
        public string Title { get { return lblTitle.Text; } set { lblTitle.Text = value; } }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (pDoubleClick != null) pDoubleClick(this, e);
        }
    }

    /// <summary>错题章节行：状态图、章节名称、错题数；Checked 为展开状态。</summary>
    public class ELibraryCharpter : LibraryRow
    {
        private PictureBox picStatus;
        private Label lblTitle, lblTotal;

        public ELibraryCharpter() : this(5) { }

        protected ELibraryCharpter(int x)
        {
            picStatus = Img(x);
            // The title ends at 575 for either indent, leaving the error-count column at 580
            // clear.
            lblTitle = Col(x + 20, 555 - x, "章节名称");
            lblTotal = Col(580, 100, "错题数");
        }

        public bool Checked { get; set; }
        public Image ImgStatus { get { return picStatus.Image; } set { picStatus.Image = value; } }
        public string Title { get { return lblTitle.Text; } set { lblTitle.Text = value; } }
        public string Total { get { return lblTotal.Text; } set { lblTotal.Text = value; } }
    }

    /// <summary>错题章节子行：ClickEnable 为真时单击引发 CharpterSubClick；双击引发 CharpterSubDoubleClick。</summary>
    public class ELibraryCharpterSub : ELibraryCharpter
    {
        public event EventHandler CharpterSubClick;
        public event EventHandler CharpterSubDoubleClick;

        public ELibraryCharpterSub() : base(25)
        {
            ClickEnable = true;
        }

        public bool ClickEnable { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The row's Click event fires first, then CharpterSubClick if enabled and subscribed.
            if (ClickEnable && CharpterSubClick != null) CharpterSubClick(this, e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (CharpterSubDoubleClick != null) CharpterSubDoubleClick(this, e);
        }
    }
}
