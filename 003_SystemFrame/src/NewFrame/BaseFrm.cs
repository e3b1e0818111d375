using System.Windows.Forms;

namespace SystemFrame.NewFrame
{
    /// <summary>
    /// 考试窗体基类：isCloseFrm为Hide时关闭只隐藏窗体，真正关闭后显示主窗体
    /// </summary>
    public class BaseFrm : Form
    {
        public StateOfFormClose isCloseFrm = StateOfFormClose.None;

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (isCloseFrm == StateOfFormClose.Hide)
            {
                e.Cancel = true;
                this.Hide();
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (Frame.Mf.MainFrmf != null)
                Frame.Mf.MainFrmf.Show();
        }
    }
}
