/*
 * Drives a document scanner through the module handle. It sets the lights for a page, then scans
 * synchronously, starts an asynchronous scan or starts a free-running task, and it can fetch pages
 * from the device's document tree, load a stored document or reset collected data. Before a scan,
 * each requested light ID is turned into a device mask, and the masks are combined with the object
 * window and page position into one 32-bit word. Device information is wrapped by a nested class
 * that is created on the first read of Info and released when the scanner is disposed or
 * finalized.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Pr22
{
    public class DocScanner: IDisposable
    {
        /// <summary>
        /// Passed on to every object this class creates: pages, task controls, documents and the
        /// information object.
        /// </summary>
        internal Prins.gxModule ApiHandle;
        /// <summary>
        /// Stays null until Info is first read, which is why Dispose and the finalizer check it
        /// before disposing.
        /// </summary>
        Information _Info;

        internal DocScanner(Prins.gxModule handle)
        {
            ApiHandle = handle;
            _Info = null;
        }

        #region Cleanup

        bool Disposed = false;
        /// <summary>
        /// The lock and the Disposed flag make repeated calls do nothing; the first call releases
        /// Info and stops the finalizer from running.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (!Disposed)
                {
                    if (_Info != null)
                        _Info.Dispose();
                    Disposed = true;
                    GC.SuppressFinalize(this);
                }
            }
        }

        ~DocScanner()
        {
            try
            {
                if (_Info != null)
                    _Info.Dispose();
            }
            catch (Exception) { }   // ignore errors in finalization code
        }

        #endregion

        /// <summary>
        /// Builds Information on the first read and returns that same instance on every later read.
        /// </summary>
        public Information Info
        {
            get
            {
                if (_Info == null)
                    _Info = new Information(ApiHandle);
                return _Info;
            }
        }

        /// <summary>
        /// Returns a device light mask that exactly contains the requested light
        /// </summary>
        int GetLightMask(int windowId, int light)
        {
            Prins.PR_PARM_PRAPI_GETLIGHTMASK p = new Prins.PR_PARM_PRAPI_GETLIGHTMASK();
            // Window IDs go into the top byte shifted up by one: window 0 becomes 0x01000000, and
            // window -1 becomes 0.
            p.WindowId = (windowId + 1) << 24;
            p.LightId = light;
            p = (Prins.PR_PARM_PRAPI_GETLIGHTMASK)ApiHandle.Call(0x20080041, p);
            return p.LightMask;
        }

        /// <summary>
        /// Builds one light word for a single page in a 4-byte unmanaged buffer and sends it; the
        /// buffer is freed in finally even when a mask query or the call throws.
        /// </summary>
        void SetPageLight(Task.DocScannerTask param, Imaging.PagePosition position)
        {
            Prins.PR_PARM_PRAPI_SETPAGELIGHT p = new Prins.PR_PARM_PRAPI_SETPAGELIGHT();
            p.Pages = 1;
            p.Lights = Marshal.AllocHGlobal(4);
            int setlightmask = 0;
            try
            {
                // Lights are applied in list order, so a negative entry clears only bits set by
                // earlier entries; {1, 2, -1} ORs the masks of lights 1 and 2, then clears the
                // bits of light 1's mask.
                foreach (int light in param.Lights)
                {
                    if (light < 0)  // Negated light IDs are to be removed from mask
                        setlightmask &= ~GetLightMask(param.ObjectWindow, -1 * light);
                    else
                        setlightmask |= GetLightMask(param.ObjectWindow, light);
                }
                // The window value is added rather than ORed, so window 0 adds 0x01000000 on top
                // of the light bits.
                setlightmask += (param.ObjectWindow + 1) << 24;
                // Current sets both bits of 0x30000000 and First sets only 0x20000000; any other
                // position adds no flag.
                if (position == Imaging.PagePosition.Current)
                    setlightmask |= 0x30000000;
                if (position == Imaging.PagePosition.First)
                    setlightmask |= 0x20000000;
                Marshal.WriteInt32(p.Lights, setlightmask);
                ApiHandle.Call(0x2008003E, p);
            }
            finally
            {
                Marshal.FreeHGlobal(p.Lights);
            }
        }

        /// <summary>
        /// Lights must be set before the scan call; afterwards the module's "act_page" property is
        /// read and used as the page index for GetPage.
        /// </summary>
        public Processing.Page Scan(Task.DocScannerTask task, Imaging.PagePosition pos)
        {
            SetPageLight(task, pos);
            ApiHandle.Call(0x2008000D, null);

            int newpagecount = ApiHandle.GetIntProperty("act_page");
            return GetPage(newpagecount);
        }

        public Imaging.RawImage GetPreview()
        {
            Imaging.RawImage raw = new Imaging.RawImage();
            Prins.PR_PARM_PRAPI_GETIMAGE_V p = new Prins.PR_PARM_PRAPI_GETIMAGE_V();
            p.Page = 0;
            p.Light = 0;
            p.Type = 2; // Preview
            p = (Prins.PR_PARM_PRAPI_GETIMAGE_V)ApiHandle.Call(0x20080082, p);
            // The variant is disposed as soon as the RawImage has been built from it.
            using (Util.Variant image = new Util.Variant(p.Img))
                return raw.FromVariant(image);
        }

        /// <summary>
        /// Fetches the document root again on every call and takes item pageindex of its member 1
        /// as the page.
        /// </summary>
        public Processing.Page GetPage(int pageindex)
        {
            Prins.PR_PARM_PRAPI_GETDOCUMENTROOT_V p = new Prins.PR_PARM_PRAPI_GETDOCUMENTROOT_V();
            p.Document._variant = IntPtr.Zero;
            p = (Prins.PR_PARM_PRAPI_GETDOCUMENTROOT_V)ApiHandle.Call(0x20080071, p);
            Util.Variant page = new Util.Variant(p.Document).member(1)[pageindex];
            return new Pr22.Processing.Page(ApiHandle, pageindex, page);
        }

        /// <summary>
        /// Sets the lights like Scan, but the scan call returns a request ID, and the returned
        /// TaskControl uses it to stop, wait for or query the scan.
        /// </summary>
        public Pr22.Task.TaskControl StartScanning(Pr22.Task.DocScannerTask task, Imaging.PagePosition pos)
        {
            SetPageLight(task, pos);
            Prins.PR_PARM_PRAPI_SCAN_START p = new Prins.PR_PARM_PRAPI_SCAN_START();
            p.ReqId = 0;
            p = (Prins.PR_PARM_PRAPI_SCAN_START)ApiHandle.Call(0x2008000E, p);
            return new Pr22.Task.TaskControl(ApiHandle, p.ReqId);
        }

        public Task.TaskControl StartTask(Task.FreerunTask task)
        {
            Prins.cmPROCESS proc = new Prins.cmPROCESS();
            proc.ProcessId = task.task;
            // The task's ID is sent in ProcessId, and the call replaces it with the process ID
            // that the TaskControl will address.
            proc = (Prins.cmPROCESS)ApiHandle.Call(0x2008C00F, proc);
            return new Task.TaskControl(ApiHandle, proc.ProcessId);
        }

        /// <summary>
        /// CleanUpData and CleanUpLastPage use the same reset call and differ only in the lastpage
        /// flag: 0 here, 1 in CleanUpLastPage.
        /// </summary>
        public void CleanUpData()
        {
            Prins.PR_PARM_PRAPI_RESETDOCUMENT p = new Prins.PR_PARM_PRAPI_RESETDOCUMENT();
            p.lastpage = 0;
            ApiHandle.Call(0x200800B0, p);
        }

        public void CleanUpLastPage()
        {
            Prins.PR_PARM_PRAPI_RESETDOCUMENT p = new Prins.PR_PARM_PRAPI_RESETDOCUMENT();
            p.lastpage = 1;
            ApiHandle.Call(0x200800B0, p);
        }

        /// <summary>
        /// Copies the raw bytes into an unmanaged buffer for the call and frees it in finally; the
        /// Document is built afterwards from the variant the call returned in p.Doc.
        /// </summary>
        public Processing.Document LoadDocument(Processing.BinData document)
        {
            Prins.PR_PARM_PRAPI_LOADDOCUMENTFROMMEM p = new Prins.PR_PARM_PRAPI_LOADDOCUMENTFROMMEM();
            byte[] data = document.RawData;
            p.BufLen = document.RawData.Length;
            p.Buffer = Marshal.AllocHGlobal(p.BufLen);
            try
            {
                Marshal.Copy(data, 0, p.Buffer, p.BufLen);
                p = (Prins.PR_PARM_PRAPI_LOADDOCUMENTFROMMEM)ApiHandle.Call(0x200800B7, p);
            }
            finally
            {
                Marshal.FreeHGlobal(p.Buffer);
            }
            return new Pr22.Processing.Document(ApiHandle, new Util.Variant(p.Doc));
        }

        #region DocScanner.Information

        /// <summary>
        /// Holds one sub-tree of the device-info variant; every getter reads a member of it, and
        /// Dispose or the finalizer releases it with Leave.
        /// </summary>
        public class Information : IDisposable
        {
            readonly Prins.gxModule ApiHandle;
            readonly Util.Variant Info;

            internal Information(Prins.gxModule handle)
            {
                ApiHandle = handle;
                Prins.PR_PARM_PRAPI_GETDEVICEINFO p = new Prins.PR_PARM_PRAPI_GETDEVICEINFO();
                p.DevInfo._variant = IntPtr.Zero;
                p = (Prins.PR_PARM_PRAPI_GETDEVICEINFO)ApiHandle.Call(0x2008C003, p);
                // Info is the item at path "L/V=1" of the device-info variant, selected once when
                // the object is created.
                Info = new Util.Variant(p.DevInfo).GetItemByPath("L/V=1");
            }

            #region Cleanup

            bool Disposed = false;
            /// <summary>
            /// The lock and the flag make sure Leave is called only once through Dispose.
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

            ~Information()
            {
                try { Info.Leave(); }
                catch (Exception) { } // ignore errors in finalization code
            }

            #endregion

            public List<Imaging.Light> GetLights()
            {
                // Each integer in the list is cast straight to Imaging.Light.
                int[] lightlist = Info.member(-803209214).ToIntArray();
                List<Imaging.Light> lights = new List<Pr22.Imaging.Light>();
                for (int i = 0; i < lightlist.Length; i++)
                    lights.Add((Imaging.Light)lightlist[i]);
                return lights;
            }

            public string GetVersion(char component)
            {
                try
                {
                    // Looks up the version list item whose ID is the character's code; if there is
                    // no such entry, "-" is returned instead of an exception.
                    return Info.member(-803209203).GetListItem(Util.VariantPos.ById((int)component)).ToString();
                }
                catch (Exceptions.EntryNotFound)
                {
                    return "-";
                }
            }

            /// <summary>
            /// Returns the calibration state of the attached DocScanner object
            /// </summary>
            public bool IsCalibrated()
            {
                // Window -1 becomes 0 in the window field of IsCalibrated(int).
                return IsCalibrated(-1);
            }

            /// <summary>
            /// Returns the calibration state of the given object window
            /// </summary>
            /// <param name="objectWindow">object window id. -1 for active object window behaviour</param>
            public bool IsCalibrated(int objectWindow)
            {
                Prins.PR_PARM_PRAPI_ISCALIBRATED p = new Prins.PR_PARM_PRAPI_ISCALIBRATED();
                p.WindowId = (objectWindow + 1) << 24;
                try
                {
                    // The answer depends only on whether this call throws EntryNotFound; any other
                    // exception reaches the caller, and the returned fields are not read.
                    p = (Prins.PR_PARM_PRAPI_ISCALIBRATED)ApiHandle.Call(0x2008003D, p);
                }
                catch (Pr22.Exceptions.EntryNotFound)
                {
                    return false;
                }
                return true;
            }

            public Rectangle GetSize(int objectWindow)
            {
                Pr22.Util.Frame frame = Info.member(-803209202)[objectWindow].ToFrame();
                // Turns corners 1 and 3 of the frame into a size; (10,20) to (110,220) gives width
                // 100 and height 200.
                return new Rectangle(frame.x1, frame.y1, frame.x3 - frame.x1, frame.y3 - frame.y1);
            }

            public int GetWindowCount()
            {
                // Counts the items of the same member that GetSize indexes, so the windows GetSize
                // can read are numbered 0 to GetWindowCount() - 1.
                return Info.member(-803209202).NItems;
            }

        }

        #endregion
    }
}
