/*
 * Looks up user accounts in an LDAP directory and maps each entry onto an AccountInfo. The
 * LdapConnection property connects and binds anonymously on first read, then reuses that
 * connection. FindAccount builds an escaped equality filter from an AccountSearchOption, searches
 * the subtree under a fixed base and copies attributes through GetAttributValue.
 * FindAccountByAccountName narrows that result to exactly one match.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using LdapForNet;
using static LdapForNet.Native.Native;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

using Telvenor.Core.Logging;

using com.telvenor.KVConnectClient.System;
using System.Collections.Generic;

namespace com.telvenor.KVConnectClient.LDAP
{
	public class LdapClient
	{
		/// <summary>
		/// Holds the connection; it stays null until LdapConnection is first read.
		/// </summary>
		private LdapConnection ldapConnection;

		public IKVConnectSystem KVCSystem { get; private set; }

		private ILogger Logger = LoggingFactory.GetLogger(typeof(LdapClient));

		public LdapClient(IKVConnectSystem kvcSystem)
		{
			KVCSystem = kvcSystem;
		}

		/// <summary>
		/// KVCSystem.Ldap is read only on the first access and must be "host:port". For example,
		/// "name:636" splits into "name" and 636. A value with no colon throws
		/// IndexOutOfRangeException, and a non-numeric port throws FormatException.
		/// </summary>
		public LdapConnection LdapConnection
		{
			get
			{
				if (ldapConnection == null)
				{
					ldapConnection = new LdapConnection();

					// Connection uses LDAP v3 over SSL with anonymous bind; the TLS stream checks the
					// server certificate's chain and host name against the machine's trusted roots.
					string[] hostPort = KVCSystem.Ldap.Split(':');
					ldapConnection.Connect(hostPort[0], int.Parse(hostPort[1]), LdapSchema.LDAPS, LdapVersion.LDAP_VERSION3);

					ldapConnection.Bind(LdapAuthType.Anonymous, new LdapCredential());

					Logger.Debug("SSL for encryption is enabled");
				}
				return ldapConnection;
			}
		}

		/// <summary>
		/// Returns an entry only when exactly one cn matches. Zero matches and several matches both
		/// give null.
		/// </summary>
		public AccountInfo FindAccountByAccountName(string accountName)
		{
			List<AccountInfo> retVal = FindAccount(AccountSearchOption.ACCOUNT_NAME, accountName);

			if (retVal != null && retVal.Count == 1)
			{
				return retVal[0];
			}

			return null;
		}

		/// <summary>
		/// The escaped filter for MAIL with "a(b" is "(mail=a\28b)". Each returned entry becomes
		/// one AccountInfo, and no match gives an empty list.
		/// </summary>
		public List<AccountInfo> FindAccount(AccountSearchOption searchOption, string filter)
		{

			var finderString = "(" + searchOption.Value + "=" + EscapeFilterValue(filter) + ")";
			IList<LdapEntry> entries = LdapConnection.Search("ou=users,dc=kv-safenet,dc=de", finderString,   

															new String[]{LdapConstants.LDAP_UNIQUE,
																		LdapConstants.LDAP_CN,
																		LdapConstants.LDAP_MAIL,
																		LdapConstants.LDAP_MANDANT,
																		LdapConstants.LDAP_SN,
																		LdapConstants.LDAP_GIVENNAME,
																		LdapConstants.LDAP_TITEL,
																		LdapConstants.LDAP_ISARZT,
																		LdapConstants.LDAP_OU,
																		LdapConstants.LDAP_STREET,
																		LdapConstants.LDAP_LOCATION,			
																		LdapConstants.LDAP_POSTALCODE
															}, LdapSearchScope.LDAP_SCOPE_SUB);   
			
			Logger.Debug(finderString + " Entries-Count: " + entries.Count);
			List<AccountInfo> retVal = new List<AccountInfo>();
			foreach (LdapEntry enrty in entries)
			{
				AccountInfo accountInfo = new AccountInfo();
				accountInfo.UId = GetAttributValue(enrty, LdapConstants.LDAP_UNIQUE);
				
				accountInfo.MailAddress = GetAttributValue(enrty, LdapConstants.LDAP_MAIL);
				accountInfo.Mandant = GetAttributValue(enrty, LdapConstants.LDAP_MANDANT);
				
				accountInfo.Nachname = GetAttributValue(enrty, LdapConstants.LDAP_SN);
				accountInfo.Vorname = GetAttributValue(enrty, LdapConstants.LDAP_GIVENNAME);
				accountInfo.Titel = GetAttributValue(enrty, LdapConstants.LDAP_TITEL);
				accountInfo.Arzt = GetAttributValue(enrty, LdapConstants.LDAP_ISARZT);

				accountInfo.Company = GetAttributValue(enrty, LdapConstants.LDAP_OU);
				accountInfo.Strasse = GetAttributValue(enrty, LdapConstants.LDAP_STREET);
				accountInfo.Stadt = GetAttributValue(enrty, LdapConstants.LDAP_LOCATION);
				accountInfo.Plz = GetAttributValue(enrty, LdapConstants.LDAP_POSTALCODE);
				
				retVal.Add(accountInfo);
			}
			return retVal;
		}

		/// <summary>
		/// The backslash must be replaced first; otherwise the backslashes added for parentheses
		/// and NUL would be escaped again. For example, "a\(b" becomes "a\5c\28b". A null value
		/// passes through unchanged.
		/// </summary>
		private static String EscapeFilterValue(String value)
		{
			if (value == null)
			{
				return value;
			}
			return value.Replace("\\", "\\5c").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
		}

		/// <summary>
		/// A missing attribute or one with no values gives "". One value gives its string form, and
		/// several values are joined as "x, y", so callers never get null.
		/// </summary>
		private String GetAttributValue(LdapEntry entry, String attributeName)
		{
			if (entry.Attributes.ContainsKey(attributeName))  
			{
				var attrib = entry.Attributes[attributeName];
				if (attrib.Count == 1)
				{
					return attrib[0].ToString();
				}
				else if (attrib.Count > 1)
				{
					return String.Join(", ", attrib.Cast<object>());
				}
			}
			return "";
		}


	}
}
