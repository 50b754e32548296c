using System;
using System.Collections.Generic;

namespace Pr22
{
    public class ECardReader : IDisposable
    {
        public class Information : IDisposable
        {
            readonly private Pr22.Util.Variant Info;
            private string _Name;
            private bool Disposed = false;

            internal Information( string name, Util.Variant info )
            {
                _Name = name;
                Info = info;
            }

            /// <summary>
            /// Converts the variant's integer value straight to the hardware type.
            /// </summary>
            public Pr22.Util.HWType HwType { get { return ( Pr22.Util.HWType)Info.ToInt(); } }

            internal string ReaderName { get { return _Name; } }

            public void Dispose()
            {
                lock ( this )
                {
                    // Object already disposed
                    if ( Disposed )
                        return;

                    // Dispose the object variant dict
                    Info.Leave();

                    // Call SupressFinalize in case a subclass implements a finalizer.
                    GC.SuppressFinalize( this );

                    Disposed = true;
                }
            }
            // Use C# destructor syntax for finalization code.
            // This destructor will run only if the Dispose method
            // does not get called.
            // It gives your base class the opportunity to finalize.
            // Do not provide destructors in types derived from this class.
            ~Information()
            {
                // A finalizer must not throw, so any failure to release the variant is ignored.
                try { Info.Leave(); }
                catch ( Exception ) { }
            }

            public string GetVersion( char component )
            {
                try
                {
                    // Looks up the version entry whose id is the character code of the component.
                    return Info.member( (int)Pr22.Util.VariantId.Version ).GetListItem( Pr22.Util.VariantPos.ById( (int)component ) ).ToString();
                }
                catch ( Pr22.Exceptions.EntryNotFound )
                {
                }

                // A missing version entry gives "-" instead of an exception; other errors still
                // propagate.
                return "-";
            }
        }

        Information _Info;
        private bool Disposed = false;

        readonly private Pr22.Prins.gxModule ApiHandle;
        private bool Opened;
        private List<string> cards;
        private ECardHandling.Certificates CertMgr;

        internal DocumentReaderDevice prapi;

        internal ECardReader( Pr22.Prins.gxModule handle, string devName, Pr22.Util.Variant info )
        {
            _Info = new Information( devName, info );
            ApiHandle = handle;
            // The reader starts as opened, so Open does nothing until Close has been called.
            Opened = true;
            cards = new List<string>();
        }

        /// <summary>Release the reader resources</summary>
        public void Dispose()
        {
            lock ( this )
            {
                // Object already disposed
                if ( Disposed )
                    return;

                // Dispose the object variant dict
                if ( _Info != null )
                    _Info.Dispose();

                // Close the certificate manager
                if ( CertMgr != null )
                    CertMgr.Dispose();


                // Call SupressFinalize in case a subclass implements a finalizer.
                Disposed = true;
                GC.SuppressFinalize( this );

            }
        }
        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method
        // does not get called.
        // It gives your base class the opportunity to finalize.
        // Do not provide destructors in types derived from this class.
        ~ECardReader()
        {
            try { if ( _Info != null ) _Info.Dispose(); }
            catch ( Exception ) { }
        }

        public override string ToString()
        {
            return _Info.ReaderName;
        }

        public Information Info { get { return _Info; } }

        public System.Collections.Generic.List<string> GetCards()
        {
            Prins.PR_PARM_PRRFID_GETREADERCARDLIST parm = new Prins.PR_PARM_PRRFID_GETREADERCARDLIST();

            parm.Reader = new Prins.SysString( _Info.ReaderName );
            parm.Cards = System.IntPtr.Zero;
            parm.NCards = 0;

            parm = (Prins.PR_PARM_PRRFID_GETREADERCARDLIST)ApiHandle.Call( (int)Prins.PR.PRRFID_GETREADERCARDLIST, parm );

            // The cached list is rebuilt on each call; ConnectCard indexes into this cache, so
            // call GetCards first.
            cards.Clear();

            System.Collections.Generic.List<string> ret = new System.Collections.Generic.List<string>();

            for ( int i = 0; i < parm.NCards; i++ )
            {
                // Cards points to an array of string pointers, one pointer-size slot per card.
                System.IntPtr ptr = System.Runtime.InteropServices.Marshal.ReadIntPtr( parm.Cards, i * System.IntPtr.Size );
                Prins.SysString zz = new Prins.SysString();
                zz.indata = ptr;
                string s = zz.ToString();
                // The wrapper only borrows the engine's pointer, so its finalizer is suppressed;
                // the engine memory is freed below.
                System.GC.SuppressFinalize( zz );

                ret.Add( s );
                cards.Add( s );
            }

            Prins.GX_PARM_GLOBALREALLOC p;
            p = new Prins.GX_PARM_GLOBALREALLOC();
            p.Buffer = parm.Cards;
            // Reallocating the engine buffer to size 0 releases the card list returned by the
            // engine.
            p.Size = 0;
            Prins.GX_CALL.CallDirect( (int)Prins.GX.GLOBALREALLOC, p );

            return ret;
        }

