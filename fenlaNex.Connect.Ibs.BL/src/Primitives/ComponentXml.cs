/*
 * Holds one name/value pair that XmlSerializer writes as a component element with name and value
 * attributes; the internal constructor turns null arguments into empty strings.
 */
namespace fenlaNex.Connect.Ibs.BL.Primitives
{
    using System.Xml.Serialization;

    [XmlType("component")]
    public class ComponentXml
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name;

        [XmlAttribute(AttributeName = "value")]
        public string Value;

        public ComponentXml()
        {
        }

        internal ComponentXml(string name, string value)
        {
            this.Name = name ?? "";
            this.Value = value ?? "";
        }
    }
}
