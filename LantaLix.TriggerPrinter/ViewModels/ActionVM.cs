/*
 * Name reads and writes straight through to the wrapped model action, so a rename changes that
 * action itself; IsSelected and Editing exist only in the view model. Each setter returns early
 * when the value is unchanged, so no change event fires in that case.
 */
using LantaLix.PrintConnector.Model;

namespace LantaLix.TriggerPrinter.ViewModels
{
    /// <summary>
    /// Wraps one action of a printer; Create picks the view model that fits the action's type.
    /// </summary>
    public abstract class ActionVM : BaseVM
    {
        private bool _isSelected;
        private bool _editing;

        protected ActionVM(VirtualPrinterAction action)
        {
            Action = action;
        }

        public static ActionVM Create(VirtualPrinterAction action)
        {
            // The type tests run in order, so anything that is neither an e-mail nor a
            // physical-printing action, whether a file share or some other type, falls through to
            // FileShareActionVM.
            if (action is EmailAction)
                return new EmailActionVM(action);
            if (action is PhysicalPrintingAction)
                return new PhysicalPrinterActionVM(action);
            return new FileShareActionVM(action);
        }

        public VirtualPrinterAction Action { get; private set; }

        public string Name
        {
            get { return Action.Name; }
            set
            {
                if (Action.Name == value) return;
                Action.Name = value;
                OnPropertyChanged(() => Name);
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                OnPropertyChanged(() => IsSelected);
            }
        }

        public bool Editing
        {
            get { return _editing; }
            set
            {
                if (_editing == value) return;
                _editing = value;
                OnPropertyChanged(() => Editing);
            }
        }
    }
}
