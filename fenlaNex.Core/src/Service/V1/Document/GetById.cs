/*
 * Fetches one document by integer id and defines DocumentInfo, the record GetListByLaboratoryId
 * reuses; it combines metadata, typed settings from the imported namespaces and the raw file bytes
 * in one object.
 */
using System;
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;
using fenlaNex.Core.Api.V2.Response.SignalR;
using fenlaNex.Core.Common.Document;


namespace fenlaNex.Core.Service.V1.Document
{
	public class GetByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int DocumentId { get; set; }
	}
	
	public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public DocumentInfo Document { get; set; }

		public class DocumentInfo
		{
			public int Id { get; set; }
			public int LaboratoryId { get; set; }
			public string Name { get; set; }
			public RequestDocumentType DefaultPrinterType { get; set; }
			public string Filename { get; set; }
			public DocumentType Type { get; set; }
			public DigitalPatternType DigitalPattern { get; set; }
			public BarcodeType BarcodeType { get; set; }
			public string BarcodePrefix { get; set; }
			public string BarcodeSuffix { get; set; }
			public string DocumentKey { get; set; }
			public string Descriptor { get; set; }
			/// <summary>
			/// Nullable, so a document can have no recorded modification time.
			/// </summary>
			public DateTime? LastModification { get; set; }
			public bool IsRepoitem { get; set; }
			public bool IsTemplate { get; set; }
			public string ItemRepoId { get; set; }
			public string ItemRepoType { get; set; }
			/// <summary>
			/// Whole file as a byte array, carried inside every DocumentInfo, including each entry
			/// of a list response.
			/// </summary>
			public byte[] FileContent { get; set; }

			/// <summary>
			/// Nullable; a document may have no user id.
			/// </summary>
			public int? UserId { get; set; }

			public bool ShouldPrintDocument { get; set; }
		}

		public enum StatusCode
		{
			Success = 0,

			DocumentNotFound = 1
		}
	}
}
