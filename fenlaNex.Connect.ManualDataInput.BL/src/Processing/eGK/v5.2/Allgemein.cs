/*
 * Maps one general insurance data document for XmlSerializer. The root class matches the element
 * UC_AllgemeineVersicherungsdatenXML, and the nested classes follow its path from the insured
 * person to the coverage period, the cost carrier and the statutory extra data. Every value is
 * kept as a string, so dates and codes arrive exactly as written in the document, and the caller
 * does any converting.
 */
using System.Xml.Serialization;

namespace fenlaNex.Connect.ManualDataInput.BL.Processing.eGK.v5._2.Allgemein
{
    /// <summary>
    /// Allgemeine Versicherungsdaten (EF.VD) of the eGK, gematik VSD schema 5.2: the elements the manual input reads.
    /// </summary>
    [XmlRoot("UC_AllgemeineVersicherungsdatenXML", Namespace = Ns)]
    [XmlType(Namespace = Ns)]
    public class AllgemeineVersicherungsdaten52
    {
        /// <summary>
        /// This is a constant, so the attribute arguments of every class in this file can use it.
        /// </summary>
        public const string Ns = "http://ws.gematik.de/fa/vsdm/vsd/v5.2";

        [XmlAttribute("CDM_VERSION")]
        public string CdmVersion { get; set; }

        public Versicherter Versicherter { get; set; }
    }

    /// <summary>
    /// Each nested class repeats the namespace so that its child elements are matched in the same
    /// namespace as the root element.
    /// </summary>
    [XmlType(Namespace = AllgemeineVersicherungsdaten52.Ns)]
    public class Versicherter
    {
        public Versicherungsschutz Versicherungsschutz { get; set; }

        public Zusatzinfos Zusatzinfos { get; set; }
    }

    [XmlType(Namespace = AllgemeineVersicherungsdaten52.Ns)]
    public class Versicherungsschutz
    {
        /// <summary>yyyyMMdd</summary>
        public string Beginn { get; set; }

        /// <summary>yyyyMMdd</summary>
        public string Ende { get; set; }

        /// <summary>
        /// XmlSerializer skips elements that are not declared here, and an absent element leaves
        /// its property null, so a reader must null-check each step down this path.
        /// </summary>
        public Kostentraeger Kostentraeger { get; set; }
    }

    [XmlType(Namespace = AllgemeineVersicherungsdaten52.Ns)]
    public class Kostentraeger
    {
        public string Kostentraegerkennung { get; set; }

        public string Kostentraegerlaendercode { get; set; }

        public string Name { get; set; }
    }

    [XmlType(Namespace = AllgemeineVersicherungsdaten52.Ns)]
    public class Zusatzinfos
    {
        public ZusatzinfosGKV ZusatzinfosGKV { get; set; }
    }

    [XmlType(Namespace = AllgemeineVersicherungsdaten52.Ns)]
    public class ZusatzinfosGKV
    {
        /// <summary>1 Mitglied, 3 Familienversicherter, 5 Rentner</summary>
        public string Versichertenart { get; set; }

        public Zusatzinfos_Abrechnung_GKV Zusatzinfos_Abrechnung_GKV { get; set; }
    }

    [XmlType(Namespace = AllgemeineVersicherungsdaten52.Ns)]
    public class Zusatzinfos_Abrechnung_GKV
    {
        public string WOP { get; set; }
    }
}
