using System;

namespace fenlaNex.Connect.Core
{
    /// <summary>
    /// Names a licence component that a plugin belongs to, e.g. [Component("gdt_import")]. A class may
    /// carry several keys; subclasses inherit the keys of their base. The host loads a plugin only if
    /// the licence holds one of its keys (see PluginInvokerExtensions.IsComponentAllowed).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class ComponentAttribute : Attribute
    {
        public ComponentAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
