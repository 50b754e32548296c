/*
 * Routes System.Diagnostics trace output into log4net, logging every message at Debug level.
 */
using System.Diagnostics;
using log4net;

namespace fenlaNex.Connect.App.Logging
{
    public class Log4NetTraceListener : TraceListener
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(Log4NetTraceListener));

        public override void Write(string message)
        {
            Log.Debug(message);
        }

        public override void WriteLine(string message)
        {
            // No newline is appended, so Write and WriteLine produce the same log entry.
            Write(message);
        }
    }
}
