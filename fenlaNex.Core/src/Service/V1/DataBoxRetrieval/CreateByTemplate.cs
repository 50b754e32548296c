/*
 * Creates a data box retrieval from a template record; GetByIdResponse here resolves within the
 * DataBoxRetrieval namespace, and the response reports Success, DataboxNotFound or
 * MessagesOfWrongDatabox together with a nullable id.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.DataBoxRetrieval
{
	public class CreateByTemplateRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public GetByIdResponse.DataBoxRetrievalInformation DataBoxRetrieval { get; set; }
	}

	public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
		
		public int? DataBoxRetrievalId { get; set; }

		public enum StatusCode
		{
			Success = 0,
			
			DataboxNotFound = 1,
			
			MessagesOfWrongDatabox = 2
		}
	}
}
