/*
 * Tests the print pipeline: a VirtualPrinter watching its output folder and handing finished jobs
 * on, Ghostscript turning PostScript into PDF, TIFF and PNG, and PdfProcessor stamping an image
 * onto a PDF. It also covers the file share and physical printing actions. Toasts from the static
 * Toaster event are collected per test: xUnit builds a new instance for each test and disposes it
 * afterwards, so the constructor subscribes and Dispose unsubscribes. Each instance also gets its
 * own scratch folder from TestHost.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using LantaLix.PrintConnector;
using LantaLix.PrintConnector.Model;
using LantaLix.PrintConnector.Properties;
using Xunit;

namespace LantaLix.Tests
{
    public class PrintJobTests : IDisposable
    {
        /// <summary>
        /// Guarded by a lock both in Record and where the tests read it, because toasts are added
        /// on whichever thread raises them.
        /// </summary>
        private readonly List<ToastEventArgs> _toasts = new List<ToastEventArgs>();
        private readonly string _folder = TestHost.NewFolder();

        public PrintJobTests()
        {
            Toaster.ToastRaised += Record;
        }

        public void Dispose()
        {
            Toaster.ToastRaised -= Record;
        }

        private void Record(ToastEventArgs args)
        {
            lock (_toasts) _toasts.Add(args);
        }

        [Fact]
        public void MonitoringWithoutOutputFolderThrows()
        {
            // OutputPath is left unset, so StartMonitoring must refuse to start.
            Assert.Throws<InvalidOperationException>(() => new VirtualPrinter { Name = "TP1" }.StartMonitoring());
        }

        [Fact]
        public void FinishedJobIsHandedOnAndDeleted()
        {
            var printer = new VirtualPrinter { Name = "TP1", OutputPath = Path.Combine(_folder, "out") };
            PostScriptEventArgs finished = null;
            var existedWhileHandled = false;
            // Records whether the job file still existed inside the handler, to show that deletion
            // happens only after the handler has run.
            printer.PostScriptFinished += (sender, args) => { existedWhileHandled = File.Exists(args.FilePath); finished = args; };
            printer.StartMonitoring();
            try
            {
                var job = Path.Combine(printer.OutputPath, "job.pdf");
                // The test doesn't create this folder, so StartMonitoring must already have
                // created OutputPath, or this write would throw.
                File.WriteAllText(job, "%!PS\nshowpage\n");

                // Passes only once the handler has run and the job file is gone.
                Assert.True(TestHost.WaitFor(() => finished != null && !File.Exists(job)));
                Assert.Equal(job, finished.FilePath);
                Assert.Equal("TP1", finished.PrinterName);
                Assert.True(existedWhileHandled);
                lock (_toasts)
                {
                    Assert.Contains(_toasts, t => t.Title == "TP1" && t.Message == string.Format(Constants.ListeningOn, printer.OutputPath));
                    Assert.Contains(_toasts, t => t.Title == "TP1" && t.Message == Constants.StartJobProcessing && t.Icon == Toaster.InfoIcon);
                }
            }
            finally
            {
                // Stops the watcher even when an assertion fails, so it doesn't outlive the test.
                printer.StopMonitoring();
            }
        }

        [Fact]
        public void GhostscriptMakesPdfTiffAndPng()
        {
            var postScript = TestHost.WritePostScript(_folder, 2);

            // 2 is passed to WritePostScript, and the PDF below is expected to have the same 2
            // pages.
            var pdf = PostScriptProcessor.GetPdfA(postScript);
            Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
            Assert.Equal(2, new PdfReader(pdf).NumberOfPages);

            var tiff = Path.Combine(_folder, "job.tif");
            PostScriptProcessor.GetTiff(tiff, postScript, Constants.GhostscriptTiffDevice, 72, "lzw");
            // A little-endian TIFF file starts with the bytes II*.
            Assert.Equal("II*", Encoding.ASCII.GetString(File.ReadAllBytes(tiff), 0, 3));

            var png = Path.Combine(_folder, "job.png");
            PostScriptProcessor.GetPng(png, postScript, "png16m", 144, 2);
            // A PNG signature has one non-ASCII byte before the letters PNG, so the check reads
            // from offset 1.
            Assert.Equal("PNG", Encoding.ASCII.GetString(File.ReadAllBytes(png), 1, 3));
        }

        [Fact]
        public void StampPutsTheImageOnEveryPage()
        {
            var pdf = PostScriptProcessor.GetPdfA(TestHost.WritePostScript(_folder, 2));

            var reader = new PdfReader(PdfProcessor.Stamp(pdf, ImageHelper.GetPngBytes(Constant.Stamp)));
            for (var page = 1; page <= 2; page++)
            {
                // Each stamped page must reference at least one image XObject in its resources.
                var images = reader.GetPageN(page).GetAsDict(PdfName.Resources).GetAsDict(PdfName.Xobject);
                Assert.NotNull(images);
                Assert.NotEmpty(images.Keys);
            }

            // A stamp wider than the page is shrunk to the page's width and centred on it.
            reader = new PdfReader(PdfProcessor.Stamp(pdf, ImageHelper.GetPngBytes(new System.Drawing.Bitmap(4000, 100))));
            // Matches the transformation set just before the image is drawn, with a vertical
            // offset of 0: group 1 is the drawn width and group 2 the left offset.
            var placement = Regex.Match(Encoding.ASCII.GetString(reader.GetPageContent(1)), @"([-\d.]+) 0 0 [-\d.]+ ([-\d.]+) 0 cm\s*/\w+ Do");
            Assert.True(placement.Success);
            var width = float.Parse(placement.Groups[1].Value, CultureInfo.InvariantCulture);
            // Centring means the offset equals half of the leftover width, compared to one decimal
            // place; for example, a 580-point-wide image on a 600-point page must sit at offset
            // 10.
            Assert.Equal((reader.GetPageSizeWithRotation(1).Width - width) / 2, float.Parse(placement.Groups[2].Value, CultureInfo.InvariantCulture), 1);
        }

        [Fact]
        public void FileShareWritesIntoEveryFolder()
        {
            var action = new FileShareAction();
            action.AddPath(new OutputPath { Path = TestHost.NewFolder() });
            action.AddPath(new OutputPath { Path = TestHost.NewFolder() });
            var pdf = new byte[] { 1, 2, 3 };
            // The placeholders are replaced by the current user name and the given name, and .pdf
            // is appended: for a user named x the result is x-TP1.pdf.
            var name = NamingHelper.GetNameFromPattern("%username%-%filename%", "TP1");
            Assert.Equal(Environment.UserName + "-TP1.pdf", name);

            action.Execute(pdf, name);
            Assert.All(action.OutputPaths, p => Assert.Equal(pdf, File.ReadAllBytes(Path.Combine(p.Path, name))));

            // A missing folder is reported, and the folders after it are still written.
            action.OutputPaths.Insert(0, new OutputPath { Path = Path.Combine(_folder, "missing") });
            action.Execute(pdf, "second.pdf");
            Assert.All(action.OutputPaths.Skip(1), p => Assert.True(File.Exists(Path.Combine(p.Path, "second.pdf"))));
            // The missing folder's failure is reported as an error toast rather than thrown, since
            // Execute returned normally.
            Assert.Contains(_toasts, t => t.Icon == Toaster.ErrorIcon);
        }

        [Fact]
        public void PhysicalPrintingHandsTheJobAndStampToThePrinter()
        {
            var printer = new RecordingPrinter { Name = "Office" };
            var stamp = new byte[] { 9 };
            new PhysicalPrintingAction { Name = "Paper", PrinterName = "Office" }.Execute(printer, "job.ps", stamp);

            Assert.Equal("job.ps", printer.SourceFile);
            // The same array instance must reach the printer, so the stamp is passed through, not
            // copied.
            Assert.Same(stamp, printer.Stamp);
            // Toasts are titled with the action's Name and arrive exactly in this order, queue
            // first and then completion, for the named printer.
            Assert.Equal(new[] { string.Format(Constants.PrintingToQueue, "Office"), string.Format(Constants.PrintingToQueueCompleted, "Office") },
                _toasts.Where(t => t.Title == "Paper").Select(t => t.Message));
        }

        /// <summary>
        /// Overrides Print to record its arguments instead of printing.
        /// </summary>
        private class RecordingPrinter : BasePrinter
        {
            public string SourceFile;
            public byte[] Stamp;

            public override void Print(string sourceFile, byte[] stamp)
            {
                SourceFile = sourceFile;
                Stamp = stamp;
            }
        }
    }
}
