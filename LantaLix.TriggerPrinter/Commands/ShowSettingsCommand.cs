/*
 * Toggles the shell's view between a new SettingsVM and the selected printer; each opening creates
 * a fresh SettingsVM.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using LantaLix.TriggerPrinter.ViewModels;

  /// <summary>
  /// Display the settings View
  /// </summary>
  public class ShowSettingsCommand : BaseCommand {
    public override void Execute(object parameter) {
      if (Shell.View is SettingsVM)
        Shell.View = Shell.SelectedPrinter;
      else
        Shell.View = new SettingsVM();
    }
  }
}
