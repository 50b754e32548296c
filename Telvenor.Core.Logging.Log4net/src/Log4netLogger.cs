/*
 * Adapts the ILogger interface onto log4net: the constructor fetches one log4net logger for the
 * given type, and each method forwards the message to that logger at the matching level.
 */
using log4net;
using System;

namespace Telvenor.Core.Logging.Log4net
{
    public class Log4netLogger : ILogger
    {
        private Type LoggingFor;
        private ILog Logger;

        public Log4netLogger(Type loggingFor)
        {
            this.LoggingFor = loggingFor;
            // log4net names this logger after the type's full name, so configuration can filter by
            // namespace.
            this.Logger = LogManager.GetLogger(loggingFor);
        }

        #region ILogger implementation
        public void Debug(string message)
        {
            this.Logger.Debug(message);
        }

        public void Error(string message)
        {
            this.Logger.Error(message);
        }

        public void Info(string message)
        {
            this.Logger.Info(message);
        }

        /// <summary>
        /// Trace output goes out at Debug level, so configuration cannot separate it from Debug
        /// messages.
        /// </summary>
        public void Trace(string message)
        {
            this.Logger.Debug(message);
        }

        public void Warn(string message)
        {
            this.Logger.Warn(message);
        }
        #endregion
    }
}
