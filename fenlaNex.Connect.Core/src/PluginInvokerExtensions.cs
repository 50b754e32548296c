using System;
using System.Linq;

namespace fenlaNex.Connect.Core
{
    /// <summary>
    /// Licence checks against IPluginInvoker.AllowedComponents, the component keys of the licence.
    /// </summary>
    public static class PluginInvokerExtensions
    {
        /// <summary>
        /// A plugin without [Component] (the default plugins) is always allowed; any other is allowed
        /// when the licence holds one of its keys.
        /// </summary>
        public static bool IsComponentAllowed(this IPluginInvoker invoker, IPluginCommon plugin)
        {
            string[] keys = plugin.GetType().GetCustomAttributes(typeof(ComponentAttribute), true)
                .Cast<ComponentAttribute>().Select(attribute => attribute.Key).ToArray();
            return keys.Length == 0 || keys.Any(key => invoker.IsComponentAllowed(key, false));
        }

        public static bool IsComponentAllowed(this IPluginInvoker invoker, string component, bool ignoreCase)
        {
            StringComparer comparer = ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;
            return invoker.AllowedComponents?.Contains(component, comparer) == true;
        }
    }
}
