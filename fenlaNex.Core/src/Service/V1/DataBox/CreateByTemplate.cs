/*
 * Request and response shapes for creating a data box from a filled-in DataBoxInformation record;
 * the response carries a status and an optional data box id.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.DataBox
{
	public class CreateByTemplateRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public GetByIdResponse.DataBoxInformation DataBox { get; set; }
	}

	public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		
		/// <summary>
		/// Nullable, so a response can leave the id unset; Success is the only status value the
		/// enum defines.
		/// </summary>
		public int? DataBoxId { get; set; }

		public enum StatusCode
		{
			Success = 0
		}
	}
}
