using System.Drawing.Printing;

namespace LantaLix.PrintConnector.Model
{
    /// <summary>
    /// Color mode and orientation from System.Drawing.Printing.
    /// </summary>
    public class PrinterConfiguration
    {
        public ColorMode ColorMode { get; set; }
        public Orientation Orientation { get; set; }
    }
}
