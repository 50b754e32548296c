/*
 * Compares device trust expirations, treating a higher underlying enum number as the shorter one.
 */
namespace fenlaNex.Core.Common.User
{
	public static class DeviceTrustExpirationExtensions
	{
		public static bool IsShorterThan(this DeviceTrustExpiration self, DeviceTrustExpiration other)
		{
			return (int)self > (int)other;
		}
	}
}
