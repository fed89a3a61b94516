using System.IO;
using LantaLix.PrintConnector;
using LantaLix.PrintConnector.Driver;
using LantaLix.PrintConnector.Model;
using LantaLix.PrintConnector.Repository;

namespace LantaLix.TriggerPrinter.Operations
{
    /// <summary>
    /// Installs a virtual printer in Windows, with its output folder under the repository's
    /// folder in a folder named baseName, and returns it.
    /// </summary>
    public class InstallPrinterOperation : OperationBase<VirtualPrinter>
    {
        private readonly string _printerName;
        private readonly string _baseName;

        public InstallPrinterOperation(string printerName, string baseName)
        {
            _printerName = printerName;
            _baseName = baseName;
        }

        public override VirtualPrinter Execute()
        {
            var outputPath = Path.Combine(LantaLixPrintDestination.CommonApplicationDataDirectory, _baseName, _printerName);
            Directory.CreateDirectory(outputPath);
            PrintDevice.Install(_printerName, outputPath);
            return new VirtualPrinter { Name = _printerName, OutputPath = outputPath };
        }
    }
}
