/*
 * Shows a true/false question as two clickable option pictures (A and B), plus a hidden group that
 * marks the correct answer. The constructor pairs each picture with its letter and sets the
 * initial user selection, correct-answer mark and title. A click on an option stores that option's
 * letter as Answer and then raises PanDuan_Click. The click handler does not change any image.
 * Images change only when SetSelImage is called, which also decides whether the correct-answer
 * group is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace SystemControls.Common
{
    /// <summary>
    /// 判断题
    /// </summary>
    public partial class Checking : UserControl
    {
        /// <summary>
        /// 构建
        /// </summary>
        /// <param name="n">选项个数</param>
        /// <param name="UserAnswer">用户答案</param>
        /// <param name="RightAnswer">正确答案</param>
        /// <param name="ProblemType">题目类型[判断题,单选题,多选题]</param>
        /// <param name="isSubmit">是否提交</param>
        public Checking(int n, string UserAnswer, string RightAnswer, string ProblemType, bool isSubmit)
        {
            // InitializeComponent must run first because pbA, pbB, ApbA and ApbB are created there
            // and captured by the arrays below.
            InitializeComponent();
            this.isSubmit = isSubmit;
            pbSel = new PictureBox[] { pbA, pbB };
            ApbSel = new PictureBox[] { ApbA, ApbB };
            _num = n;
            // Only "A" and "B" are mapped, matching the Tag values set in the designer, so lookups
            // by Tag in SetSelImage and SetRightImage find their picture.
            for (int i = 0; i < 2; i++)
            {
                pbSelList.Add(Chars[i], pbSel[i]);
                ApbSelList.Add(Chars[i], ApbSel[i]);
            }
            // n must be at most 2, the length of pbSel and ApbSel.
            for (int i = 0; i < n; i++)
            {
                pbSel[i].Visible = true;
                ApbSel[i].Visible = true;
            }
            // Runs after isSubmit is assigned, because SetSelImage reads it to decide whether to
            // reveal the correct-answer group.
            SetSelImage(UserAnswer);
            SetRightImage(RightAnswer);
            gbSel.Text = ProblemType;
        }
        private bool isSubmit = false;
        //单选选项图片
        PictureBox[] pbSel;
        //单选正确答案图片
        PictureBox[] ApbSel;
        SortedList<string, PictureBox> pbSelList = new SortedList<string, PictureBox>();
        SortedList<string, PictureBox> ApbSelList = new SortedList<string, PictureBox>();
        string[] Chars = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N" };
        int _num;
        string _Answer;
        /// <summary>
        /// Raised after a click, so a subscriber reading Answer already sees the clicked letter.
        /// </summary>
        public System.EventHandler PanDuan_Click;
        /// <summary>
        /// 用户答案
        /// </summary>
        public string Answer
        {
            get { return _Answer; }
            set { _Answer = value; }
        }
        /// <summary>
        /// 选项个数
        /// </summary>
        public int Num
        {
            get { return _num; }
            set { _num = value; }
        }
        private void pbA_Click(object sender, System.EventArgs e)
        {
            var pb = sender as PictureBox;
            // pbA and pbB both use this handler, so the clicked option is told apart only by its
            // Tag, "A" or "B".
            _Answer = pb.Tag.ToString();
            if (PanDuan_Click != null)
            {
                PanDuan_Click(sender, e);
            }
        }
        /// <summary>
        /// 设置选项图片
        /// </summary>
        /// <param name="Tag"></param>
        public void SetSelImage(string Tag)
        {
            // The correct-answer group is shown if the question is submitted or an answer is
            // given. It stays disabled, so its pictures never react to clicks.
            if (isSubmit)
            {
                gbAnsw.Visible = true;
            }
            if (Tag.Length > 0)
            {
                gbAnsw.Visible = true;
            }
            // For example, Tag "B" gives pbA _1d and pbB _1cd. An empty Tag resets both to their
            // designer images. An unknown control Tag returns at once and skips the rest of the
            // loop.
            foreach (PictureBox item in gbSel.Controls)
            {
                if (Tag == item.Tag.ToString())
                {
                    switch (item.Tag.ToString())
                    {
                        case "A":
                            pbSelList[item.Tag.ToString()].Image = SystemControls.Properties.Resources._1dd;
                            break;
                        case "B":
                            pbSelList[item.Tag.ToString()].Image = SystemControls.Properties.Resources._1cd;
                            break;
                        default:
                            return;
                    }
                }
                else
                {
                    switch (item.Tag.ToString())
                    {
                        case "A":
                            pbSelList[item.Tag.ToString()].Image = SystemControls.Properties.Resources._1d;
                            break;
                        case "B":
                            pbSelList[item.Tag.ToString()].Image = SystemControls.Properties.Resources._1c;
                            break;
                        default:
                            return;
                    }
                }
            }
        }
        /// <summary>
        /// 设置正确答案图片
        /// </summary>
        /// <param name="Tag"></param>
        private void SetRightImage(string Tag)
        {
            // Any value other than "A" or "B" leaves both answer pictures with their designer
            // images.
            switch (Tag)
            {
                case "A":
                    ApbSelList[Tag].Image = SystemControls.Properties.Resources._1dd;
                    break;
                case "B":
                    ApbSelList[Tag].Image = SystemControls.Properties.Resources._1cd;
                    break;
            }
        }
    }
}
