/*
 * Lets any code ask the main form to close: OnCloseFrm raises the static CloseFrmEvent and does
 * nothing when no handler has subscribed.
 */
namespace CProExam
{
    /// <summary>
    /// 用于关闭CMainForm界面
    /// </summary>
    public class CloseFrm
    {
        //声明委托
        public delegate void CloseFrmEventHandler();
        //声明事件处理程序
        public static event CloseFrmEventHandler CloseFrmEvent;
        public static void OnCloseFrm()
        {
            if (CloseFrmEvent != null)
            {
                CloseFrmEvent();
            }
        }
    }
}
