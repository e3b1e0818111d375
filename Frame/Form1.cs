/*
 * Shows a practice-score window for the given result table, passing it to the base form, then
 * records it with Record.
 */
using System.Data;

namespace SystemFrame.Frame
{
    /// <summary>
    /// 同步练习（错题练习）成绩：按题型统计并更新做题记录，不计入考试记录
    /// </summary>
    public class Form1 : NewFrame.xzExamRerultFrm
    {
        public Form1(DataTable dt) : base(dt, 1, "练习成绩")
        {
            Record(dt);
        }
    }
}
