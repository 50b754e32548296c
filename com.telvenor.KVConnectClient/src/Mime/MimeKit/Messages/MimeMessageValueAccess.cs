/*
 * Provides IMessageValueAccess over a parsed MimeKit message, reading headers on every access
 * instead of converting to a Message first. Subject and recipients come from MimeKit's properties,
 * and the KVC values from the X-KVC headers. The original-message and reply ids come from the
 * top-level header, with a fallback search through the body's direct leaf parts. Attachments are
 * wrapped per part on each read.
 */
using System;
using com.telvenor.KVConnectClient.Messages;
using MimeKit;
using com.telvenor.KVConnectClient.Messages.Attachments;
using System.Collections.Generic;
using System.Linq;

namespace com.telvenor.KVConnectClient.Mime.MimeKit.Messages
{
    public class MimeMessageValueAccess : IMessageValueAccess
    {
        public MimeMessage MimeMessage { get; private set; }

        public MimeMessageValueAccess(MimeMessage mimeMessage)
        {
            this.MimeMessage = mimeMessage;
        }

        public string Subject
        {
            get
            {
                return MimeMessage.Subject;
            }
        }

        public string Dienstkennung
        {
            get
            {
                return MimeKitHelper.GetHeaderValue(MimeMessage, "X-KVC-Dienstkennung");
            }
        }

        public string SenderSystem
        {
            get
            {
                return MimeKitHelper.GetHeaderValue(MimeMessage, "X-KVC-Sendersystem");
            }
        }

        public string OriginalMessageId
        {
            get
            {
                // Falls back to the first direct leaf part that carries the header, which covers
                // MDNs where the id sits in the notification part.
                string id = MimeKitHelper.GetHeaderValue(MimeMessage, "Original-Message-ID");

                if(String.IsNullOrEmpty(id))
                {
                    Multipart  parts = MimeKitHelper.GetParts(MimeMessage);
                    if(parts!=null)
                    {
                        // Only parts of type MimePart are inspected; nested multiparts are skipped.
                        foreach(MimePart mp in parts.OfType<MimePart>())
                        {
                            // Keeps the first non-empty value. Later parts are still visited but
                            // not read.
                            if(String.IsNullOrEmpty(id))
                            {
                                id = MimeKitHelper.GetHeaderValue(mp, "Original-Message-ID");
                            }
                        }
                    }
                }

                return id;
            }
        }

        public string InReplyTo
        {
            get
            {
                // Same two-stage lookup as OriginalMessageId, but for In-Reply-To.
                string id = MimeKitHelper.GetHeaderValue(MimeMessage, "In-Reply-To");

                if (String.IsNullOrEmpty(id))
                {
                    Multipart parts = MimeKitHelper.GetParts(MimeMessage);
                    if (parts != null)
                    {
                        foreach (MimePart mp in parts.OfType<MimePart>())
                        {
                            if (String.IsNullOrEmpty(id))
                            {
                                id = MimeKitHelper.GetHeaderValue(mp, "In-Reply-To");
                            }
                        }
                    }
                }

                return id;
            }
        }

        public List<IAttachmentValueAccess> Attachments
        {
            get
            {
                var list = new List<IAttachmentValueAccess>();

                Multipart parts = MimeKitHelper.GetParts(MimeMessage);

                if(parts!=null)
                {
                    // Every direct part flagged as attachment is included. Unlike
                    // RAWMessageMessageCreator, this is not limited to leaf MimePart parts.
                    foreach (var se in parts.Where(x => x.IsAttachment))
                    {
                        list.Add(new MimeEntityAttachmentValueAccess(se));
                    }
                }
               

                return list;
            }
        }

        public List<string> To
        {
            get
            {
                // One entry per mailbox address, with duplicates kept and no joining, unlike
                // MessageValueAccess.To.
                return MimeMessage.To.Mailboxes.Select(x => x.Address).ToList();
            }
        }
    }
}
