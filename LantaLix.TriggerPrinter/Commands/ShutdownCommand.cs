/*
 * Ends the application through Application.Current.Shutdown, ignoring the command parameter.
 */
using System.Windows;

namespace LantaLix.TriggerPrinter.Commands
{
    public class ShutdownCommand : BaseCommand
    {
        public override void Execute(object parameter)
        {
            Application.Current.Shutdown();
        }
    }
}
