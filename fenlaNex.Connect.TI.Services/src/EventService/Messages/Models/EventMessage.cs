/*
 * Holds the fields of one parsed event message. Every property starts as Unknown, an empty string
 * or an empty list, so the default instance that CetpReader returns on failure carries no nulls.
 */
using System.Collections.Generic;

namespace fenlaNex.Connect.TI.Services.EventService.Messages.Models
{
    public class EventMessage
    {
        public EventTopic Topic { get; set; } = EventTopic.Unknown;

        public string Type { get; set; } = string.Empty;

        public string Severity { get; set; } = string.Empty;

        public string SubscriptionId { get; set; } = string.Empty;

        public List<KeyValuePair<string, string>> Parameters { get; set; } = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Shows only the number of parameters, not their keys or values.
        /// </summary>
        public override string ToString()
        {
            return $"Ereignisnachricht: Topic: {Topic}, " +
                $"Type: {Type}, " +
                $"Severity: {Severity}, " +
                $"SubscriptionId: {SubscriptionId}, " +
                $"Parameters: {Parameters.Count}";
        }
    }
}
