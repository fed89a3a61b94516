/*
 * Selects the bound action through the base command, then switches it into editing mode.
 */
namespace LantaLix.TriggerPrinter.Commands {

  /// <summary>
  /// Edit Action Command
  /// </summary>
  public class EditActionCommand : SelectActionCommand {
    public override void Execute(object parameter) {
      base.Execute(parameter);
      Shell.SelectedPrinter.SelectedAction.Editing = true;   
    }
  }
}
