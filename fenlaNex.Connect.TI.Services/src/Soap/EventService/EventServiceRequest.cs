/*
 * Builds SOAP request envelopes for the connector's event service as XML strings, and declares the
 * body shapes for both directions. Each public builder puts one operation into a fresh RequestBody
 * inside a SoapRequest. It then hands the envelope to BuildXmlString, which serializes it with
 * XmlSerializer. ResponseBody mirrors RequestBody for the two reply operations, and Status holds a
 * single Result text. No state is shared between calls.
 */
namespace fenlaNex.Connect.TI.Services.Soap.EventService
{
    using System.Xml.Serialization;

    [XmlRoot(ElementName = "Status", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
    public class Status
    {
        [XmlElement(ElementName = "Result", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public string Result { get; set; }
    }
    /// <summary>
    /// Only one operation property is set per request. XmlSerializer omits element properties that
    /// are null, so the unset operation does not appear in the body.
    /// </summary>
    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class RequestBody
    {
        [XmlElement(ElementName = "GetCardTerminals", Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
        public GetCardTerminals GetCardTerminals { get; set; }

        [XmlElement(ElementName = "GetCards", Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
        public GetCards GetCards { get; set; }
    }

    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ResponseBody
    {
        [XmlElement(ElementName = "GetCardsResponse", Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
        public GetCardsResponse GetCardsResponse { get; set; }

        [XmlElement(ElementName = "GetCardTerminalsResponse", Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
        public GetCardTerminalsResponse GetCardTerminalsResponse { get; set; }
    }



    public class EventServiceSoapContracts
    {
        /// <summary>
        /// Parameter order differs from element order. terminalId becomes CtId, slotId becomes
        /// SlotId and cardType becomes CardType, and they are written in the GetCards declaration
        /// order: CtId, SlotId, CardType. Mandantwide is always the text "true".
        /// </summary>
        public static string BuildGetCardsEnvelope(Context context, string terminalId, string cardType, string slotId)
        {
            SoapRequest env = new SoapRequest()
            {
                Body = new RequestBody()
                {
                    GetCards = new GetCards()
                    {
                        Context = context,
                        CtId = terminalId,
                        SlotId = slotId,
                        CardType = cardType,
                        Mandantwide = "true"
                    }
                }
            };

            return BuildXmlString(env);
        }

        public static string BuildGetCardTerminalsEnvelope(Context context)
        {
            SoapRequest env = new SoapRequest()
            {
                Body = new RequestBody()
                {
                    GetCardTerminals = new GetCardTerminals()
                    {
                        Context = context
                    }
                }
            };

            return BuildXmlString(env);
        }

        private static string BuildXmlString(SoapRequest env)
        {
            // The serializer is built from the runtime type of env. StringWriter reports UTF-16,
            // so the XML declaration at the top of the returned string names utf-16.
            System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(env.GetType());
            using (System.IO.StringWriter sw = new System.IO.StringWriter())
            {
                xmlSerializer.Serialize(sw, env);
                return sw.ToString();
            }
        }
    }
}
