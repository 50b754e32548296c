/*
 * Full header set of a message, mapped by RestSharp from a "header" element. It extends the short
 * form with date, recipient, the KVC sender system and Dienstkennung, and the MIME headers.
 */
using System;
using RestSharp.Deserializers;

namespace com.telvenor.KVConnectClient.Messages
{
    [DeserializeAs(Name = "header", Content = true)]
    public class MessageMetaInfo: MessageShortMetaInfo
    {
        [DeserializeAs(Name = "date")]
        public String Date { get; set; }

        [DeserializeAs(Name = "content-transfer-encoding")]
        public String ContentTransferEncoding { get; set; }

        [DeserializeAs(Name = "to")]
        public String To { get; set; }

        [DeserializeAs(Name = "x-kvc-sendersystem")]
        public String KVCSenderSystem { get; set; }

        [DeserializeAs(Name = "x-kvc-dienstkennung")]
        public String KVCDienstkennung { get; set; }

        /// <summary>
        /// Held as a number rather than text, unlike every other header here, so "1.0" arrives as
        /// 1.0f.
        /// </summary>
        [DeserializeAs(Name = "mime-version")]
        public Single MimeVersion { get; set; }

        [DeserializeAs(Name = "content-disposition")]
        public String ContentDisposition { get; set; }

        [DeserializeAs(Name = "content-type")]
        public String ContentType { get; set; }
    }
}
