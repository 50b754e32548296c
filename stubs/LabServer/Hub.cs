/*
 * Keeps connections keyed by one generated id that serves as both token and connection id. Push
 * numbers each invocation per connection and pulses that connection's monitor. A poll or reconnect
 * waits on that monitor, drops messages at or below the client's messageId and returns the rest,
 * with the highest id as the new cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LabServer
{
    /// <summary>
    /// The server side of classic ASP.NET SignalR (protocol 2.1, as Microsoft.AspNet.SignalR.Client 2.4.2
    /// speaks it) for the hub "OrderHub", long-polling transport only: negotiate, connect, start, poll,
    /// reconnect, abort. Server-sents events and web sockets are refused, so the client falls back to long
    /// polling. Invocations pushed with Push wait in the connection's queue until the next poll takes them.
    /// </summary>
    public class Hub
    {
        public const string HubName = "OrderHub";
        /// <summary>
        /// A poll is held at most 20 seconds here, although negotiate reports a ConnectionTimeout
        /// of 110. The ASP.NET SignalR server holds a long poll up to its ConnectionTimeout.
        /// </summary>
        private static readonly TimeSpan PollHold = TimeSpan.FromSeconds(20);

        private class Connection
        {
            public string Id;
            public bool Started, Aborted;
            public readonly List<(int Id, JObject Message)> Messages = new List<(int, JObject)>();
            public int LastId;
        }

        private readonly Dictionary<string, Connection> connections = new Dictionary<string, Connection>();

        public void Answer(Call call, string action)
        {
            switch (action.ToLowerInvariant())
            {
                case "negotiate":
                    var connection = new Connection { Id = Guid.NewGuid().ToString() };
                    lock (connections) connections[connection.Id] = connection;
                    // KeepAliveTimeout is null here, which turns the client's keep-alive check
                    // off, whereas the ASP.NET SignalR server reports a value by default.
                    call.Json(200, new
                    {
                        Url = "/signalr",
                        ConnectionToken = connection.Id,
                        ConnectionId = connection.Id,
                        KeepAliveTimeout = (double?)null,
                        DisconnectTimeout = 30.0,
                        ConnectionTimeout = 110.0,
                        TryWebSockets = false,
                        ProtocolVersion = "2.1",
                        TransportConnectTimeout = 5.0,
                        LongPollDelay = 0.0
                    });
                    return;
                case "abort":
                    Connection aborted;
                    lock (connections)
                        if (connections.TryGetValue(call.Query("connectionToken") ?? "", out aborted))
                            connections.Remove(aborted.Id);
                    if (aborted != null)
                        lock (aborted)
                        {
                            aborted.Aborted = true;
                            Monitor.PulseAll(aborted); // ends a poll still waiting
                        }
                    call.Json(200, null);
                    return;
            }

            if (call.Query("transport") != "longPolling")
            {
                // The ASP.NET SignalR server also serves the webSockets and serverSentEvents
                // transports, which this stub answers with 400.
                call.Json(400, null); // only long polling here
                return;
            }
            Connection found;
            lock (connections) connections.TryGetValue(call.Query("connectionToken") ?? "", out found);
            if (found == null)
            {
                call.Json(200, new { D = 1 }); // unknown connection: tell the client it is disconnected
                return;
            }
            switch (action.ToLowerInvariant())
            {
                case "connect":
                    call.Json(200, new { C = found.LastId.ToString(), S = 1, M = new object[0] });
                    break;
                case "start":
                    found.Started = true;
                    Console.WriteLine($"SignalR connection {found.Id} started.");
                    call.Json(200, new { Response = "started" });
                    break;
                case "poll":
                case "reconnect":
                    int.TryParse(call.Query("messageId"), out int after);
                    List<JObject> messages;
                    int cursor;
                    lock (found)
                    {
                        if (found.LastId <= after && !found.Aborted) Monitor.Wait(found, PollHold);
                        found.Messages.RemoveAll(m => m.Id <= after);
                        messages = found.Messages.Select(m => m.Message).ToList();
                        cursor = Math.Max(after, found.LastId);
                    }
                    call.Json(200, new { C = cursor.ToString(), M = messages });
                    break;
                default:
                    call.Json(404, null);
                    break;
            }
        }

        /// <summary>
        /// Invokes a client method of OrderHub on one started connection, or on all of them when connectionId
        /// is null or unknown. Returns the number of connections reached.
        /// </summary>
        public int Push(string connectionId, string method, params object[] arguments)
        {
            List<Connection> targets;
            lock (connections)
            {
                targets = connections.Values.Where(c => c.Started).ToList();
                if (connectionId != null && targets.Any(c => c.Id == connectionId))
                    targets = targets.Where(c => c.Id == connectionId).ToList();
            }
            var invocation = new JObject
            {
                ["H"] = HubName,
                ["M"] = method,
                ["A"] = JArray.FromObject(arguments, JsonSerializer.CreateDefault())
            };
            foreach (var connection in targets)
                lock (connection)
                {
                    connection.Messages.Add((++connection.LastId, invocation));
                    Monitor.PulseAll(connection);
                }
            Console.WriteLine($"SignalR {method} pushed to {targets.Count} connection(s).");
            return targets.Count;
        }
    }
}
