/*
 * Design-time printer built from the first sample printer of a ShellDTVM, with its first action
 * preselected.
 */
using LantaLix.PrintConnector.Repository;
using System.Linq;

namespace LantaLix.TriggerPrinter.ViewModels
{
    public class PrinterDTVM : PrinterVM
    {
        public PrinterDTVM()
            :base( new ShellDTVM().Printers.First().VirtualPrinter)
        {
            SelectedAction = Actions.First();
        }
    }
}
