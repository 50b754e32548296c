/*
 * Signals a failed or cancelled two-factor login, appending the given reason to a fixed German
 * prefix.
 */
using System;

namespace fenlaNex.Connect.ValraRo.BL.Standalone
{
    public class TwoFactorAuthenticationException : Exception
    {
        public TwoFactorAuthenticationException(string errorMessage)
            : base("Die 2-Faktor-Authentifizierung ist fehlgeschlagen. " + errorMessage)
        {

        }
    }
}
