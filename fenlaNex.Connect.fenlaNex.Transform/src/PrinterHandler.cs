/*
 * Prints a byte array by writing it to a uniquely named temporary file, running lpr on that file
 * and waiting for lpr to exit. The printer, title, paper and raw options become lpr arguments. The
 * exit code decides the result, and the file is then deleted with a bounded number of retries.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using fenlaNex.Connect.fenlaNex.BL.Transform;

namespace fenlaNex.Connect.fenlaNex.Transform
{
    /// <summary>
    /// Hands a document to the system's print spooler with lpr (CUPS), as the Mac part does: A5 prints
    /// landscape on A5 paper, raw data (label printer languages) goes unfiltered.
    /// </summary>
    public static class PrinterHandler
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PrinterHandler));

        /// <summary>
        /// Returns true only when lpr exits with code 0; a failed write, a failed process start or
        /// any other exception is logged and gives false.
        /// </summary>
        public static bool Print(byte[] data, string printerName, PaperFormat paperFormat, bool raw, string title, int deleteTries, int deleteDelayInMilliseconds)
        {
            string file = Path.Combine(Path.GetTempPath(), "fenlanex-" + Guid.NewGuid().ToString("N") + (raw ? ".prn" : ".pdf"));
            try
            {
                File.WriteAllBytes(file, data);
                // Example: printer Lab 1 with A5, not raw, gives -P "Lab 1" -T "<title>" -o
                // landscape -o media=A5 "<temp file>".
                string arguments = "-P " + Quote(printerName) + " -T " + Quote(title)
                    + (paperFormat == PaperFormat.A5 ? " -o landscape -o media=A5" : "")
                    + (raw ? " -o raw" : "") + " " + Quote(file);
                Log.Debug("lpr " + arguments);
                using (Process lpr = Process.Start(new ProcessStartInfo("lpr", arguments) { UseShellExecute = false, RedirectStandardError = true, CreateNoWindow = true }))
                {
                    // Standard error is read to its end before WaitForExit, so lpr cannot stall on
                    // a full error pipe while this thread waits.
                    string error = lpr.StandardError.ReadToEnd();
                    lpr.WaitForExit();
                    if (lpr.ExitCode != 0)
                        Log.Error($"lpr für Drucker '{printerName}' fehlgeschlagen ({lpr.ExitCode}): {error}");
                    return lpr.ExitCode == 0;
                }
            }
            catch (Exception exception)
            {
                Log.Error($"Das Dokument konnte nicht an den Drucker '{printerName}' übergeben werden.", exception);
                return false;
            }
            finally
            {
                // Runs after success and failure alike; each IOException waits
                // deleteDelayInMilliseconds, and a deleteTries of 0 keeps the file.
                for (int i = 0; i < deleteTries && File.Exists(file); i++)
                {
                    try { File.Delete(file); }
                    catch (IOException) { Thread.Sleep(deleteDelayInMilliseconds); }
                }
            }
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so a"b\c becomes "a\"b\\c"; null
        /// becomes "".
        /// </summary>
        private static string Quote(string value) => "\"" + (value ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
    }
}
