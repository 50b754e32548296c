/*
 * Minimal header view mapped by RestSharp from a "header" element: message id, sender and subject.
 * MessageMetaInfo adds the remaining headers.
 */
using System;
using System.Xml.Serialization;
using RestSharp.Deserializers;

namespace com.telvenor.KVConnectClient.Messages
{
    [DeserializeAs(Name = "header", Content = true)]
    public class MessageShortMetaInfo
    {
        [DeserializeAs(Name = "message-id")]
        public String MessageId { get; set; }

        [DeserializeAs(Name = "from")]
        public String From { get; set; }

        [DeserializeAs(Name = "subject")]
        public String Subject { get; set; }
    }
}
