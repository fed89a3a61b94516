using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceProcess;
using LantaLix.PrintConnector;
using LantaLix.PrintConnector.Repository;

namespace LantaLix.TriggerPrinter.ViewModels
{
    /// <summary>
    /// The application's state: the repository, the printers, what the window shows, the licence
    /// flags and the message overlay.
    /// </summary>
    public class ShellVM : BaseVM
    {
        private readonly ObservableCollection<PrinterVM> _printers = new ObservableCollection<PrinterVM>();
        private PrinterVM _selectedPrinter;
        private object _view;
        private bool _isDirty;
        private bool _isClientLicensed;
        private bool _isServiceLicensed;
        private bool _isOverlayVisible;
        private string _messageTitle;
        private string _messageText;

        public ShellVM(IRepository repository)
        {
            Repository = repository;
        }

        public IRepository Repository { get; private set; }

        public ObservableCollection<PrinterVM> Printers { get { return _printers; } }

        /// <summary>
        /// Selecting a printer also shows it.
        /// </summary>
        public PrinterVM SelectedPrinter
        {
            get { return _selectedPrinter; }
            set
            {
                if (_selectedPrinter == value) return;
                _selectedPrinter = value;
                foreach (var printer in Printers)
                    printer.IsSelected = printer == value;
                OnPropertyChanged(() => SelectedPrinter);
                View = value;
            }
        }

        /// <summary>
        /// The selected printer, or the settings.
        /// </summary>
        public object View
        {
            get { return _view; }
            set
            {
                if (_view == value) return;
                _view = value;
                OnPropertyChanged(() => View);
            }
        }

        /// <summary>
        /// Set when a change was saved that the service takes up only after a restart.
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                if (_isDirty == value) return;
                _isDirty = value;
                OnPropertyChanged(() => IsDirty);
            }
        }

        public bool IsClientLicensed
        {
            get { return _isClientLicensed; }
            set
            {
                if (_isClientLicensed == value) return;
                _isClientLicensed = value;
                OnPropertyChanged(() => IsClientLicensed);
                OnPropertyChanged(() => IsLicensed);
            }
        }

        public bool IsServiceLicensed
        {
            get { return _isServiceLicensed; }
            set
            {
                if (_isServiceLicensed == value) return;
                _isServiceLicensed = value;
                OnPropertyChanged(() => IsServiceLicensed);
                OnPropertyChanged(() => IsLicensed);
            }
        }

        public bool IsLicensed
        {
            get { return IsClientLicensed || IsServiceLicensed; }
        }

        /// <summary>
        /// True while the Windows service runs; it then monitors the printers instead of the
        /// program.
        /// </summary>
        public bool IsServiceRunning
        {
            get { return ServiceController.GetServices().Any(s => s.ServiceName == Constants.ServiceName && s.Status == ServiceControllerStatus.Running); }
        }

        public bool IsOverlayVisible
        {
            get { return _isOverlayVisible; }
            set
            {
                if (_isOverlayVisible == value) return;
                _isOverlayVisible = value;
                OnPropertyChanged(() => IsOverlayVisible);
            }
        }

        public string MessageTitle
        {
            get { return _messageTitle; }
            private set
            {
                _messageTitle = value;
                OnPropertyChanged(() => MessageTitle);
            }
        }

        public string MessageText
        {
            get { return _messageText; }
            private set
            {
                _messageText = value;
                OnPropertyChanged(() => MessageText);
            }
        }

        /// <summary>
        /// Shows the message in the window's overlay until HideMessageCommand hides it.
        /// </summary>
        public void ShowDialog(string title, string message)
        {
            MessageTitle = title;
            MessageText = message;
            IsOverlayVisible = true;
        }

        /// <summary>
        /// Loads the printers with the licence state the repository reports, and starts their
        /// monitoring unless the service does it.
        /// </summary>
        public void Initialize()
        {
            IsClientLicensed = Repository.IsLicensed(Constants.TriggerPrinterProductId);
            IsServiceLicensed = Repository.IsLicensed(Constants.TriggerPrinterServiceProductId);
            var isServiceRunning = IsServiceRunning;

            foreach (var printer in Repository.LoadPrinters())
            {
                printer.IsLicensed = IsLicensed;
                if (!isServiceRunning)
                    printer.StartMonitoring();
                Printers.Add(new PrinterVM(printer));
            }
            SelectedPrinter = Printers.FirstOrDefault();
        }
    }
}
