using System;
using System.Runtime.InteropServices;

namespace Pr22.Control
{
    /// <summary>LED control</summary>
    /// 
    public class StatusLed : IDisposable
    {
        /// <summary>Predefined colours</summary>
        public enum Color
        {
            /// <summary>Lamp off</summary>
            Off = 0x00,
            /// <summary>Orange + Green</summary>
            OG = 0x02,
            /// <summary>Orange + Red + Green</summary>
            ORG = 0x03,
            /// <summary>Restore lamp default state</summary>
            System = 0x10,
            /// <summary>Lamp shows green</summary>
            Green = 0x81,
            /// <summary>Lamp shows red</summary>
            Red = 0x82,
            /// <summary>Lamp shows orange</summary>
            Orange = 0x83,
            /// <summary>Lamp shows blue</summary>
            Blue = 0x84,
            /// <summary>Lamps shows colour automatically</summary>
            Auto = 0xAC,
            /// <summary>Lamps is on. Colour depends on device configuration</summary>
            On = 0xFF,
            /// <summary>For buzzer LED, using <see cref="StatusLed.Blink(StatusLed.Color, int[], int)"/> only</summary>
            Buzzer = 0xC0
        };


        private readonly Pr22.Prins.gxModule ApiHandle;
        private readonly Color _color;
        private readonly int index;
        private bool Disposed = false;

        internal StatusLed(Pr22.Prins.gxModule handle, Color color, int index)
        {
            ApiHandle = handle;
            _color = color;
            this.index = index;
        }

        /// <summary>Release the LED object</summary>
        public void Dispose()
        {
            // Only marks the object as disposed; no unmanaged resource is held, and later Turn or
            // Blink calls still go to the device.
            lock ( this )
            {
                // Object already disposed
                if ( Disposed )
                    return;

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
        ~StatusLed() {}

        /// <summary>Lamp colour</summary>
        public StatusLed.Color Light { get { return _color; } }

        /// <summary>Switch the led on to indicate errors or successful operation</summary>
        public void Turn()
        {
            // Uses On, which passes every colour check, so it works on any lamp except the
            // system-owned one and the buzzer.
            Turn( Color.On );
        }

        /// <summary>Change LED state</summary>
        /// <remarks>Put the <see cref="Pr22.Control.StatusLed"/> back to the control of system by calling Turn(StatusLed.Color.System)</remarks>
        /// <param name="color">Desired colour</param>
        public void Turn( Color color )
        {
            // A system-owned lamp and the buzzer reject every colour, even On and Off, so these
            // checks come before the On/Off shortcut.
            if ( _color == Color.System )
            {
                throw new Pr22.Exceptions.ProgramFault( "[pr22] This led is controlled by the system!" );
            }
            else if ( _color == Color.Buzzer )
            {
                throw new Pr22.Exceptions.InvalidFunction( "[pr22] Buzzer state cannot set!" );
            }
            else if ( color == Color.On || color == Color.Off )
            {
                // allow
            }
            else switch ( _color )
            {
                // A two-colour lamp accepts only Orange or Green, and a three-colour lamp adds
                // Red.
                case Color.OG:
                    if ( !( color == Color.Orange || color == Color.Green ) )
                    {
                        throw new Pr22.Exceptions.InvalidParameter( "[pr22] Invalid color!" );
                    }
                    break;
                case Color.ORG:
                    if ( !( color == Color.Orange || color == Color.Red || color == Color.Green  ) )
                    {
                        throw new Pr22.Exceptions.InvalidParameter( "[pr22] Invalid color!" );
                    }
                    break;
                // A single-colour lamp accepts only its own colour, so Turn(Color.Red) on a green
                // lamp throws InvalidParameter.
                default:
                    if ( color != _color ) 
                    {
                        throw new Pr22.Exceptions.InvalidParameter( "[pr22] Invalid color!" );
                    }
                    break;
            }

            Pr22.Prins.PR_PARM_PRAPI_SET_STATUS_LED parm;
            parm = new Pr22.Prins.PR_PARM_PRAPI_SET_STATUS_LED();
            parm.Color   = (int)color;
            // The index given at construction is passed as the LED mask, so it selects which lamp
            // the device changes.
            parm.LedMask = index;

            ApiHandle.Call( (int)Pr22.Prins.PR.PRAPI_SET_STATUS_LED, parm );
        }
        /// <summary>Control the indicators of a device</summary>
        /// <param name="sample">List of durations and colours for states.</param>
        /// <param name="iteration">How many times should the sample repeats.</param>
        public void Blink( int[] sample, int iteration )
        {
            // Uses On as the indicator type; pass Color.Buzzer to the other overload to drive the
            // buzzer.
            Blink( Color.On, sample, iteration );
        }

        /// <summary>Control indicators of a device</summary>
        /// <param name="color">The concerned indicator.</param>
        /// <param name="sample">List of durations and colours of states.</param>
        /// <param name="iteration">How many times should the sample repeats.</param>
        public void Blink( Color color, int[] sample, int iteration )
        {
            // Unlike Turn, this performs no colour checks; the device receives the colour and
            // samples as given.
            Pr22.Prins.PR_PARM_PRAPI_BLINK_STATUS parm;
            parm = new Pr22.Prins.PR_PARM_PRAPI_BLINK_STATUS();
            parm.Type      = (int)color;
            parm.Mask      = index;
            parm.Coding    = 1;
            parm.Iteration = iteration;
            parm.DataLength = sample.Length;
            // Four bytes per int sample, so ten samples need 40 bytes; a null sample array throws
            // here before anything is allocated.
            parm.Data = Marshal.AllocHGlobal( 4 * parm.DataLength );

            try
            {
                // The unmanaged copy lives only for this call and is freed in finally even when
                // the device call throws.
                Marshal.Copy( sample, 0, parm.Data, parm.DataLength );
                ApiHandle.Call( (int)Pr22.Prins.PR.PRAPI_BLINK_STATUS, parm );
            }
            finally
            {
                Marshal.FreeHGlobal( parm.Data );
            }
        }
    }
}
