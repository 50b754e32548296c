/*
 * Turns a raw event message string into an EventMessage: ReadEventMessage checks the prefix, skips
 * a fixed-length header and parses the rest as XML, then ReadEventMessageData fills the fields.
 * Every failure path returns a default EventMessage instead of null or a thrown exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using fenlaNex.Connect.TI.Services.EventService.Messages.Models;
using log4net;

namespace fenlaNex.Connect.TI.Services.EventService.Messages
{
    public class CetpReader
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(CetpReader));

        /// <summary>
        /// Number of leading characters skipped before the XML body; a 7-character input is
        /// rejected before any parsing.
        /// </summary>
        private const int HeaderOffset = 8;

        public EventMessage ReadEventMessage(string fullMessage)
        {
            if (string.IsNullOrEmpty(fullMessage) || fullMessage.Length < HeaderOffset) return new EventMessage();
            if (!fullMessage.StartsWith("cetp", StringComparison.OrdinalIgnoreCase)) return new EventMessage();
            var xmlMessage = string.Empty;
            try
            {
                xmlMessage = fullMessage.Substring(HeaderOffset).Trim();
                var xDocument = XDocument.Load(new StringReader(xmlMessage));
                // Element names are qualified with the value of the root's first namespace
                // declaration; without one, XNamespace.Get receives null and throws, which the
                // catch below handles.
                var namespaceUrl = xDocument.Root.Attributes().Where(nsi => nsi.IsNamespaceDeclaration)
                    .Select(e => e.Value).FirstOrDefault();
                var ns = XNamespace.Get(namespaceUrl);

                var eventMessage = new EventMessage();
                ReadEventMessageData(xDocument, ns, eventMessage);

                return eventMessage;
            }
            catch (Exception e)
            {
                // The trimmed XML is logged with the exception, and the error is swallowed so the
                // caller gets an empty message.
                Log.Error("Fehler beim Parsen der Ereignisnachricht: '" + xmlMessage + "'", e);
            }

            return new EventMessage();
        }

        private void ReadEventMessageData(XDocument xDocument, XNamespace ns, EventMessage eventMessage)
        {
            var eventTopic = xDocument.Root.Element(ns + "Topic")?.Value ?? "";
            eventMessage.Topic = eventTopic.GetValueFromStringValue<EventTopic>();
            eventMessage.Severity = xDocument.Root.Element(ns + "Severity")?.Value ?? "";
            eventMessage.Type = xDocument.Root.Element(ns + "Type")?.Value ?? "";
            eventMessage.SubscriptionId = xDocument.Root.Element(ns + "SubscriptionID")?.Value ?? "";
            // Missing Topic, Severity, Type, SubscriptionID, Key or Value elements become empty
            // strings. A missing Message element makes Elements be called on null, and that
            // exception ends in the catch of ReadEventMessage.
            eventMessage.Parameters = xDocument.Root.Element((ns + "Message")).Elements(ns + "Parameter")
                .Select(p => new KeyValuePair<string, string>(
                    p.Element(ns + "Key")?.Value ?? "",
                    p.Element(ns + "Value")?.Value ?? "")).ToList();
        }
    }
}
