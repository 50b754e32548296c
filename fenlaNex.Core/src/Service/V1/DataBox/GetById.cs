/*
 * Fetches one data box by integer id and defines DataBoxInformation, the record that the other
 * data box messages in this namespace reuse for create, update, delete and list results.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.DataBox
{
	public class GetByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int DataBoxId { get; set; }
	}
	
	public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public DataBoxInformation DataBox { get; set; }
		
		/// <summary>
		/// Plain settable properties with no checks; the value-type fields hold zero or false
		/// whenever a caller leaves them unset.
		/// </summary>
		public class DataBoxInformation
		{
			public int Id { get; set; }

			public string Name { get; set; }
			
			public bool Active { get; set; }
			
			public int MarkAsReadTimeShift { get; set; }
			
			public string Filename { get; set; }
			
			public int CounterValue { get; set; }
			
			public int RetrievalLimit { get; set; }
		}

		public enum StatusCode
		{
			Success = 0,

			DataBoxNotFound = 1
		}
	}
}
