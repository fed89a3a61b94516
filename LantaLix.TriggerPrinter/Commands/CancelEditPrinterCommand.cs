namespace LantaLix.TriggerPrinter.Commands {
  /// <summary>
  /// Cancel editing a printer
  /// </summary>
  public class CancelEditPrinterCommand : SelectPrinterCommand {

    /// <summary>
    /// base.Execute already clears Editing on the bound printer, now the selected one.
    /// </summary>
    public override void Execute(object parameter) {
      base.Execute(parameter);
      Shell.SelectedPrinter.Editing = false;
    }
  }
}
