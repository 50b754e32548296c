using System;
using System.Reflection;

namespace fenlaNex.Connect.App
{
    /// <summary>
    /// Reads the program's assembly attributes: those of the entry assembly, the host exe (or, where a
    /// caller has no entry assembly, of the host's own assembly).
    /// </summary>
    public static class AssemblyAttributeProvider
    {
        /// <summary>The company, i.e. the client the program is built for.</summary>
        public static string ClientName => Get<AssemblyCompanyAttribute>()?.Company;

        public static string Title => Get<AssemblyTitleAttribute>()?.Title;

        private static T Get<T>() where T : Attribute
        {
            return (Assembly.GetEntryAssembly() ?? typeof(AssemblyAttributeProvider).Assembly).GetCustomAttribute<T>();
        }
    }
}
