namespace Telvenor.Core.Logging
{
    /// <summary>
    /// A logger as LoggingFactory hands it out; each level takes one message.
    /// </summary>
    public interface ILogger
    {
        void Trace(string message);

        void Debug(string message);

        void Info(string message);

        void Warn(string message);

        void Error(string message);
    }
}
