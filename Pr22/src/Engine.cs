/*
 * Wraps a native module handle in a managed interface. Each operation either forwards to a Page or
 * DocImage method, or packs its arguments into a parameter struct, passes it to ApiHandle.Call
 * with a command code, and wraps the returned native variant in a Document. The nested Information
 * class queries engine information once, at construction, and keeps the resulting Variant until
 * Dispose or finalization releases it. Buffers allocated by the engine, such as the license date
 * string and the license array, are first copied into managed values and then handed back through
 * GX_CALL.CallDirect with a zero size.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

using Pr22.Task;
using Pr22.Prins;
using Pr22.Imaging;
using Pr22.Exceptions;
using Pr22.Processing;
using Pr22.Util;

namespace Pr22
{
    /// <summary>
    /// The Engine is the core component of the PowerReader document processing engine.
    /// <para>Its primary task is to analyze a page or document image together with a task object.</para>
    /// </summary>
    /// <seealso cref="EngineTask"/>
    public class Engine : IDisposable
    {
        /// <summary>
        /// Module handle shared with every Document and Information object created here; only the
        /// constructor sets it.
        /// </summary>
        readonly gxModule ApiHandle;
        bool Disposed = false;
        
        internal Engine(gxModule handle)
        {
            ApiHandle = handle;
        }

        /// <summary>
        /// Disposal only marks the instance and suppresses finalization; ApiHandle is not released
        /// here.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (!Disposed)
                {
                    Disposed = true;
                    GC.SuppressFinalize(this);
                }
            }
        }

        ~Engine()
        {
        }

        /// <summary>
        /// Each read queries the engine and returns a new Information holding its own variant, so
        /// callers should dispose it when done.
        /// </summary>
        public Information Info
        {
            get { return new Information(ApiHandle); }
        }

        public Document Analyze(Page page, EngineTask task)
        {
            return page.Analyze(task);
        }

        /// <summary>
        /// The native call takes a pointer and a length, so the bytes are copied into unmanaged
        /// memory. The copy is freed in finally whether or not the call throws, and the Document is
        /// built only from the returned Doc variant, after the buffer is gone.
        /// </summary>
        public Document Analyze(BinData data)
        {
            PR_PARM_PRAPI_ANALYZEC parms = new PR_PARM_PRAPI_ANALYZEC();

            byte[] buffer = data.ToByteArray();
            parms.Buffer = Marshal.AllocHGlobal(buffer.Length);
            parms.BufLen = buffer.Length;
            parms.Comment = new SysString(data.Comment);

            try
            {
                Marshal.Copy(buffer, 0, parms.Buffer, parms.BufLen);
                parms = (PR_PARM_PRAPI_ANALYZEC)ApiHandle.Call(0x200800C9, parms);
            }
            finally
            {
                Marshal.FreeHGlobal(parms.Buffer);
            }
            return new Document(ApiHandle, new Variant(parms.Doc));
        }

        public RawImage GenerateLatentImage(DocImage image, string decodingParams)
        {
            return image.GenerateLatentImage(decodingParams);
        }

        public Document ReadField(DocImage image, Variant readingParams)
        {
            return image.ReadField(readingParams);
        }

        public Document GetRootDocument()
        {
            PR_PARM_PRAPI_GETDOCUMENTROOT_V param = new PR_PARM_PRAPI_GETDOCUMENTROOT_V();
            // The output variant starts as null so that the call fills in the root document.
            param.Document._variant = IntPtr.Zero;
            param = (PR_PARM_PRAPI_GETDOCUMENTROOT_V)ApiHandle.Call(0x20080071, param);
            return new Document(ApiHandle, new Variant(param.Document));
        }

        public class Information : IDisposable
        {
            const int EngineInfoLicense = unchecked((int)0xD04A0001);
            const int EngineInfoLicenseDate = unchecked((int)0xD04A0002);

            readonly gxModule ApiHandle;
            readonly Variant Info;
            bool Disposed = false;

            /// <summary>
            /// Runs the native info query right away; this object owns the returned variant, and
            /// Dispose or the finalizer releases it.
            /// </summary>
            internal Information(gxModule handle)
            {
                PR_PARM_PRAPI_GETENGINEINFO parms = new PR_PARM_PRAPI_GETENGINEINFO();

                ApiHandle = handle;
                parms = (PR_PARM_PRAPI_GETENGINEINFO)ApiHandle.Call(0x200800C7, parms);
                Info = new Variant(parms.Info);
            }

            /// <summary>
            /// Releases Info once and suppresses the finalizer, so Leave is not called a second
            /// time.
            /// </summary>
            public void Dispose()
            {
                lock (this)
                {
                    if (!Disposed)
                    {
                        Info.Leave();
                        Disposed = true;
                        GC.SuppressFinalize(this);
                    }
                }
            }

            /// <summary>
            /// Reached only when Dispose was skipped; errors from Leave are swallowed because an
            /// exception must not escape a finalizer.
            /// </summary>
            ~Information()
            {
                try
                {
                    Info.Leave();
                }
                catch (Exception)
                {
                }
            }

            public string GetVersion(char component)
            {
                if (component == 'E')
                    return Info.ToString();
                else
                    return "-";
            }

            /// <summary>
            /// A missing license entry is reported as EngineLicense.Unknown instead of raising
            /// EntryNotFound; RequiredLicenseDate falls back to "-" the same way.
            /// </summary>
            public EngineLicense RequiredLicense
            {
                get
                {
                    try
                    {
                        return (EngineLicense)Info.GetChild(EngineInfoLicense,0).ToInt();
                    }
                    catch (EntryNotFound)
                    {
                        return EngineLicense.Unknown;
                    }
                }
            }

            public string RequiredLicenseDate
            {
                get
                {
                    try
                    {
                        return Info.GetChild(EngineInfoLicenseDate,0).ToStringEx();
                    }
                    catch (EntryNotFound)
                    {
                        return "-";
                    }
                }
            }

            /// <summary>
            /// The date is copied into result before the engine-allocated buffer is handed back
            /// with size 0, so the returned string does not depend on that memory.
            /// </summary>
            public string GetLicenseDate(EngineLicense license)
            {
                PR_PARM_PRAPI_GETLICENSEDATE g = new PR_PARM_PRAPI_GETLICENSEDATE();

                g.License = (int)license;
                g = (PR_PARM_PRAPI_GETLICENSEDATE)ApiHandle.Call(0x200800C6, g);
                String result = g.Date.ToString();

                GX_PARM_GLOBALREALLOC param;
                param.Buffer = (IntPtr)g.Date;
                param.Size = 0;
                GX_CALL.CallDirect(0x10020000, param);

                return result;
            }

            public List<EngineLicense> GetAvailableLicenses()
            {
                List<EngineLicense> result = new List<EngineLicense>();
                PR_PARM_PRAPI_GETLICENSES param = new PR_PARM_PRAPI_GETLICENSES();

                param = (PR_PARM_PRAPI_GETLICENSES)ApiHandle.Call(0x200800C5, param);
                // The engine returns NLicenses 32-bit integers back to back, so element i sits at
                // byte offset i * 4; three licenses, for example, occupy offsets 0, 4 and 8.
                for (int i = 0; i < param.NLicenses; i++)
                {
                    int license = Marshal.ReadInt32(param.Licenses, i * 4);
                    result.Add((EngineLicense)license);
                }

                // The array belongs to the engine and is released only after every entry has been
                // copied into result.
                GX_PARM_GLOBALREALLOC mem;
                mem.Buffer = param.Licenses;
                mem.Size = 0;
                GX_CALL.CallDirect(0x10020000, mem);

                return result;
            }

            public System.IO.DirectoryInfo Directory
            {
                get {
                    // The path comes from the module's "module_dir" property.
                    string directory = ApiHandle.GetProperty("module_dir");
                    return new DirectoryInfo(directory); }
            }
        }
    }
}
