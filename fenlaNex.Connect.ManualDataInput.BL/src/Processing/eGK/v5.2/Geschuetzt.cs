using System.Xml.Serialization;

namespace fenlaNex.Connect.ManualDataInput.BL.Processing.eGK.v5._2.Geschuetzt
{
    /// <summary>
    /// Geschützte Versichertendaten (EF.GVD) of the eGK, gematik VSD schema 5.2: the elements the manual input reads.
    /// </summary>
    [XmlRoot("UC_GeschuetzteVersichertendatenXML", Namespace = Ns)]
    [XmlType(Namespace = Ns)]
    public class GeschuetzteVersichertendaten52
    {
        public const string Ns = "http://ws.gematik.de/fa/vsdm/vsd/v5.2";

        [XmlAttribute("CDM_VERSION")]
        public string CdmVersion { get; set; }

        /// <summary>4, 6, 7, 8 or 9</summary>
        public string BesonderePersonengruppe { get; set; }

        /// <summary>1 to 12 (single programmes) or 30 to 58 (combinations)</summary>
        public string DMP_Kennzeichnung { get; set; }
    }
}
