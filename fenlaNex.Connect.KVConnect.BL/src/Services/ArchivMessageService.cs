/*
 * Keeps a message archive as files in one directory, where each message is a raw .eml file plus a
 * JSON .info file that share one base name: the message id without its angle brackets. Connect
 * sets the directory, and every call except GetMessagesAsync combines file paths with it, so
 * Connect must run first; Disconnect clears it again. Listing reads only the .info files, so an
 * .eml file without its .info file is never listed. For an outbox archive the listed state becomes
 * VersendetMdn once HandleMDN has stored an MDN id in the .info file. Every method does its file
 * work synchronously and returns an already completed task.
 */
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Mime;
using com.telvenor.KVConnectClient.Mime.MimeKit;
using fenlaNex.Connect.KVConnect.BL.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace fenlaNex.Connect.KVConnect.BL.Services
{
    public class ArchivMessageService : IMessageService
    {
        /// <summary>
        /// Set once in the constructor; GetMessagesAsync uses it to pick the state it reports.
        /// </summary>
        public ArchivType Type { get; private set; }
        /// <summary>
        /// The archive directory; it is null before Connect and after Disconnect.
        /// </summary>
        public string Path { get; private set; }

        public enum ArchivType
        {
            Inbox = 0,
            Outbox
        }

        /// <summary>
        /// Only GetMessageAsync uses this, to parse stored .eml bytes back into a message object.
        /// </summary>
        MimeKitFactory messageFactory = new MimeKitFactory();

        public ArchivMessageService(ArchivType archivType)
        {
            this.Type = archivType;
        }

        /// <summary>
        /// A null or empty path is stored as given and no directory is created; GetMessagesAsync
        /// then returns an empty list.
        /// </summary>
        public void Connect(string path)
        {
            this.Path = path;
            if (!string.IsNullOrEmpty(this.Path) && !Directory.Exists(this.Path))
            {
                Directory.CreateDirectory(this.Path);
            }
        }

        public void Disconnect()
        {
            this.Path = null;
        }

        public Task<List<MessageMetaInfoWithState>> GetMessagesAsync(CancellationToken cancellationToken)
        {
            List<MessageMetaInfoWithState> retList = new List<MessageMetaInfoWithState>();
            // An unset or missing directory gives an empty list instead of an error.
            if (!string.IsNullOrEmpty(this.Path) && Directory.Exists(this.Path))
            {
                // get message meta info of info files
                string[] files = Directory.GetFiles(this.Path, "*.info", SearchOption.TopDirectoryOnly);

                foreach (string file in files)
                {
                    string fContent = File.ReadAllText(file);
                    // Empty .info files are skipped; a file with content that is not valid JSON
                    // makes the deserializer throw and ends the whole listing.
                    if(!String.IsNullOrEmpty(fContent))
                    {
                        ArchivMessageInfo amin = JsonConvert.DeserializeObject<ArchivMessageInfo>(fContent);
                        // The info's Date is formatted with its offset, and a missing date becomes
                        // an empty string.
                        MessageMetaInfoWithState mi = new MessageMetaInfoWithState()
                        {
                            MessageId = amin.MessageId,
                            Subject = amin.Subject,
                            From = amin.From,
                            To = amin.To,
                            Date = amin.Date?.ToString("yyyy-MM-dd HH:mm:ss zzz") ?? "",
                            KVCSenderSystem = amin.KVCSenderSystem,
                            KVCDienstkennung = amin.KVCDienstkennung,
                            AttachmentCount = amin.AttachmentCount
                        };

                        // In an outbox archive, HandleMDN's stored MdnId switches the state from
                        // Versendet to VersendetMdn.
                        if (this.Type == ArchivType.Outbox)
                        {
                            mi.State = string.IsNullOrWhiteSpace(amin.MdnId) ? 
                                        MessageMetaInfoWithState.MessageState.Versendet : 
                                        MessageMetaInfoWithState.MessageState.VersendetMdn;
                        } else if(this.Type == ArchivType.Inbox)
                        {
                            mi.State = MessageMetaInfoWithState.MessageState.Empfangen;
                        }

                        retList.Add(mi);
                    }
                }
            }

            return Task.FromResult(retList);
        }

        public Task<com.telvenor.KVConnectClient.Messages.Message> SendMessageAsync(com.telvenor.KVConnectClient.Messages.Message message, CancellationToken cancellationToken)
        {
            string messageId = message.MessageId;
            // The id is stripped of one leading '<' and one trailing '>', so "<abc@host>" is
            // stored as abc@host; the other methods strip the id the same way to find the same
            // files.
            if (messageId.StartsWith("<")) messageId = messageId.Substring(1);
            if (messageId.EndsWith(">")) messageId = messageId.Substring(0, messageId.Length - 1);
            // Nothing is written when Raw is null, and the message is returned unchanged.
            if (message.Raw != null)
            {
                // save eml file
                if(String.IsNullOrEmpty(messageId))
                {
                    // The generated id is used only for the file names and the .info record; the
                    // message object itself keeps its empty id.
                    messageId = Guid.NewGuid().ToString() + "@dummy";
                    
                }
                // Ids containing characters that are invalid in file names, such as '/', are
                // rejected before any file is written.
                if (!IsArchivFileName(messageId))
                {
                    throw new ArgumentException("Ungültige Message-ID für das Archiv: " + messageId, nameof(message));
                }
                string newFilePath = System.IO.Path.Combine(Path, messageId);
                // The .eml file is written before the .info file, so if the second write fails,
                // the .eml file stays in place but is not listed.
                File.WriteAllBytes(newFilePath + ".eml", message.Raw);

                // AttachmentCount is 0 when the message does not implement IAttachmentSupport or
                // its attachment list is null.
                ArchivMessageInfo ami = new ArchivMessageInfo()
                {
                    MessageId = messageId,
                    From = message.From,
                    To = message.To,
                    Subject = message.Subject,
                    KVCDienstkennung = message.Dienstkennung,
                    KVCSenderSystem = message.SenderSystem,
                    Date = message.SendDate,
                    AttachmentCount = (message as IAttachmentSupport)?.Attachments?.Count ?? 0
                };
                var jsonInfo = JsonConvert.SerializeObject(ami);
                File.WriteAllText(newFilePath + ".info", jsonInfo);

            }
            return Task.FromResult(message);
        }

        public Task<com.telvenor.KVConnectClient.Messages.Message> GetMessageAsync(string messageId, CancellationToken cancellationToken)
        {
            if (messageId.StartsWith("<")) messageId = messageId.Substring(1);
            if (messageId.EndsWith(">")) messageId = messageId.Substring(0, messageId.Length - 1);
            if (!IsArchivFileName(messageId))
            {
                // An invalid id and a missing .eml file both give a completed task with a null
                // result, not an exception.
                return Task.FromResult(default(com.telvenor.KVConnectClient.Messages.Message));
            }
            string file = System.IO.Path.Combine(this.Path, messageId + ".eml");
            if (File.Exists(file))
            {
                // get message from eml file
                byte[] messageBytes = File.ReadAllBytes(file);
                return Task.FromResult(this.messageFactory.CreateMessage(messageBytes));
            }
            return Task.FromResult(default(com.telvenor.KVConnectClient.Messages.Message));
        }

        public Task DeleteMessageAsync(string messageId, CancellationToken cancellationToken)
        {
            if (messageId.StartsWith("<")) messageId = messageId.Substring(1);
            if (messageId.EndsWith(">")) messageId = messageId.Substring(0, messageId.Length - 1);
            if (!IsArchivFileName(messageId))
            {
                // A completed Task<int> serves as the plain Task here; missing files are ignored
                // and each of the two files is deleted on its own.
                return Task.FromResult(default(int));
            }
            string fileBase = System.IO.Path.Combine(this.Path, messageId);
            if (File.Exists(fileBase + ".info"))
            {
                File.Delete(fileBase + ".info");
            }
            if (File.Exists(fileBase + ".eml"))
            {
                File.Delete(fileBase + ".eml");
            }

            return Task.FromResult(default(int));
        }

        /// <summary>
        /// Finds the archived message by the MDN's original message id, stripped of its brackets
        /// just as in SendMessageAsync, and returns true only when that message's .info file
        /// exists, has content and was rewritten.
        /// </summary>
        public bool HandleMDN(MDNMessage mdn)
        {
            string orgMessageId = mdn.OriginalMessageId;
            if (String.IsNullOrWhiteSpace(orgMessageId)) return false;
            if (orgMessageId.StartsWith("<")) orgMessageId = orgMessageId.Substring(1);
            if (orgMessageId.EndsWith(">")) orgMessageId = orgMessageId.Substring(0, orgMessageId.Length - 1);
            if (!IsArchivFileName(orgMessageId)) return false;

            // check if message is in the archive
            string file = System.IO.Path.Combine(this.Path, orgMessageId + ".info");
            
            if (File.Exists(file))
            {
                var fContent = File.ReadAllText(file);
                if (!String.IsNullOrEmpty(fContent))
                {
                    ArchivMessageInfo archInfo = JsonConvert.DeserializeObject<ArchivMessageInfo>(fContent);
                    // Any earlier MdnId is overwritten; the .eml file is left untouched.
                    archInfo.MdnId = mdn.MessageId;
                    var jsonInfo = JsonConvert.SerializeObject(archInfo);
                    File.WriteAllText(file, jsonInfo);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Null and empty ids also fail this check.
        /// </summary>
        private static bool IsArchivFileName(string messageId)
        {
            return !string.IsNullOrEmpty(messageId)
                && messageId.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
