/*
 * Immutable EventArgs carriers for plugin events. Each constructor stores its arguments in
 * get-only properties, so the values cannot change after the event is raised. They cover an error,
 * a titled message, an action meant for the main thread, and a generated output file with its
 * data, path and bytes.
 */
using System;
using fenlaNex.Connect.Core.Transform;

namespace fenlaNex.Connect.Core
{
    public class PluginErrorEventArgs : EventArgs
    {
        public PluginErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    public class PluginMessageEventArgs : EventArgs
    {
        public PluginMessageEventArgs(string message, PluginMessageType messageType, string title)
        {
            Message = message;
            MessageType = messageType;
            Title = title;
        }

        public string Message { get; }
        public PluginMessageType MessageType { get; }
        public string Title { get; }
    }

    /// <summary>
    /// Only carries the Action; this class never runs it.
    /// </summary>
    public class PluginInvokeOnMainThreadEventArgs : EventArgs
    {
        public PluginInvokeOnMainThreadEventArgs(Action action)
        {
            Action = action;
        }

        public Action Action { get; }
    }

    /// <summary>
    /// Raised by the host when an export plugin has written an output file for the given data.
    /// </summary>
    public class PluginOutputFileGeneratedEventArgs : EventArgs
    {
        /// <summary>
        /// The arrays are stored as given, not copied, so later changes to them show through these
        /// properties.
        /// </summary>
        public PluginOutputFileGeneratedEventArgs(TransformData[] data, string filePath, byte[] content, string title)
        {
            Data = data;
            FilePath = filePath;
            Content = content;
            Title = title;
        }

        public TransformData[] Data { get; }
        public string FilePath { get; }
        public byte[] Content { get; }
        public string Title { get; }
    }
}
