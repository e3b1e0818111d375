/*
 * Lets a form hide instead of closing when isCloseFrm is Hide, by cancelling the close request.
 * Disposing the form shows Frame.Mf.MainFrmf again, unless that form is already disposed.
 */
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
                // Cancelling keeps the form and its state alive for a later Show.
                e.Cancel = true;
                this.Hide();
            }
            base.OnFormClosing(e);
        }

        // 关闭（释放）后显示主窗体
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && Frame.Mf.MainFrmf != null && !Frame.Mf.MainFrmf.IsDisposed)
                Frame.Mf.MainFrmf.Show();
        }
    }
}
