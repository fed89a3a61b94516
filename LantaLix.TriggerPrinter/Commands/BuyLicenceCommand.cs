/*
 * Opens the vendor's licence store page with the system's default handler for web addresses.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System.Diagnostics;

  /// <summary>
  /// Buy a licence
  /// </summary>
  public class BuyLicenceCommand : BaseCommand {
    public override void Execute(object parameter) {
      Process.Start("http://www.vendor.example/printer-store.html");
    }
  }
}
