/*
 * Relays a time text through a static event: OnTimeChange hands the string to each subscribed
 * handler in turn on the caller's thread, and does nothing with none subscribed.
 */
namespace SystemFrame.NewFrame
{
    public class SetTime
    {
        public delegate void SetTimeEventHandler(string text);
        private static event SetTimeEventHandler setTimeEvent;
        public static event SetTimeEventHandler SetTimeEvent
        {
            add { setTimeEvent += value; }
            remove { setTimeEvent -= value; }
        }

        public static void OnTimeChange(string text)
        {
            if (setTimeEvent != null)
            {
                setTimeEvent(text);
            }
        }
    }
}
