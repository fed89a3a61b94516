/*
 * Text-entry control that exposes a SaveCommand and the typed text as bindable dependency
 * properties, both defaulting to null. Each edit in the inner text box copies its text into
 * TextValue, so a binding on TextValue follows typing. Setting TextValue from outside does not
 * change the box in this code.
 */
using System.Windows;
using System.Windows.Controls;
using LantaLix.TriggerPrinter.Commands;

namespace LantaLix.TriggerPrinter.Views
{
    public partial class ActionEditor : UserControl
    {
        public static readonly DependencyProperty SaveCommandProperty =
            DependencyProperty.Register("SaveCommand", typeof (BaseCommand), typeof (ActionEditor), new PropertyMetadata(default(BaseCommand)));

        public static readonly DependencyProperty TextValueProperty =
            DependencyProperty.Register("TextValue", typeof(string), typeof(ActionEditor), new PropertyMetadata(default(string)));

        public ActionEditor()
        {
            InitializeComponent();
            // Hooked after InitializeComponent, which creates _textValueTextBox from the markup.
            _textValueTextBox.TextChanged += _textValueTextBox_TextChanged;
        }

        private void _textValueTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            TextValue = _textValueTextBox.Text;
        }

        public BaseCommand SaveCommand
        {
            get { return (BaseCommand) GetValue(SaveCommandProperty); }
            set { SetValue(SaveCommandProperty, value); }
        }

        public string TextValue
        {
            get { return (string) GetValue(TextValueProperty); }
            set { SetValue(TextValueProperty, value); }
        }
    }
}
