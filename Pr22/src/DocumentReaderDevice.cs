/*
 * Wraps a native "prapi" module handle as a document reader object. Building an instance opens the
 * module, registers a callback and starts with no events enabled. Adding or removing event
 * handlers updates a bitmask that is copied into the module's event_filter property. The callback
 * turns each event id and its two integer parameters into typed EventArgs and raises the matching
 * managed event. Peripherals, Scanner, Engine and Readers are built on first use over the same
 * handle and cached until Close disposes them and releases the device, and Dispose and the
 * finalizer both run Close before closing the module handle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Pr22.Util;
using Pr22.Prins;
using Pr22.Exceptions;
using Pr22.Events;
using Pr22.ECardHandling;

namespace Pr22
{
    /// <summary>
    /// Handles the document reader device.
    /// </summary>
    /// \extends System.IDisposable
    public class DocumentReaderDevice : IDisposable
    {
        /// <summary>
        /// Native module handle shared by every helper object created here. Init opens it, and
        /// Dispose or the finalizer closes it.
        /// </summary>
        internal gxModule ApiHandle;
        /// <summary>
        /// Each cached helper stays null until its property is first read. Close sets it back to
        /// null, so the next read builds a new one.
        /// </summary>
        private Peripherals _Device;
        private DocScanner _Scanner;
        /// <summary>
        /// Null means the reader list has not been built from device info yet. An empty list means
        /// it was built and no hardware entry matched.
        /// </summary>
        private List<ECardReader> _Readers;
		private Engine _Engine;

        /// <summary>
        /// Holds the callback passed to native code. Keeping it in a field keeps the delegate
        /// reachable, so the pointer from GetFunctionPointerForDelegate stays valid while the
        /// object lives.
        /// </summary>
        private Delegate EventDelegate;

        /// <summary>
        /// Appends actev to the handler chain and keeps the native settings in step. Bit val of
        /// event_filter is set only when the chain goes from empty to non-empty, while
        /// trigger_event gets that single bit on every call past the early return. For val 3 the
        /// bit is 1 &lt;&lt; 3 = 8.
        /// </summary>
        void AddEvent<TEventArgs>(ref EventHandler<TEventArgs> ev, int val, EventHandler<TEventArgs> actev)
            where TEventArgs : EventArgs
        {
            // Captured before Combine, because afterwards the slot is no longer null and a first
            // subscriber could not be told apart from a later one.
            bool slot_empty = (ev == null);

            if (actev != null)
            {
                ev = (EventHandler<TEventArgs>)Delegate.Combine(ev, actev);
            }
            else if (slot_empty)
            {
                // A null handler on an empty slot changes nothing and writes no native property.
                return;
            }

            // Also reached when actev is null but the slot already has handlers. The chain then
            // stays the same and only trigger_event is written.
            if (ApiHandle.IsValid())
            {
                // Skipped while the handle is not valid, but the filter bit below is still
                // recorded locally.
                ApiHandle.SetIntProperty("trigger_event", (1 << val));
            }

            if (actev != null)
            {
                if (slot_empty)
                {
                    // Example: a filter of 2 with val 3 becomes 2 | 8 = 10. This branch runs only
                    // for the first subscriber, so adding more handlers never rewrites the filter.
                    event_filter |= (1 << val);
                    if (ApiHandle.IsValid())
                    {
                        ApiHandle.SetIntProperty("event_filter", event_filter);
                    }
                }
            }
        }

        /// <summary>
        /// Removes one occurrence of actev. Delegate.Remove returns the chain unchanged when actev
        /// is null or not in it, so the bit is cleared only once the last handler is gone.
        /// </summary>
        void RemoveEvent<TEventArgs>(ref EventHandler<TEventArgs> ev, int val, EventHandler<TEventArgs> actev)
            where TEventArgs : EventArgs
        {
            ev = (EventHandler<TEventArgs>)Delegate.Remove(ev, actev);

            if (ev == null)
            {
                // Example: a filter of 10 with val 3 gives 10 & ~8 = 2, and other events' bits are
                // kept.
                event_filter &= ~(1 << val);
                if (ApiHandle.IsValid())
                {
                    ApiHandle.SetIntProperty("event_filter", event_filter);
                }
            }
        }

        #region Events
        /// <summary>
        /// Indicates that scanning has started.
        /// </summary>
        public event EventHandler<PageEventArgs> ScanStarted
        {
            // Every accessor locks this, the same lock Dispose takes, so subscription changes and
            // the native writes they cause do not overlap each other or disposal. Here the bit
            // index is a literal, while EventFunc dispatches on Event.ScanStarted, so both must be
            // the same number for subscribers to be called.
            add { lock (this) { AddEvent<PageEventArgs>(ref evScanStarted, 3, value); } }
            remove { lock (this) { RemoveEvent<PageEventArgs>(ref evScanStarted, 3, value); } }
        }
        EventHandler<PageEventArgs> evScanStarted;

        /// <summary>
        /// Indicates that the scanning process has completed.
        /// </summary>
        public event EventHandler<PageEventArgs> ScanFinished
        {
            // Also a literal bit index, which must equal the numeric value of Event.ScanFinished
            // that EventFunc matches.
            add { lock (this) { AddEvent<PageEventArgs>(ref evScanFinished, 1, value); } }
            remove { lock (this) { RemoveEvent<PageEventArgs>(ref evScanFinished, 1, value); } }
        }
        EventHandler<PageEventArgs> evScanFinished;

        /// <summary>
        /// An image for one of the scanning sources is ready.
        /// </summary>
        public event EventHandler<ImageEventArgs> ImageScanned
        {
            // Passes the Event member's numeric value as the bit index, so the event id and the
            // filter bit are the same number.
            add { lock (this) { AddEvent<ImageEventArgs>(ref evImageScanned, (int)Event.ImageScanned, value); } }
            remove { lock (this) { RemoveEvent<ImageEventArgs>(ref evImageScanned, (int)Event.ImageScanned, value); } }
        }
        EventHandler<ImageEventArgs> evImageScanned;

        /// <summary>
        /// A document has been detected in the field of view.
        /// </summary>
        public event EventHandler<PageEventArgs> DocFrameFound
        {
            add { lock (this) { AddEvent<PageEventArgs>(ref evDocFrameFound, (int)Event.DocFrameFound, value); } }
            remove { lock (this) { RemoveEvent<PageEventArgs>(ref evDocFrameFound, (int)Event.DocFrameFound, value); } }
        }
        EventHandler<PageEventArgs> evDocFrameFound;

        /// <summary>
        /// Indicates that a preview frame is captured.
        /// </summary>
        public event EventHandler<PreviewEventArgs> PreviewCaptured
        {
            add { lock (this) { AddEvent<PreviewEventArgs>(ref evPreviewCaptured, (int)Event.PreviewCaptured, value); } }
            remove { lock (this) { RemoveEvent<PreviewEventArgs>(ref evPreviewCaptured, (int)Event.PreviewCaptured, value); } }
        }
        EventHandler<PreviewEventArgs> evPreviewCaptured;

        /// <summary>
        /// A change in the document detection state happened (i.e. document presence).
        /// </summary>
        public event EventHandler<DetectionEventArgs> PresenceStateChanged
        {
            add { lock (this) { AddEvent<DetectionEventArgs>(ref evPresenceStateChanged, (int)Event.PresenceDetection, value); } }
            remove { lock (this) { RemoveEvent<DetectionEventArgs>(ref evPresenceStateChanged, (int)Event.PresenceDetection, value); } }
        }
        EventHandler<DetectionEventArgs> evPresenceStateChanged;

        /// <summary>
        /// A key has been pressed.
        /// </summary>
        public event EventHandler<ButtonEventArgs> KeyPressed
        {
            add { lock (this) { AddEvent<ButtonEventArgs>(ref evKeyPressed, (int)Event.Button, value); } }
            remove { lock (this) { RemoveEvent<ButtonEventArgs>(ref evKeyPressed, (int)Event.Button, value); } }
        }
        EventHandler<ButtonEventArgs> evKeyPressed;

        /// <summary>
        /// The power state of the device has changed.
        /// </summary>
        public event EventHandler<PowerEventArgs> PowerChanged
        {
            add { lock (this) { AddEvent<PowerEventArgs>(ref evPowerChanged, (int)Event.Power, value); } }
            remove { lock (this) { RemoveEvent<PowerEventArgs>(ref evPowerChanged, (int)Event.Power, value); } }
        }
        EventHandler<PowerEventArgs> evPowerChanged;

        /// <summary>
        /// A connection event occurred.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> Connection
        {
            add { lock (this) { AddEvent<ConnectionEventArgs>(ref evConnection, (int)Event.Connection, value); } }
            remove { lock (this) { RemoveEvent<ConnectionEventArgs>(ref evConnection, (int)Event.Connection, value); } }
        }
        EventHandler<ConnectionEventArgs> evConnection;

        /// <summary>
        /// An authentication procedure has been started.
        /// </summary>
        public event EventHandler<AuthEventArgs> AuthBegin
        {
            add { lock (this) { AddEvent<AuthEventArgs>(ref evAuthBegin, (int)Event.AuthBegin, value); } }
            remove { lock (this) { RemoveEvent<AuthEventArgs>(ref evAuthBegin, (int)Event.AuthBegin, value); } }
        }
        EventHandler<AuthEventArgs> evAuthBegin;

        /// <summary>
        /// Waiting for client input.
        /// </summary>
        public event EventHandler<AuthEventArgs> AuthWaitForInput
        {
            add { lock (this) { AddEvent<AuthEventArgs>(ref evAuthWaitForInput, (int)Event.AuthWaitForInput, value); } }
            remove { lock (this) { RemoveEvent<AuthEventArgs>(ref evAuthWaitForInput, (int)Event.AuthWaitForInput, value); } }
        }
        EventHandler<AuthEventArgs> evAuthWaitForInput;

        /// <summary>
        /// An authentication procedure has finished.
        /// </summary>
        public event EventHandler<AuthEventArgs> AuthFinished
        {
            add { lock (this) { AddEvent<AuthEventArgs>(ref evAuthFinished, (int)Event.AuthFinished, value); } }
            remove { lock (this) { RemoveEvent<AuthEventArgs>(ref evAuthFinished, (int)Event.AuthFinished, value); } }
        }
        EventHandler<AuthEventArgs> evAuthFinished;

        /// <summary>
        /// Start of reading of file.
        /// </summary>
        public event EventHandler<FileEventArgs> ReadBegin
        {
            add { lock (this) { AddEvent<FileEventArgs>(ref evReadBegin, (int)Event.ReadBegin, value); } }
            remove { lock (this) { RemoveEvent<FileEventArgs>(ref evReadBegin, (int)Event.ReadBegin, value); } }
        }
        EventHandler<FileEventArgs> evReadBegin;

        /// <summary>
        /// End of reading of file.
        /// </summary>
        public event EventHandler<FileEventArgs> ReadFinished
        {
            add { lock (this) { AddEvent<FileEventArgs>(ref evReadFinished, (int)Event.ReadFinished, value); } }
            remove { lock (this) { RemoveEvent<FileEventArgs>(ref evReadFinished, (int)Event.ReadFinished, value); } }
        }
        EventHandler<FileEventArgs> evReadFinished;

        /// <summary>
        /// Check of a file has been completed.
        /// </summary>
        public event EventHandler<FileEventArgs> FileChecked
        {
            add { lock (this) { AddEvent<FileEventArgs>(ref evFileChecked, (int)Event.FileChecked, value); } }
            remove { lock (this) { RemoveEvent<FileEventArgs>(ref evFileChecked, (int)Event.FileChecked, value); } }
        }
        EventHandler<FileEventArgs> evFileChecked;

        /// <summary>
        /// Update device status.
        /// </summary>
        public event EventHandler<UpdateEventArgs> DeviceUpdate
        {
            add { lock (this) { AddEvent<UpdateEventArgs>(ref evDeviceUpdate, (int)Event.DeviceUpdate, value); } }
            remove { lock (this) { RemoveEvent<UpdateEventArgs>(ref evDeviceUpdate, (int)Event.DeviceUpdate, value); } }
        }
        EventHandler<UpdateEventArgs> evDeviceUpdate;

        /// <summary>
        /// Signature of the native callback. SetEventFunction turns an instance into a function
        /// pointer, so parameter order and types must match what the module passes.
        /// </summary>
        private delegate void ef(
            int eventid,
            int param1,
            int param2,
            IntPtr data);

        /// <summary>
        /// Called by the module for each event. It picks a handler field by eventid, builds the
        /// args from param1 and param2, and runs the chain synchronously on the calling thread,
        /// which the Init comment names as the API's unmanaged thread. data is not used, and ids
        /// with no case or events with no subscribers are ignored.
        /// </summary>
        private void EventFunc(
            int eventid,
            int param1,
            int param2,
            IntPtr data)
        {
            switch ((Event)eventid)
            {
                case Event.ImageScanned:
                    // Copies the chain to a local so the null test and the call use the same
                    // delegate even if a handler is removed in between.
                    EventHandler<ImageEventArgs> imageScannedHandler = evImageScanned;
                    if (imageScannedHandler != null)
                    {
                        // param1 is passed through unchanged and param2 is cast to Imaging.Light.
                        ImageEventArgs e = new ImageEventArgs(param1, (Pr22.Imaging.Light)param2);

                        imageScannedHandler(this, e);
                    }
                    break;
                case Event.ScanFinished:
                    if (evScanFinished != null)
                    {
                        // For page events param2 is cast to ErrorCodes.
                        PageEventArgs e = new PageEventArgs(param1, (ErrorCodes)param2);

                        evScanFinished(this, e);
                    }
                    break;
                case Event.PresenceDetection:
                    if (evPresenceStateChanged != null)
                    {
                        // Only param1 is used, cast to the new presence state.
                        DetectionEventArgs e = new DetectionEventArgs((Pr22.Util.PresenceState)param1);

                        evPresenceStateChanged(this, e);
                    }
                    break;
                case Event.ScanStarted:
                    if (evScanStarted != null)
                    {
                        PageEventArgs e = new PageEventArgs(param1, (ErrorCodes)param2);

                        evScanStarted(this, e);
                    }
                    break;
                case Event.DocFrameFound:
                    if (evDocFrameFound != null)
                    {
                        PageEventArgs e = new PageEventArgs(param1, (ErrorCodes)param2);

                        evDocFrameFound(this, e);
                    }
                    break;
                case Event.PreviewCaptured:
                    if (evPreviewCaptured != null)
                    {
                        // This event carries none of the callback's parameters.
                        PreviewEventArgs e = new PreviewEventArgs();

                        evPreviewCaptured(this, e);
                    }
                    break;
                case Event.Button:
                    if (evKeyPressed != null)
                    {
                        // Both parameters are passed through unchanged.
                        ButtonEventArgs e = new ButtonEventArgs(param1, param2);

                        evKeyPressed(this, e);
                    }
                    break;
                case Event.Power:
                    if (evPowerChanged != null)
                    {
                        PowerEventArgs e = new PowerEventArgs(param1, param2);

                        evPowerChanged(this, e);
                    }
                    break;
                case Event.Connection:
                    if (evConnection != null)
                    {
                        // Only param1 is passed.
                        ConnectionEventArgs e = new ConnectionEventArgs(param1);

                        evConnection(this, e);
                    }
                    break;
                case Event.AuthBegin:
                    if (evAuthBegin != null)
                    {
                        // Auth and file events attach CardforRfThread, which Init sets to null.
                        // The field is internal, so other code in the assembly may assign it, and
                        // here it is only read.
                        AuthEventArgs e = new AuthEventArgs(this.CardforRfThread, (AuthProcess)param1);

                        evAuthBegin(this, e);
                    }
                    break;
                case Event.AuthWaitForInput:
                    if (evAuthWaitForInput != null)
                    {
                        AuthEventArgs e = new AuthEventArgs(this.CardforRfThread, (AuthProcess)param1);

                        evAuthWaitForInput(this, e);
                    }
                    break;
                case Event.AuthFinished:
                    if (evAuthFinished != null)
                    {
                        // Only AuthFinished takes a result code from param2.
                        AuthEventArgs e = new AuthEventArgs(this.CardforRfThread, (AuthProcess)param1, (ErrorCodes)param2);

                        evAuthFinished(this, e);
                    }
                    break;
                case Event.ReadBegin:
                    if (evReadBegin != null)
                    {
                        // A read start has no result, so ENOERR is always passed. param1 is
                        // wrapped as an ECardHandling.File.
                        FileEventArgs e = new FileEventArgs(this.CardforRfThread, new ECardHandling.File(param1), ErrorCodes.ENOERR);

                        evReadBegin(this, e);
                    }
                    break;
                case Event.ReadFinished:
                    if (evReadFinished != null)
                    {
                        // Unlike ReadBegin, the result code comes from param2.
                        FileEventArgs e = new FileEventArgs(this.CardforRfThread, new ECardHandling.File(param1), (ErrorCodes)param2);

                        evReadFinished(this, e);
                    }
                    break;
                case Event.FileChecked:
                    if (evFileChecked != null)
                    {
                        FileEventArgs e = new FileEventArgs(this.CardforRfThread, new ECardHandling.File(param1), (ErrorCodes)param2);

                        evFileChecked(this, e);
                    }
                    break;
                case Event.DeviceUpdate:
                    if (evDeviceUpdate != null)
                    {
                        // Only param1 is passed.
                        UpdateEventArgs e = new UpdateEventArgs(param1);
                        evDeviceUpdate(this, e);
                    }
                    break;
                // Event ids without a case are ignored.
                default:
                    break;
            }
        }
        #endregion

        #region C#-interface
        /// <summary>
		/// Closes the document reader device and releases all unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// Same lock as the event accessors, so disposal cannot run during a subscription
			// change.
			lock (this)
			{
				// The Disposed flag makes repeated calls do nothing.
				if (!Disposed)
				{
                    try 
                    {
                        // InvalidParameter from Close is swallowed so the handle is still closed.
                        // Any other exception propagates and leaves Disposed false and the handle
                        // open.
                        Close();
                    }
                    catch (Pr22.Exceptions.InvalidParameter)
                    {
                    }
					
					// Runs after Close, because Close needs a valid handle for its final UseDevice
					// call.
					ApiHandle.Close();
					// After this the finalizer does not run, so Close and ApiHandle.Close are not
					// repeated.
					System.GC.SuppressFinalize(this);      // Finalization is now cancelled so GC will not queue 
					// this object for finalization.
					Disposed = true;
				}
			}
		}

        /// <summary>
        /// finalizes the document reader device and cleans up all unmanaged resources.
        /// </summary>
        ~DocumentReaderDevice()
		{
			// Runs only when Dispose never finished, since Dispose suppresses finalization. Every
			// exception is swallowed because an unhandled exception on the finalizer thread ends
			// the process.
			try 
			{
				Close();
				ApiHandle.Close();
			}
			catch (System.Exception) 
			{
			}
		}
        #endregion

        /// <summary>
        /// Set only by Dispose.
        /// </summary>
        private bool Disposed = false;
        /// <summary>
        /// Local copy of the native event bitmask, one bit per event id. It starts at 0, so no
        /// events are delivered until a handler is added.
        /// </summary>
        private int event_filter = 0;

        /// <summary>
        /// Card attached to auth and file event args.
        /// </summary>
        internal ECard CardforRfThread;

        /// <summary>
        /// Initializes the document reader device.
        /// </summary>
        public DocumentReaderDevice() 
        {
			// Uses "default" as the property path.
			Init("default");
		}

        /// <summary>
        /// Initializes the document reader device.
        /// </summary>
        /// <param name="proppath">Path of properties</param>
        public DocumentReaderDevice(string proppath)
        {
            Init(proppath);
        }

        private void Init(string proppath)
        {
			// Each instance opens its own module, with proppath choosing the properties to use.
			this.ApiHandle = new Pr22.Prins.gxModule("prapi", proppath);
            ApiHandle.SetProperty("sdk","2.2");
			// Pushes the initial empty filter, so no event is enabled before a handler is added.
			ApiHandle.SetIntProperty("event_filter", event_filter);

            // this is necessary for the SetEventFunction to work
            // using asynchronous call-backs
            // the call-back function is executed by the API Unmanaged thread.
            ApiHandle.SetProperty("async_callback", "1");
            // Registered after async_callback is set, as the comment above requires.
            this.SetEventFunction(new ef(EventFunc)); 
            this.CardforRfThread = null;
        }

        /// <summary>
        /// Enumerates all available document reader positions connected to the system.
        /// </summary>
        /// <returns>List that contains one string for each document reader</returns>
        public static List<string> GetDeviceList()
        {
            // Static method that needs no instance and opens its own temporary handle.
            List<string> res         = new List<string>();
    
            PR_PARM_PRAPI_GETDEVICELIST parm = new PR_PARM_PRAPI_GETDEVICELIST();
	        parm.Filter = new SysString("PR");
	        parm.Devices = IntPtr.Zero;
            parm.DevicesCount = 0;

	        // Temporary handle that is independent of any instance and is closed once the list is
	        // copied.
	        gxModule ApiHandle = new gxModule("prapi", "default");
	        // The call returns the filled structure, with Devices pointing to an array of
	        // DevicesCount string pointers.
	        parm = (PR_PARM_PRAPI_GETDEVICELIST)ApiHandle.Call( (int) Api.PrApiGetDeviceList, parm);

            for (int n = 0; n < parm.DevicesCount; n++)
            {
                // Reads entry n at byte offset n * IntPtr.Size. With 8-byte pointers, entries 0, 1
                // and 2 are at offsets 0, 8 and 16.
                IntPtr d = System.Runtime.InteropServices.Marshal.ReadIntPtr(parm.Devices, n * IntPtr.Size);
                SysString str = new SysString();
                // The wrapper only borrows a pointer from the native list.
                str.indata = d;

                string s = str.ToString();
                // Stops the wrapper's finalizer from running on a pointer that belongs to the
                // native list.
                System.GC.SuppressFinalize(str);
                res.Add(s);
            }

            // Passes the list buffer to GlobalRealloc with size 0. This must come after the loop,
            // because the loop reads from that buffer.
            GX_PARM_GLOBALREALLOC par = new GX_PARM_GLOBALREALLOC();
	        par.Buffer = parm.Devices;
	        par.Size = 0;
	        GX_CALL.CallDirect((int) Api.GlobalRealloc, par);

            ApiHandle.Close();

            return res;
        }

        /// <summary>
        /// Uses the specified document reader device (changes the active device to the given one, but in the same mode as previously active).
        /// </summary>
        /// <param name="devno">Index of a document reader position (for indices refer to the result of GetDeviceList).</param>
        /// <returns>The document reader device itself.</returns>
        public DocumentReaderDevice UseDevice(int devno)
        {
            // Fetches a fresh list on every call, so the index refers to the current order. The
            // negative check runs only after this fetch.
            List<string> devices = GetDeviceList();

            if (devno < 0)
                throw new InvalidParameter("[pr22] (devno)");

            // Example: with two devices, devno 2 throws NoSuchDevice.
            if (devno >= devices.Count)
                throw new Pr22.Exceptions.NoSuchDevice("[pr22]");

            return this.UseDevice(devices[devno]);
        }

        /// <summary>
        /// Uses the specified document reader device (changes the active device to the given one, but in the same mode as previously active).
        /// </summary>
        /// <param name="devname">Device identifier (for identifiers refer to the result of GetDeviceList).</param>
        /// <returns>The document reader device itself.</returns>
        public DocumentReaderDevice UseDevice(string devname)
        {
            PR_PARM_PRAPI_USEDEVICE parm = new PR_PARM_PRAPI_USEDEVICE();
            parm.Device = new SysString(devname);
            // Disposes the SysString once the call returns.
            using (parm.Device)
            {
                parm.Mode = 2; // use as non-exclusive device
                ApiHandle.Call((int)Api.PrApiUseDevice, parm);
            }

            // Returns this so calls can be chained.
            return this;
        }

        /// <summary>
        /// Gets the device name of the current document reader device.
        /// </summary>
        public string DeviceName
        {
            get
            {
                PR_PARM_PRAPI_GETDEVICEINFO parm = new PR_PARM_PRAPI_GETDEVICEINFO();

                // Starts with a null variant pointer for the call to fill.
                parm.DevInfo._variant = IntPtr.Zero;
                parm = (PR_PARM_PRAPI_GETDEVICEINFO)ApiHandle.Call(
                    (int)Api.PrApiGetDeviceInfo,
                    parm);

                Variant v = new Variant(parm.DevInfo);

                // The name is the string value of element 0 of the returned variant.
                return v[0].ToString();
            }
        }

        /// <summary>
        /// Gets the version of the API or the assembly.
        /// </summary>
        /// <param name="component">Specifies whether the API or the Assembly version is required (A or S).</param>
        /// <returns>The version number.</returns>
        public string GetVersion(char component)
        {
            // The comparisons are case-sensitive, so any value other than 'A' or 'S', including
            // 'a', returns "-".
            if (component == 'A')
                return System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;

            if (component == 'S')
                return ApiHandle.GetProperty("api_version");

            return "-";
        }

        /// <summary>
        /// Closes the used document reader device.
        /// </summary>
        public void Close()
        {
            // Disposes each cached helper and clears its field, so later property reads build new
            // objects for whatever device is used next.
            if (_Device != null)
            {
                _Device.Dispose();
            }
            _Device = null;

            if (_Scanner != null)
            {
                _Scanner.Dispose();
            }
            _Scanner = null;

			if (_Engine != null)
			{
				_Engine.Dispose();
			}
			_Engine = null;

            if (_Readers != null)
            {
                // Each reader is closed and then disposed. NoSuchDevice from one reader is
                // swallowed so the others are still handled, but that reader's Dispose is skipped.
                foreach (ECardReader r in _Readers)
                {
                    if (r != null)
                    {
                        try
                        {
                            r.Close();
                            r.Dispose();
                        }
                        catch (NoSuchDevice)
                        {
                        }
                    }
                }
            }
            _Readers = null;

            // Skipped when the handle is not valid. Otherwise UseDevice runs with mode 0, which
            // the comment below marks as closing, and an empty device name.
            if (ApiHandle.IsValid())
            {
                PR_PARM_PRAPI_USEDEVICE parm = new PR_PARM_PRAPI_USEDEVICE();
                parm.Device = new SysString();
                parm.Mode = 0;     // closes device
                ApiHandle.Call((int)Api.PrApiUseDevice, parm);
            }
        }

        /// <summary>
        /// Sets a property value.
        /// </summary>
        /// <remarks>
        /// for the known properties, please refer to the programmers manual or to the header file.
        /// </remarks>
        /// <param name="property">property name</param>
        /// <param name="value">property value</param>
        public void SetProperty(string property, string value)
        {
            ApiHandle.SetProperty(property, value);
        }

        /// <summary>
        /// Gets a property value.
        /// </summary>
        /// <remarks>
        /// for the known properties, please refer to the programmers manual or to the header file.
        /// </remarks>
        /// <param name="property">property name</param>
        /// <returns>property value if the property is known.</returns>
        public string GetProperty(string property)
        {
            return ApiHandle.GetProperty(property);
        }

        /// <summary>
        /// Gets the global certificate manager.
        /// </summary>
        public Certificates GlobalCertificateManager
        {
            get
            {
                // Returns a new object on every read, with global scope and an empty name.
                return new Certificates(ApiHandle, Certificates.Scope.Global, "");
            }
        }

        /// <summary>
        /// Gets the document reader certificate manager.
        /// </summary>
        public Certificates CertificateManager
        {
            get
            {
                // Reading this builds Peripherals if needed, and its ToString names the document
                // reader scope.
                return new Certificates(ApiHandle, Certificates.Scope.DocumentReader, this.Peripherals.ToString());
            }
        }

        /// <summary>
        /// Gets the Peripherals.
        /// </summary>
        public Peripherals Peripherals
        {
            get
            {
                // Built on first read without locking and cached until Close.
                if (_Device == null)
                {
                    _Device = new Peripherals(ApiHandle);
                }

                return _Device;
            }
        }

        /// <summary>
        /// Gets the DocScanner use to control the scanning of the document.
        /// </summary>
        public DocScanner Scanner
        {
            get
            {
                if (_Scanner == null)
                {
                    _Scanner = new DocScanner(ApiHandle);
                }

                return _Scanner;
            }
        }

        /// <summary>
        /// Gets a list of available ECardReader.
        /// </summary>
        public List<ECardReader> Readers
        {
            get
            {
                // Built once from device info and reused until Close clears it.
                if (_Readers == null)
                {
                    _Readers = new List<ECardReader>();

                    PR_PARM_PRAPI_GETDEVICEINFO parm = new PR_PARM_PRAPI_GETDEVICEINFO();

                    parm.DevInfo._variant = IntPtr.Zero;
                    parm = (PR_PARM_PRAPI_GETDEVICEINFO)ApiHandle.Call(
                        (int)Api.PrApiGetDeviceInfo,
                        parm);

                    // Hardware entries are the children of element 0, and each child's integer
                    // value is read as its HWType.
                    Variant v = new Variant(parm.DevInfo)[0];

                    for (int i = 0; i < v.NChildren; i++)
                    {
                        switch ((HWType)v.GetChildByIndex(i).ToInt())
                        {
                            case (HWType.ContactReader):
                            case (HWType.RFIDReader):
                                {
                                    // Contact and RFID readers take their name from a child of the
                                    // hardware entry, while magnetic readers get the fixed name
                                    // below.
                                    string name = v.GetChildByIndex(i).GetChild(-803209215, 0).ToString();
                                    _Readers.Add(new ECardReader(ApiHandle, name, v.GetChildByIndex(i)));
                                }
                                break;
                            case (HWType.MagneticReader):
                                {
                                    _Readers.Add(new ECardReader(ApiHandle, "MS Reader", v.GetChildByIndex(i)));
                                }
                                break;
                            // Other hardware types add no reader.
                            default:
                                break;
                        }
                    }
                }

                // Runs on every read, so prapi points back to this device for cached readers too.
                foreach (ECardReader r in _Readers)
                {
                    r.prapi = this;
                }

                return _Readers;
            }
        }

		/// <summary>
		/// Gets the engine.
		/// </summary>
		public Engine Engine
		{
			get
			{
				if (_Engine == null)
				{
                    _Engine = new Engine(ApiHandle);
				}

				return _Engine;
			}
		}

        /// <summary>
        /// Stores the delegate in a field before its pointer goes to native code, so it stays
        /// reachable as long as this object does.
        /// </summary>
        private void SetEventFunction(Delegate eventFunction) 
		{
            EventDelegate = eventFunction;

            PR_PARM_PRAPI_SETEVENTFUNCTION parm = new PR_PARM_PRAPI_SETEVENTFUNCTION();
			// No user parameter is passed to the callback.
			parm.Param = IntPtr.Zero;
			parm.Func =  Marshal.GetFunctionPointerForDelegate(eventFunction);

			this.ApiHandle.Call((int)Api.PrApiSetEventFunction, parm);
		}
    }
}
