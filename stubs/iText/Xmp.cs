// Stand-in for iText 7's XMP API (iText.Kernel.XMP): struct fields of the XMP packet, edited as XML.
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace iText.Kernel.XMP
{
    public static class XMPMetaFactory
    {
        /// <summary>
        /// Malformed XML throws System.Xml's XmlException here, unlike iText, which reports a parse
        /// failure as an XMPException.
        /// </summary>
        public static XMPMeta Parse(Stream stream) => new XMPMeta(XDocument.Load(stream));
    }

    public class XMPMeta
    {
        private static readonly XNamespace Rdf = "http://www.w3.org/1999/02/22-rdf-syntax-ns#";
        private readonly XDocument xml;

        internal XMPMeta(XDocument xml)
        {
            this.xml = xml;
        }

        /// <summary>The field of the struct (as element or attribute), or null.</summary>
        public XMPProperty GetStructField(string schemaNS, string structName, string fieldNS, string fieldName)
        {
            var structure = xml.Descendants(XName.Get(structName, schemaNS)).FirstOrDefault();
            var field = structure?.DescendantsAndSelf().Attributes(XName.Get(fieldName, fieldNS)).Select(a => a.Value)
                .Concat(structure.Descendants(XName.Get(fieldName, fieldNS)).Select(e => e.Value)).FirstOrDefault();
            return field == null ? null : new XMPProperty(field);
        }

        /// <summary>Sets the field, making the struct (in the first rdf:Description) and the field where missing.</summary>
        public void SetStructField(string schemaNS, string structName, string fieldNS, string fieldName, string fieldValue)
        {
            var structure = xml.Descendants(XName.Get(structName, schemaNS)).FirstOrDefault();
            if (structure == null)
            {
                structure = new XElement(XName.Get(structName, schemaNS), new XAttribute(Rdf + "parseType", "Resource"));
                xml.Descendants(Rdf + "Description").First().Add(structure);
            }
            var attribute = structure.DescendantsAndSelf().Attributes(XName.Get(fieldName, fieldNS)).FirstOrDefault();
            if (attribute != null)
            {
                attribute.Value = fieldValue ?? "";
                return;
            }
            var field = structure.Descendants(XName.Get(fieldName, fieldNS)).FirstOrDefault();
            if (field == null)
            {
                field = new XElement(XName.Get(fieldName, fieldNS));
                structure.Add(field);
            }
            field.Value = fieldValue ?? "";
        }

        internal byte[] Serialize()
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new StreamWriter(stream, new UTF8Encoding(false)))
                {
                    xml.Save(writer, SaveOptions.DisableFormatting);
                }
                return stream.ToArray();
            }
        }
    }

    public class XMPProperty
    {
        private readonly string value;

        internal XMPProperty(string value)
        {
            this.value = value;
        }

        public string GetValue() => value;

        public override string ToString() => value;
    }
}
