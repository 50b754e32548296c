using System;

namespace Zenlabex.Client.Framework.V1 {

/// <summary>
/// Contains the event arguments for debug output.
/// </summary>
public class DebugOutEventArgs : EventArgs {
    /// <summary>
    /// Contains the message that was output.
    /// </summary>
    public string Message { get; private set; }
    /// <summary>
    /// Initializes a new instance of the <see cref="DebugOutEventArgs"/> class with the specified message.
    /// </summary>
    /// <param name="message">The message to output.</param>
    public DebugOutEventArgs(string message) {
        // Stored as given, without a null or empty check; the private setter keeps it unchanged
        // for every listener.
        Message = message;
    }
}

}
