/*
 * Hides the application's main window without closing it, ignoring the parameter.
 */
using System.Windows;

namespace LantaLix.TriggerPrinter.Commands
{
    public class HideWindowCommand : BaseCommand
    {
        public override void Execute(object parameter)
        {
            Application.Current.MainWindow.Hide();
        }
    }
}
