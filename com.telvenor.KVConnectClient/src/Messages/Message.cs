/*
 * Common data of every KV-Connect message: addressing, ids, send date and KVC header values.
 * Subclasses fix Anwendung and set Subject, Dienstkennung and RequestMDN through the protected
 * setters.
 */
using System;

namespace com.telvenor.KVConnectClient.Messages
{
    public abstract class Message
    {
        public byte[] Raw;
        public abstract string Anwendung { get; }
        public string SenderSystem { get; set; }
        public string Dienstkennung { get; protected set; }
        public string MessageId { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public DateTime? SendDate { get; set; }
        public string Subject { get; protected set; }
        public bool RequestMDN { get; protected set; }
        public string DispositionNotificationTo { get; set; }
        public string ReturnPath { get; set; }
    }
}
