using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Proxy;
using fenlaNex.Connect.Core.Transform;

/// <summary>
/// The host's side of a plugin under test (linked into the test projects): it grants the given licence
/// components, keeps the messages shown, the output files reported and the runtime settings, and runs
/// main-thread work at once; a test overrides what its plugin needs otherwise.
/// </summary>
public class TestInvoker : IPluginInvoker
{
    private readonly ConcurrentDictionary<string, string> settings = new ConcurrentDictionary<string, string>();

    public TestInvoker(params string[] components) => AllowedComponents = components;
    public BlockingCollection<string> Messages { get; } = new BlockingCollection<string>();
    public List<string> Files { get; } = new List<string>();
    public string[] AllowedComponents { get; }
    public virtual string ClientName => "test";
    public bool IsCustomerBranded => false;
    public event PluginOutputFileGeneratedEvent OutputFileGenerated;
    public void RaiseOutputFileGenerated(TransformData[] data, string path, byte[] content, string title) =>
        OutputFileGenerated?.Invoke(this, new PluginOutputFileGeneratedEventArgs(data, path, content, title));
    public string AppendClientHash(string value) => value + "_test";
    public string AppendClientHash(string prefix, string postfix) => prefix + postfix + "_test";
    public virtual void InvokeOnMainThread(Action action) => action();
    public bool TryGetEnvironmentVariable(string name, out string value) => (value = Environment.GetEnvironmentVariable(name)) != null;
    public virtual void ShowMessage(string message, PluginMessageType messageType = PluginMessageType.Notice, string title = "fenlaNex") => Messages.Add(message);
    public void AddRuntimeSetting(IPluginCommon plugin, string key, string value) => settings[key] = value;
    public bool TryGetRuntimeSetting(IPluginCommon plugin, string key, out string value) => settings.TryGetValue(key, out value);
    public bool ExecuteWithProxySupport(Action action, ProxyCredentialResolveCallback callback) { action(); return true; }
    public async Task<bool> ExecuteWithProxySupportAsync(Func<Task> action, ProxyCredentialResolveCallback callback) { await action(); return true; }
    public virtual void NotifyOnOutputFileGenerated(TransformData[] data, string filePath, byte[] fileContent, string title) => Files.Add(filePath);
}
