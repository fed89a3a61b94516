/*
 * Carries the message, icon and title for showing a toast notification.
 */
namespace LantaLix.PrintConnector.Model
{
    public class ToastEventArgs
    {
        public string Message { get; set; }

        public string Icon { get; set; }

        public string Title { get; set; }
    }
}
