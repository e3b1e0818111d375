/*
 * Relays a time string through the static SetTimeEvent; OnTimeChange forwards it to subscribers
 * and does nothing when none are attached.
 */
namespace CProExam
{
    /// <summary>
    /// 改变窗体
    /// </summary>
    public class SetTime
    {
        //声明委托
        public delegate void SetTimeEventHandler(string text);
        //声明事件处理程序
        public static event SetTimeEventHandler SetTimeEvent;
        public static void OnTimeChange(string text)
        {
            if (SetTimeEvent != null)
            {
                SetTimeEvent(text);
            }
        }
    }
}
