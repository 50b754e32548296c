/*
 * Carries one debug text from BaseCore.DoDebugOut to subscribers of the DebugOut event.
 */
using System;

namespace fenlaNex.Core.Api.Base.Events
{
    public class DebugOutEventArgs : EventArgs
    {
        public string Message { get; private set; }

        public DebugOutEventArgs(string message)
        {
            Message = message;
        }
    }
}
