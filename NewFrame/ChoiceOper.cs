/*
 * Collects the wrongly answered problems in the chapters listed in ids and all their sub-chapters,
 * loads those problems, and opens ChoiceFrm on them. If no problem of type 1 is found, it shows a
 * message instead.
 */
using System.Data;
using System.Windows.Forms;

namespace SystemFrame.NewFrame
{
    /// <summary>
    /// 错题练习：错题分类（T_List）及其子类下答错的试题，以选择题同步练习打开
    /// </summary>
    public class ChoiceOper
    {
        public string ids;

        public void Show()
        {
            // GetSonsId's result is appended directly after ids inside in(...), so it must be
            // empty or begin with a comma for the filter to parse; rids below likewise starts with
            // a comma, e.g. ",12,15".
            string sonIds = new SystemHelpLibrary.BLL.Fenvevio_Classify().GetSonsId(new SystemHelpLibrary.BLL.Fenvevio_Classify().GetClassify(), ids);
            string rids = "";
            foreach (DataRow dr in new SystemHelpLibrary.BLL.Fenvevio_Record().GetDataTable().Select("IfRight=0 and ClassId in(" + ids + sonIds + ")"))
            {
                rids += "," + dr["ResId"].ToString();
            }
            DataTable dt = new SystemHelpLibrary.BLL.Fenvevio_Problem().GetDataTableByIdsToRecord(rids);
            if (dt.Select("ProblemTypeId=1").Length == 0)
            {
                MessageBox.Show("该模块下没有找到错题哟！", "星河教育-真考题库");
                // ELibrary hides the main window once Show returns: show it again after that
                Frame.Mf.MainFrmf.BeginInvoke(new MethodInvoker(Frame.Mf.MainFrmf.Show));
                return;
            }
            new ChoiceFrm(dt).Show();
        }
    }
}
