/*
 * Serializes one prepared order to an XML file at a given path, wrapped in OrderEntryXml together
 * with the sender login name. Output is indented by one space, with CRLF line breaks and UTF-8
 * encoding.
 */
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace fenlaNex.Connect.Ibs.BL.Processing
{
    using System.IO;

    using fenlaNex.Connect.Ibs.BL.Primitives;

    using fenlaNex.Core.Api.V2.Request.Order.Prepare;

    internal class XmlWriter
    {
        private readonly OrderPrepare data;
        private readonly string senderLoginname;

        public XmlWriter(OrderPrepare data, string senderLoginname)
        {
            this.data = data;
            this.senderLoginname = senderLoginname;
        }

        private static readonly XmlWriterSettings xmlSettings = new XmlWriterSettings
        {
            Indent = true,
            IndentChars = " ",
            NewLineChars = "\r\n",
            Encoding = Encoding.UTF8
        };

        public void WriteToFile(string filePath)
        {
            var xmlRoot = new OrderEntryXml(data, this.senderLoginname);
            XmlSerializer serializer = new XmlSerializer(xmlRoot.GetType());
            // The fully qualified name is needed because this class is also named XmlWriter.
            // Create makes or overwrites the file, and the using block disposes the writer, which
            // flushes and closes it.
            using (var writer = System.Xml.XmlWriter.Create(filePath, xmlSettings))
            {
                serializer.Serialize(writer, xmlRoot);
            }
        }
    }
}
