/*
 * Toggles the main window between maximized and normal; any state other than maximized, minimized
 * included, becomes maximized.
 */
using System.Windows;

namespace LantaLix.TriggerPrinter.Commands
{
   public class ResizeWindowCommand:BaseCommand
   {
       public override void Execute(object parameter)
       {
           Window win = Application.Current.MainWindow;
           if (win.WindowState == WindowState.Maximized)
               win.WindowState = WindowState.Normal;
           else
               win.WindowState = WindowState.Maximized; 
       }
   }
}
