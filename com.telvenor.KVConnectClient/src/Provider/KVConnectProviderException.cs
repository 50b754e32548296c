/*
 * Serializable subclass of KVConnectException whose two constructors only pass the message and
 * optional cause to the base.
 */
using System;

namespace com.telvenor.KVConnectClient.Provider
{
    [Serializable]
    public class KVConnectProviderException : KVConnectException
    {
        public KVConnectProviderException(String message) : base(message) { }
        /// <summary>
        /// Keeps the underlying failure as the inner exception so its stack trace stays available.
        /// </summary>
        public KVConnectProviderException(String message, Exception inner) : base(message, inner) { }
    }
}
