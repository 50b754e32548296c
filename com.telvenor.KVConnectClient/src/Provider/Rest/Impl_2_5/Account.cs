/*
 * Defines data classes that REST response XML maps onto through XmlSerializer attributes. A CSR
 * status nests an AccountRef and a wrapper that holds repeated status-entry elements, while
 * Account records may also come wrapped in an accounts list. Certificate alone is mapped by
 * RestSharp DeserializeAs names instead of XmlSerializer attributes.
 */
using RestSharp.Deserializers;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace com.telvenor.KVConnectClient.Provider.Rest.Impl_2_5
{
	[XmlRoot(ElementName = "csr-status")]
	public class CsrStatus
	{
		[XmlElement(ElementName = "account")]
		public AccountRef Account { get; set; }
		[XmlElement(ElementName = "status-entries")]
		public StatusEntries StatusEntries { get; set; }
	}

	/// <summary>
	/// XmlRoot only takes effect when this class is the document root; nested in CsrStatus, its
	/// element name comes from the status-entries attribute on that property.
	/// </summary>
	[XmlRoot(ElementName = "statusEntry")]
	public class StatusEntries
	{
		/// <summary>
		/// XmlElement on a List makes each repeated status-entry child a list item directly, with
		/// no extra wrapper element in between.
		/// </summary>
		[XmlElement(ElementName = "status-entry")]
		public List<StatusEntry> StatusEntry { get; set; }
	}

	[XmlRoot(ElementName = "statusEntry")]
	public class StatusEntry
	{
		[XmlElement(ElementName = "value")]
		public string Value { get; set; }
		[XmlAttribute("date")]
		public string Date { get; set; }
		/// <summary>
		/// Parsed as an integer, so a non-numeric status attribute makes deserialization fail,
		/// while Date stays raw text.
		/// </summary>
		[XmlAttribute("status")]
		public int Status { get; set; }
	}


	[XmlRoot(ElementName = "account")]
	public class Account
	{
		[XmlAttribute("uid")]
		public string UId { get; set; }
		[XmlElement(ElementName = "email")]
		public string Email { get; set; }
		/// <summary>
		/// Nullable, so an absent element leaves null rather than a default date or false.
		/// </summary>
		[XmlElement(ElementName = "passwordLastChange")]
		public DateTime? PasswordLastChange { get; set; }
		[XmlElement(ElementName = "passwordChangeNeeded")]
		public bool? PasswordChangeNeeded { get; set; }
	}
	[XmlRoot(ElementName = "accounts")]
	public class Accounts
	{
		[XmlElement(ElementName = "account")]
		public List<Account> Account { get; set; }
	}

	public class Certificate
	{
		[DeserializeAs(Name = "id")]
		public string Id { get; set; }

		[DeserializeAs(Name = "email")]
		public string Email { get; set; }

		[DeserializeAs(Name = "validFrom")]
		public string ValidFrom { get; set; }

		[DeserializeAs(Name = "validTo")]
		public string ValidTo { get; set; }

		[DeserializeAs(Name = "body")]
		public string Body { get; set; }
	}

}
