/*
 * Defines the client's own exception type, serializable, with constructors for no details, a
 * message, or a message plus inner cause.
 */
using System;

namespace com.telvenor.KVConnectClient
{
    [Serializable]
    public class KVConnectException : Exception
    {
        public KVConnectException()
        {

        }

        public KVConnectException(String message) : base(message)
        {

        }

        public KVConnectException(String message, Exception inner) : base(message, inner)
        {

        }

    }
}
