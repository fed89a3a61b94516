namespace LantaLix.TriggerPrinter.Commands {
  /// <summary>
  /// Cancel editing an action
  /// </summary>
  public class CancelEditActionCommand : SelectActionCommand {

    /// <summary>
    /// Editing on the base Action is already false after base.Execute; this clears it again on the
    /// selected action.
    /// </summary>
    public override void Execute(object parameter) {
      base.Execute(parameter);
      Shell.SelectedPrinter.SelectedAction.Editing = false;
    }
  }
}
