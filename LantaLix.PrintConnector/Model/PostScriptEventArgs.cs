/*
 * Plain holder for a file path and a printer name.
 */
namespace LantaLix.PrintConnector.Model
{
    public class PostScriptEventArgs
    {
        public string FilePath { get; set; }
        public string PrinterName { get; set; }
    }
}
