/*
 * Converts a document with Ghostscript: to PDF/A bytes held in memory, or to TIFF or PNG files on
 * disk. All three static methods forward to one shared instance, created at type initialization
 * with the library path in PATH_GS_DLL64. Each call builds its own GhostscriptProcessor from that
 * library info and disposes it afterwards. Ghostscript reads the switches in list order: device
 * options first, then a short PostScript snippet after -c, then the input file after -f.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ghostscript.NET;
using Ghostscript.NET.Processor;

namespace LantaLix.PrintConnector.Model
{
    public class PostScriptProcessor
    {
        /// <summary>
        /// Fixed location of the 64-bit Ghostscript library used by the shared instance.
        /// </summary>
        private const string PATH_GS_DLL64 = "C:\\Program Files\\LantaLix\\TriggerPrinter\\\\gsdll64.dll";

        #region public static PostScriptProcessor GetProcessor( string gsPath )

        /// <summary>
        /// Built once through the parameterless constructor; every static method uses this
        /// instance.
        /// </summary>
        private static readonly PostScriptProcessor _self = new PostScriptProcessor();
        private readonly GhostscriptVersionInfo _gs;

        private PostScriptProcessor()
        {
            _gs = new GhostscriptVersionInfo(PATH_GS_DLL64);
        }
        private PostScriptProcessor(string gsPath)
        {
            _gs = new GhostscriptVersionInfo(gsPath);
        }

        public static PostScriptProcessor GetProcessor( string gsPath)
        {
            return _self;
        }

        #endregion

        #region private Byte[] GetPdfAInternal( string filePath )

        /// <summary>
        /// Returns the PDF/A-1 output captured from the pipe; no output file is written.
        /// </summary>
        private Byte[] GetPdfAInternal( string filePath )
        {
            GhostscriptPipedOutput gsPipedOutput = new GhostscriptPipedOutput();
            // Ghostscript writes to the piped handle through "%handle%" followed by the handle
            // number in hexadecimal, so the output is captured in memory and no file is written.
            // ClientHandle must parse as an int, or int.Parse throws.
            string outputDevice = "%handle%" + int.Parse( gsPipedOutput.ClientHandle ).ToString( "X2" );

            using( var processor = new GhostscriptProcessor( _gs ) )
            {
                var switches = new List<string>();
                // The first entry fills the program-name slot, which Ghostscript skips, so any
                // placeholder works.
                switches.Add(@"-empty");
                switches.Add(@"-dPDFA=1");
                // These two switches make Ghostscript exit after the input without pausing between
                // pages.
                switches.Add(@"-dBATCH");
                switches.Add(@"-dNOPAUSE");
                switches.Add(@"-sProcessColorModel=DeviceCMYK");
                switches.Add("-sDEVICE=pdfwrite");
                switches.Add(@"-sColorConversionStrategy=CMYK");
                switches.Add(@"-dPDFACompatibilityPolicy=1");
                switches.Add("-sOutputFile=" + outputDevice);
                // Runs this PostScript before the input to set the document info; -f ends it, and
                // the next argument is read as the input file.
                switches.Add(@"-c [ /Title(My Title) /Author(n.douady) /Subject(Xsl formatting of invoice) /Creator(LantaLix@sourcetrack.sollarix) /DOCINFO pdfmark");
                switches.Add(@"-f");
                switches.Add(filePath);

                try
                {
                    processor.StartProcessing(switches.ToArray(), null);
                    // Data is read before the finally block disposes the pipe.
                    return gsPipedOutput.Data;
                }
                finally
                {
                    gsPipedOutput.Dispose();
                }
            }
        }

        #endregion

        #region private void GetTiffInternal(string outputPath, string filePath, string device, int resolution, string compression)

        /// <summary>
        /// Writes the rendered pages to outputPath using the given device, compression and dpi;
        /// nothing is returned.
        /// </summary>
        private void GetTiffInternal(string outputPath, string filePath, string device, int resolution, string compression)
        {
            using (var processor = new GhostscriptProcessor(_gs))
            {
                var switches = new List<string>();
                switches.Add(@"-empty");
                switches.Add(@"-dBATCH");
                switches.Add(@"-dNOPAUSE");
                switches.Add(@"-sProcessColorModel=DeviceCMYK");
                switches.Add(@"-sColorConversionStrategy=CMYK");
                switches.Add(@"-dPDFACompatibilityPolicy=1");
                switches.Add(string.Format(@"-sDEVICE={0}", device));
                switches.Add(string.Format(@"-sCompression={0}", compression));
                switches.Add(string.Format(@"-r{0}", resolution.ToString()));
                // Scales each page to fit the output page size.
                switches.Add(@"-dPDFFitPage=true");
                switches.Add("-sOutputFile=" + outputPath);
                switches.Add(@"-c [ /Title(My Title) /Author(n.douady) /Subject(Xsl formatting of invoice) /Creator(LantaLix@sourcetrack.sollarix) /DOCINFO pdfmark");
                // Every output option is added before -c and -f, because the arguments after -f
                // name the input.
                switches.Add(@"-f");
                switches.Add(filePath);

                processor.StartProcessing(switches.ToArray(), null);
            }
        }

        #endregion

        #region private void GetPngInternal(string outputPath, string filePath, string device, int resolution, int downscaleFactor)

        private void GetPngInternal(string outputPath, string filePath, string device, int resolution, int downscaleFactor)
        {
            using (var processor = new GhostscriptProcessor(_gs))
            {
                var switches = new List<string>();
                switches.Add(@"-empty");
                switches.Add(@"-dBATCH");
                switches.Add(@"-dNOPAUSE");
                switches.Add(@"-sColorConversionStrategy=CMYK");
                switches.Add(@"-dPDFACompatibilityPolicy=1");
                switches.Add(string.Format(@"-sDEVICE={0}", device));
                switches.Add(string.Format(@"-r{0}", resolution.ToString()));
                switches.Add(@"-dPDFFitPage=true");
                // Ghostscript renders at the given resolution, then shrinks the image by this
                // factor. With resolution 300 and factor 3, the pixels come out at 100 dpi.
                switches.Add(string.Format(@"-dDownScaleFactor={0}", downscaleFactor.ToString()));
                switches.Add("-sOutputFile=" + outputPath);
                switches.Add(@"-c [ /Title(My Title) /Author(n.douady) /Subject(Xsl formatting of invoice) /Creator(LantaLix@sourcetrack.sollarix) /DOCINFO pdfmark");
                switches.Add(@"-f");
                switches.Add(filePath);

                processor.StartProcessing(switches.ToArray(), null);
            }
        }

        #endregion

        #region public static byte[] GetPdfA( string filePath )

        /// <summary>
        /// Each static entry point only forwards to the shared instance.
        /// </summary>
        public static Byte[] GetPdfA( string filePath )
        {
            return _self.GetPdfAInternal( filePath );
        } 

        #endregion

        #region public static void GetTiff( string outputPath, string filePath, string device, int resolution, string compression )

        public static void GetTiff( string outputPath, string filePath, string device, int resolution, string compression )
        {
            _self.GetTiffInternal( outputPath, filePath, device, resolution, compression );
        }

        #endregion

        #region public static void GetPng( string outputPath, string filePath, string device, int resolution, int downscaleFactor )

        public static void GetPng( string outputPath, string filePath, string device, int resolution, int downscaleFactor )
        {
            _self.GetPngInternal( outputPath, filePath, device, resolution, downscaleFactor );
        }

        #endregion
    }
}
