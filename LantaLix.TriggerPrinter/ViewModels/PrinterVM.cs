/*
 * Binds one virtual printer's settings and actions for editing. Name, description, mail settings,
 * file name pattern and flags read and write straight through to the VirtualPrinter and its
 * Mailer, raising a change only on a real change. Actions mirrors the printer's Actions list as
 * ActionVM wrappers, which NewAction and Remove keep in step. SelectedAction keeps the wrappers'
 * IsSelected flags in line with the selection. The constructor subscribes to PostScriptFinished,
 * so every finished PostScript job is printed through the printer, with toasts before and after.
 */
using LantaLix.PrintConnector.Model;
using LantaLix.TriggerPrinter.Properties;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace LantaLix.TriggerPrinter.ViewModels
{
    public class PrinterVM : BaseVM
    {
        #region Private Fields

        private readonly VirtualPrinter _virtualPrinter;

        /// <summary>
        /// Read-only view over _actionsSource that is handed to bindings. All changes go through
        /// _actionsSource, so both always show the same items.
        /// </summary>
        private readonly ReadOnlyObservableCollection<ActionVM> _actions;
        private readonly ObservableCollection<ActionVM> _actionsSource;

        private ActionVM _selectedAction;
        private bool _isSelected;
        private bool _editing;

        #endregion

        #region Construction

        public PrinterVM(VirtualPrinter virtualPrinter)
        {
            _virtualPrinter = virtualPrinter;
            _virtualPrinter.PostScriptFinished += _virtualPrinter_PostScriptFinished;
            // Wraps each existing model action through ActionVM.Create in model order, so at start
            // the entry at index i of Actions belongs to index i of the printer's Actions.
            _actionsSource = new ObservableCollection<ActionVM>(_virtualPrinter.Actions.Select(ActionVM.Create));
            _actions = new ReadOnlyObservableCollection<ActionVM>(_actionsSource);
        }
        #endregion

        #region Public Properties

        public string Name
        {
            get
            {
                return _virtualPrinter.Name;
            }
            set
            {
                if (_virtualPrinter.Name == value)
                    return;
                _virtualPrinter.Name = value;
                OnPropertyChanged(() => Name);
            }
        }

        public string Description
        {
            get
            {
                return _virtualPrinter.Description;
            }
            set
            {
                if (_virtualPrinter.Description == value)
                    return;
                _virtualPrinter.Description = value;
                OnPropertyChanged(() => Description);
            }
        }

        public string SmtpAddress
        {
            get
            {
                return _virtualPrinter.Mailer.Address;
            }
            set
            {
                if (_virtualPrinter.Mailer.Address == value)
                    return;
                _virtualPrinter.Mailer.Address = value;
                OnPropertyChanged(() => SmtpAddress);
            }
        }

        public string SmtpPort
        {
            get
            {
                return _virtualPrinter.Mailer.Port.ToString();
            }
            set
            {
                int port;
                // TryParse leaves port at 0 when the text is not a whole number. For example,
                // "abc" or "" stores port 0, while "587" stores 587.
                int.TryParse(value, out port);
                if (_virtualPrinter.Mailer.Port == port)
                    return;
                _virtualPrinter.Mailer.Port = port;
                OnPropertyChanged(() => SmtpPort);
            }
        }

        public string SmtpUsername
        {
            get
            {
                return _virtualPrinter.Mailer.Username;
            }
            set
            {
                if (_virtualPrinter.Mailer.Username == value)
                    return;
                _virtualPrinter.Mailer.Username = value;
                OnPropertyChanged(() => SmtpUsername);
            }
        }

        public string SmtpPassword
        {
            get
            {
                return _virtualPrinter.Mailer.Password;
            }
            set
            {
                if (_virtualPrinter.Mailer.Password == value)
                    return;
                _virtualPrinter.Mailer.Password = value;
                OnPropertyChanged(() => SmtpPassword);
            }
        }

        public bool SmtpUseSSL
        {
            get
            {
                return _virtualPrinter.Mailer.UseSSL;
            }
            set
            {
                if (_virtualPrinter.Mailer.UseSSL == value)
                    return;
                _virtualPrinter.Mailer.UseSSL = value;
                OnPropertyChanged(() => SmtpUseSSL);
            }
        }

        public string FileNamePattern
        {
            get
            {
                return _virtualPrinter.FileNamePattern;
            }
            set
            {
                if (_virtualPrinter.FileNamePattern == value)
                    return;
                _virtualPrinter.FileNamePattern = value;
                OnPropertyChanged(() => FileNamePattern);
            }
        }

        public ActionVM SelectedAction
        {
            get { return _selectedAction; }
            set
            {
                if (_selectedAction == value) return;
                _selectedAction = value;
                // Clears every flag before setting the new one, so after this setter at most one
                // action has IsSelected true. Setting null leaves none selected.
                foreach (var action in Actions)
                    action.IsSelected = false;

                if (_selectedAction != null)
                    _selectedAction.IsSelected = true;
                OnPropertyChanged(() => SelectedAction);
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
                // Name is raised again whenever editing toggles, so bindings on Name read it again
                // even though its value has not changed.
                OnPropertyChanged(() => Name);
            }
        }

        public bool IsSmtp
        {
            get
            {
                return _virtualPrinter.IsSmtp;
            }
            set
            {
                if (_virtualPrinter.IsSmtp == value)
                    return;
                _virtualPrinter.IsSmtp = value;
                OnPropertyChanged(() => IsSmtp);
            }
        }

        public bool IsSilent
        {
            get
            {
                return _virtualPrinter.IsSilent;
            }
            set
            {
                if (_virtualPrinter.IsSilent == value)
                    return;
                _virtualPrinter.IsSilent = value;
                OnPropertyChanged(() => IsSilent);
            }
        }

        public VirtualPrinter VirtualPrinter { get { return _virtualPrinter; } }

        public ReadOnlyObservableCollection<ActionVM> Actions { get { return _actions; } }

        public void NewAction(VirtualPrinterAction action)
        {
            // The model is updated first, then the wrapper list, so both grow by one at the end
            // and their order stays matched. The ObservableCollection add notifies bound lists by
            // itself.
            _virtualPrinter.Actions.Add(action);
            _actionsSource.Add(ActionVM.Create(action));
        }

        public void Remove(ActionVM action)
        {
            // Removes by reference from both lists. The wrapper's Action must be the same instance
            // the printer holds for the model list to change.
            _virtualPrinter.Actions.Remove(action.Action);
            _actionsSource.Remove(action);
            OnPropertyChanged(() => Actions);
        }

        #endregion

        #region Private Methods

        private void _virtualPrinter_PostScriptFinished(object sender, PostScriptEventArgs e)
        {
            // Runs where the event is raised: a start toast, then a synchronous Print of the
            // finished file, then a finish toast. If Print throws, the finish toast is skipped and
            // the exception returns to whoever raised the event.
            Toaster.ToastInfo(Name, string.Format("{0} {1}", Name, Resources.PrintingStarted));
            VirtualPrinter.Print(e.FilePath);
            Toaster.ToastInfo(Name, string.Format("{0} {1}", Name, Resources.PrintingFinished));
        }
        #endregion
    }
}
