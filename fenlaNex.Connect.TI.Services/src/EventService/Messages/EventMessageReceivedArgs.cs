/*
 * Event arguments pairing a parsed EventMessage with a raw message string.
 */
using fenlaNex.Connect.TI.Services.EventService.Messages.Models;
using System;

namespace fenlaNex.Connect.TI.Services.EventService.Messages
{
    public class EventMessageReceivedArgs : EventArgs
    {
        public EventMessage EventMessage { get; set; }

        public string RawMessage { get; set; }
    }
}
