using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using LantaLix.PrintConnector;
using LantaLix.PrintConnector.Repository;
using Microsoft.Win32;
using Xunit;

// The tests share the repository's files and the emulated registry.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LantaLix.Tests
{
    /// <summary>
    /// Does the hosts' part by hand: registers virtual printers in the registry as PrintDevice
    /// would, clears the repository's files, and writes PostScript jobs.
    /// </summary>
    public static class TestHost
    {
        public static void ResetRepository()
        {
            Registry.LocalMachine.DeleteSubKeyTree(RegistryExtensions.SmartPrintersKey, false);
            foreach (var file in new[] { "Printers.xml", "Licence.xml" })
                File.Delete(Path.Combine(LantaLixPrintDestination.CommonApplicationDataDirectory, file));
        }

        /// <summary>
        /// Mono's emulated registry keeps key names in lower case, so the tests name their
        /// printers in lower case.
        /// </summary>
        public static void RegisterPrinter(string name, string outputPath)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(RegistryExtensions.GetSmartPrinterKey(name)))
                key.SetValue(RegistryExtensions.OutputPathValue, outputPath);
        }

        public static string NewFolder()
        {
            var path = Path.Combine(Path.GetTempPath(), "lantalix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static string WritePostScript(string folder, int pages)
        {
            var path = Path.Combine(folder, "job.ps");
            var text = "%!PS\n/Helvetica findfont 24 scalefont setfont\n";
            for (var i = 1; i <= pages; i++)
                text += "72 720 moveto (Page " + i + ") show showpage\n";
            File.WriteAllText(path, text);
            return path;
        }

        public static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
