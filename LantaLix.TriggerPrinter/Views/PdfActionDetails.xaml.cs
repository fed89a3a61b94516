/*
 * Loads the markup of the PDF action details control and adds no logic.
 */
using System.Windows.Controls;

namespace LantaLix.TriggerPrinter.Views
{
    public partial class PdfActionDetails : UserControl
    {
        public PdfActionDetails()
        {
            InitializeComponent();
        }
    }
}
