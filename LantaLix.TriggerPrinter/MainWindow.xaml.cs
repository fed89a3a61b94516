/*
 * Main window: its height is capped 16 units under the primary screen's maximized height, and it
 * binds to the application's Shell.
 */
using System.Windows;

namespace LantaLix.TriggerPrinter
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            MaxHeight = SystemParameters.MaximizedPrimaryScreenHeight - 16;
            DataContext = ((App)Application.Current).Shell;
        }
    }
}