        public ECard ConnectCard( int cardNo )
        {
            // An index past the cached list returns null without contacting the device; a negative
            // index is not checked and throws.
            if ( cardNo >= cards.Count )
                return null;

            ECard card = new ECard( ApiHandle, cards[cardNo] );

            Pr22.Prins.PR_PARM_PRAPI_RFIDCARD parm = new Prins.PR_PARM_PRAPI_RFIDCARD();
            parm.Card = new Prins.SysString( card.Serial );

            ApiHandle.Call( (int)Pr22.Prins.PR.PRAPI_RFID_CARDCONNECT, parm );

            return card;
        }

        /// <summary>Find further device connections without object recreation</summary>
        /// 
        /// <remarks>If this method is called, then the class becomes available again. Use it only if the method <see cref="Pr22.ECardReader.Close"/> has been called, for example at programme start-up</remarks>
        public void Open()
        {
            if ( Opened )
                return;

            Pr22.Prins.PR_PARM_PRRFID_OPEN_DEVICE parm = new Pr22.Prins.PR_PARM_PRRFID_OPEN_DEVICE();
            parm.Device = new Pr22.Prins.SysString( _Info.ReaderName );
            parm.Devinfo = System.IntPtr.Zero;

            ApiHandle.Call( (int)Pr22.Prins.PR.PRRFID_OPEN, parm );

            Opened = true;
        }

        /// <summary>Switch off the device</summary>
        /// 
        /// <remarks>Call this method to prevent further access to the device, for example before shutting down</remarks>
        public void Close()
        {
            // Skips the device call when already closed or when the module handle is no longer
            // valid.
            if ( !Opened || !ApiHandle.IsValid() )
                return;

            Pr22.Prins.PR_PARM_PRRFID_OPEN_DEVICE parm = new Pr22.Prins.PR_PARM_PRRFID_OPEN_DEVICE();
            parm.Device = new Pr22.Prins.SysString( _Info.ReaderName );
            parm.Devinfo = System.IntPtr.Zero;

            ApiHandle.Call( (int)Pr22.Prins.PR.PRRFID_CLOSE, parm );

            Opened = false;
        }

        /// <summary>Get the certificate manager</summary>
        /// 
        /// <remarks>If the certificate manager does not exist, then it is created first</remarks>
        /// 
        public ECardHandling.Certificates CertificateManager
        {
            get
            {
                // Created on first access and kept, and Dispose releases it.
                if ( CertMgr == null )
                {
                    CertMgr = new Pr22.ECardHandling.Certificates( ApiHandle, Pr22.ECardHandling.Certificates.Scope.CardReader, _Info.ReaderName );
                }

                return CertMgr;
            }
        }

        /// <summary>Creates and runs a new task to read the eID-Card of the specified card reader</summary>
        /// 
        /// <param name="task">Task description of a reading order</param>
        /// <returns><see cref="Pr22.Task.TaskControl"/> object allows the control and the observation of the task</returns>
        public Pr22.Task.TaskControl StartRead( ECard card, Pr22.Task.ECardTask task )
        {
            Pr22.Prins.PR_PARM_PRAPI_GETFILE_START parm;
            parm = new Prins.PR_PARM_PRAPI_GETFILE_START();
            parm.ReqId = 0;
            parm.Card = new Prins.SysString( card.Serial );

            string fl = "";

            // The selection string begins with the upper-cased auth level, then one
            // space-separated entry per file.
            fl += (task.AuthLevel.ToString()).ToUpper();
            fl += " ";

            foreach ( int id2 in task.Files )
            {   
                if ( id2 < 0 )
                {
                    // A negative id marks a removal and is written as "-" before the file's name
                    // or number.
                    fl += "-";
                }

                Pr22.ECardHandling.File f1 = new Pr22.ECardHandling.File( id2<0 ? -id2 : id2 );
                // Known files are written by name and others by number; for example, removing id 5
                // adds "-" then its name or "5".
                if ( f1.Id < (int)Pr22.ECardHandling.File.Known.Unknown )
                {
                    fl += f1.ToString();
                    fl += " ";
                }
                else
                {
                    fl += f1.Id.ToString();
                    fl += " ";
                }
            }

            ApiHandle.SetProperty( "rfid/selected_files", fl.ToUpper() );

            // Tells the engine to read the files listed in the property set just above, so the
            // property must be set first.
            parm.FileId = (int)Pr22.ECardHandling.File.Known.Selected;

            parm = (Pr22.Prins.PR_PARM_PRAPI_GETFILE_START)ApiHandle.Call( (int)Pr22.Prins.PR.PRAPI_RFID_READFILE_START, parm );

            // Needs prapi to be set beforehand; otherwise this throws after the read has already
            // started.
            prapi.CardforRfThread = card;

            return new Pr22.Task.TaskControl( ApiHandle, parm.ReqId );
        }
    }
}
