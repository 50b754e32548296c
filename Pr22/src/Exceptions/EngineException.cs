/*
 * Defines the library's exception hierarchy and the routine that turns the native layer's current
 * error into one of these types. General is the root. The file-related kinds derive from an
 * intermediate FileException, so callers can catch a whole family at once. ThrowException fetches
 * the error code and message through a GETERROR call made on unmanaged memory. It then maps the
 * code to an exception class and throws it, so it never returns normally.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Pr22.Exceptions
{
    class NamespaceDoc
    {
    }

    /// <summary>
    /// Root of every exception type here, so catching General catches anything ThrowException
    /// raises. The inner-exception constructor accepts only another General.
    /// </summary>
    public class General : Exception
    {
        public General() : base() { }
        public General( string message ) : base( message ) { }
        public General( string message, General inner ) : base( message, inner ) { }

        /// <summary>
        /// Takes no arguments, because the code and text come from the GETERROR call made here.
        /// Every path through the switch ends in a throw.
        /// </summary>
        internal static void ThrowException()
        {
            Pr22.Exceptions.ErrorCodes term;
            // The 1024-space string gives the native side a buffer of known size to write the
            // message into. Maxlen below states the same capacity, so the two values must stay
            // equal.
            StringBuilder message = new StringBuilder( new string( ' ', 1024 ) );

            Prins.GX_PARM_GETERROR parm = new Prins.GX_PARM_GETERROR();
            parm.errstr = new Prins.SysString( message.ToString() );
            parm.maxlen = 1024;

            // The parameter block is copied into unmanaged memory because gx_call takes a raw
            // pointer. It is read back after the call so that the text written by the native side
            // reaches managed code.
            IntPtr ptr = Marshal.AllocHGlobal( Marshal.SizeOf( parm ) );
            Marshal.StructureToPtr( parm, ptr, false );

            // The return value of gx_call is cast to ErrorCodes, and that cast value alone selects
            // the exception type below.
            term = (Pr22.Exceptions.ErrorCodes)Prins.GX_CALL.gx_call( 0, (int)Prins.GX.GETERROR, ptr );
            parm = (Prins.GX_PARM_GETERROR)Marshal.PtrToStructure( ptr, typeof( Prins.GX_PARM_GETERROR ) );
            // DestroyStructure frees the unmanaged data the marshaller allocated for the struct's
            // fields before FreeHGlobal releases the block. PtrToStructure must run first, or the
            // message would be read from freed memory.
            Marshal.DestroyStructure( ptr, typeof( Prins.GX_PARM_GETERROR ) );
            Marshal.FreeHGlobal( ptr );

            // Replaces the space-filled buffer with the text the native side returned.
            message = new StringBuilder( parm.errstr.ToString() );

            switch ( term )
            {
                // Even when the lookup reports no error, an exception is still thrown, with a
                // fixed text instead of the native message.
                case Pr22.Exceptions.ErrorCodes.ENOERR:
                    throw new Exceptions.General( "[pr22] Error is not specified!" );
                case Pr22.Exceptions.ErrorCodes.ENOENT:
                    throw new Exceptions.EntryNotFound( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.ENOMEM:
                    throw new Exceptions.MemoryAllocation( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EACCES:
                    throw new Exceptions.PermissionDenied( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EFAULT:
                    throw new Exceptions.ProgramFault( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EBUSY:
                    throw new Exceptions.ResourceBusy( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EEXIST:
                    throw new Exceptions.FileExists( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.ENODEV:
                    throw new Exceptions.NoSuchDevice( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EINVAL:
                    throw new Exceptions.InvalidParameter( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.ERANGE:
                    throw new Exceptions.DataOutOfRange( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EDATA:
                    throw new Exceptions.NoDataAvailable( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.ECOMM:
                    throw new Exceptions.CommunicationError( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.ETIMEDOUT:
                    throw new Exceptions.FunctionTimedOut( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EINVIMG:
                    throw new Exceptions.InvalidImage( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EINVFUNC:
                    throw new Exceptions.InvalidFunction( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EHWKEY:
                    throw new Exceptions.HardwareKey( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EVERSION:
                    throw new Exceptions.InvalidVersion( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EASSERT:
                    throw new Exceptions.AssertionOccurred( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EDISCON:
                    throw new Exceptions.DeviceIsDisconnected( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EIMGPROC:
                    throw new Exceptions.ImageProcessingFailed( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EAUTH:
                    throw new Exceptions.AuthenticityFailed( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EOPEN:
                    throw new Exceptions.FileOpen( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.ECREAT:
                    throw new Exceptions.FileCreation( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EREAD:
                    throw new Exceptions.FileRead( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EWRITE:
                    throw new Exceptions.FileWrite( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EFILE:
                    throw new Exceptions.InvalidFileContent( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.ECAPTURE:
                    throw new Exceptions.ImageScanFailed( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.EWEAKDEV:
                    throw new Exceptions.InsufficientHardware( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.CERT_EXPIRED:
                    throw new Exceptions.CertificateExpired( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.CERT_REVOKED:
                    throw new Exceptions.CertificateRevoked( message.ToString() );
                case Pr22.Exceptions.ErrorCodes.ECHECK:
                    throw new Exceptions.ValidationCheckingFailed( message.ToString() );
                // Any code without its own case becomes a plain General carrying the native text.
                default:
                    throw new Exceptions.General( message.ToString() );
            }
        }
    }

    /// <summary>
    /// Each leaf type only forwards its message to its base and adds no members; the type itself
    /// identifies the error. ECardReader.Information.GetVersion catches this one and returns a dash
    /// instead.
    /// </summary>
    public class EntryNotFound : Pr22.Exceptions.General
    {
        public EntryNotFound( string message ) : base( message ) { }
    }
    public class MemoryAllocation : Pr22.Exceptions.General
    {
        public MemoryAllocation( string message ) : base( message ) { }
    }
    public class PermissionDenied : Pr22.Exceptions.General
    {
        public PermissionDenied( string message ) : base( message ) { }
    }
    /// <summary>
    /// Besides the EFAULT mapping, StatusLed.Turn throws this directly when the LED is under system
    /// control.
    /// </summary>
    public class ProgramFault : Pr22.Exceptions.General
    {
        public ProgramFault( string message ) : base( message ) { }
    }
    public class ResourceBusy : Pr22.Exceptions.General
    {
        public ResourceBusy( string message ) : base( message ) { }
    }
    public class NoSuchDevice : Pr22.Exceptions.General
    {
        public NoSuchDevice( string message ) : base( message ) { }
    }
    /// <summary>
    /// Besides the EINVAL mapping, StatusLed.Turn throws this directly for a colour the LED does
    /// not accept.
    /// </summary>
    public class InvalidParameter : Pr22.Exceptions.General
    {
        public InvalidParameter( string message ) : base( message ) { }
    }
    public class DataOutOfRange : Pr22.Exceptions.General
    {
        public DataOutOfRange( string message ) : base( message ) { }
    }
    public class NoDataAvailable : Pr22.Exceptions.General
    {
        public NoDataAvailable( string message ) : base( message ) { }
    }
    public class CommunicationError : Pr22.Exceptions.General
    {
        public CommunicationError( string message ) : base( message ) { }
    }
    public class FunctionTimedOut : Pr22.Exceptions.General
    {
        public FunctionTimedOut( string message ) : base( message ) { }
    }
    public class InvalidImage : Pr22.Exceptions.General
    {
        public InvalidImage( string message ) : base( message ) { }
    }
    /// <summary>
    /// Besides the EINVFUNC mapping, StatusLed.Turn throws this directly when asked to set a buzzer
    /// LED.
    /// </summary>
    public class InvalidFunction : Pr22.Exceptions.General
    {
        public InvalidFunction( string message ) : base( message ) { }
    }
    public class HardwareKey : Pr22.Exceptions.General
    {
        public HardwareKey( string message ) : base( message ) { }
    }
    public class InvalidVersion : Pr22.Exceptions.General
    {
        public InvalidVersion( string message ) : base( message ) { }
    }
    public class AssertionOccurred : Pr22.Exceptions.General
    {
        public AssertionOccurred( string message ) : base( message ) { }
    }
    public class DeviceIsDisconnected : Pr22.Exceptions.General
    {
        public DeviceIsDisconnected( string message ) : base( message ) { }
    }
    public class ImageProcessingFailed : Pr22.Exceptions.General
    {
        public ImageProcessingFailed( string message ) : base( message ) { }
    }
    public class AuthenticityFailed : Pr22.Exceptions.General
    {
        public AuthenticityFailed( string message ) : base( message ) { }
    }
    /// <summary>
    /// Intermediate base for the six file-related codes EEXIST, EOPEN, ECREAT, EREAD, EWRITE and
    /// EFILE, so a single catch covers all of them. It also has a parameterless constructor, which
    /// its subclasses lack.
    /// </summary>
    public class FileException : Pr22.Exceptions.General
    {
        public FileException() : base() { }
        public FileException( string message ) : base( message ) { }
    }
    public class FileExists : Pr22.Exceptions.FileException
    {
        public FileExists( string message ) : base( message ) { }
    }
    public class FileOpen : Pr22.Exceptions.FileException
    {
        public FileOpen( string message ) : base( message ) { }
    }
    public class FileCreation : Pr22.Exceptions.FileException
    {
        public FileCreation( string message ) : base( message ) { }
    }
    public class FileRead : Pr22.Exceptions.FileException
    {
        public FileRead( string message ) : base( message ) { }
    }
    public class FileWrite : Pr22.Exceptions.FileException
    {
        public FileWrite( string message ) : base( message ) { }
    }
    public class InvalidFileContent : Pr22.Exceptions.FileException
    {
        public InvalidFileContent( string message ) : base( message ) { }
    }
    public class ImageScanFailed : Pr22.Exceptions.General
    {
        public ImageScanFailed( string message ) : base( message ) { }
    }
    public class InsufficientHardware : Pr22.Exceptions.General
    {
        public InsufficientHardware( string message ) : base( message ) { }
    }
    public class CertificateExpired : Pr22.Exceptions.General
    {
        public CertificateExpired( string message ) : base( message ) { }
    }
    public class CertificateRevoked : Pr22.Exceptions.General
    {
        public CertificateRevoked( string message ) : base( message ) { }
    }
    public class ValidationCheckingFailed : Pr22.Exceptions.General
    {
        public ValidationCheckingFailed( string message ) : base( message ) { }
    }
}
