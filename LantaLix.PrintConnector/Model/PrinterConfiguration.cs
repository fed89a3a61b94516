namespace LantaLix.PrintConnector.Model
{
    /// <summary>
    /// Color mode and orientation for a physical printing action.
    /// </summary>
    public class PrinterConfiguration
    {
        public ColorMode ColorMode { get; set; }
        public Orientation Orientation { get; set; }
    }
}
