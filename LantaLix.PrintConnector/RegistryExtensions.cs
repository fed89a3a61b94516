using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace LantaLix.PrintConnector
{
    /// <summary>
    /// Reads the printers from the registry: Windows keeps every installed printer under
    /// WindowsPrintersKey, and PrintDevice records each virtual printer of this program, with its
    /// output folder, under SmartPrintersKey. A missing key means no printers.
    /// </summary>
    public static class RegistryExtensions
    {
        public const string WindowsPrintersKey = @"SYSTEM\CurrentControlSet\Control\Print\Printers";
        public const string SmartPrintersKey = @"SOFTWARE\LantaLix\TriggerPrinter\Printers";
        public const string OutputPathValue = "OutputPath";

        public static IEnumerable<string> GetPrinterNames()
        {
            return GetSubKeyNames(WindowsPrintersKey);
        }

        public static IEnumerable<string> GetSmartPrinterNames()
        {
            return GetSubKeyNames(SmartPrintersKey);
        }

        public static string GetPrinterOutputPath(string printerName)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(GetSmartPrinterKey(printerName)))
            {
                return key == null ? null : key.GetValue(OutputPathValue) as string;
            }
        }

        /// <summary>
        /// The key under HKEY_LOCAL_MACHINE that records one virtual printer.
        /// </summary>
        public static string GetSmartPrinterKey(string printerName)
        {
            return SmartPrintersKey + @"\" + printerName;
        }

        private static IEnumerable<string> GetSubKeyNames(string path)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(path))
            {
                return key == null ? Enumerable.Empty<string>() : key.GetSubKeyNames();
            }
        }
    }
}
