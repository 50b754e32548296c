/*
 * Loads a native CT-API library from a path and binds its three entry points, CT_init, CT_data and
 * CT_close, to managed delegates. Load uses LoadLibrary and GetProcAddress on Windows, and dlopen
 * and dlsym from libc elsewhere. It returns null instead of an object when loading fails or any of
 * the three symbols is missing. So every instance it returns has all three delegates set.
 */
using System;
using System.Runtime.InteropServices;

namespace Telvenor.SmartCardManager.CtApi
{
    /// <summary>
    /// A native CT-API library (CT_init, CT_data, CT_close), loaded from a path at run time
    /// (LoadLibrary on Windows, dlopen elsewhere).
    /// </summary>
    internal class CtApiLibrary
    {
        /// <summary>
        /// Winapi means stdcall on 32-bit Windows and the platform default convention everywhere
        /// else.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate sbyte CtInit(ushort ctn, ushort pn);

        /// <summary>
        /// dad and sad are passed by reference because the library rewrites them with the reply's
        /// addresses. lenr goes in as the size of the response buffer and comes back as the number
        /// of bytes written.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate sbyte CtData(ushort ctn, ref byte dad, ref byte sad, ushort lenc, byte[] command, ref ushort lenr, byte[] response);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate sbyte CtClose(ushort ctn);

        public CtInit Init { get; private set; }
        public CtData Data { get; private set; }
        public CtClose Close { get; private set; }

        /// <summary>The library, or null when it cannot be loaded or lacks a CT-API function.</summary>
        public static CtApiLibrary Load(string path)
        {
            bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            IntPtr handle;
            // If calling the native loader throws, for example because kernel32 or libc is absent,
            // the exception is swallowed and the result is null, as for a zero handle.
            try
            {
                handle = windows ? LoadLibrary(path) : dlopen(path, 2 /* RTLD_NOW */);
            }
            catch (Exception)
            {
                return null;
            }
            if (handle == IntPtr.Zero)
            {
                return null;
            }
            // Looks symbols up with the function that matches the loader chosen above, so a handle
            // is never passed to the other platform's API.
            IntPtr Symbol(string name) => windows ? GetProcAddress(handle, name) : dlsym(handle, name);
            IntPtr init = Symbol("CT_init"), data = Symbol("CT_data"), close = Symbol("CT_close");
            if (init == IntPtr.Zero || data == IntPtr.Zero || close == IntPtr.Zero)
            {
                return null;
            }
            return new CtApiLibrary
            {
                Init = Marshal.GetDelegateForFunctionPointer<CtInit>(init),
                Data = Marshal.GetDelegateForFunctionPointer<CtData>(data),
                Close = Marshal.GetDelegateForFunctionPointer<CtClose>(close),
            };
        }

        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string path);

        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern IntPtr GetProcAddress(IntPtr module, string name);

        [DllImport("libc")]
        private static extern IntPtr dlopen(string path, int mode);

        [DllImport("libc")]
        private static extern IntPtr dlsym(IntPtr handle, string name);
    }
}
