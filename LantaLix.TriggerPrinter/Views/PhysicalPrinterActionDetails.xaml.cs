/*
 * Loads the markup of the physical printer action details control and adds no logic.
 */
using System.Windows.Controls;

namespace LantaLix.TriggerPrinter.Views
{
    public partial class PhysicalPrinterActionDetails : UserControl
    {
        public PhysicalPrinterActionDetails()
        {
            InitializeComponent();
        }
    }
}
