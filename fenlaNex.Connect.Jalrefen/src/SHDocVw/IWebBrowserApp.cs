/*
 * Declares a COM interface by its GUID, so a browser COM object can be cast to it. The interface
 * adds a read-only Name that is the default member.
 */
namespace SHDocVw
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("0002DF05-0000-0000-C000-000000000046"), DefaultMember("Name")]
    public interface IWebBrowserApp : IWebBrowser
    {
        /// <summary>
        /// DispId 0 makes Name the default dispatch member, matching DefaultMember("Name"). The
        /// BStr marshalling returns it as a .NET string.
        /// </summary>
        [DispId(0)]
        string Name { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
