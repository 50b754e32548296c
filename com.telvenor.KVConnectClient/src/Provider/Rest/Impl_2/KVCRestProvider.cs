/*
 * Declares an Impl_2 provider that adds nothing to the Impl_2_5 provider it inherits, so both
 * behave alike.
 */
using com.telvenor.KVConnectClient.Mime;
using com.telvenor.KVConnectClient.LDAP;
using RestSharp;
using RestSharp.Authenticators;
using System.Xml.Serialization;
using Telvenor.Core.Logging;

namespace com.telvenor.KVConnectClient.Provider.Rest.Impl_2
{
	public class KVCRestProvider : Impl_2_5.KVCRestProvider
	{



	}
}
