/*
 * Creates a form block item from a FormBlockItemInfo template; the response returns
 * NewFormBlockItemId, a non-nullable int that stays 0 if never assigned.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;


namespace fenlaNex.Core.Service.V1.FormBlockItem
{
	public class CreateByTemplateRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public GetByIdResponse.FormBlockItemInfo FormBlockItem { get; set; }
	}

	public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public int NewFormBlockItemId { get; set; }
		

		public enum StatusCode
		{
			Success = 0
		}
	}
}
