/*
 * Loads the markup of the printer details control and adds no logic.
 */
using System.Windows.Controls;

namespace LantaLix.TriggerPrinter.Views
{
    public partial class PrinterDetails : UserControl
    {
        public PrinterDetails()
        {
            InitializeComponent();
        }
    }
}
