// Stand-in for the interop layer of the Passport Reader SDK (Pr22.Prins) and the native GX runtime behind it
// (the gxsd library loading the "prapi" module of the installed Passport Reader software, and the reader):
// the vendor runtime and the reader are a device that cannot be had here. Only the members that the SDK's own
// classes in Pr22 call are here. Instead of native calls, gxModule.Call hands the parameter block to
// SimulatedPrApi (PrApi.cs): one simulated reader that reads the document fields from the text file named by
// the environment variable PR22_DOCUMENT_FILE. These files are compiled into Pr22.dll (see Pr22/Pr22.csproj).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Pr22.Prins
{
    /// <summary>A string handed to the runtime: a pointer to UTF-16 text in unmanaged memory.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public class SysString : IDisposable
    {
        public IntPtr indata;

        public static readonly bool isLinux = Environment.OSVersion.Platform == PlatformID.Unix;

        public SysString()
        {
        }

        public SysString(string value)
        {
            indata = Marshal.StringToHGlobalUni(value ?? "");
        }

        public override string ToString() => indata == IntPtr.Zero ? "" : Marshal.PtrToStringUni(indata);

        public static explicit operator IntPtr(SysString value) => value.indata;

        public void Dispose()
        {
            Free();
            GC.SuppressFinalize(this);
        }

        ~SysString()
        {
            Free();
        }

        private void Free()
        {
            if (indata != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(indata);
                indata = IntPtr.Zero;
            }
        }
    }

    /// <summary>A runtime variant (a node of a data tree) by its handle.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct gxVARIANT
    {
        public IntPtr _variant;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct gxHANDLE
    {
        public int handle;
    }

    /// <summary>A module of the runtime ("prapi"): calls, properties and the device it uses.</summary>
    public class gxModule
    {
        private SimulatedPrApi api;

        public gxModule(string module, string proppath)
        {
            api = new SimulatedPrApi();
        }

        public bool IsValid() => api != null;

        public void Close()
        {
            api?.Close();
            api = null;
        }

        /// <summary>Runs a call with its parameter block and returns the block as the runtime filled it.</summary>
        public object Call(int function, object parameters)
        {
            if (api == null)
            {
                GX_CALL.SetError(Exceptions.ErrorCodes.EINVAL, "[pr22] The module is closed.");
                Exceptions.General.ThrowException();
            }
            return GX_CALL.Run(() => api.Call(function, parameters));
        }

        public void SetProperty(string name, string value) => api.Properties[name] = value;

        public string GetProperty(string name)
        {
            if (!api.Properties.TryGetValue(name, out var value))
            {
                GX_CALL.SetError(Exceptions.ErrorCodes.ENOENT, "[pr22] Unknown property: " + name);
                Exceptions.General.ThrowException();
            }
            return value;
        }

        public void SetIntProperty(string name, int value) => SetProperty(name, value.ToString());

        public int GetIntProperty(string name) => int.Parse(GetProperty(name));
    }

    /// <summary>Calls that need no module (memory, images) and the last error of the calling thread.</summary>
    public class GX_CALL
    {
        [ThreadStatic] private static Exceptions.ErrorCodes lastError;
        [ThreadStatic] private static string lastMessage;

        internal static void SetError(Exceptions.ErrorCodes code, string message)
        {
            lastError = code;
            lastMessage = message;
        }

        /// <summary>Runs a call of the runtime; a failed call sets the last error and throws it as the SDK does.</summary>
        internal static object Run(Func<object> call)
        {
            try
            {
                return call();
            }
            catch (SimulatedPrApi.Failure failure)
            {
                SetError(failure.Code, failure.Message);
                Exceptions.General.ThrowException();
                return null;
            }
        }

        public object Call(gxHANDLE module, int function, object parameters) => Run(() => SimulatedPrApi.CallGlobal(function, parameters));

        public void CallNP(gxHANDLE module, int function, IntPtr parameters) => Run(() => SimulatedPrApi.CallGlobal(function, parameters));

        public static object CallDirect(int function, object parameters) => Run(() => SimulatedPrApi.CallGlobal(function, parameters));

        /// <summary>The raw entry point; only GETERROR is served: it writes the last error text into the block.</summary>
        public static int gx_call(int handle, int function, IntPtr parameters)
        {
            if (function != (int)GX.GETERROR)
            {
                return (int)Exceptions.ErrorCodes.EINVFUNC;
            }
            Marshal.WriteIntPtr(parameters, Marshal.StringToHGlobalUni(lastMessage ?? ""));
            return (int)lastError;
        }
    }

    public enum GX
    {
        GETERROR = 0x10010004,
        GLOBALREALLOC = 0x10020000
    }

    public enum Api
    {
        GlobalRealloc = 0x10020000,
        PrApiGetDeviceList = 0x20080002,
        PrApiUseDevice = 0x20080003,
        PrApiSetEventFunction = 0x20080004,
        PrApiSuspend = 0x20080005,
        PrApiWakeUp = 0x20080006,
        PrApiGetDeviceInfo = 0x2008C003
    }

    public enum PR
    {
        PRAPI_SET_STATUS_LED = 0x200800E1,
        PRAPI_BLINK_STATUS = 0x200800E2,
        PRRFID_GETREADERCARDLIST = 0x200800E3,
        PRAPI_RFID_CARDCONNECT = 0x200800E4,
        PRRFID_OPEN = 0x200800E5,
        PRRFID_CLOSE = 0x200800E6,
        PRAPI_RFID_READFILE_START = 0x200800E7
    }

    public static class PDM
    {
        public enum TASK
        {
            STREAM = 1,
            DETECT = 2
        }
    }

    public struct GX_PARM_GETERROR { public SysString errstr; public int maxlen; }
    public struct GX_PARM_GLOBALREALLOC { public IntPtr Buffer; public int Size; }
    public struct GX_PARM_DUPLICATEIMAGE { public IntPtr target; public IntPtr source; }
    public struct GX_PARM_LOADRAWPIXELS { public IntPtr pimage; public IntPtr buffer; public int buflen; public int format; }
    public struct GX_PARM_SAVEIMAGETOMEM2 { public IntPtr pimage; public IntPtr buffer; public IntPtr buflen; public IntPtr fileformat; public gxVARIANT properties; public gxVARIANT comments; }
    public struct GX_PARM_IMAGETOVARIANT { public IntPtr pimage; public int varid; public IntPtr name; public gxVARIANT variant; }
    public struct GX_PARM_IMAGEFROMVARIANT { public gxVARIANT variant; public IntPtr pimage; }
    public struct GX_PARM_CREATEIMAGE { public IntPtr pimage; public int format; public int xsize; public int ysize; public int sline; }
    public struct GX_PARM_CONVERTIMAGE { public IntPtr Src; public IntPtr Dest; public int Format; public int SLine; public int XSize; public int YSize; }

    public struct cmPROCESS { public int ProcessId; public int Status; }
    public struct PR_PARM_PRAPI_GETDEVICELIST { public SysString Filter; public IntPtr Devices; public int DevicesCount; }
    public struct PR_PARM_PRAPI_USEDEVICE { public SysString Device; public int Mode; }
    public struct PR_PARM_PRAPI_GETDEVICEINFO { public gxVARIANT DevInfo; }
    public struct PR_PARM_PRAPI_SETEVENTFUNCTION { public IntPtr Func; public IntPtr Param; }
    public struct PR_PARM_PRAPI_GETLIGHTMASK { public int LightMask; public int LightId; public int WindowId; }
    public struct PR_PARM_PRAPI_SETPAGELIGHT { public int Pages; public IntPtr Lights; }
    public struct PR_PARM_PRAPI_SCAN_START { public int ReqId; }
    public struct PR_PARM_PRAPI_GETIMAGE_V { public int Page; public int Light; public int Type; public gxVARIANT Img; }
    public struct PR_PARM_PRAPI_GETDOCUMENTROOT_V { public gxVARIANT Document; }
    public struct PR_PARM_PRAPI_RESETDOCUMENT { public int lastpage; }
    public struct PR_PARM_PRAPI_LOADDOCUMENTFROMMEM { public IntPtr Buffer; public int BufLen; public gxVARIANT Doc; }
    public struct PR_PARM_PRAPI_ISCALIBRATED { public int WindowId; }
    public struct PR_PARM_PRAPI_ANALYZE { public gxVARIANT Page; public IntPtr Task; public int Tasklen; public gxVARIANT Doc; }
    public struct PR_PARM_PRAPI_ANALYZEC { public IntPtr Buffer; public int BufLen; public SysString Comment; public gxVARIANT Doc; }
    public struct PR_PARM_PRAPI_GETENGINEINFO { public gxVARIANT Info; }
    public struct PR_PARM_PRAPI_GETLICENSEDATE { public int License; public SysString Date; }
    public struct PR_PARM_PRAPI_GETLICENSES { public IntPtr Licenses; public int NLicenses; }
    public struct PR_PARM_PRAPI_GETFIELDIMAGE_V { public int FieldCode; public int Index; public gxVARIANT Doc; public gxVARIANT Img; }
    public struct PR_PARM_PRAPI_SET_STATUS_LED { public int LedMask; public int Color; }
    public struct PR_PARM_PRAPI_BLINK_STATUS { public int Coding; public int Iteration; public int Mask; public int Type; public int DataLength; public IntPtr Data; }
    public struct PR_PARM_PRAPI_GETUSERDATAINFO { public int NBlocks; public int SBlock; }
    public struct PR_PARM_PRAPI_READUSERDATA { public int FirstBlock; public int NBlocks; public IntPtr Data; }
    public struct PR_PARM_PRAPI_WRITEUSERDATA { public int FirstBlock; public int NBlocks; public IntPtr Data; }
    public struct PR_PARM_PRRFID_GETREADERCARDLIST { public SysString Reader; public IntPtr Cards; public int NCards; }
    public struct PR_PARM_PRRFID_OPEN_DEVICE { public SysString Device; public IntPtr Devinfo; }
    public struct PR_PARM_PRAPI_RFIDCARD { public SysString Card; }
    public struct PR_PARM_PRAPI_GETFILE_START { public int ReqId; public SysString Card; public int FileId; }
    public struct PR_PARM_PRAPI_GET_APPLICATIONS { public SysString Card; public IntPtr Apps; public int nApps; }
    public struct PR_PARM_PRAPI_GET_FILES { public SysString Card; public IntPtr Files; public int nFiles; }
    public struct PR_PARM_PRAPI_GETRFIDFILE { public SysString Card; public int FileId; public IntPtr Data; public int SData; }
    public struct PR_PARM_PRAPI_CHECKRFIDFILEHASH { public SysString Card; public int FileId; }
    public struct PR_PARM_PRAPI_GETNEXTAUTHENTICATION { public SysString Card; public int ProcessName; public int ForceNext; }
    public struct PR_PARM_PRAPI_TA { public SysString Card; public IntPtr Data; public int Sdata; }
    public struct PR_PARM_PRAPI_DOAUTHENTICATION { public SysString Card; public int ProcessName; public IntPtr AuthData; public int Lines; public int PasswordType; }
    public struct PR_PARM_PRAPI_CONVERTFID { public SysString Card; public int fid; }
    public struct PR_PARM_PRAPI_GETAUTHRESULT { public SysString card; public gxVARIANT doc; }
    public struct PR_PARM_PRAPI_GETRFIDCARDINFO { public SysString Card; public gxVARIANT CardInfo; }
}
