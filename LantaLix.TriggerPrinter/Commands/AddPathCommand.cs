/*
 * Creates an output path with a fresh Guid and the default path, saves it under the bound
 * file-share action, and adds the saved result to that action's view model.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System;
  using System.Windows;
  using LantaLix.PrintConnector;
  using LantaLix.PrintConnector.Model;
  using LantaLix.TriggerPrinter.ViewModels;

  /// <summary>
  /// Add an output path
  /// </summary>
  public class AddPathCommand : BaseCommand {
    public override void Execute(object parameter) {
      var path = new OutputPath() { Id = Guid.NewGuid(), Path = Constants.DefaultPath };
      // The view model receives whatever SavePath returns, not the local object built above.
      this.ActionVM.AddPath(this.Shell.Repository.SavePath(this.ActionVM.Action.Id, path));
      Shell.IsDirty = true;
    }

    public FileShareActionVM ActionVM {
      get { return (FileShareActionVM)this.GetValue(ActionVMProperty); }
      set { this.SetValue(ActionVMProperty, value); }
    }

    public static readonly DependencyProperty ActionVMProperty =
        DependencyProperty.Register("ActionVM", typeof(FileShareActionVM), typeof(AddPathCommand), new PropertyMetadata(null));
  }
}
