/*
 * Builds a new Log4netLogger for the requested type on every call and caches nothing itself.
 */
using System;

namespace Telvenor.Core.Logging.Log4net
{
    public class Log4netLoggingWrapper : ILoggerWrapper
    {
        #region ILoggerWrapper implementation

        public ILogger GetLogger(Type type)
        {
            return new Log4netLogger(type);
        }
        #endregion
    }
}
