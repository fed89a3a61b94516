/*
 * Selects the bound printer through the base command, then switches it into editing mode.
 */
namespace LantaLix.TriggerPrinter.Commands {

  /// <summary>
  /// Edit Printer Command
  /// </summary>
  public class EditPrinterCommand : SelectPrinterCommand {
    public override void Execute(object parameter) {
      base.Execute(parameter);
      Shell.SelectedPrinter.Editing = true;   
    }
  }
}
