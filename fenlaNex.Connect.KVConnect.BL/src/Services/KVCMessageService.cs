/*
 * Connects to a KV-Connect system and maps its mailbox onto IMessageService. KVCService keeps the
 * sending system name and a Client, which ConnectAsync creates and logs in for a named system and
 * Disconnect drops. Every KVCMessageService method throws unless ConnectAsync has produced a
 * Client. Besides listing, sending, fetching and deleting, it filters the server's short message
 * list by sender and subject, optionally checks each candidate's original message id to find
 * answers to a sent message, and checks whether a message's MDN request can be answered.
 */
using com.telvenor.KVConnectClient.Messages;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using com.telvenor.KVConnectClient.System;
using com.telvenor.KVConnectClient;
using fenlaNex.Connect.KVConnect.BL.Models;

namespace fenlaNex.Connect.KVConnect.BL.Services
{
    public abstract class KVCService
    {
        public String SendingSystem { get; private set; }
        /// <summary>
        /// Null until ConnectAsync gets past the system lookup; reset by Disconnect.
        /// </summary>
        public com.telvenor.KVConnectClient.Client Client { get; private set; }

        public KVCService(string sendingSystem)
        {
            SendingSystem = sendingSystem;
        }

        public async Task ConnectAsync(Standalone.Configuration.KVCUserConfig user, CancellationToken cancellationToken)
        {
            var system = KVConnectSysteme.GetFromName(user.KVCSystem);
            // For an unknown system name the method returns silently and leaves Client as it was.
            if (system == null) return;
            // Client is assigned before the login, so it is already set if the login throws.
            this.Client = await com.telvenor.KVConnectClient.Client.CreateAsync(system, SendingSystem, cancellationToken);
            await this.Client.ConnectAsync(user.Username, user.Password, user.KeyStore, user.Pin, cancellationToken);
        }

        public void Disconnect()
        {
            this.Client?.Disconnect();
            this.Client = null;
        }
    }

    public class KVCMessageService : KVCService, IMessageService
    {
        public KVCMessageService(string sendingSystem) : base(sendingSystem)
        {
        }

        public async Task<List<MessageMetaInfoWithState>> GetMessagesAsync(CancellationToken cancellationToken)
        {
            if (this.Client == null) throw new Exception("Kein Client initalisiert!");

            // Get all Mail meta Info
            List<com.telvenor.KVConnectClient.Messages.MessageMetaInfo> retList = await this.Client.GetMessageMetaDataListAsync(cancellationToken);
            List<MessageMetaInfoWithState> newList = new List<MessageMetaInfoWithState>();
            foreach (com.telvenor.KVConnectClient.Messages.MessageMetaInfo msg in retList)
            {
                // Every message from the server gets the state Eingegangen; the server's meta info
                // is copied through the constructor.
                MessageMetaInfoWithState nMsg = new MessageMetaInfoWithState(msg)
                {
                    State = MessageMetaInfoWithState.MessageState.Eingegangen
                };
                newList.Add(nMsg);
            }
            return newList;
        }

        public Task<Message> SendMessageAsync(Message message, CancellationToken cancellationToken)
        {
            if (this.Client == null) throw new Exception("Kein Client initalisiert!");

            // An empty sender is filled with the login account's address, which changes the
            // caller's message object.
            if (String.IsNullOrEmpty(message.From))
            {
                message.From = Client.LoginAccount.MailAddress;
            }
            return this.Client.SendMessageAsync(message, cancellationToken);
        }

        /// <summary>
        /// Returns the ids of messages that pass three checks: sender, subject and original message
        /// id. A null or empty sender filter and a null subject filter count as passed. The full
        /// message is downloaded only for messages that passed both filters, and its original id is
        /// compared with messageId after both lose their angle brackets.
        /// </summary>
        public async Task<List<string>> CheckAnswerMessageForAsync(string messageId, string subjectFilter, string fromFilter, CancellationToken cancellationToken)
        {
            if (this.Client == null) throw new Exception("Kein Client initalisiert!");

            if (messageId.StartsWith("<")) messageId = messageId.Substring(1);
            if (messageId.EndsWith(">")) messageId = messageId.Substring(0, messageId.Length - 1);

            List<MessageShortMetaInfo> msgList = await Client.GetMessageShortMetaDataListAsync(cancellationToken);
            List<String> answerList = new List<string>();
            if (msgList != null)
            {
                foreach (var msgInfo in msgList)
                {
                    // Each passed check adds one point, so 2 means both filters passed and 3 means
                    // the message also answers messageId.
                    int passCheckCount = 0;

                    if (!String.IsNullOrEmpty(fromFilter))
                    {
                        if (fromFilter.Equals(msgInfo.From)) passCheckCount++;
                    }
                    else
                    {
                        passCheckCount++;
                    }

                    // A trailing '*' turns the filter into a prefix test: "Befund*" matches
                    // "Befund 12" but not "Antwort Befund". Without '*' the match must be exact,
                    // and a null Subject never matches.
                    if (subjectFilter != null && subjectFilter.EndsWith("*"))
                    {
                        string subjectPrefix = subjectFilter.Substring(0, subjectFilter.Length - 1);
                        if (msgInfo.Subject?.StartsWith(subjectPrefix) ?? false) passCheckCount++;
                    }
                    else if (subjectFilter != null && !subjectFilter.EndsWith("*"))
                    {
                        if (msgInfo.Subject?.Equals(subjectFilter) ?? false) passCheckCount++;
                    }
                    else
                    {
                        passCheckCount++;
                    }

                    // Positionsnummer 2 => ist OriginalMessage ID
                    if (passCheckCount == 2)
                    {
                        Message message = await Client.GetMessageAsync(msgInfo.MessageId, true, true);
                        // A message that does not implement IOriginalMessageIdSupport, or has an
                        // empty original id, stays at 2 points and is not returned.
                        if (message is IOriginalMessageIdSupport)
                        {
                            var orgMsgId = ((IOriginalMessageIdSupport)message).OriginalMessageId;
                            //Prepare MessageID for Comparing
                            if (!String.IsNullOrEmpty(orgMsgId))
                            {
                                if (orgMsgId.StartsWith("<")) orgMsgId = orgMsgId.Substring(1);
                                if (orgMsgId.EndsWith(">")) orgMsgId = orgMsgId.Substring(0, orgMsgId.Length - 1);

                                if (orgMsgId.Equals(messageId)) passCheckCount++;
                            }
                        }
                    }


                    if (passCheckCount == 3)
                    {
                        answerList.Add(msgInfo.MessageId);
                    }
                }
            }

            return answerList;
        }


