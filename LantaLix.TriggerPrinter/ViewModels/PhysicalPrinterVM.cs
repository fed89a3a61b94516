/*
 * Pairs a printer name with the printing action it was listed for. Only the name is exposed, and
 * it is fixed at construction.
 */
using LantaLix.PrintConnector.Model;

namespace LantaLix.TriggerPrinter.ViewModels
{
    public class PhysicalPrinterVM : BaseVM
    {
        private readonly PhysicalPrintingAction _action;
        private readonly string _printerName;
        public PhysicalPrinterVM(PhysicalPrintingAction action, string printerName)
        {
            _action = action;
            _printerName = printerName;
        }

        public string PrinterName { get => _printerName; }
    }
}
