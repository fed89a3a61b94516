/*
 * Deletes the bound action from the repository, removes it from the selected printer and moves the
 * selection to that printer's first remaining action.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System;
  using System.Linq;
  using System.Windows;
  using LantaLix.TriggerPrinter.ViewModels;

  /// <summary>
  /// Delete an action.
  /// </summary>
  public class DeleteActionCommand : BaseCommand {
    public override void Execute(object parameter) {
      this.Shell.Repository.DeleteAction(this.Action.Action.Id);
      this.Shell.IsDirty = true;
      // Assumes the bound action belongs to the selected printer.
      this.Shell.SelectedPrinter.Remove(this.Action);
      // FirstOrDefault gives null when the printer has no actions left, so nothing stays selected.
      this.Shell.SelectedPrinter.SelectedAction = this.Shell.SelectedPrinter.Actions.FirstOrDefault();
    }

    public ActionVM Action {
      get { return (ActionVM) GetValue(ActionProperty); }
      set { SetValue(ActionProperty, value); }
    }

    public static readonly DependencyProperty ActionProperty =
        DependencyProperty.Register("Action", typeof(ActionVM), typeof(DeleteActionCommand), new PropertyMetadata(null));
  }
}
