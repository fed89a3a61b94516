/*
 * Executing this command has no effect, whatever the parameter.
 */
namespace LantaLix.TriggerPrinter.Commands
{
   public class PrintCommand : BaseCommand
   {
       public override void Execute(object parameter)
       {
       }
   }
}
