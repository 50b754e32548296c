/*
 * Maps one personal insured data document for XmlSerializer, rooted at
 * UC_PersoenlicheVersichertendatenXML. It holds the insured ID and a person with name parts, birth
 * date, gender, a post box address and a street address. All values stay strings, and every class
 * sets the shared namespace so that nested elements are matched under it.
 */
using System.Xml.Serialization;

namespace fenlaNex.Connect.ManualDataInput.BL.Processing.eGK.v5._2.Persoenlich
{
    /// <summary>
    /// Persönliche Versichertendaten (EF.PD) of the eGK, gematik VSD schema 5.2: the elements the manual input reads.
    /// </summary>
    [XmlRoot("UC_PersoenlicheVersichertendatenXML", Namespace = Ns)]
    [XmlType(Namespace = Ns)]
    public class PersoenlicheVersichertendaten52
    {
        /// <summary>
        /// This holds the same string as the constants in the other two schema files but is
        /// declared separately here, so changing one does not change the others.
        /// </summary>
        public const string Ns = "http://ws.gematik.de/fa/vsdm/vsd/v5.2";

        [XmlAttribute("CDM_VERSION")]
        public string CdmVersion { get; set; }

        public Versicherter Versicherter { get; set; }
    }

    [XmlType(Namespace = PersoenlicheVersichertendaten52.Ns)]
    public class Versicherter
    {
        public string Versicherten_ID { get; set; }

        public Person Person { get; set; }
    }

    [XmlType(Namespace = PersoenlicheVersichertendaten52.Ns)]
    public class Person
    {
        /// <summary>yyyyMMdd</summary>
        public string Geburtsdatum { get; set; }

        public string Vorname { get; set; }

        public string Nachname { get; set; }

        /// <summary>M, W, X, D (older cards: 1, 2)</summary>
        public string Geschlecht { get; set; }

        public string Vorsatzwort { get; set; }

        public string Namenszusatz { get; set; }

        public string Titel { get; set; }

        /// <summary>
        /// Either address property is null when its element is absent, so a reader has to check
        /// both before using one.
        /// </summary>
        public PostfachAdresse PostfachAdresse { get; set; }

        public StrassenAdresse StrassenAdresse { get; set; }
    }

    [XmlType(Namespace = PersoenlicheVersichertendaten52.Ns)]
    public class PostfachAdresse
    {
        public string Postleitzahl { get; set; }

        public string Ort { get; set; }

        public string Postfach { get; set; }

        /// <summary>
        /// The country code sits in its own Land element inside each address, which adds one more
        /// null check when reading it.
        /// </summary>
        public Land Land { get; set; }
    }

    [XmlType(Namespace = PersoenlicheVersichertendaten52.Ns)]
    public class StrassenAdresse
    {
        public string Postleitzahl { get; set; }

        public string Ort { get; set; }

        public Land Land { get; set; }

        public string Strasse { get; set; }

        public string Hausnummer { get; set; }
    }

    [XmlType(Namespace = PersoenlicheVersichertendaten52.Ns)]
    public class Land
    {
        public string Wohnsitzlaendercode { get; set; }
    }
}
