using LantaLix.PrintConnector.Model;

namespace LantaLix.TriggerPrinter.ViewModels
{
    /// <summary>
    /// An action that receives the job as a PDF: e-mail or file share.
    /// </summary>
    public abstract class PdfActionVM : ActionVM
    {
        protected PdfActionVM(VirtualPrinterAction action) : base(action)
        {
        }
    }
}
