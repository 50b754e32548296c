/*
 * Sends KIM mail over SMTP with MailKit. One SmtpClient lives as long as the object; a caller
 * connects with TLS from the first byte, authenticates, sends and finally disconnects.
 * CreatePlainMessages builds the messages, putting each chunk of attachments that
 * AttachmentDivider returns into a message of its own, and both send methods rewrite each message
 * through MimeKitHelper before handing it on. Failures while connecting, authenticating or sending
 * are wrapped in exception types of their own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using log4net;
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using MimeKit.Text;
using Exception = System.Exception;

namespace fenlaNex.Connect.TI.Services.MailService
{
    public class MailKitSmtpClient
    {
        private readonly SmtpClient client;
        private readonly string host;
        private readonly int port;

        private static readonly ILog Log = LogManager.GetLogger(typeof(MailKitSmtpClient));

        public MailKitSmtpClient(string host, int port, X509Certificate2 clientCertificate)
        {
            this.host = host;
            this.port = port;
            // MailKit reads Timeout in milliseconds, so each network operation may take up to 10
            // seconds.
            client = new SmtpClient
            {
                Timeout = 10000
            };

            // The certificate is offered for client authentication during the TLS handshake;
            // without one no client certificate is sent.
            if (clientCertificate != null)
                client.ClientCertificates =
                    new X509CertificateCollection(new X509CertificateCollection {clientCertificate});
        }

        public async Task ConnectAsync()
        {
            // Set before connecting so it governs this handshake; the server is accepted only when
            // the platform reports no certificate policy error.
            client.ServerCertificateValidationCallback = SslCertificateValidationCallback;
            try
            {
                // SslOnConnect starts TLS at once without STARTTLS, so host and port must name an
                // implicit-TLS endpoint.
                await client.ConnectAsync(host, port, SecureSocketOptions.SslOnConnect);
            }
            catch (Exception exception)
            {
                Log.Error(exception);
                throw new MailServerConnectionFailedException(exception);
            }
        }

        public void Connect()
        {
            client.ServerCertificateValidationCallback = SslCertificateValidationCallback;
            try
            {
                client.Connect(host, port, SecureSocketOptions.SslOnConnect);
            }
            catch (Exception e)
            {
                Log.Error(e);
                throw new MailServerConnectionFailedException(e);
            }
        }

        public bool IsConnected()
        {
            return client?.IsConnected ?? false;
        }

        public bool IsAuthenticated()
        {
            return IsConnected() && client.IsAuthenticated;
        }

        public async Task DisconnectAsync()
        {
            // Passing true sends QUIT before closing; when not connected nothing happens.
            if (client.IsConnected)
                await client.DisconnectAsync(true);
        }

        public void Disconnect()
        {
            if (client.IsConnected)
                client.Disconnect(true);
        }

        public async Task AuthenticateAsync(string username, string password)
        {
            try
            {
                await client.AuthenticateAsync(username, password);
            }
            catch (Exception exception)
            {
                Log.Error(exception);
                throw new MailServerAuthenticationFailedException(exception);
            }
        }

        public void Authenticate(string username, string password)
        {
            try
            {
                client.Authenticate(username, password);
            }
            catch (Exception e)
            {
                throw new MailServerAuthenticationFailedException(e);
            }
        }

        public async Task SendMessageAsync(MimeMessage message)
        {
            try
            {
                // Sent through the same round trip as SendMessage, so the placeholder prefix is
                // stripped from the attachment names here too.
                await client.SendAsync(MimeKitHelper.CreateMessage(MimeKitHelper.ToByteArray(message)));
            }
            catch (Exception exception)
            {
                Log.Error(exception);
                throw new MailException(exception);
            }
        }

        public void SendMessage(MimeMessage message)
        {
            try
            {
                // The message is written out and parsed again so the placeholder prefix on
                // attachment names is stripped from the raw text before sending.
                var msgByte = MimeKitHelper.ToByteArray(message);
                var newMessage = MimeKitHelper.CreateMessage(msgByte);
                client.Send(newMessage);
            }
            catch (Exception exception)
            {
                Log.Error(exception);
                throw new MailException(exception);
            }
        }

        /// <summary>
        /// At least one message always comes back, since the loop body runs before the first check:
        /// no attachments give one message with only the text part. Each further pass repeats
        /// sender, recipient, subject, headers and body and carries the next chunk, until the
        /// working copy is empty.
        /// </summary>
        public List<MimeMessage> CreatePlainMessages(string sender, string receipient, string subject, string body,
            List<KbvAttachment> attachments, string serviceIdentifier, bool requestDeliveryNotification,
            string senderSystem = "", string guid = "")
        {
            // Works on a copy, so the caller's list keeps all entries while chunks are removed
            // here.
            var buffer = attachments?.ToList() ?? new List<KbvAttachment>();
            CleanupAttachments(buffer);

            var messages = new List<MimeMessage>();

            do
            {
                var message = new MimeMessage();
                message.From.Add(new MailboxAddress("", sender));
                message.To.Add(new MailboxAddress("", receipient));
                message.Subject = subject;
                // Both headers are always set, the sender system one with an empty value when none
                // is given.
                message.Headers.Add("X-KIM-Dienstkennung", serviceIdentifier);
                message.Headers.Add("X-KIM-Sendersystem", senderSystem);

                AddRequestDeliveryNotification(sender, requestDeliveryNotification, guid, message);


                var multipart = new Multipart();
                message.Body = multipart;
                AddtextBody(body, multipart);

                Log.Debug($"Neue KIM-Nachricht erstellt: \"{message}\" - Dateien im Anhang: {buffer.Count}");
                if (buffer.Any())
                {
                    var attachmentDivider = new AttachmentDivider();
                    var attachmentsList = attachmentDivider.GetNextChunk(buffer);
                    // A file deleted after CleanupAttachments ran is skipped here but still leaves
                    // the buffer with its chunk below.
                    foreach (var attachment in attachmentsList.Where(attachment => File.Exists(attachment.FilePath)))
                    {
                        var mimePart = CreateAttachment(attachment);

                        multipart.Add(mimePart);
                    }

                    // Removing the chunk is what moves the loop forward.
                    RemoveFromList(buffer, attachmentsList);
                }

                messages.Add(message);
            } while (buffer.Any());

            return messages;
        }
        
        /// <summary>
        /// Reads the whole file into memory and encodes it to Base64 with a line break every 76
        /// characters; because the MimeContent is marked Base64, MimeKit writes that text as
        /// already encoded rather than encoding it again.
        /// </summary>
        private static MimePart CreateAttachment(KbvAttachment attachment)
        {
            var provider = File.ReadAllBytes(attachment.FilePath);
            var context = Convert.ToBase64String(provider, 0, provider.Length, Base64FormattingOptions.InsertLineBreaks);
            var stream = new MemoryStream(Encoding.UTF8.GetBytes(context));

            var mimePart = new MimePart(attachment.ContentType)
            {
                Content = new MimeContent(stream, ContentEncoding.Base64)
            };

            // The placeholder prefix is removed again in MimeKitHelper.ToByteArray, leaving the
            // plain file name in the sent text. A non-ASCII name gets none: it is sent RFC 2231
            // encoded, where the prefix would be encoded with it and stay.
            var prefix = attachment.FileName.All(c => c < 128) ? MimeKitHelper.REPLACE_TO_EMPTY_STRING : "";
            mimePart.ContentType.Name = $"{prefix}{attachment.FileName}";
            mimePart.ContentTransferEncoding = ContentEncoding.Base64;
            mimePart.ContentDisposition =
                new MimeKit.ContentDisposition(MimeKit.ContentDisposition.Attachment)
                {
                    FileName = $"{prefix}{attachment.FileName}"
                };
            mimePart.Headers.Add("Content-Description", attachment.ContentDescription); 
            return mimePart;
        }

        /// <summary>
        /// Added first, so the text precedes all attachments in the multipart, and sent as UTF-8
        /// with 8bit transfer encoding.
        /// </summary>
        private static void AddtextBody(string body, Multipart mpBody)
        {
            var textPart = new TextPart(TextFormat.Plain)
            {
                Text = body
            };
            textPart.ContentType.Charset = "UTF-8";
            mpBody.Add(textPart);
            textPart.ContentTransferEncoding = ContentEncoding.EightBit;
        }

        /// <summary>
        /// Only on request: asks for a disposition notification to the sender, sets Return-Path to
        /// the sender and takes the Message-Id from guid, or a new GUID when guid is null or empty.
        /// </summary>
        private static void AddRequestDeliveryNotification(string sender, bool requestDeliveryNotification, string guid, MimeMessage message)
        {
            if (requestDeliveryNotification)
            {
                message.Headers.Add("Disposition-Notification-To", sender);
                message.Headers.Add("Return-Path", sender);
                message.MessageId = string.IsNullOrEmpty(guid) ? Guid.NewGuid().ToString() : guid;
            }
        }

        /// <summary>
        /// Collects first and removes afterwards, since removing from a List inside a foreach over
        /// it throws; each missing file is logged as a warning and dropped.
        /// </summary>
        private void CleanupAttachments(List<KbvAttachment> attachments)
        {
            var toRemove = new List<KbvAttachment>();
            foreach (var attachment in attachments)
                if (!File.Exists(attachment.FilePath))
                {
                    toRemove.Add(attachment);
                    var logMessage =
                        $"Fehler beim Anhängen einer Datei. Die Datei {attachment} wurde nicht gefunden und deshalb ignoriert.";

                    Log.Warn(logMessage);
                }

            RemoveFromList(attachments, toRemove);
        }

        /// <summary>
        /// List.Remove drops the first entry equal to each item; KbvAttachment compares by
        /// reference, so only those very objects go, one occurrence each.
        /// </summary>
        private void RemoveFromList(List<KbvAttachment> attachments, List<KbvAttachment> toRemove)
        {
            foreach (var @remove in toRemove) attachments.Remove(@remove);
        }

        private bool SslCertificateValidationCallback(object sender,
            X509Certificate certificate, X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
