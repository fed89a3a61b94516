namespace LantaLix.TriggerPrinter.Commands {
  using System.Windows;

  /// <summary>
  /// Show the application window
  /// </summary>
  public class ShowWindowCommand : BaseCommand {
    /// <summary>
    /// Shows the main window again, for example after it was hidden to the tray.
    /// </summary>
    public override void Execute(object parameter) {
      Application.Current.MainWindow.Show();
    }
  }
}
