/*
 * Deactivates the licence through the repository and, when that reports success, clears the
 * licensed flag on every printer and both shell licence flags; a LicenceException is shown in a
 * dialog.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System.Windows;
  using LantaLix.PrintConnector;
  using LantaLix.TriggerPrinter.ViewModels;

  /// <summary>
  /// Deactivate the licence
  /// </summary>
  public class DeactivateLicenceCommand : BaseCommand {
    public override void Execute(object parameter) {
      try {
        var result = Shell.Repository.DeactivateLicence();
        // A false result changes nothing.
        if (result) {
          Shell.IsDirty = true;
          foreach (var printerVM in Shell.Printers) {
            printerVM.VirtualPrinter.IsLicensed = false;
          }
          Shell.IsServiceLicensed = false;
          Shell.IsClientLicensed = false;
        }
      } catch (LicenceException licenceException) {
        Shell.ShowDialog(Constants.ApplicationName, licenceException.Message);
      }
    }
  }
}
