/*
 * Maps macOS printer display names to queue names by parsing the output of lpstat -p -d, run
 * through an AppleScript do shell script call. GetQueueNames runs the command and hands its text
 * to CheckResponse, which splits it into lines and lets ExtractQueueName pull one name from each.
 * GetQueueNameForPrinter pairs those names with NSPrinter.PrinterNames by position and falls back
 * to the name it was given.
 */
namespace fenlaNex.Connect.fenlaNex.Mac.Transform
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AppKit;
    using Foundation;
    using log4net;
    using System.Text.RegularExpressions;

    public static class PrinterQueueNameProvider
    {
        public static IEnumerable<string> GetQueueNames()
        {
            try
            {
                var commandString = "lpstat -p -d";
                // The command is a constant with no quotes or backslashes, so it is embedded
                // without escaping.
                var appleScriptCommand = "set myVar to do shell script \"" + commandString + "\"";

                var script = new NSAppleScript(appleScriptCommand);

                using (NSAppleEventDescriptor result = script.ExecuteAndReturnError(
                                                                out NSDictionary whatHappenedOnErrors))
                {
                    if (whatHappenedOnErrors != null)
                    {
                        Log.Error("Errors occured on requesting printer queue names.");
                        foreach (KeyValuePair<NSObject, NSObject> pair in whatHappenedOnErrors)
                        {
                            Log.Debug($"error key: {pair.Key}, value: {pair.Value}");
                        }
                    }
                    else
                    {
                        return CheckResponse(result.StringValue);
                    }
                }
            }
            catch (System.Exception e)
            {
                Log.Error(e.Message);
            }

            // Script errors and exceptions both end here with an empty list, never null.
            return new List<string>();
        }

        /// <summary>
        /// Assumes the i-th queue listed by lpstat belongs to the i-th entry of
        /// NSPrinter.PrinterNames and maps only when both counts match; names ["Front Desk",
        /// "Label"] with queues ["Front_Desk", "Label"] map "Front Desk" to "Front_Desk".
        /// Otherwise, or when the name is not listed, the name is returned unchanged.
        /// </summary>
        public static string GetQueueNameForPrinter(string printerName)
        {
            Log.Debug("try to map printer name (" + printerName + ")to queue name...");

            // ToList runs the deferred CheckResponse sequence once, so Count and ElementAt work on
            // the same snapshot.
            var queueNames = PrinterQueueNameProvider.GetQueueNames().ToList();
            var printerNames = NSPrinter.PrinterNames;

            if (queueNames.Count == printerNames.Length)
            {
                int i = Array.IndexOf(printerNames, printerName);
                if (i >= 0)
                {
                    var queueName = queueNames.ElementAt(i);

                    Log.Debug("mapped queue name is " + queueName);
                    return queueName;
                }
            }

            return printerName;
        }

        private static readonly ILog Log = LogManager.GetLogger(typeof(PrinterQueueNameProvider));

        /// <summary>
        /// Logs each printer name beside the queue at the same index, only when both counts match.
        /// </summary>
        private static void LogNames(List<string> queueNames, string[] printerNames)
        {
            if (queueNames.Count == printerNames.Length)
            {
                for (int i = 0; i < printerNames.Length; i++)
                {
                    Log.Debug("printer: " + printerNames[i] + " <> " + queueNames[i]);
                }
            }
        }

        /// <summary>
        /// An iterator, so it runs only when enumerated; do shell script returns lines separated by
        /// carriage returns, and a repeated name is yielded only at its first occurrence.
        /// </summary>
        private static IEnumerable<string> CheckResponse(string stringValue)
        {
            var queueNames = new List<string>();

            if (string.IsNullOrEmpty(stringValue) == false)
            {
                var lines = stringValue.Split("\r");

                foreach (var line in lines)
                {
                    var extracted = PrinterQueueNameProvider.ExtractQueueName(line);
                    if (string.IsNullOrEmpty(extracted) == false && queueNames.Contains(extracted) == false)
                    {
                        queueNames.Add(extracted);
                        yield return extracted;
                    }
                }
            }
        }

        /// <summary>
        /// Prefers a name enclosed in German typographic quotes; Match.Value includes the quote
        /// characters, which are stripped afterwards. Failing that, a line of more than five
        /// space-separated words yields its second word, so "printer Label is idle. enabled since
        /// ..." gives "Label" while "system default destination: Label" (four words) gives an empty
        /// string.
        /// </summary>
        private static string ExtractQueueName(string line)
        {
            if (string.IsNullOrEmpty(line))
            {
                return string.Empty;
            }

            var pattern = new Regex(@"\„(\S*)\“");
            var math = pattern.Match(line);

            if (math.Success)
            {
                var queueName = math.Value;
                queueName = queueName.Replace("„", string.Empty);
                queueName = queueName.Replace("“", string.Empty);

                return queueName;
            }
            else
            {
                var segments = line.Split(" ");
                if (segments.Length > 5)
                {
                    return segments[1];
                }
            }

            return string.Empty;
        }
    }
}
