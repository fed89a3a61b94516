/*
 * Closes the window passed as the command parameter; any parameter that is not a Window throws
 * ArgumentException.
 */
using System;
using System.Windows;

namespace LantaLix.TriggerPrinter.Commands
{
   public class CloseWindowCommand:BaseCommand
   {
       public override void Execute(object parameter)
       {
           Window win = parameter as Window;
           if (win == null)
               throw new ArgumentException("Invalid command parameter");

           win.Close();  
       }
   }
}
