/*
 * Removes the bound printer completely: it stops monitoring, uninstalls the device, and deletes
 * its output directory and repository entry. It then drops the printer from the shell's list.
 */
using LantaLix.PrintConnector;
using LantaLix.PrintConnector.Driver;
using LantaLix.TriggerPrinter.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace LantaLix.TriggerPrinter.Commands
{
    public class DeletePrinterCommand : BaseCommand
    {
        public static readonly DependencyProperty PrinterProperty = DependencyProperty.Register("Printer", typeof(PrinterVM), typeof(DeletePrinterCommand), new PropertyMetadata(null));

        public PrinterVM Printer
        {
            get { return (PrinterVM)GetValue(PrinterProperty); }
            set { SetValue(PrinterProperty, value); }
        }

        public override void Execute(object parameter)
        {
            // Monitoring stops first, before the device and its output directory are removed.
            Printer.VirtualPrinter.StopMonitoring();
            PrintDevice.UninstallComplete(Printer.Name);
            FileExtensions.DeleteDirectory(Printer.VirtualPrinter.OutputPath);
            Shell.Repository.DeletePrinter(Printer.Name);
            Shell.IsDirty = true;
            Shell.Printers.Remove(Printer);
            // Selection moves to the first remaining printer, or to null when none are left.
            Shell.SelectedPrinter = Shell.Printers.FirstOrDefault();
        }
    }
}
