/*
 * Exposes the output paths of a file-share action as a read-only observable list of OutputPathVM
 * wrappers. AddPath and RemovePath change the model's OutputPaths list and the wrapper list
 * together, keeping the two in the same order and length. Each then raises a change for Paths.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LantaLix.PrintConnector.Model;

namespace LantaLix.TriggerPrinter.ViewModels
{
    public class FileShareActionVM : PdfActionVM
    {
        public FileShareActionVM(VirtualPrinterAction action) : base(action)
        {
            List<OutputPath> paths = FileShareAction.OutputPaths;
            // Wrappers are built once here; later changes to the model list are only mirrored
            // through AddPath and RemovePath.
            _outputPaths = new ObservableCollection<OutputPathVM>(paths.Select(p => new OutputPathVM(p)));
            Paths = new ReadOnlyObservableCollection<OutputPathVM>(_outputPaths);
        }

        private readonly ObservableCollection<OutputPathVM> _outputPaths;

        public FileShareAction FileShareAction { get => (FileShareAction)Action; }

        public ReadOnlyObservableCollection<OutputPathVM> Paths { get; }

        public void AddPath(OutputPath outputPath)
        {
            FileShareAction.OutputPaths.Add(outputPath);
            _outputPaths.Add(new OutputPathVM(outputPath));
            OnPropertyChanged(()=>Paths);
        }

        public void RemovePath(OutputPathVM outputPathVM)
        {
            // Removes every model path whose Id matches, but removes the wrapper by reference, so
            // the VM passed in must be one taken from Paths.
            FileShareAction.OutputPaths.RemoveAll(p => p.Id == outputPathVM.Id);
            _outputPaths.Remove(outputPathVM);
            OnPropertyChanged(() => Paths);
        }
    }
}
