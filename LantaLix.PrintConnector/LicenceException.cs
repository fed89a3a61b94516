using System;

namespace LantaLix.PrintConnector
{
    /// <summary>
    /// A licence could not be activated; the message is the store's reason when it gave one.
    /// </summary>
    [Serializable]
    public class LicenceException : Exception
    {
        public LicenceException()
        {
        }

        public LicenceException(string message)
            : base(message)
        {
        }
    }
}
