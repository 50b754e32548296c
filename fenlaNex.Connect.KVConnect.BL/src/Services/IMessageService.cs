/*
 * Declares asynchronous message operations, each of which can be cancelled by token. One lists the
 * metadata and state of messages, one sends a message and returns a Message, and two either fetch
 * or delete a message by its id.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using com.telvenor.KVConnectClient.Messages;
using fenlaNex.Connect.KVConnect.BL.Models;

namespace fenlaNex.Connect.KVConnect.BL.Services
{
    public interface IMessageService
    {
        Task<List<MessageMetaInfoWithState>> GetMessagesAsync(CancellationToken cancellationToken);

        Task<Message> SendMessageAsync(Message message, CancellationToken cancellationToken);

        Task<Message> GetMessageAsync(string messageId, CancellationToken cancellationToken);

        Task DeleteMessageAsync(string messageId, CancellationToken cancellationToken);
    }
}
