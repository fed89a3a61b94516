using System;
using System.Security.Cryptography;
using System.Text;

namespace LantaLix.PrintConnector
{
    public static class LicenceHelper
    {
        /// <summary>
        /// The key stored on activation and recomputed to check a licence offline: a SHA-256 of
        /// the e-mail, licence key, product and this machine's name, so the entry holds only on
        /// the machine that activated it.
        /// </summary>
        public static string GetActivationKey(string email, Guid licenceKey, string productId)
        {
            var text = string.Join("|", email, licenceKey.ToString("N"), productId, Environment.MachineName);
            using (var sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", string.Empty);
            }
        }
    }
}
