/*
 * Event-argument types that carry the values of device, imaging and e-card events to their
 * handlers. Each constructor only copies its arguments into public fields, and those fields stay
 * writable after construction.
 */
using System;

namespace Pr22.Events
{
    class NamespaceDoc
    {
    }

    public class PageEventArgs : EventArgs
    {
        public int Page;
        public Pr22.Exceptions.ErrorCodes Status;

        public PageEventArgs( int page, Pr22.Exceptions.ErrorCodes status )
        {
            this.Page = page;
            this.Status = status;
        }
    }

    public class ImageEventArgs : System.EventArgs
    {
        public int Page;
        public Pr22.Imaging.Light Light;

        public ImageEventArgs( int page, Pr22.Imaging.Light light )
        {
            this.Page = page;
            this.Light = light;
        }
    }

    public class DetectionEventArgs : EventArgs
    {
        public Pr22.Util.PresenceState State;

        public DetectionEventArgs( Pr22.Util.PresenceState state )
        {
            this.State = state;
        }
    }

    /// <summary>
    /// Carries no values, so the handler learns only that the event was raised.
    /// </summary>
    public class PreviewEventArgs : EventArgs
    {
        public PreviewEventArgs()
        {
        }
    }

    /// <summary>
    /// The key code and status are passed through as raw integers, with no translation or range
    /// check.
    /// </summary>
    public class ButtonEventArgs : EventArgs
    {
        public int KeyCode;
        public int KeyStatus;

        public ButtonEventArgs( int keyCode, int keyStatus )
        {
            KeyCode = keyCode;
            KeyStatus = keyStatus;
        }
    }

    /// <summary>
    /// State and level are stored as given, with no range check.
    /// </summary>
    public class PowerEventArgs : EventArgs
    {
        public int State;
        public int Level;

        public PowerEventArgs( int state, int level )
        {
            State = state;
            Level = level;
        }
    }

    public class ConnectionEventArgs : EventArgs
    {
        public int DeviceNumber;
        public ConnectionEventArgs( int deviceNumber )
        {
            DeviceNumber = deviceNumber;
        }
    }

    public class AuthEventArgs : EventArgs
    {
        public Pr22.ECard Card;
        public Pr22.ECardHandling.AuthProcess Authentication;
        public Pr22.Exceptions.ErrorCodes Result;

        /// <summary>
        /// This overload sets Result to ENOERR, so it describes an authentication step that
        /// reported no error. The overload below takes the result code explicitly.
        /// </summary>
        public AuthEventArgs( Pr22.ECard card, Pr22.ECardHandling.AuthProcess authentication )
        {
            Card = card;
            Authentication = authentication;
            Result = Exceptions.ErrorCodes.ENOERR;
        }
        public AuthEventArgs( Pr22.ECard card, Pr22.ECardHandling.AuthProcess authentication, Pr22.Exceptions.ErrorCodes result )
        {
            Card = card;
            Authentication = authentication;
            Result = result;
        }
    }

    public class FileEventArgs : EventArgs
    {
        public Pr22.ECard Card;
        /// <summary>
        /// Each file event pairs one file with its own result code, so a failed file and a
        /// successful one arrive as separate events.
        /// </summary>
        public Pr22.ECardHandling.File FileId;
        public Pr22.Exceptions.ErrorCodes Result;

        public FileEventArgs( Pr22.ECard card, Pr22.ECardHandling.File fileId, Pr22.Exceptions.ErrorCodes result )
        {
            Card = card;
            FileId = fileId;
            Result = result;
        }
    }

    public class UpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the single constructor argument unchanged.
        /// </summary>
        public int part;

        public UpdateEventArgs( int param1 )
        {
            part = param1;
        }
    }
}
