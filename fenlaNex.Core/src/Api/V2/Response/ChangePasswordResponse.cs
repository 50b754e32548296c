/*
 * Reports a password change outcome as a status value plus error text.
 */
namespace fenlaNex.Core.Api.V2.Response
{
	public class ChangePasswordResponse
	{
		public ChangePasswordResponseStatus Status { get; set; }

		public string ErrorMessage { get; set; }
	}
}
