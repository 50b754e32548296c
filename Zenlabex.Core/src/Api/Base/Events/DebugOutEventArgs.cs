/*
 * Wraps one message string as EventArgs so event handlers can receive it.
 */
using System;

namespace Zenlabex.Core.Api.Base.Events
{
    public class DebugOutEventArgs : EventArgs
    {
        /// <summary>
        /// Only the constructor sets it, and null is stored unchecked.
        /// </summary>
        public string Message { get; private set; }
        public DebugOutEventArgs(string message)
        {
            Message = message;
        }
    }
}
