/*
 * Builds a two-entry subject menu in the left panel. Choosing a subject fills the right panel with
 * one numbered row per category fetched for it. Load creates the menu labels, each tagged with its
 * index, and then runs the click handler with index 0 so the first subject's rows show at once.
 * Hover and mouse-up handlers only restyle the labels. Double-clicking a row opens a new window
 * for that category. The chapter handlers expand or collapse chapter items, shift the items below
 * them, and open a test paper of records. classifyDt is the shared state: lbl_Click fills it and
 * CharpterClick reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SystemFrame.FrameControls;
using SystemFrame.Properties;
using SystemHelpLibrary.Common;
using SystemHelpLibrary.DAL;
using SystemHelpLibrary.BLL;
using SystemHelpLibrary.Model;
namespace SystemFrame.FrameControls
{
    public partial class ELibrary : UserControl
    {
        /// <summary>
        /// Holds the category rows of the current subject. It is replaced on each subject click and
        /// later searched by CharpterClick to collect descendant ids.
        /// </summary>
        DataTable classifyDt = null;
        DataTable recordDt = null;
        public ELibrary()
        {
            InitializeComponent();
        }
        private void ELibrary_Load(object sender, EventArgs e)
        {
            int xLocation = 0;
            int yLocation = 0;
            // Two labels are stacked 45 pixels apart, so label i sits at y = 45 * i; the second
            // one is at y = 45.
            for (int i = 0; i < 2; i++)
            {
                Label lbl = new Label();
                Image img = null;
                img = Resources.btnSideC1;
                if (i == 0)
                {
                    lbl.Text = "二级公共基础";
                }
                else
                {
                    lbl.Text = "二级MS Office";
                }
                lbl.Size = new Size(190, 45);
                lbl.Location = new Point(xLocation, yLocation);
                lbl.Image = img;
                lbl.AutoSize = false;
                lbl.Font = new Font("宋体", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)134));
                lbl.ForeColor = Color.White;
                lbl.TextAlign = ContentAlignment.MiddleCenter;
                lbl.MouseLeave += new EventHandler(lbl_MouseLeave);
                lbl.MouseMove += new MouseEventHandler(lbl_MouseMove);
                lbl.MouseUp += new MouseEventHandler(lbl_MouseUp);
                lbl.Click += new EventHandler(lbl_Click);
                // lbl_Click parses this index to decide which subject's categories to load.
                lbl.Tag = i;
                lbl.Cursor = Cursors.Hand;
                yLocation += 45;
                this.pLeft.Controls.Add(lbl);
            }
            // A throwaway label with Tag 0 stands for the first subject, so the right panel is
            // filled on load without a user click. Only its Tag is read, and because MouseUp is
            // not raised, no menu label gets the highlighted image until one is clicked.
            lbl_Click(new Label() { Tag = 0 }, null);
        }

        private void lbl_MouseLeave(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            lbl.BackColor = Color.Transparent;
        }

        private void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            Label lbl = sender as Label;
            // Hovering lays a grey overlay with alpha 75 over the label's image, and MouseLeave
            // clears it back to transparent.
            lbl.BackColor = Color.FromArgb(75, 210, 210, 210);
        }

        private void lbl_MouseUp(object sender, MouseEventArgs e)
        {
            Image img = null;
            Label lblSrc = sender as Label;
            Label lbl = null;
            // Every child of pLeft except the PictureBox separator is treated as a menu label,
            // matched by its ToString text. Each label is reset to btnSideC1 and only the sender
            // gets btnSideC2, so one label at most stays highlighted.
            foreach (object obj in pLeft.Controls)
            {
                if (!obj.ToString().Contains("PictureBox"))
                {
                    lbl = obj as Label;
                    img = Resources.btnSideC1;
                    if (lblSrc == lbl)
                    {
                        img = Resources.btnSideC2;
                    }
                    lbl.Image = img;
                }
            }
        }

        private void lbl_Click(object sender, EventArgs e)
        {
            // Both panels are cleared so that the modules of the previous subject never remain;
            // their rows are disposed, as removing them alone keeps their window handles.
            for (int i = pRight.Controls.Count - 1; i >= 0; i--) pRight.Controls[i].Dispose();
            for (int i = pTitle.Controls.Count - 1; i >= 0; i--) pTitle.Controls[i].Dispose();
            pRight.Controls.Clear();
            pTitle.Controls.Clear();
            int xLocation = 0;
            int yLocation = 0;
            Label lblSrc = sender as Label;
            // Tag 0 loads list 1 and Tag 1 loads list 6. Each case also puts an empty ELibraryList
            // in pTitle as a header. Any other tag leaves classifyDt as it was from the previous
            // call.
            switch (int.Parse(lblSrc.Tag.ToString()))
            {
                case 0:
                    pTitle.Controls.Add(new ELibraryList());
                    classifyDt = new SystemHelpLibrary.BLL.T_List().GetT_List(1);
                    break;

                case 1:
                    pTitle.Controls.Add(new ELibraryList());
                    classifyDt = new SystemHelpLibrary.BLL.T_List().GetT_List(6);
                    break;
            }
            // Each row is placed directly below the previous one by adding its height, so with
            // height h, row i sits at y = i * h. Number is 1-based, and Tag carries the category
            // Id that ExamDoubleClick passes on.
            for (int i = 0; i < classifyDt.Rows.Count; i++)
            {
                ELibraryList examItem = new ELibraryList();
                examItem.Number = (i + 1).ToString();
                examItem.Title = classifyDt.Rows[i]["Name"].ToString();
                examItem.Tag = classifyDt.Rows[i]["Id"].ToString();
                examItem.Location = new Point(xLocation, yLocation);
                examItem.pDoubleClick += new EventHandler(ExamDoubleClick);
                yLocation += examItem.Height;
                pRight.Controls.Add(examItem);
            }
        }
        private void ExamDoubleClick(object sender, EventArgs e)
        {
            // When the current course is not activated, only a message is shown and nothing opens.
            if (!Parameters.CurrentCourse.IsActive)
            {
                MessageBox.Show(this, "请激活后使用，谢谢！", "提示");
                return;
            }
            ELibraryList elist = sender as ELibraryList;
            string ids = elist.Tag.ToString();
            // The ids string is the row's category Id set in lbl_Click. After the new window is
            // shown, the main frame form is hidden.
            new NewFrame.ChoiceOper() { ids = ids }.Show();
            Frame.Mf.MainFrmf.Hide();
        }
        private void CharpterClick(object sender, EventArgs e)
        {
            ELibraryCharpter charpter = sender as ELibraryCharpter;
            SystemHelpLibrary.Model.Fenvevio_Classify model = (SystemHelpLibrary.Model.Fenvevio_Classify)charpter.Tag;
            // An unchecked chapter is collapsed, so this branch expands it; the else branch
            // collapses it again.
            if (!charpter.Checked)
            {
                charpter.ImgStatus = Resources.subtract;
                charpter.Checked = true;
                List<SystemHelpLibrary.Model.Fenvevio_Classify> list = new SystemHelpLibrary.BLL.Fenvevio_Classify().GetChapterGroup("0", model.Id.ToString());
                int xLocation = 0;
                // Sub-items start just below the chapter header, and the chapter grows to the
                // bottom of the last sub-item added.
                int yLocation = charpter.Height;
                for (int i = 0; i < list.Count; i++)
                {
                    // The descendant ids found in classifyDt are appended to the group id before
                    // problem ids are looked up. A group gets a sub-item only when both the
                    // problem ids and the record ids are non-empty.
                    string sonIds = new SystemHelpLibrary.BLL.Fenvevio_Classify().GetSonsId(classifyDt, list[i].Id.ToString());
                    string pids = new SystemHelpLibrary.BLL.Fenvevio_Problem().GetIDsByKnowIds(list[i].Id.ToString()+sonIds);
                    if (pids.Length != 0)
                    {
                        string rid = new SystemHelpLibrary.BLL.Fenvevio_Record().GetIDByIDs(pids, list[i].Id.ToString());
                        if (rid.Length != 0)
                        {
                            ELibraryCharpterSub charpterSub = new ELibraryCharpterSub();
                            charpterSub.ImgStatus = Resources.sanjiao;
                            charpterSub.ClickEnable = false;

                            charpterSub.Title = list[i].Name;
                            charpterSub.Tag = rid;
                            charpterSub.Location = new Point(xLocation, yLocation);
                            // Total is the count of comma-separated record ids; for example,
                            // "3,8,12" gives 3.
                            charpterSub.Total = (rid.Split(',').Length).ToString();
                            charpterSub.CharpterSubClick += new EventHandler(CharpterClick);
                            charpterSub.CharpterSubDoubleClick += new EventHandler(CharpterDoubleClick);
                            yLocation += charpterSub.Height;
                            charpter.Controls.Add(charpterSub);
                            charpter.Size = new Size(charpter.Width, yLocation);
                        }
                    }
                }
                // Chapters lying below this one are pushed down by its growth beyond the 30-pixel
                // collapsed height. For example, growing from 30 to 120 moves them down 90.
                foreach (object obj in pRight.Controls)
                {
                    if (obj.ToString().Contains("ELibraryCharpter"))
                    {
                        ELibraryCharpter elibchar = obj as ELibraryCharpter;
                        Point pt = elibchar.Location;
                        if (pt.Y > charpter.Location.Y)
                        {
                            elibchar.Location = new Point(elibchar.Location.X, elibchar.Location.Y + charpter.Height - 30);
                        }
                    }
                }
            }
            else
            {
                charpter.ImgStatus = Resources.plus;
                charpter.Checked = false;
                // Removing a child shifts the later ones down, so the index is reset and the scan
                // goes over the collection again.
                for (int i = 0; i < charpter.Controls.Count; i++)
                {
                    if (charpter.Controls[i].ToString().Contains("ELibraryCharpterSub"))
                    {
                        charpter.Controls.Remove(charpter.Controls[i]);
                        i = 0;
                    }
                }
                int xLocation = 2;
                // The expanded height is kept before shrinking to 30, so the chapters below move
                // up by the same amount they were pushed down. Going from 120 back to 30 moves
                // them up 90, and their X is set to 2.
                int expandedHeight = charpter.Height;
                charpter.Size = new Size(charpter.Width, 30);
                foreach (object obj in pRight.Controls)
                {
                    if (obj.ToString().Contains("ELibraryCharpter"))
                    {
                        ELibraryCharpter elibchar = obj as ELibraryCharpter;
                        Point pt = elibchar.Location;
                        if (pt.Y > charpter.Location.Y)
                        {
                            elibchar.Location = new Point(xLocation, elibchar.Location.Y - (expandedHeight - charpter.Height));
                        }
                    }
                }
            }
        }
        private void CharpterDoubleClick(object sender, EventArgs e)
        {
            // The runtime type name decides which control type the Tag is read from; in both cases
            // the Tag string is used as the record ids.
            string typeName = sender.GetType().ToString();
            string rids = null;
            if (typeName.Contains(".ELibraryCharpterSub"))
            {
                ELibraryCharpterSub elibcharSub = sender as ELibraryCharpterSub;
                rids = elibcharSub.Tag.ToString();
            }
            else
            {
                ELibraryCharpter elibchar = sender as ELibraryCharpter;
                rids = elibchar.Tag.ToString();
            }
            DataTable Table = new SystemHelpLibrary.BLL.Fenvevio_Problem().GetDataTableByIdsToRecord(rids);

            // If no records are found, only a message is shown and no test window opens.
            if (Table.Rows.Count == 0)
            {
                MessageBox.Show(this, "该模块下没有找到错题哟！", "星河教育-真考题库");
                return;
            }
            // The remaining test time is set before the test paper window is created. The window
            // title includes the current course name.
            Parameters.TestTimeleft = 120;
            Frame.TestPaperFrame tpf = new Frame.TestPaperFrame(Table, "错题库 （" + Parameters.CurrentCourse.Name + "）");
            tpf.Show();
        }

        private void pRight_Paint(object sender, PaintEventArgs e)
        {

        }


    }
}
