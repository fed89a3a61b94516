/*
 * Renames the selected printer's selected action to ActionName, ends its editing mode and saves
 * its model under the printer's name.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System;
  using System.Windows;

  /// <summary>
  /// Save the selected action.
  /// </summary>
  public class SaveActionCommand : SelectActionCommand {
    public static readonly DependencyProperty ActionNameProperty =
        DependencyProperty.Register(@"ActionName", typeof(string), typeof(SaveActionCommand), new PropertyMetadata(null));

    public override void Execute(object parameter) {
      // With no selected action nothing is saved; unlike its base, this command never changes the
      // selection.
      if (Shell.SelectedPrinter.SelectedAction != null) {
        this.Shell.SelectedPrinter.SelectedAction.Name = ActionName;
        this.Shell.SelectedPrinter.SelectedAction.Editing = false;
        // Saves the underlying Action model, not the view model.
        this.Shell.Repository.SaveAction(this.Shell.SelectedPrinter.Name, this.Shell.SelectedPrinter.SelectedAction.Action);
        this.Shell.IsDirty = true;
      }
    }

    public string ActionName {
      get { return (string)this.GetValue(ActionNameProperty); }
      set { this.SetValue(ActionNameProperty, value); }
    }
  }
}
