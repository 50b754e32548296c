/*
 * Request and response for creating a laboratory from a template: the request pairs a token with a
 * full LaboratoryInfo, and the response returns NewLaboratoryId with a status and description.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Laboratory
{
	public class CreateByTemplateRequest : INeedTokenRequest
	{
		public string Token { get; set; }
		public GetByIdResponse.LaboratoryInfo LaboratoryInfo { get; set; }
	}


	public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
	{
		/// <summary>
		/// Zero is success; values 1 to 7 each name a separate rejection reason for the template's
		/// data.
		/// </summary>
		public enum StatusCode
		{
			Success = 0,
			OrderNumberLengthInvalid = 1,
			OrderNumberFormatInvalid = 2,
			MaterialsWithoutALabelDetected = 3,
			LaboratoryIdentAlreadyUsed = 4,
			SubjectAreaNotSpecifiedOrInvalid = 5,
			ResultDocumentArchivePathNotSpecified = 6,
			OrderNumberFormatContainsAWithoutArw = 7
		}

		public int NewLaboratoryId { get; set; }
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }
	}
}
