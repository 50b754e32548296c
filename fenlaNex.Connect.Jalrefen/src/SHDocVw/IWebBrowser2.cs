/*
 * Declares, for managed code, a COM browser interface that is reached through IDispatch and
 * matched by its GUID as an embedded interop type. Callers get an instance from a COM object, read
 * its location, name, window handle and full name, toggle visibility, and start navigation with
 * Navigate2.
 */
namespace SHDocVw
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With InterfaceIsIDispatch, each member is invoked late-bound by its DispId rather than by
    /// vtable slot, so the DispId values, not member order, must match the COM object.
    /// </summary>
    [Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E"), TypeIdentifier, ComImport, DefaultMember("Name"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWebBrowser2
        : IWebBrowserApp
    {
        [DispId(0xd3)]
        string LocationURL
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// DispId 0 makes Name the default member, agreeing with DefaultMember("Name") on the
        /// interface.
        /// </summary>
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(-515)]
        int HWND
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(-515)]
            get;
        }

        [DispId(400)]
        string FullName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(400)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(0x192)]
        bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x192)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x192)]
            [param: In]
            set;
        }

        /// <summary>
        /// Each argument is marshalled as a VARIANT passed by reference, so callers pass object
        /// variables; the four after URL are marked optional.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(500)]
        void Navigate2([In, MarshalAs(UnmanagedType.Struct)] ref object URL, [In, MarshalAs(UnmanagedType.Struct), Optional] ref object Flags, [In, MarshalAs(UnmanagedType.Struct), Optional] ref object TargetFrameName, [In, MarshalAs(UnmanagedType.Struct), Optional] ref object PostData, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Headers);
    }
}
