/*
 * Attaches to a WPF Button so that a click opens a Windows Forms folder browser and, when the user
 * confirms, hands the chosen folder path to CallbackCommand as its parameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Input;

namespace LantaLix.TriggerPrinter.Behaviors {
  /// <summary>
  /// Lets the user select a folder
  /// </summary>
  public class FolderDialogBehavior : Behavior<Button> {
    public static readonly DependencyProperty CallbackCommandProperty =
        DependencyProperty.Register("CallbackCommand", typeof(ICommand), typeof(FolderDialogBehavior), new PropertyMetadata(null));

    public string SetterName { get; set; }

    protected override void OnAttached() {
      base.OnAttached();
      this.AssociatedObject.Click += OnButtonClicked;
    }

    protected override void OnDetaching() {
      this.AssociatedObject.Click -= OnButtonClicked;
    }

    private void OnButtonClicked(object sender, RoutedEventArgs e) {
      using (var dialog = new System.Windows.Forms.FolderBrowserDialog()) {
        var dialogResult = dialog.ShowDialog();

        // Cancelling the dialog, a button with no DataContext or an unset CallbackCommand each end
        // the click with no call, and the using block disposes the dialog either way.
        if (dialogResult == System.Windows.Forms.DialogResult.OK && AssociatedObject.DataContext != null) {
          if (CallbackCommand != null) {
              CallbackCommand.Execute(dialog.SelectedPath);
          }
        }
      }
    }


    public ICommand CallbackCommand {
      get { return (ICommand)GetValue(CallbackCommandProperty); }
      set { SetValue(CallbackCommandProperty, value); }
    }
  }
}
