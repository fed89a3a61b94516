/*
 * Activates a licence from the entered email and key, trying the client product first and falling
 * back to the service product, then marks every printer and the shell as licensed.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System;
  using System.Windows;
  using LantaLix.PrintConnector;
  using LantaLix.TriggerPrinter.ViewModels;

  /// <summary>
  /// Activate a licence
  /// </summary>
  public class ActivateLicenceCommand : BaseCommand {
    public static readonly DependencyProperty LicenceEmailProperty =
      DependencyProperty.Register("LicenceEmail", typeof (string), typeof (ActivateLicenceCommand), new PropertyMetadata(null));

    public static readonly DependencyProperty LicenceKeyProperty =
      DependencyProperty.Register("LicenceKey", typeof (string), typeof (ActivateLicenceCommand), new PropertyMetadata(null));

    public override void Execute(object parameter) {
      var serviceLicenceResult = false;
      var clientLicenceResult = false;
      // Only a LicenceException from the client attempt leads to the service attempt; a false
      // return does not. A null or unparsable key makes the Guid constructor throw before either
      // call, and that exception is not caught here.
      try {
        clientLicenceResult = Shell.Repository.ActivateLicence(Constants.TriggerPrinterProductId, LicenceEmail, new Guid(LicenceKey));
      } catch (LicenceException) {
        try {
          serviceLicenceResult = Shell.Repository.ActivateLicence(Constants.TriggerPrinterServiceProductId, LicenceEmail, new Guid(LicenceKey));
        } catch (LicenceException le) {
          Shell.ShowDialog(Constants.ApplicationName, le.Message);
        }
      }

      if (clientLicenceResult || serviceLicenceResult) {
        Shell.IsDirty = true;
        foreach (var printerVM in Shell.Printers) {
          printerVM.VirtualPrinter.IsLicensed = true;
        }
        // At most one flag ends up true: client success leaves serviceLicenceResult false, and the
        // service attempt runs only after the client attempt threw.
        Shell.IsServiceLicensed = serviceLicenceResult;
        Shell.IsClientLicensed = clientLicenceResult;
      }
    }

    public string LicenceEmail { get { return (string)this.GetValue(LicenceEmailProperty); } set { this.SetValue(LicenceEmailProperty, value); } }

    public string LicenceKey { get { return (string)this.GetValue(LicenceKeyProperty); } set { this.SetValue(LicenceKeyProperty, value); } }
  }
}
