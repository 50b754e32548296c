/*
 * Holds an account reference read from XML: a uid attribute plus a value child element, as nested
 * in CsrStatus.
 */
using RestSharp.Deserializers;
using System.Xml.Serialization;

namespace com.telvenor.KVConnectClient.Provider.Rest.Impl_2_5
{
	[XmlRoot(ElementName = "accountRef")]
	public class AccountRef
	{
		[XmlAttribute("uid")]
		public string UId { get; set; }
		[XmlElement(ElementName = "value")]
		public string Value { get; set; }
	}
}
