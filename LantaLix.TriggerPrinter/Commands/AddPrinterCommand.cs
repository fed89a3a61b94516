/*
 * Installs a new virtual printer under a name that is free both in the shell and among installed
 * printers. It stores the printer's defaults in the repository and adds it to the shell as the
 * selected printer.
 */
using LantaLix.PrintConnector;
using LantaLix.PrintConnector.Driver;
using LantaLix.PrintConnector.Repository;
using LantaLix.TriggerPrinter.Operations;
using LantaLix.TriggerPrinter.ViewModels;
using System;
using System.Linq;

namespace LantaLix.TriggerPrinter.Commands
{
    public class AddPrinterCommand : BaseCommand
    {
        const string PrinterBaseName = "TriggerPrinter";

        public override void Execute(object parameter)
        {
            var name = GetVirtualPrinterName();
            var op = new InstallPrinterOperation(name, PrinterBaseName);
            var vp = op.Execute();
            vp.Mailer.Port = 25;
            vp.FileNamePattern = LantaLixPrintDestination.FilenameTemplate;

            // Saves the same defaults just set on the printer: port 25 and the default file-name
            // pattern, with empty server and credentials.
            Shell.Repository.SavePrinter(vp.Name, vp.Name, string.Empty, 25, string.Empty, string.Empty, LantaLixPrintDestination.FilenameTemplate, vp.Mailer.UseSSL, vp.IsSmtp, vp.IsSilent);
            Shell.IsDirty = true;
            // The printer takes its licence state from the shell.
            vp.IsLicensed = Shell.IsLicensed;

            // Monitoring starts here only when the shell reports its service is not running.
            if(!Shell.IsServiceRunning)
                vp.StartMonitoring();

            var vm = new PrinterVM(vp);
            Shell.Printers.Add(vm);
            Shell.SelectedPrinter = vm;
        }

        private string GetVirtualPrinterName()
        {
            string pName = Properties.Resources.NewTriggerPrinter;
            int pIndex = 1;
            var installedPrinters = RegistryExtensions.GetPrinterNames().ToList();

            try
            {
                // Names are compared in lower case; if the base name and the base name plus 1 are
                // both taken, the result is the base name followed by 2.
                while (Shell.Printers.Any(p => p.Name != null && p.Name.ToLower() == pName.ToLower()) || installedPrinters.Any(i=>i.ToLower() == pName.ToLower()))
                {
                    pName = string.Format("{0}{1}", Properties.Resources.NewTriggerPrinter, pIndex);
                    pIndex++;
                }
            }
            catch
            {
            }
            

            // After an exception in the loop, the last candidate tried is returned.
            return pName;
        }
    }
}
