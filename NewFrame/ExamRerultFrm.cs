/*
 * Stays on top of other windows and, unlike the choice-score form, saves no per-problem records;
 * it finds the black screen by its form Name.
 */
using System.Data;
using System.Windows.Forms;

namespace SystemFrame.NewFrame
{
    /// <summary>
    /// 操作题成绩：只统计本次作答的题型（651字处理、652电子表格、653演示文稿），保存考试记录，关闭时一并关闭黑屏
    /// </summary>
    public class ExamRerultFrm : xzExamRerultFrm
    {
        public ExamRerultFrm(DataTable dt, int type) : base(dt, type, "操作题成绩")
        {
            this.TopMost = true;
            // The base constructor has already run DeFen, which sets the Parameters.Score that Log
            // saves.
            Log(type);
            this.FormClosed += (s, e) =>
            {
                Form black = Application.OpenForms["BlackScreenFrm"];
                if (black != null)
                    black.Close();
            };
        }
    }
}
