/*
 * Saves the settings of the shell's selected printer from values bound onto this command. Execute
 * renames the device if the name changed and writes all nine bound values through the repository.
 * It then marks the shell dirty and copies the values back onto Shell.SelectedPrinter before
 * leaving edit mode. It relies on Shell.SelectedPrinter being set, because its Name is read first.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using LantaLix.PrintConnector.Driver;

  /// <summary>
  /// Save the selected printer.
  /// </summary>
  public class SavePrinterCommand : SelectPrinterCommand {
    /// <summary>
    /// Registered as dependency properties so the view can bind them. SmtpPort is held as a string
    /// and converted only in Execute.
    /// </summary>
    public static readonly DependencyProperty PrinterNameProperty = DependencyProperty.Register("PrinterName", typeof(string), typeof(SavePrinterCommand), new PropertyMetadata(null));
    public static readonly DependencyProperty SmtpAddressProperty = DependencyProperty.Register("SmtpAddress", typeof(string), typeof(SavePrinterCommand), new PropertyMetadata(null));
    public static readonly DependencyProperty SmtpPortProperty = DependencyProperty.Register("SmtpPort", typeof(string), typeof(SavePrinterCommand), new PropertyMetadata(null));
    public static readonly DependencyProperty SmtpUsernameProperty = DependencyProperty.Register("SmtpUsername", typeof(string), typeof(SavePrinterCommand), new PropertyMetadata(null));
    /// <summary>
    /// The PasswordBox control itself is bound, because PasswordBox.Password is not a dependency
    /// property and cannot be bound directly.
    /// </summary>
    public static readonly DependencyProperty SmtpPasswordFieldProperty = DependencyProperty.Register("SmtpPasswordField", typeof(PasswordBox), typeof(SavePrinterCommand), new PropertyMetadata(null));
    public static readonly DependencyProperty FileNamePatternProperty = DependencyProperty.Register("FileNamePattern", typeof(string), typeof(SavePrinterCommand), new PropertyMetadata(null));
    /// <summary>
    /// These flags default to false, so an unbound flag is saved as false and the bool casts in the
    /// wrappers never meet null.
    /// </summary>
    public static readonly DependencyProperty UseSSLProperty = DependencyProperty.Register("UseSSL", typeof(bool), typeof(SavePrinterCommand), new PropertyMetadata(false));
    public static readonly DependencyProperty IsSmtpProperty = DependencyProperty.Register("IsSmtp", typeof(bool), typeof(SavePrinterCommand), new PropertyMetadata(false));
    public static readonly DependencyProperty IsSilentProperty = DependencyProperty.Register("IsSilent", typeof(bool), typeof(SavePrinterCommand), new PropertyMetadata(false));

    /// <summary>
    /// The device is renamed before saving because SavePrinter still receives the old name to
    /// identify the record. The view model name is updated last.
    /// </summary>
    public override void Execute(object parameter) {
      // The comparison is ordinal and case-sensitive, so changing "Printer" to "printer" still
      // counts as a rename. A null PrinterName differs from any existing name and is passed on as
      // the new name.
      if (Shell.SelectedPrinter.Name != this.PrinterName) { // printer name has changed
        PrintDevice.RenameDevice(Shell.SelectedPrinter.Name, this.PrinterName);
      }
      // An empty or non-numeric port makes TryParse return false and leaves port at 0, which is
      // stored. The view model keeps the original string.
      int port;
      // TryParse accepts surrounding spaces and a sign, so " 587 " gives 587 and "-25" gives -25.
      // "99999999999" overflows, fails and leaves 0.
      Int32.TryParse(SmtpPort, out port);
      // Reads the password from the PasswordBox, so SmtpPasswordField must be bound or this throws
      // NullReferenceException. IsSmtp is stored but not copied to the view model.
      Shell.Repository.SavePrinter(Shell.SelectedPrinter.Name, this.PrinterName, this.SmtpAddress, port, this.SmtpUsername, this.SmtpPasswordField.Password, this.FileNamePattern, this.UseSSL, this.IsSmtp, this.IsSilent);
      // Dirty is set only after SavePrinter returns. If it throws, the shell stays clean and the
      // view model keeps its old values, though any device rename has already happened.
      Shell.IsDirty = true;
      Shell.SelectedPrinter.Name = this.PrinterName;
      Shell.SelectedPrinter.SmtpAddress = this.SmtpAddress;
      // After this copy the view model can show "abc" while 0 is the stored port.
      Shell.SelectedPrinter.SmtpPort = this.SmtpPort;
      Shell.SelectedPrinter.SmtpUsername = this.SmtpUsername;
      // The password is read from the control a second time and kept on the view model as plain
      // text.
      Shell.SelectedPrinter.SmtpPassword = this.SmtpPasswordField.Password;
      Shell.SelectedPrinter.SmtpUseSSL = this.UseSSL;
      Shell.SelectedPrinter.IsSilent = this.IsSilent;
      Shell.SelectedPrinter.FileNamePattern = this.FileNamePattern;
      // Editing is cleared only after every field has been copied, so edit mode ends with the view
      // model matching what was saved.
      Shell.SelectedPrinter.Editing = false;
    }

    public string PrinterName { get { return (string)this.GetValue(PrinterNameProperty); } set { this.SetValue(PrinterNameProperty, value); } }

    public string SmtpAddress { get { return (string)this.GetValue(SmtpAddressProperty); } set { this.SetValue(SmtpAddressProperty, value); } }

    public string SmtpPort { get { return (string)this.GetValue(SmtpPortProperty); } set { this.SetValue(SmtpPortProperty, value); } }

    public string SmtpUsername { get { return (string)this.GetValue(SmtpUsernameProperty); } set { this.SetValue(SmtpUsernameProperty, value); } }

    public PasswordBox SmtpPasswordField { get { return (PasswordBox)this.GetValue(SmtpPasswordFieldProperty); } set { this.SetValue(SmtpPasswordFieldProperty, value); } }

    public string FileNamePattern { get { return (string)this.GetValue(FileNamePatternProperty); } set { this.SetValue(FileNamePatternProperty, value); } }
    public bool UseSSL { get { return (bool)this.GetValue(UseSSLProperty); } set { this.SetValue(UseSSLProperty, value); } }
    public bool IsSmtp { get { return (bool)this.GetValue(IsSmtpProperty); } set { this.SetValue(IsSmtpProperty, value); } }
    public bool IsSilent { get { return (bool)this.GetValue(IsSilentProperty); } set { this.SetValue(IsSilentProperty, value); } }
  }
}
