/*
 * Holds only a nullable taking time for the order's material.
 */
using System;

namespace fenlaNex.Core.Api.V2.Response.SignalR
{
    public class ReceiveOrderNotificationOrder
    {
        public DateTime? TakingDateTime { get; set; }
    }
}
