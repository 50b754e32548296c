/*
 * Pairs a display label (Name) with the LDAP attribute (Value) that LdapClient.FindAccount puts on
 * the left side of its equality filter. The private constructor means the only options are the
 * static instances declared here.
 */
using System;
namespace com.telvenor.KVConnectClient.LDAP
{
	public class AccountSearchOption
	{
		public String Name
		{
			get; private set;
		}

		public String Value
		{
			get; private set;
		}

		/// <summary>
		/// Value must be one of the LdapConstants attribute names, because FindAccount writes it
		/// into the filter unescaped.
		/// </summary>
		private AccountSearchOption(String name, String value)
		{
			this.Name = name;
			this.Value = value;
		}

		/// <summary>
		/// For example, ACCOUNT_NAME searched with "abc" yields the filter "(cn=abc)".
		/// </summary>
		public static AccountSearchOption ACCOUNT_NAME = new AccountSearchOption("Accountname", LdapConstants.LDAP_CN);
		
		public static AccountSearchOption FIRMA = new AccountSearchOption("Firma", LdapConstants.LDAP_OU);
		public static AccountSearchOption NACHNAME = new AccountSearchOption("Nachname", LdapConstants.LDAP_SN);
		public static AccountSearchOption VORNAME = new AccountSearchOption("Vorname", LdapConstants.LDAP_GIVENNAME);

		/// <summary>
		/// Suchoption Mailadresse
		/// </summary>
		public static AccountSearchOption MAIL = new AccountSearchOption("Mail", LdapConstants.LDAP_MAIL);

		/// <summary>
		/// Suchoption Strasse
		/// </summary>
		public static AccountSearchOption STRASSE = new AccountSearchOption("Strasse", LdapConstants.LDAP_STREET);

		/// <summary>
		/// Suchoption Postleitzahl
		/// </summary>
		public static AccountSearchOption PLZ = new AccountSearchOption("PLZ", LdapConstants.LDAP_POSTALCODE);

		/// <summary>
		/// Suchoption Stadt
		/// </summary>
		public static AccountSearchOption STADT = new AccountSearchOption("Stadt", LdapConstants.LDAP_LOCATION);
	}
}
