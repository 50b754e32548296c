/*
 * Exception subclass adding no members; both constructors pass the message, and an inner exception
 * if given, to the base.
 */
using System;

namespace fenlaNex.Connect.Core.Exceptions
{
    public class PluginException : Exception
    {
        public PluginException(string message)
            : base(message)
        {
        }

        public PluginException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
