/*
 * Binding wrapper over one OutputPath. Id reads straight from it, and Path writes through to it,
 * notifying only when the text actually changes.
 */
using System;
using LantaLix.PrintConnector.Model;

namespace LantaLix.TriggerPrinter.ViewModels
{
    public class OutputPathVM : BaseVM
    {
        private readonly OutputPath _outputPath;
        public OutputPathVM(OutputPath path)
        {
            _outputPath = path;
        }

        public Guid Id { get => _outputPath.Id; }

        public string Path
        {
            get { return _outputPath.Path; }
            set
            {
                if (_outputPath.Path == value) return;
                _outputPath.Path = value;
                OnPropertyChanged(()=>Path);
            }
        }
    }
}
