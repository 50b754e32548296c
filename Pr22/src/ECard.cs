/*
 * Wraps one connected electronic ID card identified by its serial string, and every call passes
 * that serial to the module handle as a system string. It lists the card's applications and files,
 * reads a file, checks a file's hash, drives authentication steps, converts file IDs and returns
 * the authentication result as a document. Buffers the device allocates for lists, file contents
 * and terminal-authentication data are copied into managed memory and then passed to a global
 * reallocation call with size zero. Buffers this class allocates itself are freed in finally
 * blocks. The certificate manager and the card information are created on first use and disposed
 * together with the card.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Pr22.ECardHandling;
using Pr22.Prins;
using Pr22.Util;
using Pr22.Processing;

namespace Pr22
{
    /// <summary>
    /// Enables access to a connected electronic id card.
    /// </summary>
    public class ECard : IDisposable
    {
        private readonly Prins.gxModule ApiHandle;
        /// <summary>
        /// Read only in Disconnect, where true skips the disconnect call.
        /// </summary>
        internal bool isMS = false;   // remember if it's a MS card

        /// <summary>
        /// Represents the serial number of the connected eID card.
        /// This serial number will be provided for general card access.
        /// </summary>
        public readonly string Serial = "";

        internal ECard(Prins.gxModule handle, string serialNo)
        {
            ApiHandle = handle;
            Serial = serialNo;
            Disposed = false;
            // AuthData starts as an empty BinData, so GetAuthReferenceData returns an object
            // rather than null before any InitTerminal step.
            AuthData = new BinData();
        }

        ~ECard()
        {
            try
            {
                if (CertMgr != null)
                    CertMgr.Dispose();
                if (_Info != null)
                    _Info.Dispose();
            }
            catch (Exception) { }   // ignore errors in finalization code
        }


        /// <summary>
        /// Returns the complete AuthReference Data sent by the eCard during
        /// TerminalAuthenticiation.
        /// </summary>
        public BinData GetAuthReferenceData()
        {
            // Returns the data stored by the last InitTerminal authentication, or the empty
            // BinData set in the constructor.
            return AuthData;
        }

        #region Cleanup

        bool Disposed = false;

        /// <summary>
        /// The lock and flag make repeated calls do nothing; the first call disposes the
        /// certificate manager and the information object if they were created.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (!Disposed)
                {
                    if (CertMgr != null)
                        CertMgr.Dispose();
                    if (_Info != null)
                        _Info.Dispose();
                    Disposed = true;
                    System.GC.SuppressFinalize(this);
                }
            }
        }

        #endregion

        ECard.Information _Info = null;
        /// <summary>
        /// Each read refreshes the information from the card and returns the same instance, so a
        /// variant obtained earlier through its ToVariant has already had Leave called on it.
        /// </summary>
        public ECard.Information Info
        {
            get
            {
                if (_Info == null)
                    _Info = new Information(ApiHandle, Serial);
                _Info.Refresh();
                return _Info;
            }
        }

        public void Disconnect()
        {
            // When isMS is true, the method returns without any call.
            if (!isMS)  // for MS we may not disconnect...
            {
                PR_PARM_PRAPI_RFIDCARD p = new PR_PARM_PRAPI_RFIDCARD();
                p.Card = new SysString(Serial);
                ApiHandle.Call(0x20080078, p);
            }
        }

        /// <summary>
        /// Returns all card applications available on the card.
        /// </summary>
        public List<Application> Applications
        {
            get
            {
                List<Application> Apps = new List<Application>();
                PR_PARM_PRAPI_GET_APPLICATIONS p = new PR_PARM_PRAPI_GET_APPLICATIONS();
                p.Card = new SysString(Serial);
                p.nApps = 0;
                p.Apps = IntPtr.Zero;
                p = (PR_PARM_PRAPI_GET_APPLICATIONS)ApiHandle.Call(0x200800AE, p);
                // The list holds nApps 32-bit integers read at 4-byte steps, and each one is cast
                // straight to Application.
                for (int i = 0; i < p.nApps; i++)
                    Apps.Add((Application)(Marshal.ReadInt32(p.Apps, i * 4)));
                // free our app-list
                GX_PARM_GLOBALREALLOC gp = new GX_PARM_GLOBALREALLOC();
                gp.Buffer = p.Apps;
                gp.Size = 0;
                GX_CALL.CallDirect(0x10020000, gp);
                return (Apps);
            }
        }

        /// <summary>
        /// Returns all files available on the card.
        /// </summary>
        public List<File> Files
        {
            get
            {
                List<File> Files = new List<File>();
                PR_PARM_PRAPI_GET_FILES p = new PR_PARM_PRAPI_GET_FILES();
                p.Card = new SysString(Serial);
                p.nFiles = 0;
                p.Files = IntPtr.Zero;
                p = (PR_PARM_PRAPI_GET_FILES)ApiHandle.Call(0x200800BB, p);
                // Each 32-bit entry read at 4-byte steps becomes a File built from that ID.
                for (int i = 0; i < p.nFiles; i++)
                {
                    Files.Add(new File(Marshal.ReadInt32(p.Files, i * 4)));
                }
                // free our file-list
                GX_PARM_GLOBALREALLOC gp = new GX_PARM_GLOBALREALLOC();
                gp.Buffer = p.Files;
                gp.Size = 0;
                GX_CALL.CallDirect(0x10020000, gp);
                return (Files);
            }
        }

        public BinData GetFile(File fileId)
        {
            PR_PARM_PRAPI_GETRFIDFILE p = new PR_PARM_PRAPI_GETRFIDFILE();
            p.Card = new SysString(Serial);
            p.Data = IntPtr.Zero;
            p.SData = 0;
            p.FileId = fileId.Id;
            p = (PR_PARM_PRAPI_GETRFIDFILE)ApiHandle.Call(0x20080049, p);
            // When SData is 0, an empty array is returned and nothing is copied or passed to the
            // reallocation call.
            byte[] content = new byte[p.SData];
            if (p.SData != 0)
            {
                Marshal.Copy(p.Data, content, 0, p.SData);
                GX_PARM_GLOBALREALLOC gp = new GX_PARM_GLOBALREALLOC();
                gp.Buffer = p.Data;
                gp.Size = 0;
                GX_CALL.CallDirect(0x10020000, gp);
            }
            // The BinData is tagged as serial, colon, file ID; serial "AB12" and file 5 give
            // "AB12:5".
            return new BinData(content, Serial + ":" + fileId.Id.ToString());
        }

        public bool CheckHash(File fileId)
        {
            PR_PARM_PRAPI_CHECKRFIDFILEHASH p = new PR_PARM_PRAPI_CHECKRFIDFILEHASH();
            p.Card = new SysString(Serial);
            p.FileId = fileId.Id;
            try
            {
                // Any exception derived from General counts as a failed check; success means only
                // that the call returned normally.
                ApiHandle.Call(0x20080080, p);
            }
            catch (Pr22.Exceptions.General)
            {
                return false;
            }
            // call has not thrown an exception...
            return true;
        }

        public AuthProcess GetNextAuthentication(bool forceNext)
        {
            PR_PARM_PRAPI_GETNEXTAUTHENTICATION p = new PR_PARM_PRAPI_GETNEXTAUTHENTICATION();
            p.Card = new SysString(Serial);
            // The flag goes to the call as an integer, 1 for true and 0 for false.
            p.ForceNext = forceNext ? 1 : 0;
            p = (PR_PARM_PRAPI_GETNEXTAUTHENTICATION)
                ApiHandle.Call(0x2008009F, p);
            // The returned process number is cast straight to AuthProcess.
            return ((AuthProcess)p.ProcessName);
        }

        /// <summary>
        /// InitTerminal ignores additionalData and selector and stores the data the card returns as
        /// AuthData. Every other process sends additionalData through the authentication call, with
        /// selector passed as the password type.
        /// </summary>
        public void Authenticate(AuthProcess authentication, BinData additionalData, int selector)
        {
            if (authentication == AuthProcess.InitTerminal)
            {
                // special handling...
                PR_PARM_PRAPI_TA p = new PR_PARM_PRAPI_TA();
                p.Card = new SysString(Serial);
                p.Data = IntPtr.Zero;
                p.Sdata = 0;
                p = (PR_PARM_PRAPI_TA)
                    ApiHandle.Call(0x2008008E, p);

                byte[]
                    tempdata = new byte[p.Sdata];
                // The card-supplied buffer is copied first, then passed to the reallocation call
                // with size zero, and the copy replaces AuthData.
                Marshal.Copy(p.Data, tempdata, 0, p.Sdata);
                GX_PARM_GLOBALREALLOC gp = new GX_PARM_GLOBALREALLOC();
                gp.Buffer = p.Data;
                gp.Size = 0;
                GX_CALL.CallDirect(0x10020000, gp);
                AuthData = new BinData(tempdata);
            }
            else
            {
                // handling for all other types...
                PR_PARM_PRAPI_DOAUTHENTICATION p = new PR_PARM_PRAPI_DOAUTHENTICATION();
                p.Card = new SysString(Serial);
                p.ProcessName = (int)authentication;
                p.PasswordType = selector;
                if (authentication == AuthProcess.CompleteTerminal)
                {
                    // For CompleteTerminal, additionalData is sent as raw bytes and Lines holds
                    // the byte count, so additionalData is dereferenced here without a null check.
                    p.Lines = additionalData.ToByteArray().Length;
                    p.AuthData = System.Runtime.InteropServices.Marshal.AllocHGlobal(p.Lines);
                    System.Runtime.InteropServices.Marshal.Copy(additionalData.ToByteArray(), 0, p.AuthData, p.Lines);
                }
                else
                {
                    // For other processes, the data is sent as one string pointer with Lines set
                    // to 1; null or empty additionalData sends the pointer of an empty SysString.
                    SysString data = new SysString();
                    if ((additionalData != null) && (additionalData.RawData.Length > 0))
                        data = new SysString(additionalData.ToString());
                    p.Lines = 1;
                    p.AuthData = System.Runtime.InteropServices.Marshal.AllocHGlobal(IntPtr.Size);
                    System.Runtime.InteropServices.Marshal.WriteIntPtr(p.AuthData, data.indata);
                }
                try
                {
                    ApiHandle.Call(0x200800AA, p);
                }
                finally
                {
                    // Frees only the block this method allocated, either the byte copy or the
                    // single pointer slot.
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(p.AuthData);
                }
            }
        }

        public Certificates CertificateManager
        {
            get
            {
                // Created on first use with card scope and this card's serial; the same instance
                // is returned afterwards and disposed with the card.
                if (CertMgr == null)
                    CertMgr = new Certificates(ApiHandle, Certificates.Scope.Card, Serial);
                return CertMgr;
            }
        }

        public File ConvertFileId(File file)
        {
            PR_PARM_PRAPI_CONVERTFID p = new PR_PARM_PRAPI_CONVERTFID();
            p.Card = new SysString(Serial);
            p.fid = file.Id;
            p =(
                PR_PARM_PRAPI_CONVERTFID)ApiHandle.Call(0x200800C3, p);
            // The fid field carries the ID into the call and the converted ID back out.
            return new File(p.fid);
        }

        public Document GetAuthResult()
        {
            PR_PARM_PRAPI_GETAUTHRESULT p = new PR_PARM_PRAPI_GETAUTHRESULT();
            p.card = new SysString(Serial);
            p = (PR_PARM_PRAPI_GETAUTHRESULT)
                ApiHandle.Call(0x200800C4, p);
            // Wraps the variant returned by the call in a new Document that shares this card's
            // module handle.
            return new Processing.Document(ApiHandle, new Variant(p.doc));
        }

        private Certificates CertMgr;

        /// <summary>
        /// Replaced on every InitTerminal authentication.
        /// </summary>
        private Pr22.Processing.BinData AuthData;

        #region ECard.Information

        /// <summary>
        /// Represents general information about a card.
        /// Each instantiation has to be .Dispose()-ed or marked with
        /// 'using'
        /// </summary>
        public class Information : IDisposable
        {
            readonly Prins.gxModule ApiHandle;
            readonly String CardSerial;
            /// <summary>
            /// Not readonly, because Refresh replaces it and releases the previous variant first.
            /// </summary>
            Variant Info;
            public Variant ToVariant()
            {
                // Returns the held variant itself, not a copy; the next Refresh or Dispose calls
                // Leave on it.
                return Info;
            }

            internal Information(Prins.gxModule handle, String card)
            {
                ApiHandle = handle;
                CardSerial = card;
                // Queries the card right away, so Info is set before the constructor returns.
                Refresh();
            }

            #region Cleanup

            ~Information()
            {
                try
                {
                    if (Info != null)
                        Info.Leave();
                }
                catch (Exception) { }   // ignore errors in finalization code
            }

            bool Disposed = false;
            /// <summary>
            /// Releases the current variant once, under the lock.
            /// </summary>
            public void Dispose()
            {
                lock (this)
                {
                    if (!Disposed)
                    {
                        if (Info != null)
                            Info.Leave();
                        Disposed = true;
                        System.GC.SuppressFinalize(this);
                    }
                }
            }

            #endregion

            /// <summary>
            /// Refreshed the internally held information-document.
            /// </summary>
            internal void Refresh()
            {
                PR_PARM_PRAPI_GETRFIDCARDINFO p = new PR_PARM_PRAPI_GETRFIDCARDINFO();
                p.Card = new SysString(CardSerial);
                p = (
                    PR_PARM_PRAPI_GETRFIDCARDINFO)
                    ApiHandle.Call(0x20080086, p);
                // Null only during the first call, which comes from the constructor.
                if (Info != null)
                {
                    // we already have an information object - get rid of the old one
                    Info.Leave();
                }
                Info = new Variant(p.CardInfo);
            }

            public string CardType
            {
                get
                {
                    // Reads child 0 of the member as a string, so the value reflects the last
                    // Refresh.
                    return Info.GetChild(-799014911, 0).ToString();
                }
            }
        }

        #endregion


    }
}
