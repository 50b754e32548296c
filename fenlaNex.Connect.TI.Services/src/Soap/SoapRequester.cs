/*
 * Sends one SOAP request over HTTP and turns error responses into readable faults. A SoapRequester
 * is built for each call with an endpoint, a SOAPAction value, the envelope text and an optional
 * client certificate. RequestAsync writes the envelope as UTF-8 into a POST request and returns
 * the whole response body as a string. When the server answers with an error status, the error
 * body is searched for a SOAP fault string, first through the TraceResponse mapping and then
 * through a plain XML lookup; a message that is found is thrown as FaultException, and otherwise
 * the original WebException is rethrown.
 */
namespace fenlaNex.Connect.TI.Services.Soap
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.ServiceModel;
    using System.Text;
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    public class SoapRequester
    {
        private readonly string _url;

        private readonly string _action;

        private readonly string _soapEnvelopeXmlString;

        private readonly System.Security.Cryptography.X509Certificates.X509Certificate2 _certificate;

        /// <summary>
        /// The URL must parse as an absolute URI and the action must be non-empty, and each failure
        /// throws ArgumentException. A null envelope throws ArgumentNullException, while a null
        /// certificate is allowed and simply sends no client certificate.
        /// </summary>
        public SoapRequester(string url, string action, string soapEnvelopeXmlString, System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
        {
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out _))
            {
                throw new ArgumentException(nameof(url));
            }

            this._url = url;

            if (string.IsNullOrEmpty(action))
            {
                throw new ArgumentException(nameof(action));
            }

            this._action = action;
            this._soapEnvelopeXmlString = soapEnvelopeXmlString ?? throw new ArgumentNullException(nameof(soapEnvelopeXmlString));
            this._certificate = certificate;
        }

        /// <summary>
        /// The request body is written synchronously in PrepareRequest before the response is
        /// awaited, so errors from that step are thrown outside the catch below and are never
        /// converted into FaultException.
        /// </summary>
        public async Task<string> RequestAsync()
        {
            var webRequest = this.PrepareRequest();

            try
            {
                using (var webResponse = await webRequest.GetResponseAsync())
                using (var reader = new StreamReader(webResponse.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException webException)
            {
                // Only a non-empty fault text causes wrapping, with the original WebException kept
                // as the fault detail; an empty result falls through to rethrow the exception with
                // its stack intact.
                var faultErrorMessage = RetrieveFaultErrorMessage(webException);
                if (!string.IsNullOrEmpty(faultErrorMessage))
                {
                    throw new FaultException<WebException>(webException, faultErrorMessage);
                }

                throw;
            }
        }

        /// <summary>
        /// Returns empty text instead of throwing for any problem while reading the error. A null
        /// Response (no HTTP reply was received), a non-HTTP response, unparsable XML or a fault
        /// without the expected elements all end in the catch.
        /// </summary>
        private static string RetrieveFaultErrorMessage(WebException webException)
        {
            if (webException == null)
            {
                throw new ArgumentNullException(nameof(webException));
            }

            try
            {
                using (var errorResponse = (HttpWebResponse)webException.Response)
                {
                    using (var stream = errorResponse.GetResponseStream())
                    {
                        return ReadResponseFromStream(stream);
                    }
                }
            }
            catch
            {
                // ignored
            }

            return string.Empty;
        }

        /// <summary>
        /// Only bodies that contain the substring Fault are parsed; any other text, including an
        /// empty body, yields empty text. An empty faultstring from the TraceResponse mapping
        /// triggers a second attempt with ReadFaultFromXml on the same text.
        /// </summary>
        private static string ReadResponseFromStream(Stream stream)
        {
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                string error = reader.ReadToEnd();
                if (!string.IsNullOrEmpty(error))
                {
                    if (error.Contains("Fault"))
                    {
                        var ser = new XmlSerializer(typeof(TraceResponse));
                        using (var r = new StringReader(error))
                        {
                            var trace = (TraceResponse)ser.Deserialize(r);
                            var errorMessage = trace.Body.Fault.Faultstring;

                            if (string.IsNullOrEmpty(errorMessage))
                            {
                                errorMessage = ReadFaultFromXml(error);
                            }

                            return errorMessage;
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Looks up Body, Fault and an unqualified faultstring in the SOAP 1.1 envelope namespace.
        /// A missing Body short-circuits the whole chain to empty text, but a missing Fault throws
        /// NullReferenceException, which the catch in RetrieveFaultErrorMessage turns into empty
        /// text.
        /// </summary>
        private static string ReadFaultFromXml(string error)
        {
            var envelope = XDocument.Parse(error);
            XNamespace soapenv = "http://schemas.xmlsoap.org/soap/envelope/";
            var body = envelope.Root.Element(soapenv + "Body");
            var faultdetails = body?.Element(soapenv + "Fault").Element("faultstring");
            return faultdetails?.Value ?? string.Empty;
        }

        private HttpWebRequest PrepareRequest()
        {
            // Request erstellen
            var webRequest = CreateWebRequest(this._url, this._action);

            // Zertifikat anhängen
            if (this._certificate != null)
            {
                webRequest.ClientCertificates.Add(this._certificate);
            }

            // Request Envelope XML in den Requeststream schreiben
            using (Stream stream = webRequest.GetRequestStream())
            {
                // GetBytes emits no byte order mark, so the body is plain UTF-8, matching the
                // charset named in the Content-Type header.
                var bytes = Encoding.UTF8.GetBytes(this._soapEnvelopeXmlString);
                stream.Write(bytes, 0, bytes.Length);
            }

            return webRequest;
        }

        /// <summary>
        /// Applies fixed SOAP 1.1 style settings: the method is POST, the content type is text/xml,
        /// text/xml is accepted, and the action is sent as the SOAPAction header.
        /// </summary>
        private static HttpWebRequest CreateWebRequest(string url, string action)
        {
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Headers.Add("SOAPAction", action);
            webRequest.ContentType = "text/xml;charset=\"utf-8\"";
            webRequest.Accept = "text/xml";
            webRequest.Method = "POST";

            return webRequest;
        }
    }

    /// <summary>
    /// XML mapping of one error trace entry; each element is kept as a plain string, so codes and
    /// severities are not validated here.
    /// </summary>
    [XmlRoot(ElementName = "Trace", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
    public class Trace
    {
        [XmlElement(ElementName = "EventID", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        public string EventID { get; set; }

        [XmlElement(ElementName = "Instance", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        public string Instance { get; set; }

        [XmlElement(ElementName = "LogReference", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        public string LogReference { get; set; }

        [XmlElement(ElementName = "CompType", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        public string CompType { get; set; }

        [XmlElement(ElementName = "Code", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        public string Code { get; set; }

        [XmlElement(ElementName = "Severity", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        public string Severity { get; set; }

        [XmlElement(ElementName = "ErrorType", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        public string ErrorType { get; set; }

        [XmlElement(ElementName = "ErrorText", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        public string ErrorText { get; set; }
    }
}
