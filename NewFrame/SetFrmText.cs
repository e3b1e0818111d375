/*
 * Relays label text through a static event: OnSetLabel passes the string to every subscribed
 * handler synchronously and does nothing when there are no subscribers.
 */
namespace SystemFrame.NewFrame
{
    public class SetFrmText
    {
        public delegate void SetLabelEventHandler(string Text);
        private static event SetLabelEventHandler setLabelEvent;
        public static event SetLabelEventHandler SetLabelEvent
        {
            add { setLabelEvent += value; }
            remove { setLabelEvent -= value; }
        }

        public static void OnSetLabel(string Text)
        {
            if (setLabelEvent != null)
            {
                setLabelEvent(Text);
            }
        }
    }
}
