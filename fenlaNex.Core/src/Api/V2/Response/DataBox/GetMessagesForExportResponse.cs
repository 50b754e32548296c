using ResultGetByIdResponse = fenlaNex.Core.Service.V1.Result.GetByIdResponse;
using SenderGetByIdResponse = fenlaNex.Core.Service.V1.Sender.GetByIdResponse;
using LaboratoryGetByIdResponse = fenlaNex.Core.Service.V1.Laboratory.GetByIdResponse;
using ResultDataGetByIdResponse = fenlaNex.Core.Service.V1.ResultData.GetByIdResponse;

namespace fenlaNex.Core.Api.V2.Response.DataBox
{
    /// <summary>
    /// Response for GetMessagesForExport which contains data for export
    /// </summary>
    public class GetMessagesForExportResponse
    {
        /// <summary>
        /// The export entries.
        /// </summary>
        public GetMessagesForExportResponseEntry[] Entries { get; set; }
        
        /// <summary>
        /// The export entries.
        /// </summary>
        public GetMessagesForExportDataBoxResponseEntry[] DataBoxEntries { get; set; }

        /// <summary>
        /// Class for entries of databoxes
        /// </summary>
        public class GetMessagesForExportResponseEntry
        {
            /// <summary>
            /// Databox ID.
            /// </summary>
            public int DataBoxId { get; set; }

            /// <summary>
            /// Gets or sets the filename.
            /// </summary>
            /// <value>
            /// The filename.
            /// </value>
            public string Filename { get; set; }

            /// <summary>
            /// Pattern of the file name.
            /// </summary>
            public string FilenamePattern { get; set; }

            /// <summary>
            /// Gets or sets the content.
            /// </summary>
            /// <value>
            /// The content.
            /// </value>
            public byte[] Content { get; set; }

            /// <summary>
            /// Gets or sets the result, if it is a result.
            /// </summary>
            /// <value>
            /// Result.
            /// </value>
            public ResultGetByIdResponse.ResultInfo Result { get; set; }

            /// <summary>
            /// Gets or sets the sender, if it is a send document.
            /// </summary>
            /// <value>
            /// Sender.
            /// </value>
            public SenderGetByIdResponse.SenderInfo Sender { get; set; }

            /// <summary>
            /// Gets or sets the laboratory, if it is a send document.
            /// </summary>
            /// <value>
            /// Laboratory.
            /// </value>
            public LaboratoryGetByIdResponse.LaboratoryInfo Laboratory { get; set; }

            /// <summary>
            /// Gets or sets the resultData, if it is a result.
            /// </summary>
            /// <value>
            /// ResultData.
            /// </value>
            public ResultDataGetByIdResponse.ResultDataInfo[] ResultData { get; set; }

            /// <summary>
            /// Gets or sets the documents, if it is a result.
            /// </summary>
            /// <value>
            /// Documents.
            /// </value>
            public GetMessagesForExportResponseEntryDocument[] Documents { get; set; }
        }

        /// <summary>
        /// Class for documents
        /// </summary>
        public class GetMessagesForExportResponseEntryDocument
        {
            /// <summary>
            /// Gets or sets the ID.
            /// </summary>
            /// <value>
            /// The ID.
            /// </value>
            public int Id { get; set; }

            /// <summary>
            /// Gets or sets the title.
            /// </summary>
            /// <value>
            /// The title.
            /// </value>
            public string Title { get; set; }

            /// <summary>
            /// Gets or sets the description.
            /// </summary>
            /// <value>
            /// The description.
            /// </value>
            public string Description { get; set; }

            /// <summary>
            /// Gets or sets the filename.
            /// </summary>
            /// <value>
            /// The filename.
            /// </value>
            public string Filename { get; set; }

            /// <summary>
            /// Gets or sets the download URL.
            /// </summary>
            /// <value>
            /// The download URL.
            /// </value>
            public string DownloadUrl { get; set; }
        }

        /// <summary>
        /// Class for number of Remaining Databox messages per DataBox
        /// </summary>
        public class GetMessagesForExportDataBoxResponseEntry
        {
            /// <summary>
            /// Databox ID.
            /// </summary>
            public int DataBoxId { get; set; }

            /// <summary>
            /// Number of Remaining Databox messages.
            /// </summary>
            public int NumberOfRemainingDataboxMessages { get; set; }
        }
    }
}
