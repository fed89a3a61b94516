using System;
using System.Collections.Generic;
using System.IO;

namespace LantaLix.PrintConnector.Model
{
	/// <summary>
	/// Writes the job's PDF under the same file name into every configured output folder.
	/// </summary>
	public class FileShareAction : PdfAction
	{
        private List<OutputPath> _outputPaths = new List<OutputPath>();
		public List<OutputPath> OutputPaths
		{
			get { return _outputPaths; }
			set { _outputPaths = value; }
		}

        public void Execute(byte[] pdfBytes, string fileName)
		{
            // A failing folder is reported as an error toast, and the later paths in the list are
            // still written.
            foreach (var path in _outputPaths)
            {
                try
                {
                    File.WriteAllBytes(Path.Combine(path.Path, fileName), pdfBytes);
                }
                catch (Exception ex) { Toaster.ToastError(ErrorHelper.GetFriendlyMessage(ex.Message)); }
            }
		}

        public void AddPath(OutputPath path)
        {
            OutputPaths.Add(path);
        }
	}
}
