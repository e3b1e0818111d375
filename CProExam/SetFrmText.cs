/*
 * Sends status text to the subscribers of the static SetLabelEvent; OnSetLabel passes the text on
 * and does not raise the event when there are no subscribers.
 */
namespace CProExam
{
    /// <summary>
    /// 改变CMainForm窗体上的状态提示信息的文本
    /// </summary>
    public class SetFrmText
    {
        //声明委托
        public delegate void SetLabelEventHandler(string Text);
        public static event SetLabelEventHandler SetLabelEvent;
        public static void OnSetLabel(string Text)
        {
            if (SetLabelEvent != null)
            {
                SetLabelEvent(Text);
            }
        }
    }
}
