/*
 * Exception that carries a list of validation message keys. The keys, joined with ", ", become the
 * exception message, and GetObjectData stores them under "Messages" before adding the base data.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace com.telvenor.KVConnectClient.Validate
{
    [Serializable]
    public class KVConnectValidateException : KVConnectException
    {
        public string[] Messages { get; private set; }

        public KVConnectValidateException(string[] messages) : base(string.Join(", ", messages))
        {
            this.Messages = messages;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Messages", this.Messages);
            base.GetObjectData(info, context);
        }
    }
}
