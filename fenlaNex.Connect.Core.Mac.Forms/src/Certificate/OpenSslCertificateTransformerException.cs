/*
 * Exception for a failed certificate conversion; its message puts a fixed German prefix before the
 * detail passed in.
 */
using System;

namespace fenlaNex.Connect.Core.Mac.Forms.Certificate
{
    public class OpenSslCertificateTransformerException : Exception
    {
        public OpenSslCertificateTransformerException(String errorMessage) : base("Die Umwandlung des Zertifikats ist fehlgeschlagen. " + errorMessage)
        {
        }

    }
}
