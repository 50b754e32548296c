/*
 * Exception whose message is the given text prefixed with a fixed German sentence saying
 * two-factor authentication failed.
 */
using System;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone
{
	public class TwoFactorAuthenticationException : Exception
	{
		public TwoFactorAuthenticationException(string errorMessage)
			: base("Die 2-Faktor-Authentifizierung ist fehlgeschlagen. " + errorMessage)
		{
		}
	}
}
