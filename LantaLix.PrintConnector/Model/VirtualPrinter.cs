/*
 * Watches a folder for finished PostScript jobs and routes each job to the virtual printer's
 * configured actions. FolderMonitor events drive the class: a finished file raises
 * PostScriptFinished and is then deleted. Print sends the job to each physical printer through
 * XpsPrinter, which renders the PostScript to a multi-page TIFF, wraps every frame as an XPS page,
 * merges the pages and queues the result. It then builds one PDF/A for the email and file share
 * actions. XpsUtil finds print queues by name, including network printers written as
 * \\server\printer.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using System.Printing;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;

namespace LantaLix.PrintConnector.Model
{
	public class VirtualPrinter
	{
        /// <summary>
        /// Handlers are attached in the constructor, so they are in place before StartMonitoring
        /// can start the monitor.
        /// </summary>
        private readonly FolderMonitor _folderMonitor = new FolderMonitor();

        /// <summary>
        /// Raised once per finished file, synchronously and before that file is deleted.
        /// </summary>
        public event PostScriptEvent PostScriptFinished;

        public VirtualPrinter()
        {
            _folderMonitor.FilePrintingStarted += OnPrintingStarted;
            _folderMonitor.FilePrintingFinished += OnPrintingFinished;
        }

        /// <summary>
        /// When false, a stamp image is laid over printed pages and over the PDF sent by email or
        /// copied to shares.
        /// </summary>
        public bool IsLicensed { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Must be set before StartMonitoring, which throws InvalidOperationException while it is
        /// null.
        /// </summary>
        public string OutputPath { get; set; }

        public string Description { get; set; }

        public string FileNamePattern { get; set; }

        /// <summary>
        /// Selects SMTP through Mailer for email actions; when false, Outlook is used instead.
        /// </summary>
        public bool IsSmtp { get; set; }

        /// <summary>
        /// Matters only when IsSmtp is false: true sends through Outlook at once, false opens the
        /// mail for the user to finish.
        /// </summary>
        public bool IsSilent { get; set; }

        private SmtpMailer _mailer = new SmtpMailer();
        public SmtpMailer Mailer
        {
            get { return _mailer; }
            set { _mailer = value; }
        }

        public IPrinter Printer { get; set; }

        private List<VirtualPrinterAction> _actions = new List<VirtualPrinterAction>();
        public List<VirtualPrinterAction> Actions
        {
            get { return _actions; }
            set { _actions = value; }
        }

        /// <summary>
        /// The folder is read when this is called, so a later change to OutputPath takes effect
        /// only on the next start.
        /// </summary>
        public void StartMonitoring()
        {
            if (this.OutputPath == null)
                throw new InvalidOperationException(Constants.NoOutputFolder);

            _folderMonitor.Start(this.OutputPath);
            Toaster.ToastInfo(Name, string.Format(Constants.ListeningOn, this.OutputPath));
        }

        public void StopMonitoring()
        {
            _folderMonitor.Stop();
        }

        private void OnPrintingStarted(string filePath)
        {
            Toaster.ToastInfo(Name, Constants.StartJobProcessing);
        }

        /// <summary>
        /// Event handlers run synchronously, so the file still exists while they work and is
        /// deleted only after all of them return; a handler that throws skips the delete.
        /// </summary>
        private void OnPrintingFinished(string filePath)
        {
            if (PostScriptFinished != null)
                PostScriptFinished(this, new PostScriptEventArgs { FilePath = filePath, PrinterName = this.Name });

            File.Delete(filePath);
        }

        /// <summary>
        /// Physical printers are handled first, one at a time, and only then are the PDF actions
        /// run, so the file must stay on disk until this method returns.
        /// </summary>
        public void Print(string postScriptFilePath)
        {
            foreach (var printingAction in Actions.OfType<PhysicalPrintingAction>())
            {
                try
                {
                    // Printing builds WPF visuals, which need an STA thread; with a WPF
                    // application present, the work runs on its dispatcher thread, and Invoke
                    // blocks until it finishes.
                    Action startPrinting = () =>
                    {
                        printingAction.Execute(new XpsPrinter(printingAction.PrinterName), postScriptFilePath, IsLicensed ? null : ImageHelper.GetPngBytes(Properties.Constant.Stamp));
                    };

                    if (System.Windows.Application.Current != null)
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke(startPrinting);
                    }
                    else
                    {
                        // Without a WPF application, a new STA thread does the work; Join keeps
                        // printers sequential and the file in place until printing ends.
                        ThreadStart printingThread = () =>
                        {
                            printingAction.Execute(new XpsPrinter(printingAction.PrinterName), postScriptFilePath, IsLicensed ? null : ImageHelper.GetPngBytes(Properties.Constant.Stamp));
                        };

                        var pThread = new Thread(printingThread);
                        pThread.SetApartmentState(ApartmentState.STA);
                        pThread.Start();
                        pThread.Join();
                    }
                }
                catch (Exception ex) { Toaster.ToastError(ErrorHelper.GetFriendlyMessage(ex.Message)); }
            }

            // The PDF/A conversion runs at most once per job, and its bytes are shared by every
            // email and file share action.
            if (Actions.Any(x => x is EmailAction || x is FileShareAction))
            {
                var pdfBytes = PostScriptProcessor.GetPdfA(postScriptFilePath);

                // The stamp goes onto the PDF bytes before any action sees them, so every
                // recipient and folder receives the stamped copy.
                if (!IsLicensed)
                    pdfBytes = PdfProcessor.Stamp(pdfBytes, ImageHelper.GetPngBytes(Properties.Constant.Stamp));

                foreach (var action in Actions.OfType<EmailAction>())
                {
                    // The file name is worked out again for each action, so each call to
                    // GetNameFromPattern gives its own result.
                    if (IsSmtp)
                        action.Execute(pdfBytes, NamingHelper.GetNameFromPattern(this.FileNamePattern, Name), Mailer);
                    else if (IsSilent)
                        action.ExecuteOutlook(pdfBytes, NamingHelper.GetNameFromPattern(this.FileNamePattern, Name), true);
                    else
                        action.ExecuteOutlook(pdfBytes, NamingHelper.GetNameFromPattern(this.FileNamePattern, Name), false);
                }

                foreach (var action in Actions.OfType<FileShareAction>())
                {
                    action.Execute(pdfBytes, NamingHelper.GetNameFromPattern(this.FileNamePattern, Name));
                }
            }
		}
	}

    /// <summary>
    /// Sends a PostScript file to the named Windows print queue as a raster image wrapped in XPS.
    /// </summary>
    public class XpsPrinter : BasePrinter
    {
        public XpsPrinter(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// Returns one open XpsDocument per TIFF frame; the caller must close them and delete their
        /// files.
        /// </summary>
        List<XpsDocument> ImageToXps(string filePath, byte[] stamp)
        {
            var xpsDocuments = new List<XpsDocument>();
            // Each job gets its own TIFF in the temp folder.
            var tifFilePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(filePath) + ".tif");

            PostScriptProcessor.GetTiff(tifFilePath, filePath, Constants.GhostscriptTiffDevice, 300, "lzw");

            using (var tif = new System.IO.FileStream(tifFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                var tifDecoder = new System.Windows.Media.Imaging.TiffBitmapDecoder(tif, System.Windows.Media.Imaging.BitmapCreateOptions.None, System.Windows.Media.Imaging.BitmapCacheOption.OnLoad);
                // Each TIFF frame becomes its own one-page XPS file; a three-page job named job.ps
                // yields job.ps_0.xps, job.ps_1.xps and job.ps_2.xps.
                for (int i = 0; i < tifDecoder.Frames.Count; i++)
                {
                    var fixedDoc = new System.Windows.Documents.FixedDocument();
                    var fixedPage = new System.Windows.Documents.FixedPage();

                    var canvas = new System.Windows.Controls.Canvas();
                    
                    // Frame Width and Height are in WPF units of 1/96 inch, so a 2550 pixel wide
                    // frame at 300 dpi gives a canvas 816 wide, an 8.5 inch page.
                    canvas.Width = tifDecoder.Frames[i].Width;
                    canvas.Height = tifDecoder.Frames[i].Height;

                    // Layout is forced by hand because the canvas is never shown in a window, and
                    // without it the page would be written with no arranged size.
                    canvas.Measure(new System.Windows.Size(canvas.Width, canvas.Height));
                    canvas.Arrange(new System.Windows.Rect(new System.Windows.Size(canvas.Width, canvas.Height)));

                    var imgGrid = new System.Windows.Controls.Grid();

                    var img = new System.Windows.Controls.Image();
                    var bm = tifDecoder.Frames[i];
                    // Frozen bitmaps can be shared and read without the decoder that made them.
                    bm.Freeze();
                    img.Source = bm;
                    imgGrid.Children.Add(img);

                    // The stamp sits in the same Grid cell as the page image and is added after
                    // it, so it is drawn on top, centred on the page.
                    if (stamp != null)
                    {
                        using (var stream = new MemoryStream(stamp))
                        {
                            var bitmap = new System.Windows.Media.Imaging.BitmapImage();
                            bitmap.BeginInit();
                            bitmap.StreamSource = stream;
                            // OnLoad reads the whole image during EndInit, which is why the stream
                            // can be disposed before the bitmap is rendered.
                            bitmap.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                            bitmap.CreateOptions = System.Windows.Media.Imaging.BitmapCreateOptions.None;
                            bitmap.EndInit();

                            bitmap.StreamSource.Seek(0, SeekOrigin.Begin);
                            bitmap.Freeze();

                            var imgStamp = new System.Windows.Controls.Image();

                            imgStamp.Source = bitmap;

                            imgStamp.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

                            imgStamp.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                            bitmap.StreamSource.Dispose();
                            imgGrid.Children.Add(imgStamp);
                        }
                    }

                    canvas.Children.Add(imgGrid);

                    fixedPage.Children.Add(canvas);

                    fixedPage.Width = canvas.Width;

                    fixedPage.Height = canvas.Height;

                    var pageContent = new System.Windows.Documents.PageContent();

                    ((System.Windows.Markup.IAddChild)pageContent).AddChild(fixedPage);

                    fixedDoc.Pages.Add(pageContent);

                    // Each page goes to the temp folder under the job's file name.
                    var frameXpsPath = Path.Combine(Path.GetTempPath(), string.Format("{0}_{1}.xps", Path.GetFileName(filePath), i));
                    // A file left over from an earlier job with the same name would otherwise be
                    // opened instead of replaced.
                    if (File.Exists(frameXpsPath))
                        File.Delete(frameXpsPath);

                    // The document stays open after writing, because Print later reads its fixed
                    // document sequence to merge the pages.
                    var frameXpsDocument = new XpsDocument(frameXpsPath, System.IO.FileAccess.ReadWrite);

                    var frameXpsWriter = XpsDocument.CreateXpsDocumentWriter(frameXpsDocument);

                    frameXpsWriter.Write(fixedDoc);

                    xpsDocuments.Add(frameXpsDocument);
                }
            }
            File.Delete(tifFilePath);
            return xpsDocuments;
        }

        /// <summary>
        /// Every page document is merged into one file named after the source with a _split suffix,
        /// and that file is sent to the queue as a single job.
        /// </summary>
        public override void Print(string sourceFile, byte[] stamp)
        {
            List<XpsDocument> xpsDocuments = null;
            try
            {
                xpsDocuments = ImageToXps(sourceFile, stamp);

                var outputXpsPath = Path.Combine(Path.GetTempPath(), string.Format("{0}_split.xps", Path.GetFileName(sourceFile)));

                if (File.Exists(outputXpsPath))
                    File.Delete(outputXpsPath);

                var splitXpsDocument = new XpsDocument(outputXpsPath, System.IO.FileAccess.ReadWrite);

                var splitXpsWriter = XpsDocument.CreateXpsDocumentWriter(splitXpsDocument);

                var fixedDocSeq = new System.Windows.Documents.FixedDocumentSequence();

                foreach (var xpsDocument in xpsDocuments)
                {
                    var sequence = xpsDocument.GetFixedDocumentSequence();

                    // Each page reference is copied with its base URI, so the new reference still
                    // resolves against the page's own XPS package.
                    foreach (var reference in sequence.References)
                    {
                        var docReference = new System.Windows.Documents.DocumentReference();
                        docReference.Source = reference.Source;

                        ((System.Windows.Markup.IUriContext)docReference).BaseUri = ((System.Windows.Markup.IUriContext)reference).BaseUri;

                        var doc = docReference.GetDocument(true);

                        docReference.SetDocument(doc);

                        fixedDocSeq.References.Add(docReference);
                    }
                }

                splitXpsWriter.Write(fixedDocSeq);

                // The merged package is closed before queuing so the spooler reads a finished
                // file.
                splitXpsDocument.Close();

                var queue = XpsUtil.GetQueue(Name);

                queue.AddJob("VirtualPrinter", outputXpsPath, false);

                // Page documents are closed before their files are deleted, since an open package
                // holds its file.
                foreach (var xpsDocument in xpsDocuments)
                {
                    xpsDocument.Close();
                }

                foreach (var xpsDocument in xpsDocuments)
                {
                    File.Delete(xpsDocument.Uri.LocalPath);
                }
            }
            catch (Exception ex)
            {
                // The page documents are closed also when the job failed, so their files are not
                // left open.
                if (xpsDocuments != null)
                    foreach (var xpsDocument in xpsDocuments)
                        xpsDocument.Close();
                Toaster.ToastError(ErrorHelper.GetFriendlyMessage(ex.Message));
            }
        }
    }

    /// <summary>
    /// Looks up print queues from the printers installed on this machine.
    /// </summary>
    public static class XpsUtil
    {
        public static IEnumerable<PrintQueue> GetQueues()
        {
            var printServer = new LocalPrintServer();
            var printQueues = new List<PrintQueue>();
            // Names such as \\office\Laser are split into server "office" and printer "Laser" and
            // opened on that print server; other names go to the local print server.
            foreach (string printerName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                var match = System.Text.RegularExpressions.Regex.Match(printerName, @"\\\\(?'server'.+)\\(?'printer'.+)");
                if (match.Success)
                {
                    try
                    {
                        var server = match.Groups["server"].Value;
                        var printer = match.Groups["printer"].Value;
                        var ps = new PrintServer(server);
                        printQueues.Add(ps.GetPrintQueue(printer));
                        continue;
                    }
                    catch
                    {
                        // A network printer that fails to open is skipped rather than tried on the
                        // local server.
                        continue;
                    }
                }

                // Local queues that fail to open are left out without any report.
                try
                {
                    printQueues.Add(printServer.GetPrintQueue(printerName));
                }
                catch { }
            }
            return printQueues;
        }

        public static IEnumerable<string> GetAvailablePrinters()
        {
            var smartPrinterNames = RegistryExtensions.GetSmartPrinterNames();
            // Printers named in the smart printer list are left out, so they never show among the
            // available printers.
            return GetQueues().Where(x => !smartPrinterNames.Contains(x.Name)).Select(x => x.Name);
        }

        public static PrintQueue GetQueue(string printerName)
        {
            // Single throws when no queue or more than one queue has this name; XpsPrinter.Print
            // catches that and reports it as an error toast.
            return GetQueues().Single(x => x.Name == printerName);
        }
    }
}
