/*
 * Signals that no matching HBA was found, as a ConnectorDataNotFoundException with German default
 * messages; the protected constructor passes serialization data on to the base.
 */
using System;
using System.Runtime.Serialization;

namespace fenlaNex.Connect.TI.Services.ConnectorCommon
{
    [Serializable]
    public class HbaNotfoundException : ConnectorDataNotFoundException
    {
        public HbaNotfoundException()
            : base("Es wurde keine HBA gefunden.")
        {
        }

        /// <summary>
        /// Both values go into the message as given, e.g. terminal "T1" and ICCSN "80" give
        /// "...TerminalId=T1 und ICCSN=80 gefunden."; a null value leaves its slot empty.
        /// </summary>
        public HbaNotfoundException(string cardTerminalId, string iccsn)
            : base("Es wurde keine HBA mit TerminalId=" + cardTerminalId + " und ICCSN=" + iccsn + " gefunden.") { }

        public HbaNotfoundException(string message)
            : base(message)
        {
        }

        public HbaNotfoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected HbaNotfoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
