/*
 * Reads the processes attached to one data box; each entry pairs a channel id and a
 * DataBoxProcessType with creation details and a flag for waiting on a response.
 */
using System;
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;
using fenlaNex.Core.Common.DataBox;

namespace fenlaNex.Core.Service.V1.DataBox
{
	public class GetProcessesByDataBoxIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int DataBoxId { get; set; }
	}

	public class GetProcessesByDataBoxIdResponse : IStatusCodeResponse<GetProcessesByDataBoxIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public DataBoxProcessInformation[] Entries { get; set; }

		/// <summary>
		/// Also used as the element type of SetProcessesByDataBoxIdRequest, so its fields define
		/// both the read and the write shape.
		/// </summary>
		public class DataBoxProcessInformation
		{
			public string ChannelId { get; set; }
			public DataBoxProcessType Type { get; set; }

			public CreationInformation Created { get; set; }

			public bool WaitForResponse { get; set; }

			/// <summary>
			/// Creation stamp; On is a non-nullable DateTime, so an unset value is
			/// DateTime.MinValue, and ByUserId defaults to 0.
			/// </summary>
			public class CreationInformation
			{
				public DateTime On { get; set; }
				public int ByUserId { get; set; }
			}
		}
		
		public enum StatusCode
		{
			Success = 0
		}
	}
}
