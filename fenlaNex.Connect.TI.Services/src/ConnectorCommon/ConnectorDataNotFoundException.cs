/*
 * Signals that connector directory data such as a service or a service version is missing; the
 * cache throws it on failed lookups.
 */
using System;
using System.Runtime.Serialization;

namespace fenlaNex.Connect.TI.Services.ConnectorCommon
{
    [Serializable]
    public class ConnectorDataNotFoundException : Exception
    {
        /// <summary>
        /// The default message says that the connector information could not be found.
        /// </summary>
        public ConnectorDataNotFoundException()
            : base("Die Konnektorinformationen konnten nicht gefunden werden.")
        {
        }

        public ConnectorDataNotFoundException(string message)
            : base(message)
        {
        }

        public ConnectorDataNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected ConnectorDataNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
