/*
 * Hands out loggers through one replaceable wrapper shared process-wide, which starts as the
 * diagnostic wrapper.
 */
using System;

namespace Telvenor.Core.Logging
{
    public static class LoggingFactory
    {
        private static ILoggerWrapper LoggerWrapper = new DiagnosticLogging.DiagnosticLoggingWrapper();

        /// <summary>
        /// Replaces the wrapper for later GetLogger calls; loggers already handed out are
        /// unaffected.
        /// </summary>
        public static void Init(ILoggerWrapper loggerWrapper)
        {
            LoggerWrapper = loggerWrapper;
        }

        public static ILogger GetLogger(Type type)
        {
            return LoggerWrapper.GetLogger(type);
        }

        public static ILoggerWrapper GetLoggerWrapper()
        {
            return LoggerWrapper;
        }
    }
}
