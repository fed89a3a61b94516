namespace LantaLix.PrintConnector.Model
{
	/// <summary>
	/// Sends a PostScript job to a named physical printer, reporting start and end through toasts.
	/// </summary>
	public class PhysicalPrintingAction : VirtualPrinterAction
	{
        private PrinterConfiguration _configuration;
		public PrinterConfiguration Configuration
		{
			get { return _configuration; }
			set { _configuration = value; }
		}

        private string _printerName;
		public string PrinterName
		{
			get { return _printerName; }
			set { _printerName = value; }
		}

        /// <summary>
        /// The stamp is passed through unchanged; a null stamp means no watermark.
        /// </summary>
        public void Execute(IPrinter printer, string postScriptFile, byte[] stamp)
		{   
            Toaster.ToastInfo(Name, string.Format(Constants.PrintingToQueue, printer.Name));
            // Runs synchronously between the two toasts, so the completion toast follows the
            // printer's Print call even when that call reported an error.
            printer.Print(postScriptFile, stamp);
            Toaster.ToastInfo(Name, string.Format(Constants.PrintingToQueueCompleted, printer.Name));
		}
	}
}
