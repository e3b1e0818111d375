/*
 * A static event that code raises through OnOnSetExamDay once the exam date is set; subscribers
 * stay registered until they remove themselves.
 */
namespace SystemFrame.NewFrame
{
    /// <summary>
    /// 考试日期设置后通知订阅的窗体
    /// </summary>
    public class EventsHandler
    {
        public delegate void SetExamDayEventHandler();
        public static event SetExamDayEventHandler OnSetExamDay;

        public static void OnOnSetExamDay()
        {
            if (OnSetExamDay != null)
            {
                OnSetExamDay();
            }
        }
    }
}
