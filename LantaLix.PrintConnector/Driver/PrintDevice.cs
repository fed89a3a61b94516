using System.Printing;
using System.ServiceProcess;
using Microsoft.Win32;

namespace LantaLix.PrintConnector.Driver
{
    /// <summary>
    /// Installs, renames and removes this program's virtual printers in the Windows spooler. A
    /// virtual printer prints through a PostScript driver to its own port of the TriggerPrinter
    /// port monitor, which drops each job into the printer's output folder. The printer and its
    /// folder are recorded where RegistryExtensions reads them.
    /// </summary>
    public static class PrintDevice
    {
        public const string DriverName = "Microsoft PS Class Driver";
        public const string PortMonitorName = "LantaLix TriggerPrinter Port";
        private const string PrintProcessor = "WinPrint";
        private const string SpoolerService = "Spooler";
        private const string PortValue = "Port";
        private const string MonitorPortsKey = @"SYSTEM\CurrentControlSet\Control\Print\Monitors\" + PortMonitorName + @"\Ports";

        public static void Install(string printerName, string outputPath)
        {
            var portName = "TriggerPrinter:" + printerName;
            using (var port = Registry.LocalMachine.CreateSubKey(MonitorPortsKey + @"\" + portName))
            {
                port.SetValue(RegistryExtensions.OutputPathValue, outputPath);
            }
            // The port monitor reads its ports when the spooler starts.
            RestartSpooler();

            using (var server = new LocalPrintServer(PrintSystemDesiredAccess.AdministrateServer))
            {
                server.InstallPrintQueue(printerName, DriverName, new[] { portName }, PrintProcessor, PrintQueueAttributes.Direct);
            }

            using (var printer = Registry.LocalMachine.CreateSubKey(RegistryExtensions.GetSmartPrinterKey(printerName)))
            {
                printer.SetValue(RegistryExtensions.OutputPathValue, outputPath);
                printer.SetValue(PortValue, portName);
            }
        }

        /// <summary>
        /// Renames the print queue and moves the printer's record to the new name; its port and
        /// output folder stay.
        /// </summary>
        public static void RenameDevice(string printerName, string newPrinterName)
        {
            using (var server = new LocalPrintServer(PrintSystemDesiredAccess.AdministrateServer))
            using (var queue = new PrintQueue(server, printerName, PrintSystemDesiredAccess.AdministratePrinter))
            {
                queue.Name = newPrinterName;
                queue.Commit();
            }

            using (var oldKey = Registry.LocalMachine.OpenSubKey(RegistryExtensions.GetSmartPrinterKey(printerName)))
            using (var newKey = Registry.LocalMachine.CreateSubKey(RegistryExtensions.GetSmartPrinterKey(newPrinterName)))
            {
                foreach (var name in oldKey.GetValueNames())
                    newKey.SetValue(name, oldKey.GetValue(name));
            }
            Registry.LocalMachine.DeleteSubKeyTree(RegistryExtensions.GetSmartPrinterKey(printerName));
        }

        /// <summary>
        /// Removes the print queue, its port and the printer's record. The output folder is left
        /// to the caller.
        /// </summary>
        public static void UninstallComplete(string printerName)
        {
            PrintServer.DeletePrintQueue(printerName);

            using (var printer = Registry.LocalMachine.OpenSubKey(RegistryExtensions.GetSmartPrinterKey(printerName)))
            {
                var portName = printer == null ? null : printer.GetValue(PortValue) as string;
                if (portName != null)
                    Registry.LocalMachine.DeleteSubKeyTree(MonitorPortsKey + @"\" + portName, false);
            }
            Registry.LocalMachine.DeleteSubKeyTree(RegistryExtensions.GetSmartPrinterKey(printerName), false);
        }

        private static void RestartSpooler()
        {
            using (var spooler = new ServiceController(SpoolerService))
            {
                if (spooler.Status != ServiceControllerStatus.Stopped)
                {
                    spooler.Stop();
                    spooler.WaitForStatus(ServiceControllerStatus.Stopped);
                }
                spooler.Start();
                spooler.WaitForStatus(ServiceControllerStatus.Running);
            }
        }
    }
}
