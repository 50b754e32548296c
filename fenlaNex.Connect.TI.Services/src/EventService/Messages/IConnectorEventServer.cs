/*
 * Contract for a disposable component that is started with StartAsync, stopped with Stop, and
 * reports received messages through OnMessageReceived.
 */
using fenlaNex.Connect.TI.Services.EventService;
using System;
using System.Threading.Tasks;

namespace fenlaNex.Connect.TI.Services.EventService.Messages
{
    public interface IConnectorEventServer : IDisposable
    {
        event EventHandler<EventMessageReceivedArgs> OnMessageReceived;

        Task StartAsync();

        void Stop();
    }
}
