/*
 * Renders a PostScript file into monochrome PNG bytes through the Ghostscript native library. The
 * Library property picks gsdll64.dll or gsdll32.dll from the executing assembly's folder to match
 * the process bitness and keeps that version info for later calls. PostscriptToPngFromFile runs
 * Ghostscript with its output sent into a pipe and then reads the PNG bytes from that pipe.
 */
using Ghostscript.NET;
using Ghostscript.NET.Processor;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace fenlaNex.Connect.Barcode.Import
{
    public static class GhostscriptHelper
    {
        /// <summary>
        /// Filled on the first read of Library and then reused.
        /// </summary>
        private static GhostscriptVersionInfo _library;

        public static GhostscriptVersionInfo Library
        {
            get
            {
                // The path is only written to the trace here, not checked for existence.
                if (_library == null)
                {
                    var assemblyDiretory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    var libraryFileName = Environment.Is64BitProcess ? "gsdll64.dll" : "gsdll32.dll";
                    var library = Path.Combine(assemblyDiretory, libraryFileName);
                    Trace.WriteLine($"Expected path of Ghostscript native library: {library}");
                    _library = new GhostscriptVersionInfo(library);
                }

                return _library;
            }
        }

        public static byte[] PostscriptToPngFromFile(string postscriptFile, int dpiToUseForPngOutput)
        {
            using (var gsPipedOutput = new GhostscriptPipedOutput()) {
                using (var processor = new GhostscriptProcessor(Library))
                {
                    // The %handle% output target expects the pipe's client handle in hex, so the
                    // decimal handle string is parsed and reformatted, e.g. 1234 becomes
                    // %handle%4D2.
                    var storedOutput = $"%handle%{int.Parse(gsPipedOutput.ClientHandle).ToString("X2")}";

                    var switches = new string[]
                    {
                        "-empty",
                        "-dQUIET",
                        "-dSAFER",
                        "-dBATCH",
                        "-dNOPAUSE",
                        "-dNOPROMPT",
                        "-sDEVICE=pngmono",
                        string.Format("-r{0}", dpiToUseForPngOutput),
                        "-o" + storedOutput,
                        "-q",
                        "-f",
                        postscriptFile
                    };

                    // All three delegates are null, so Ghostscript's stdin, stdout and stderr text
                    // is not captured.
                    var stdHandler = new DelegateStdIOHandler(null, null, null);

                    processor.Process(switches, stdHandler);

                    // The piped data is read on a separate task so the wait below can be bounded.
                    var readTask = System.Threading.Tasks.Task.Factory.StartNew(() => { return gsPipedOutput.Data; });

                    // Waits at most 5 seconds; on timeout an empty array is returned instead of
                    // throwing.
                    return readTask.Wait(5 * 1000) ? readTask.Result : new byte[0];
                }
            }
        }
    }
}
