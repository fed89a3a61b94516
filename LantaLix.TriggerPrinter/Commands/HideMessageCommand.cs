namespace LantaLix.TriggerPrinter.Commands {
  /// <summary>
  /// Hide the overlay message window
  /// </summary>
  public class HideMessageCommand : BaseCommand {
    /// <summary>
    /// Only hides the overlay; the message is kept.
    /// </summary>
    public override void Execute(object parameter) {
      Shell.IsOverlayVisible = false;
    }
  }
}
