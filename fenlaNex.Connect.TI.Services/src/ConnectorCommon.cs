using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using fenlaNex.Connect.TI.Services.ConnectorCommon.Models;

namespace fenlaNex.Connect.TI.Services
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ws.gematik.de/conn/ConnectorContext/v2.0")]
    public class ContextType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0", Order = 0)]
        public string MandantId { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0", Order = 1)]
        public string ClientSystemId { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0", Order = 2)]
        public string WorkplaceId { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0", Order = 3)]
        public string UserId { get; set; }
    }

    public static class ConnectorDefaults
    {
        public static string EventServiceName = "EventService";
        public static string CardServiceName = "CardService";
        public static string SignatureServiceName = "SignatureService";

        public static List<ServiceInformation> SupportedServices = new List<ServiceInformation> { 
            new ServiceInformation
            {
                Name = EventServiceName,
                Versions = new List<ServiceVersion>
                {
                    new ServiceVersion
                    {
                        Version = "7.2.0"
                    }
                }
            },
            new ServiceInformation
            {
                Name = CardServiceName,
                Versions = new List<ServiceVersion>
                {
                    new ServiceVersion
                    {
                        Version = "8.1.2"
                    }
                }
            },
            new ServiceInformation
            {
                Name = SignatureServiceName,
                Versions = new List<ServiceVersion>
                {
                    new ServiceVersion
                    {
                        Version = "7.4.0"
                    }
                }
            }};

        public static string GetSupportedServiceVersion(string name)
        {
            var service = SupportedServices.FirstOrDefault(s => s.Name.Equals(name));
            if (service == null)
            {
                throw new KeyNotFoundException($"Der Service mit dem Name {name} wird nicht unterstützt.");

            }
            return service.Versions.First().Version;
        }
    }
}
