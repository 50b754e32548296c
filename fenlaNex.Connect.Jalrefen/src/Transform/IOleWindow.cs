/*
 * Standard COM IOleWindow declaration; a COM object cast to it yields its window handle.
 */
namespace fenlaNex.Connect.Jalrefen.Transform
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00000114-0000-0000-C000-000000000046")]
    public interface IOleWindow
    {
        /// <summary>
        /// Method order must match the COM vtable slots.
        /// </summary>
        void GetWindow(out IntPtr phwnd);
        void ContextSensitiveHelp([In, MarshalAs(UnmanagedType.Bool)] bool fEnterMode);
    }
}
