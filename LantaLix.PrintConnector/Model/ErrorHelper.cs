namespace LantaLix.PrintConnector.Model
{
    public static class ErrorHelper
    {
        public const string UnknownError = "An unexpected error occurred.";

        /// <summary>
        /// The first line of an error message, without the details that follow it.
        /// </summary>
        public static string GetFriendlyMessage(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
                return UnknownError;
            return message.Trim().Split('\n')[0].Trim();
        }
    }
}
