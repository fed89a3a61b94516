/*
 * Deletes the bound output path from the repository by its Id, then removes it from the currently
 * selected action's view model.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System.Windows;
  using LantaLix.PrintConnector.Model;
  using LantaLix.TriggerPrinter.ViewModels;

  /// <summary>
  /// Delete an output path
  /// </summary>
  public class DeletePathCommand : BaseCommand {
    /// <summary>
    /// The repository delete runs before SelectedAction is cast to FileShareActionVM, so the
    /// selected action must be a file-share action for the view model to follow.
    /// </summary>
    public override void Execute(object parameter) {
      this.Shell.Repository.DeletePath(this.OutputPathVM.Id);
      Shell.IsDirty = true;
      ((FileShareActionVM)Shell.SelectedPrinter.SelectedAction).RemovePath(this.OutputPathVM);
    }

    public OutputPathVM OutputPathVM {
      get { return (OutputPathVM)this.GetValue(OutputPathVMProperty); }
      set { this.SetValue(OutputPathVMProperty, value); }
    }

    public static readonly DependencyProperty OutputPathVMProperty =
        DependencyProperty.Register("OutputPathVM", typeof(OutputPathVM), typeof(DeletePathCommand), new PropertyMetadata(null));
  }
}
