/*
 * Lets the user pick the physical printer for a printing action. Printers queries the available
 * printer names anew on every read, drops blank names and wraps each remaining name in a new
 * PhysicalPrinterVM. The constructor selects the entry whose name equals the action's stored
 * PrinterName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LantaLix.PrintConnector.Model;

namespace LantaLix.TriggerPrinter.ViewModels
{
    public class PhysicalPrinterActionVM : ActionVM
    {
        private PhysicalPrinterVM _selectedPrinter;
        public PhysicalPrinterActionVM(VirtualPrinterAction action) : base(action)
        {
            // No match leaves SelectedPrinter null, and more than one match makes SingleOrDefault
            // throw.
            SelectedPrinter = Printers.SingleOrDefault(p => p.PrinterName == PhysicalPrintingAction.PrinterName);
        }

        public PhysicalPrintingAction PhysicalPrintingAction { get => (PhysicalPrintingAction)Action; }

        public IEnumerable<PhysicalPrinterVM> Printers
        {
            get
            {
                return XpsUtil.GetAvailablePrinters()
                    .Where( n=> !String.IsNullOrWhiteSpace(n))
                    .Select(n => new PhysicalPrinterVM(PhysicalPrintingAction, n));
            }
        }

        public PhysicalPrinterVM SelectedPrinter
        {
            get
            {
                return _selectedPrinter;
            }
            set
            {
                if (_selectedPrinter == value) return;
                _selectedPrinter = value;
                OnPropertyChanged(()=>SelectedPrinter);
            }
        }
    }
}
