using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.DirectoryServices.Protocols;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

using Telvenor.Core.Logging;

using com.telvenor.KVConnectClient.System;
using System.Collections.Generic;

namespace com.telvenor.KVConnectClient.LDAP
{
	public class LdapClient
	{
		private LdapConnection ldapConnection;

		public IKVConnectSystem KVCSystem { get; private set; }

		private ILogger Logger = LoggingFactory.GetLogger(typeof(LdapClient));

		public LdapClient(IKVConnectSystem kvcSystem)
		{
			KVCSystem = kvcSystem;
		}

		public LdapConnection LdapConnection
		{
			get
			{
				// Created and bound once on first use, then reused; this lazy set-up is not
				// synchronised between threads.
				if (ldapConnection == null)
				{
					ldapConnection = new LdapConnection(new LdapDirectoryIdentifier(KVCSystem.Ldap))
					{
						AuthType = AuthType.Anonymous
					};

					
					//verbindungs-optionen einstellen
					var options = ldapConnection.SessionOptions;
					options.ProtocolVersion = 3;
					// Connection uses LDAP v3 over SSL with anonymous bind.
					options.SecureSocketLayer = true;
					options.VerifyServerCertificate = new VerifyServerCertificateCallback(delegate (LdapConnection connection, X509Certificate cert)
					{
						var cert2 = new X509Certificate2(cert);
						// If the machine's default verification passes, the certificate is
						// accepted at once.
						var verifyCert2Result = cert2.Verify();
						if (verifyCert2Result == false)
						{
							Logger.Debug(String.Format("VerifyServerCertificate Verify {0} {1}", verifyCert2Result, cert2.FriendlyName));
							
							var chain = new X509Chain();
							
							Logger.Trace("Chain Information");
							// Retries with a chain built without a revocation check, so a
							// certificate whose revocation status cannot be fetched may still be
							// accepted.
							chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
							Logger.Trace(String.Format("Chain revocation flag: {0}", chain.ChainPolicy.RevocationFlag));
							Logger.Trace(String.Format("Chain revocation mode: {0}", chain.ChainPolicy.RevocationMode));
							Logger.Trace(String.Format("Chain verification flag: {0}", chain.ChainPolicy.VerificationFlags));
							Logger.Trace(String.Format("Chain verification time: {0}", chain.ChainPolicy.VerificationTime));
							// These values are logged before Build, so the status length shown is
							// that of an unbuilt chain.
							Logger.Trace(String.Format("Chain status length: {0}", chain.ChainStatus.Length));
							Logger.Trace(String.Format("Chain application policy count: {0}", chain.ChainPolicy.ApplicationPolicy.Count));
							Logger.Trace(String.Format("Chain certificate policy count: {0} {1}", chain.ChainPolicy.CertificatePolicy.Count, Environment.NewLine));

							verifyCert2Result=chain.Build(cert2);

							if(verifyCert2Result==false)
							{
								foreach (X509ChainStatus chainStatus in chain.ChainStatus)
								{
									Logger.Debug(String.Format("{0} -- > {1}", chainStatus.Status, chainStatus.StatusInformation));
								}
							}

							Logger.Debug(String.Format("VerifyServerCertificate X509Chain build {0} {1}", verifyCert2Result, cert2.FriendlyName));

						}
						// Returning false makes the SSL handshake fail and Bind throw.
						return verifyCert2Result;
					});
					
					// Bind runs inside the getter, so the first property access can throw on
					// network or certificate failure.
					ldapConnection.Bind();

					if (options.SecureSocketLayer)
					{
						Logger.Debug("SSL for encryption is enabled - SSL information:" + options.SecureSocketLayer.ToString());
					}
				}
				return ldapConnection;
			}
		}

		public AccountInfo FindAccountByAccountName(string accountName)
		{
			List<AccountInfo> retVal = FindAccount(AccountSearchOption.ACCOUNT_NAME, accountName);

			// Null when no entry or more than one entry matches the account name.
			if (retVal != null && retVal.Count == 1)
			{
				return retVal[0];
			}

			return null;
		}

		public List<AccountInfo> FindAccount(AccountSearchOption searchOption, string filter)
		{

			// The value is escaped so characters such as parentheses cannot change the filter;
			// "a(b" becomes "a\28b".
			var finderString = "(" + searchOption.Value + "=" + EscapeFilterValue(filter) + ")";
			// Search covers the whole subtree below the fixed users base and fetches only the
			// listed attributes.
			SearchRequest searchRequest = new SearchRequest("ou=users,dc=kv-safenet,dc=de", finderString,   

															SearchScope.Subtree 
															,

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
															});   
			
			SearchResponse searchResponse = (SearchResponse)LdapConnection.SendRequest(searchRequest);

			Logger.Debug(finderString + " Entries-Count: " + searchResponse.Entries.Count);
			List<AccountInfo> retVal = new List<AccountInfo>();
			foreach (SearchResultEntry enrty in searchResponse.Entries)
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

		private static String EscapeFilterValue(String value)
		{
			if (value == null)
			{
				return value;
			}
			// Backslash must be replaced first, otherwise the backslashes added for the other
			// characters would be escaped again.
			return value.Replace("\\", "\\5c").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
		}

		private String GetAttributValue(SearchResultEntry entry, String attributeName)
		{
			if (entry.Attributes.Contains(attributeName))  
			{
				var attrib = entry.Attributes[attributeName];
				// A single value is returned as is; several are joined, e.g. "a, b".
				if (attrib.Count == 1)
				{
					return attrib[0].ToString();
				}
				else if (attrib.Count > 1)
				{
					return String.Join(", ", attrib.Cast<object>());
				}
			}
			// Missing or empty attributes give an empty string, never null.
			return "";
		}


	}
}
