// Stand-in for the Ghostscript.NET package, which no registry serves here. Only what
// PostScriptProcessor calls is written; the work is handed on to Ghostscript's own program (`gs`
// on the PATH, Debian's `ghostscript`) instead of the Ghostscript DLL.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Ghostscript.NET
{
    /// <summary>
    /// Names the Ghostscript library to load. The stand-in runs `gs` whatever the path says.
    /// </summary>
    public class GhostscriptVersionInfo
    {
        public GhostscriptVersionInfo(string dllPath)
        {
            DllPath = dllPath;
        }

        public string DllPath { get; private set; }
    }

    /// <summary>
    /// An output that Ghostscript addresses as %handle% followed by ClientHandle in hexadecimal;
    /// what it writes there arrives in Data.
    /// </summary>
    public class GhostscriptPipedOutput : IDisposable
    {
        private static int _lastHandle = 0x100;
        internal static readonly Dictionary<int, GhostscriptPipedOutput> Open = new Dictionary<int, GhostscriptPipedOutput>();
        private readonly int _handle;

        public GhostscriptPipedOutput()
        {
            _handle = Interlocked.Increment(ref _lastHandle);
            lock (Open) Open[_handle] = this;
        }

        public string ClientHandle
        {
            get { return _handle.ToString(CultureInfo.InvariantCulture); }
        }

        public byte[] Data { get; internal set; }

        public void Dispose()
        {
            lock (Open) Open.Remove(_handle);
        }
    }
}

namespace Ghostscript.NET.Processor
{
    public class GhostscriptProcessor : IDisposable
    {
        private const string OutputSwitch = "-sOutputFile=";
        private const string HandlePrefix = "%handle%";

        public GhostscriptProcessor(GhostscriptVersionInfo version)
        {
        }

        /// <summary>
        /// Runs Ghostscript with args; the first one is dropped as the program's name. Throws when
        /// Ghostscript fails.
        /// </summary>
        public void StartProcessing(string[] args, object stdIO)
        {
            GhostscriptPipedOutput pipe = null;
            var gsArgs = new List<string> { "-q" };
            foreach (var arg in args.Skip(1))
            {
                if (arg.StartsWith(OutputSwitch + HandlePrefix))
                {
                    var handle = int.Parse(arg.Substring((OutputSwitch + HandlePrefix).Length), NumberStyles.HexNumber);
                    lock (GhostscriptPipedOutput.Open) GhostscriptPipedOutput.Open.TryGetValue(handle, out pipe);
                    if (pipe == null)
                        throw new ArgumentException("No piped output has the handle " + handle);
                    gsArgs.Add(OutputSwitch + "%stdout%");
                }
                else
                {
                    gsArgs.Add(arg);
                }
            }

            var info = new ProcessStartInfo("gs", string.Join(" ", gsArgs.Select(Quote)))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(info))
            using (var output = new MemoryStream())
            {
                var error = process.StandardError.ReadToEndAsync();
                process.StandardOutput.BaseStream.CopyTo(output);
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("Ghostscript failed: " + error.Result + Encoding.UTF8.GetString(output.ToArray()));
                if (pipe != null)
                    pipe.Data = output.ToArray();
            }
        }

        private static string Quote(string arg)
        {
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        public void Dispose()
        {
        }
    }
}
