/*
 * Signals failed two-factor authentication; the message is a fixed German prefix plus the given
 * detail, or the prefix alone when the detail is null.
 */
using System;

namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    public class TwoFactorAuthenticationException : Exception
    {
        public TwoFactorAuthenticationException(string errorMessage) : base(
            "Die 2-Faktor-Authentifizierung ist fehlgeschlagen. " + (errorMessage ?? string.Empty))
        {
        }
    }
}
