/*
 * Sets the bound output path to the string passed as the command parameter and saves it to the
 * repository under its existing Id.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System;
  using System.Windows;
  using LantaLix.PrintConnector.Model;
  using LantaLix.TriggerPrinter.ViewModels;

  /// <summary>
  /// Set a new path
  /// </summary>
  public class SetNewPathCommand : BaseCommand {
    public override void Execute(object parameter) {
      // A non-string parameter throws InvalidCastException; null sets a null path.
      this.OutputPathVM.Path = (string)parameter;
      var path = new OutputPath() { Id = this.OutputPathVM.Id, Path = this.OutputPathVM.Path };
      // Passes Guid.Empty as the action id, whereas AddPathCommand passes the owning action's id.
      this.Shell.Repository.SavePath(Guid.Empty, path);
      Shell.IsDirty = true;
    }

    public OutputPathVM OutputPathVM {
      get { return (OutputPathVM)this.GetValue(OutputPathVMProperty); }
      set { this.SetValue(OutputPathVMProperty, value); }
    }

    public static readonly DependencyProperty OutputPathVMProperty =
        DependencyProperty.Register("OutputPathVM", typeof(OutputPathVM), typeof(SetNewPathCommand), new PropertyMetadata(null));
  }
}
