/*
 * Supplies a new DiagnosticLogger for the given type on each GetLogger call.
 */
using System;

namespace Telvenor.Core.Logging.DiagnosticLogging
{
    public class DiagnosticLoggingWrapper : ILoggerWrapper
    {
        public Telvenor.Core.Logging.ILogger GetLogger(Type type)
        {
            return new DiagnosticLogger(type);
        }
    }
}
