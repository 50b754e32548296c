/*
 * Prints a document file on macOS by running the lpr command through an AppleScript do shell
 * script call. The constructor turns the file path into a URL and stores the printer name, paper
 * format and raw flag. PrintWithTerminalTask then resolves the queue name through
 * PrinterQueueNameProvider, builds a shell-quoted command line, escapes it for an AppleScript
 * string literal and runs it, returning false on any failure.
 */
namespace fenlaNex.Connect.fenlaNex.Mac.Transform
{
    using System;
    using System.Collections.Generic;
    using Foundation;
    using log4net;
    using fenlaNexTransform = global::fenlaNex.Connect.fenlaNex.BL.Transform;

    public class PrinterHandler
    {
        public PrinterHandler(string filePath, string printerNameOnServer, 
                              fenlaNexTransform.PaperFormat paperFormat, bool rawPrint)
        {
            // Null or empty paths are rejected here; a relative path would instead make the Uri
            // constructor throw.
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            var doc = new Uri(filePath);
            
            this.documentUrl = new NSUrl(doc.AbsoluteUri);
            this.printerNameOnServer = printerNameOnServer;
            this.paperFormat = paperFormat;
            this.rawPrint = rawPrint;
        }
        
        public bool PrintWithTerminalTask()
        {
            try
            {
                // The provider falls back to the printer name itself, so this is empty only when
                // the printer name is null or empty.
                var queueName = PrinterQueueNameProvider.GetQueueNameForPrinter(this.printerNameOnServer);

                if (string.IsNullOrEmpty(queueName))
                {
                    Log.Error("no queue name available for printer " + this.printerNameOnServer);
                    return false;
                }

                string rawParam = this.rawPrint ? " -o raw" : "";
                string paperFormat = this.paperFormat == fenlaNexTransform.PaperFormat.A5 ? " -o landscape -o media=A5" : string.Empty;

                // Example with A5 and raw set: lpr -o landscape -o media=A5 -P 'Office'
                // '/tmp/a.pdf' -o raw.
                var commandString = "lpr" + paperFormat + " -P " + QuoteForShell(queueName) + " " + QuoteForShell(this.documentUrl.Path) + rawParam;
                // The shell command sits inside a double-quoted AppleScript string, so it is
                // escaped after the shell quoting has been applied.
                var appleScriptCommand = "set myVar to do shell script \"" + EscapeForAppleScript(commandString) + "\"";

                Log.Debug("command to execute: " + appleScriptCommand);

                var script = new NSAppleScript(appleScriptCommand);

                using (NSAppleEventDescriptor result = script.ExecuteAndReturnError(
                                                                out NSDictionary whatHappenedOnErrors))
                {
                    // A null error dictionary means the script ran; otherwise each error entry is
                    // logged and the method falls through to return false.
                    if (whatHappenedOnErrors == null)
                    {
                        return true;
                    }

                    foreach (KeyValuePair<NSObject, NSObject> pair in whatHappenedOnErrors)
                    {
                        Log.Error($"key: {pair.Key}, value: {pair.Value}");
                    }
                }
            }
            catch (System.Exception e)
            {
                Log.Error(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Wraps the value in single quotes and rewrites each embedded quote as '\'' so the shell
        /// reads it literally; it's becomes 'it'\''s' and null becomes ''.
        /// </summary>
        private static string QuoteForShell(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, because the reverse order would also
        /// double the backslashes just added in front of the quotes.
        /// </summary>
        private static string EscapeForAppleScript(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PrinterHandler));
        
        private readonly NSUrl documentUrl;
        private readonly string printerNameOnServer;
        private readonly fenlaNexTransform.PaperFormat paperFormat;
        private readonly bool rawPrint;
    }
}
