/*
 * Builds an SmtpMailer from the bound address, port, username and password values and saves it as
 * the settings through the repository, marking the shell dirty.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System;
  using System.Windows;
  using LantaLix.PrintConnector.Model;
  using LantaLix.TriggerPrinter.ViewModels;

  /// <summary>
  /// Save the application/system settings
  /// </summary>
  public class SaveSettingsCommand : BaseCommand {

    /// <summary>
    /// Each registration backs the like-named property below; the values are read only at the
    /// moment Execute runs.
    /// </summary>
    public static readonly DependencyProperty SettingsVMProperty = DependencyProperty.Register("SettingsVM", typeof (SettingsVM), typeof (SaveSettingsCommand), new PropertyMetadata(null));
    public static readonly DependencyProperty AddressProperty = DependencyProperty.Register("Address", typeof(string), typeof(SaveSettingsCommand), new PropertyMetadata(null));
    /// <summary>
    /// Port is held as a string and converted to a number only in Execute.
    /// </summary>
    public static readonly DependencyProperty PortProperty = DependencyProperty.Register("Port", typeof(string), typeof(SaveSettingsCommand), new PropertyMetadata(null));
    public static readonly DependencyProperty UsernameProperty = DependencyProperty.Register("Username", typeof(string), typeof(SaveSettingsCommand), new PropertyMetadata(null));
    public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register("Password", typeof(string), typeof(SaveSettingsCommand), new PropertyMetadata(null));

    public override void Execute(object parameter) {
      // Convert.ToInt32 turns a null Port into 0, but a non-numeric value such as "abc" throws
      // FormatException and one beyond Int32 range such as "3000000000" throws OverflowException;
      // neither is caught here, so nothing is saved.
      var smtpMailer = new SmtpMailer() {
        Address = this.Address,
        Port = Convert.ToInt32(this.Port),
        Username = this.Username,
        Password = this.Password
      };
      Shell.Repository.SaveSettings(smtpMailer);
      // The shell is marked dirty only after SaveSettings returns without throwing.
      Shell.IsDirty = true;
    }

    public SettingsVM SettingsVM {
      get { return (SettingsVM)this.GetValue(SettingsVMProperty); }
      set { this.SetValue(SettingsVMProperty, value); }
    }

    public string Address {
      get { return (string)this.GetValue(AddressProperty); }
      set { this.SetValue(AddressProperty, value); }
    }

    public string Port {
      get { return (string)this.GetValue(PortProperty); }
      set { this.SetValue(PortProperty, value); }
    }

    public string Username {
      get { return (string)this.GetValue(UsernameProperty); }
      set { this.SetValue(UsernameProperty, value); }
    }

    public string Password {
      get { return (string)this.GetValue(PasswordProperty); }
      set { this.SetValue(PasswordProperty, value); }
    }
  }
}
