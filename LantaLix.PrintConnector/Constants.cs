using System;

namespace LantaLix.PrintConnector
{
    /// <summary>
    /// Texts, product ids and names shared by the library and the program. A text with {0} is a
    /// format that takes the printer name or folder its callers pass.
    /// </summary>
    public static class Constants
    {
        public const string ApplicationName = "LantaLix TriggerPrinter";

        /// <summary>
        /// Name of the Windows service that can monitor the printers instead of the program.
        /// </summary>
        public const string ServiceName = "LantaLixTriggerPrinterService";

        public const string TriggerPrinterProductId = "TriggerPrinter";
        public const string TriggerPrinterServiceProductId = "TriggerPrinterService";

        public const string PrintingToQueue = "Printing to {0}...";
        public const string PrintingToQueueCompleted = "Printing to {0} completed.";
        public const string NoOutputFolder = "The printer has no output folder.";
        public const string ListeningOn = "Listening for print jobs in {0}";
        public const string StartJobProcessing = "A print job has arrived and is being processed.";

        /// <summary>
        /// Ghostscript's CMYK TIFF device, which rasterises a job for the physical printers.
        /// </summary>
        public const string GhostscriptTiffDevice = "tiff32nc";

        /// <summary>
        /// The folder a new file-share path starts with.
        /// </summary>
        public static readonly string DefaultPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
    }
}
