/*
 * Declares the members every plugin kind shares and the host services handed to a plugin. A host
 * reads Vendor, Name, Capabilities and IsRunning, passes its IPluginInvoker in Start and later
 * calls Shutdown; the default plugins in this library only set IsRunning in those two calls.
 * Capabilities tells which optional members work: the default plugins report None and throw
 * NotSupportedException from the configuration and menu members.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using fenlaNex.Connect.Core.Proxy;
using fenlaNex.Connect.Core.Transform;

namespace fenlaNex.Connect.Core
{
    /// <summary>
    /// Each plugin interface in this library (import, transform, export, standalone) extends this
    /// one, and through it IDisposable, so every plugin carries Dispose.
    /// </summary>
    public interface IPluginCommon : IDisposable
    {
        string Vendor { get; }
        string Name { get; }
        bool IsRunning { get; }
        PluginCapabilityMask Capabilities { get; }

        bool ShowConfigureDialog();
        void SetConfiguration(IDictionary<string, string> configuration);
        IDictionary<string, string> GetConfiguration();
        IEnumerable<PluginMenuItem> GetMenuItems();
        void Start(IPluginInvoker invoker);
        void Shutdown();
    }

    public interface IPluginInvoker
    {
        string ClientName { get; }

        bool IsCustomerBranded { get; }
        string AppendClientHash(string value);
        string AppendClientHash(string prefix, string postfix);

        string[] AllowedComponents { get; }

        event PluginOutputFileGeneratedEvent OutputFileGenerated;

        void InvokeOnMainThread(Action action);

        bool TryGetEnvironmentVariable(string name, out string value);

        /// <summary>
        /// A call with only a message uses Notice, whose value is 0, and the title "fenlaNex".
        /// </summary>
        void ShowMessage(string message, PluginMessageType messageType = PluginMessageType.Notice, string title = "fenlaNex");

        void AddRuntimeSetting(IPluginCommon plugin, string key, string value);
        bool TryGetRuntimeSetting(IPluginCommon plugin, string key, out string value);

        /// <summary>
        /// Both forms take a ProxyCredentialResolveCallback through which proxy credentials can be
        /// supplied; the async form returns its bool inside a Task.
        /// </summary>
        bool ExecuteWithProxySupport(Action action, ProxyCredentialResolveCallback getProxyCredentialsCallback);

        Task<bool> ExecuteWithProxySupportAsync(Func<Task> action, ProxyCredentialResolveCallback getProxyCredentialsCallback);

        void NotifyOnOutputFileGenerated(TransformData[] data, string filePath, byte[] fileContent, string title);
    }

    /// <summary>
    /// Capabilities eines Plugins
    /// </summary>
    [Flags]
    public enum PluginCapabilityMask
    {
        /// <summary>
        /// Flags: each capability owns one bit, so values combine with |. A new member needs the
        /// next free bit.
        /// </summary>
        None = 0
        // Das Plugin kann konfiguriert werden.
        , Configurable = 1 << 0

        // Das Plugin kann individuelle Menüeinträge bereitstellen.
        , CustomMenuItems = 1 << 1

        // Namen, unter denen die Plugins dieselben Fähigkeiten angeben.
        , ConfigurationDialog = Configurable
        , Config = Configurable
        , MenuItems = CustomMenuItems
        , GetAllCapabilities = Configurable | CustomMenuItems

        // Die Art der Daten, die das Plugin liefert oder verarbeitet.
        , Import = 1 << 2
        , Transform = 1 << 3
        , TransformOrderImport = 1 << 4
        , OutputDataProducer = 1 << 5
        , WritesFile = 1 << 6
        , SupportsMultipleInstances = 1 << 7
        , IsCacheable = 1 << 8
    }

    /// <summary>
    /// Info is an alias of Information, so both equal 1; Warning continues from it as 2 and Error
    /// as 3, with Notice at 0. ToString on the value 1 may yield either name.
    /// </summary>
    public enum PluginMessageType
    {
        Notice
        , Information
        , Info = Information
        , Warning
        , Error
    }

    public delegate void PluginErrorEvent(object sender, PluginErrorEventArgs args);
    public delegate void PluginInvokeOnMainThreadEvent(object sender, PluginInvokeOnMainThreadEventArgs args);
    public delegate void PluginMessageEvent(object sender, PluginMessageEventArgs args);

    public delegate void PluginOutputFileGeneratedEvent(object sender, PluginOutputFileGeneratedEventArgs args);
}
