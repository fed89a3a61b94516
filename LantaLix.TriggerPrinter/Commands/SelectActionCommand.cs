/*
 * Makes the bound action the selected printer's selected action and ends its editing mode;
 * subclasses run this first and then set Editing.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System.Windows;
  using LantaLix.TriggerPrinter.ViewModels;

  /// <summary>
  /// Select Action Command
  /// </summary>
  public class SelectActionCommand : BaseCommand {

    public override void Execute(object parameter) {
      Shell.SelectedPrinter.SelectedAction = this.Action;
      // A subclass that enters editing must call base first, or this line undoes it.
      this.Action.Editing = false;
    }

    public ActionVM Action {
      get { return (ActionVM) GetValue(ActionProperty); }
      set { SetValue(ActionProperty, value); }
    }

    public static readonly DependencyProperty ActionProperty =
        DependencyProperty.Register("Action", typeof(ActionVM), typeof(SelectActionCommand), new PropertyMetadata(null));

  }
}
