/*
 * A borderless, maximized black form that stays out of the taskbar; its Name lets other code find
 * it in Application.OpenForms and close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SystemFrame.NewFrame
{
    /// <summary>
    /// 交卷后的黑屏，盖住考试环境，直到成绩窗体关闭
    /// </summary>
    public class BlackScreenFrm : Form
    {
        public BlackScreenFrm()
        {
            this.Name = "BlackScreenFrm";
            this.BackColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Maximized;
            this.ShowInTaskbar = false;
        }
    }
}
