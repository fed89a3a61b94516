namespace LantaLix.TriggerPrinter.Controls {
  using System.Windows;
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for Message.xaml
  /// </summary>
  public partial class Message : UserControl {
    /// <summary>
    /// Initializes a new instance of the <see cref="Message"/> class.
    /// </summary>
    public Message() {
      // Loads the control's XAML; it must run before any named elements are used.
      this.InitializeComponent();
    }
  }
}
