/*
 * Declares the handler signature for debug-output events, passing a sender object and
 * DebugOutEventArgs.
 */
using System;

namespace fenlaNex.Core.Api.Base.Events
{
    public delegate void DebugOutEventHandler(Object sender, DebugOutEventArgs e);
}
