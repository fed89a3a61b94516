using System.Windows;

namespace LantaLix.TriggerPrinter.ViewModels
{
    /// <summary>
    /// What the settings view shows: the global SMTP settings as the repository holds them.
    /// </summary>
    public class SettingsVM : BaseVM
    {
        public SettingsVM()
        {
            var mailer = ((App)Application.Current).Shell.Repository.GetMailer();
            Address = mailer.Address;
            Port = mailer.Port.ToString();
            Username = mailer.Username;
            Password = mailer.Password;
        }

        public string Address { get; private set; }
        public string Port { get; private set; }
        public string Username { get; private set; }
        public string Password { get; private set; }
    }
}
