/*
 * Formats each message as its level, the full name of the type given at construction and the text,
 * then hands it to System.Diagnostics.Trace. Trace and Debug go out through WriteLine as plain
 * lines. Info, Warn and Error go through TraceInformation, TraceWarning and TraceError, so trace
 * listeners also get an event type for those three.
 */
using System;
using System.Diagnostics;

namespace Telvenor.Core.Logging.DiagnosticLogging
{
    /// <summary>
    /// The default logger: writes each message through System.Diagnostics.Trace, marked with its
    /// level and the type it logs for.
    /// </summary>
    public class DiagnosticLogger : ILogger
    {
        private readonly Type LoggingFor;

        public DiagnosticLogger(Type loggingFor)
        {
            this.LoggingFor = loggingFor;
        }

        public void Trace(string message) => this.Write("TRACE", message);

        public void Debug(string message) => this.Write("DEBUG", message);

        public void Info(string message) => System.Diagnostics.Trace.TraceInformation(this.Format("INFO", message));

        public void Warn(string message) => System.Diagnostics.Trace.TraceWarning(this.Format("WARN", message));

        public void Error(string message) => System.Diagnostics.Trace.TraceError(this.Format("ERROR", message));

        private void Write(string level, string message) => System.Diagnostics.Trace.WriteLine(this.Format(level, message));

        /// <summary>
        /// When the type is null, ?. leaves the name empty, so Warn("low disk") gives "WARN : low
        /// disk".
        /// </summary>
        private string Format(string level, string message) => $"{level} {this.LoggingFor?.FullName}: {message}";
    }
}
