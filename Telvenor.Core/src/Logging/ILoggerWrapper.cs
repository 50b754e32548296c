/*
 * Abstracts how a logger is created for a given type.
 */
using System;

namespace Telvenor.Core.Logging
{
    public interface ILoggerWrapper
    {
        ILogger GetLogger(Type type);
    }
}
