/*
 * Plain data holder for one archived message's headers, sender system, KVCDienstkennung, MdnId and
 * attachment count; it has no logic of its own.
 */
using com.telvenor.KVConnectClient.Messages;
using System;

namespace fenlaNex.Connect.KVConnect.BL.Models
{
	public class ArchivMessageInfo
	{
        public String MessageId { get; set; }

		public String From { get; set; }

		public String Subject { get; set; }

        public DateTime? Date { get; set; }

		public String To { get; set; }

		public String KVCSenderSystem { get; set; }

        public String KVCDienstkennung { get; set; }

        public string MdnId { get; set; }

		public int AttachmentCount { get; set; }
	}
}