        /// <summary>
        /// Applies the same sender and subject filters as CheckAnswerMessageForAsync without
        /// downloading any message; 2 points means both filters passed. With both filters empty,
        /// every id on the server is returned.
        /// </summary>
        public async Task<List<string>> CheckMessagesAsync(string subjectFilter, string fromFilter, CancellationToken cancellationToken)
        {
            if (this.Client == null) throw new Exception("Kein Client initalisiert!");

            List<MessageShortMetaInfo> msgList = await Client.GetMessageShortMetaDataListAsync(cancellationToken);
            List<String> idList = new List<string>();
            if (msgList != null)
            {
                foreach (var msgInfo in msgList)
                {
                    int passCheckCount = 0;

                    if (!String.IsNullOrEmpty(fromFilter))
                    {
                        if (fromFilter.Equals(msgInfo.From)) passCheckCount++;
                    }
                    else
                    {
                        passCheckCount++;
                    }

                    if (subjectFilter != null && subjectFilter.EndsWith("*"))
                    {
                        string subjectPrefix = subjectFilter.Substring(0, subjectFilter.Length - 1);
                        if (msgInfo.Subject?.StartsWith(subjectPrefix) ?? false) passCheckCount++;
                    }
                    else if (subjectFilter != null && !subjectFilter.EndsWith("*"))
                    {
                        if (msgInfo.Subject?.Equals(subjectFilter) ?? false) passCheckCount++;
                    }
                    else
                    {
                        passCheckCount++;
                    }

                    if (passCheckCount == 2)
                    {
                        idList.Add(msgInfo.MessageId);
                    }
                }
            }
            return idList;

        }

        public Task<Message> GetMessageAsync(string messageId, CancellationToken cancellationToken)
        {
            if (this.Client == null) throw new Exception("Kein Client initalisiert!");

            return this.Client.GetMessageAsync(messageId, true, true, cancellationToken);
        }

        public Task DeleteMessageAsync(string messageId, CancellationToken cancellationToken)
        {
            if (this.Client == null) throw new Exception("Kein Client initalisiert!");

            return this.Client.DeleteMessageAsync(messageId, cancellationToken);
        }

        /// <summary>
        /// Returns true with "NO ERRORS FOUND" only when an MDN is requested, Return-Path and
        /// Disposition-Notification-To are both set and exactly equal (case-sensitive), and the
        /// client's address check reports no error. For example, "a@x" against "A@x" fails with the
        /// "different" message. Otherwise the second item gives the first reason found.
        /// </summary>
        public Tuple<bool, String> CanSendMdnValidate(Message msg)
        {
            if (this.Client == null) throw new Exception("keine Client initalisiert!");
            if (msg.RequestMDN)
            {
                if (String.IsNullOrEmpty(msg.ReturnPath))
                {
                    return new Tuple<bool, string>(false, "Return Path empty");
                }
                else if (String.IsNullOrEmpty(msg.DispositionNotificationTo))
                {
                    return new Tuple<bool, string>(false, "Disposition-Notification-To empty");
                }
                else if (!msg.DispositionNotificationTo.Equals(msg.ReturnPath))
                {
                    return new Tuple<bool, string>(false, "Disposition-Notification-To and Return-Path different");
                }
                else
                {
                    var com_result = Client.CheckAdress(msg.ReturnPath);
                    if (com_result.HasError)
                    {
                        // All messages from the address check are joined into one reason string,
                        // separated by "; ".
                        return new Tuple<bool, string>(false, String.Join("; ", com_result.Messages));
                    }
                    return new Tuple<bool, string>(true, "NO ERRORS FOUND");
                }

            }
            else
            {
                return new Tuple<bool, string>(false, "NO MDN REQUESTED");
            }
        }

    }
}
