using System;
using System.Collections.Generic;
using System.IO;

namespace fenlaNex.Connect.TI.Services.MailService
{
    /// <summary>
    /// Divides attachments in chunks, where chunk limitations can be the maximum byte size of a chunk
    /// or the maximum number of attachments per chunk.
    /// </summary>
    public class AttachmentDivider
    {
        /// <summary>
        /// Upper bound on attachments per chunk; a chunk stops growing once it holds this many
        /// files.
        /// </summary>
        private const int DefaultMaximumAttachmentsCount = 30;
        /// <summary>
        /// 14 * 1024 * 1024 = 14680064, compared against Base64 length, not raw file size.
        /// </summary>
        private const int DefaultMaximumAttachmentsBytes = 14680064; // 14 MB in bytes

        private readonly int _maximumAttachmentsCount;
        private readonly int _maximumAttachmentsBytes;

        /// <summary>
        /// 14MB bzw. 30 Dateien als Maximum für einen Chunk
        /// </summary>
        public AttachmentDivider() : this(DefaultMaximumAttachmentsCount, DefaultMaximumAttachmentsBytes)
        {
        }

        public AttachmentDivider(int maximumAttachmentsCount, int maximumAttachmentsBytes)
        {
            _maximumAttachmentsCount = maximumAttachmentsCount;
            _maximumAttachmentsBytes = maximumAttachmentsBytes;
        }

        /// <summary>
        /// Takes attachments from the front of the list until a limit is hit, and does not remove
        /// them; the caller must drop the returned items before asking for the next chunk. Missing
        /// files are skipped, so they never appear in any chunk.
        /// </summary>
        public List<KbvAttachment> GetNextChunk(List<KbvAttachment> attachments)
        {
            // Base64 encoding inflates binary -> ASCII data by ~33%, so the Base64 size is what counts
            var totalSize = 0L;
            var chunkList = new List<KbvAttachment>();
            var chunkAttachmentCount = 0;

            foreach (var attachment in attachments)
            {
                if (File.Exists(attachment.FilePath))
                {
                    var encodedAttachment = File.ReadAllBytes(attachment.FilePath);
                    // Base64 length is 4 * ceil(n / 3); a 3000000-byte file counts as 4000000.
                    var encodedAttachmentSize = Convert.ToBase64String(encodedAttachment).Length;

                    // The byte limit is exclusive: a chunk whose Base64 total would reach exactly
                    // the limit is cut before this file. A single file at or above the limit
                    // yields an empty chunk.
                    if (totalSize + encodedAttachmentSize >= _maximumAttachmentsBytes || chunkAttachmentCount == _maximumAttachmentsCount)
                    {
                        break;
                    }

                    chunkList.Add(attachment);
                    chunkAttachmentCount++;
                    totalSize += encodedAttachmentSize;
                }
            }

            return chunkList;
        }
    }
}
