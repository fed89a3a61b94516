/*
 * Loads the markup of the settings control and adds no logic.
 */
using System.Windows.Controls;

namespace LantaLix.TriggerPrinter.Views
{
    public partial class Settings : UserControl
    {
        public Settings()
        {
            InitializeComponent();
        }
    }
}
