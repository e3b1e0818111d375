/*
 * Shows a single-choice question as up to ten lettered picture boxes, with a hidden second row
 * that reveals the correct letter. The constructor maps letters A–J to the designer's boxes in
 * both rows and shows the first n of each. It then marks the user's pick with SetSelImage and the
 * right answer with SetRightImage. Clicking an option box stores its letter in Answer and forwards
 * the click through DanXuan_Click; redrawing the pick is left to whoever calls SetSelImage. The
 * answer row appears once submitted or once a pick exists, and nothing here hides it again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SystemControls.Common
{
    /// <summary>
    /// 单选组件
    /// </summary>
    public partial class USingel : UserControl
    {
        /// <summary>
        /// Option count given to the constructor; only the first this many boxes in each row are
        /// made visible.
        /// </summary>
        private int _num;
        private string _Answer;
        /// <summary>
        /// Letter-keyed lookup for the option boxes, filled in the constructor so SetSelImage can
        /// find a box by its tag letter; ApbSelList below does the same for the answer row.
        /// </summary>
        private SortedList<string, PictureBox> pbSelList = new SortedList<string, PictureBox>();
        private SortedList<string, PictureBox> ApbSelList = new SortedList<string, PictureBox>();
        private string[] Chars = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N" };
        private PictureBox[] pbSel, ApbSel;
        /// <summary>
        /// Public delegate field raised by pbA_Click after Answer is updated; when it is null, a
        /// click only records the letter.
        /// </summary>
        public EventHandler DanXuan_Click;
        /// <summary>
        /// When true, SetSelImage shows the answer row even if no pick was made.
        /// </summary>
        private bool isSubmit = false;
        public USingel(int n, string UserAnswer, string RightAnswer, string ProblemType, bool isSubmit)
        {
            InitializeComponent();
            // The parameter shadows the field, so this. is needed to store it.
            this.isSubmit = isSubmit;
            pbSel = new PictureBox[] { this.pbA, this.pbB, this.pbC, this.pbD, this.pbE, this.pbF, this.pbG, this.pbH, this.pbI, this.pbJ };
            ApbSel = new PictureBox[] { this.ApbA, this.ApbB, this.ApbC, this.ApbD, this.ApbE, this.ApbF, this.ApbG, this.ApbH, this.ApbI, this.ApbJ };
            _num = n;
            // Each row has ten boxes, so only the first ten letters of Chars are mapped. The lists
            // must be filled before SetSelImage and SetRightImage index them.
            for (int i = 0; i < 10; i++)
            {
                pbSelList.Add(Chars[i], pbSel[i]);
                ApbSelList.Add(Chars[i], ApbSel[i]);
            }
            // An n above ten runs past the ten-element arrays and throws; an n of zero or less
            // leaves every box hidden.
            for (int i = 0; i < n; i++)
            {
                pbSel[i].Visible = true;
                ApbSel[i].Visible = true;
            }

            // SetSelImage may reveal the answer row, and SetRightImage then marks a box already
            // made visible by the loop above.
            SetSelImage(UserAnswer);
            SetRightImage(RightAnswer);
            gbSel.Text = ProblemType;



        }
        /// <summary>
        /// 答题的答案
        /// </summary>
        public string Answer
        {
            get { return _Answer; }
            // Setting this from outside only stores the string; no box image changes.
            set { _Answer = value; }
        }
        /// <summary>
        /// 选项个数
        /// </summary>
        public int Num { get { return _num; } set { _num = value; } }

        /// <summary>
        /// 答题选项点击事件
        /// </summary>
        private void pbA_Click(object sender, EventArgs e)
        {
            // The designer wires every option box to this handler, and each carries its letter in
            // Tag, so clicking pbC sets Answer to "C".
            PictureBox pb = sender as PictureBox;
            _Answer = pb.Tag.ToString();
            if (this.DanXuan_Click != null)
            {
                this.DanXuan_Click(sender, e);
            }
        }
        /// <summary>
        /// 设置选项图片
        /// </summary>
        public void SetSelImage(string Tag)
        {
            // This method only ever shows the answer row and never hides it, so once visible it
            // stays that way for the control's life.
            if (isSubmit)
            {
                gbAnsw.Visible = true;
            }
            // A null Tag throws here; pass an empty string to mean no pick.
            if (Tag.Length > 0)
            {

                gbAnsw.Visible = true;
            }
            // Each option box is visited. The one whose tag equals Tag gets its d-prefixed image,
            // and all others get the plain letter image back, so a second call moves the
            // highlight. A Tag such as "AB" or "" matches no box and just resets all ten.
            foreach (PictureBox pb in this.gbSel.Controls)
            {
                if (Tag == pb.Tag.ToString())
                {
                    switch (pb.Tag.ToString())
                    {
                        case "A":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.da;
                            break;
                        case "B":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.db;
                            break;
                        case "C":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.dc;
                            break;
                        case "D":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.dd;
                            break;
                        case "E":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.de;
                            break;
                        case "F":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.df;
                            break;
                        case "G":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.dg;
                            break;
                        case "H":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.dh;
                            break;
                        case "I":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.di;
                            break;
                        case "J":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.dj;
                            break;
                        // A tag outside A–J would end the whole method here, leaving the remaining
                        // boxes unchanged.
                        default: return;
                    }
                }
                else
                {
                    switch (pb.Tag.ToString())
                    {
                        case "A":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.a;
                            break;
                        case "B":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.b;
                            break;
                        case "C":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.c;
                            break;
                        case "D":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.d;
                            break;
                        case "E":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.e;
                            break;
                        case "F":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.f;
                            break;
                        case "G":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.g;
                            break;
                        case "H":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.h;
                            break;
                        case "I":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.i;
                            break;
                        case "J":
                            pbSelList[pb.Tag.ToString()].Image = global::SystemControls.Properties.Resources.j;
                            break;
                        default: return;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the correct letter in the answer row with its d-prefixed image. It does not reset
        /// the other boxes, so it relies on being called once, on boxes still showing their
        /// designer images.
        /// </summary>
        private void SetRightImage(string Tag)
        {


            switch (Tag)
            {
                case "A":
                    ApbSelList[Tag].Image = global::SystemControls.Properties.Resources.da;
                    break;
                case "B":
                    ApbSelList[Tag].Image = global::SystemControls.Properties.Resources.db;
                    break;
                case "C":
                    ApbSelList[Tag].Image = global::SystemControls.Properties.Resources.dc;
                    break;
                case "D":
                    ApbSelList[Tag].Image = global::SystemControls.Properties.Resources.dd;
                    break;
                case "E":
                    ApbSelList[Tag].Image = global::SystemControls.Properties.Resources.de;
                    break;
                case "F":
                    ApbSelList[Tag].Image = global::SystemControls.Properties.Resources.df;
                    break;
                case "G":
                    ApbSelList[Tag].Image = global::SystemControls.Properties.Resources.dg;
                    break;
                case "H":
                    ApbSelList[Tag].Image = global::SystemControls.Properties.Resources.dh;
                    break;
                case "I":
                    ApbSelList[Tag].Image = global::SystemControls.Properties.Resources.di;
                    break;
                case "J":
                    ApbSelList[Tag].Image = global::SystemControls.Properties.Resources.dj;
                    break;
                // Anything other than a single letter A–J, such as "" or "AB", leaves the answer
                // row untouched.
                default: break;
            }
        }
    }
}
