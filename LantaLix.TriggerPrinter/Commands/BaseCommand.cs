/*
 * Base for the commands: a Freezable that implements ICommand, reports CanExecute true for any
 * parameter, and exposes Shell, read from the running App's Shell property.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System;
  using System.Windows;
  using System.Windows.Input;
  using LantaLix.TriggerPrinter.ViewModels;

  /// <summary>
  /// Base command for common behaviour
  /// </summary>
  public abstract class BaseCommand : Freezable, ICommand {

    public abstract void Execute(object parameter);
    
    public virtual bool CanExecute(object parameter) {
      return true;
    }

    public event EventHandler CanExecuteChanged;

    protected override Freezable CreateInstanceCore() {
      return null;
    }

    protected BaseCommand() {
    }

    /// <summary>
    /// The cast requires Application.Current to be an App.
    /// </summary>
    public ShellVM Shell { get { return ((App)Application.Current).Shell; } }
  }
}
