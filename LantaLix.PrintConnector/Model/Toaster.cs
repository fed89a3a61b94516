namespace LantaLix.PrintConnector.Model
{
    /// <summary>
    /// Raises toasts for whoever shows them; the program turns them into tray balloons.
    /// </summary>
    public static class Toaster
    {
        public const string InfoIcon = "Info";
        public const string ErrorIcon = "Error";

        public static event ToastEventHandler ToastRaised;

        public static void ToastInfo(string title, string message)
        {
            Raise(new ToastEventArgs { Title = title, Message = message, Icon = InfoIcon });
        }

        /// <summary>
        /// No title: the program shows its own.
        /// </summary>
        public static void ToastError(string message)
        {
            Raise(new ToastEventArgs { Message = message, Icon = ErrorIcon });
        }

        private static void Raise(ToastEventArgs args)
        {
            var handler = ToastRaised;
            if (handler != null)
                handler(args);
        }
    }
}
