/*
 * Relays a parameterless close notification through a static event: any code can call OnCloseFrm,
 * which runs every subscribed handler synchronously and does nothing when none are subscribed.
 */
namespace SystemFrame.NewFrame
{
    public class CloseFrm
    {
        public delegate void CloseFrmEventHandler();
        private static event CloseFrmEventHandler closeFrmEvent;
        public static event CloseFrmEventHandler CloseFrmEvent
        {
            add { closeFrmEvent += value; }
            remove { closeFrmEvent -= value; }
        }

        public static void OnCloseFrm()
        {
            if (closeFrmEvent != null)
            {
                closeFrmEvent();
            }
        }
    }
}
