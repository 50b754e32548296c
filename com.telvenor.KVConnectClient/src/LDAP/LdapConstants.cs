/*
 * Holds the LDAP attribute names used by AccountSearchOption as filter keys and by LdapClient as
 * requested and read attributes.
 */
using System;
namespace com.telvenor.KVConnectClient.LDAP
{
	public abstract class LdapConstants
	{
		public const String LDAP_CN 			= "cn";
		public const String LDAP_UNIQUE 		= "unique";
		public const String LDAP_MAIL 			= "mail";
		
		public const String LDAP_OU 			= "ou";
		public const String LDAP_STREET 		= "street";
		public const String LDAP_POSTALCODE 	= "postalCode";
		/// <summary>
		/// "l" is the standard LDAP locality (city) attribute.
		/// </summary>
		public const String LDAP_LOCATION 		= "l";

		public const String LDAP_MANDANT 		= "mandant";
		public const String LDAP_SN 			= "sn";
		public const String LDAP_GIVENNAME 		= "givenName";
		
		public const String LDAP_ISARZT 		= "istArzt";
		public const String LDAP_TITEL 			= "titel";
	}
}
