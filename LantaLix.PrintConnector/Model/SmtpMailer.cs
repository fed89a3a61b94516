/*
 * SMTP connection settings with a readiness check.
 */
namespace LantaLix.PrintConnector.Model
{
    public class SmtpMailer
    {
        public string Address { get; set; }
        public int Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool UseSSL { get; set; }

        public bool IsInitialized
        {
            get
            {
                // True only when Address, Username and Password are not blank and Port is
                // positive; UseSSL is not checked. Port 0 or a password of spaces gives false.
                return !string.IsNullOrWhiteSpace( Address ) && Port > 0 && !string.IsNullOrWhiteSpace( Username ) && !string.IsNullOrWhiteSpace( Password );
            }
        }
    }
}
