/*
 * Looks up people in an LDAP directory by given name and surname and returns them as AccountInfo
 * records. The connection is opened and bound anonymously on first use by either search method, or
 * through Bind; a failed bind leaves no connection, so the next search tries again.
 * FindAccountListByName builds a wildcard filter, Find runs it as a subtree search under a fixed
 * base, and the entries become one record per mail value before a regex pass narrows them.
 * FindAccountByName picks one record from that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using LdapForNet.Native;
using log4net;
using System.Diagnostics;
using LdapForNet;

namespace fenlaNex.Connect.TI.Services.Ldap
{
    public class LdapClient : IDisposable
    {
        private const string DistinguishedName = "dc=data,dc=vzd";

        private readonly string _server;
        private readonly int _port;
        private readonly bool _useSsl;
        private LdapConnection ldapConnection;
        private static readonly ILog _log = LogManager.GetLogger(typeof(LdapClient));

        /// <summary>
        /// Only the server name is checked; port and SSL flag are kept as given, and nothing
        /// connects until Bind.
        /// </summary>
        public LdapClient(string server, int port, bool useSsl)
        {
            if (server == null)
            {
                throw new ArgumentNullException(nameof(server));
            }
            if (server.Length == 0)
            {
                throw new ArgumentException(nameof(server));
            }
            _server = server;
            _port = port;
            _useSsl = useSsl;
        }

        /// <summary>
        /// Reuses an existing connection object but calls Connect and Bind on it each time, with
        /// LDAPS when _useSsl is set and protocol version 3.
        /// </summary>
        public void Bind()
        {
            try
            {
                if (ldapConnection == null)
                {
                    ldapConnection = new LdapConnection();
                }
                ldapConnection.Connect(_server, _port, _useSsl ? Native.LdapSchema.LDAPS : Native.LdapSchema.LDAP, Native.LdapVersion.LDAP_VERSION3);
                if (_useSsl)
                {
                    _log.Debug($"SSL for encryption is enabled");
                }
                ldapConnection.Bind(Native.LdapAuthType.Anonymous, new LdapCredential());
            }
            catch (Exception ex)
            {
                // Any failure disposes and clears the connection, so later calls start from a new
                // LdapConnection; the cause is handed to LdapConnectionFailedException.
                ldapConnection?.Dispose();
                ldapConnection = null;
                throw new LdapConnectionFailedException(ex);
            }
        }

        /// <summary>
        /// Returns one account or null: with neither name given it returns null after the search
        /// has run; with only a surname it takes the first record whose Lastname contains it,
        /// otherwise the first whose Firstname contains firstName, the surname then applied only by
        /// the search.
        /// </summary>
        public AccountInfo FindAccountByName(string firstName, string lastName)
        {
            if(ldapConnection == null)
            {
                Bind();
            }

            firstName = string.IsNullOrEmpty(firstName) ? "*" : firstName;
            lastName = string.IsNullOrEmpty(lastName) ? "*" : lastName;

            var findAccountListByName = FindAccountListByName(firstName, lastName);

            if (firstName.Equals("*") && lastName.Equals("*"))
            {
                return null;
            }
            else if (firstName.Equals("*"))
            {
                return findAccountListByName.FirstOrDefault(account => account.Lastname.Contains(lastName));
            }
            else
            {
                return findAccountListByName.FirstOrDefault(account => account.Firstname.Contains(firstName));
            }
        }

        /// <summary>
        /// Null or empty becomes "*", text without "*" is wrapped for a contains-match ("Anna"
        /// becomes "*Anna*"), and text that already has a "*" is kept, so "An*" stays a prefix
        /// match.
        /// </summary>
        private string GetSearchStringWithWildCards(string searchString)
        {
            var _firstName = searchString;
            if (string.IsNullOrEmpty(searchString))
            {
                _firstName = "*";
            }
            if (!_firstName.Contains("*"))
            {
                _firstName = "*" + searchString + "*";
            }

            return _firstName;
        }

        /// <summary>
        /// Writes backslash, parentheses and NUL as hex escapes in RFC 4515 form, e.g. "Smith (Jr)"
        /// becomes "Smith \28Jr\29", so a name stays inside its clause; "*" is left alone so the
        /// wildcards keep working.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            var builder = new StringBuilder();
            foreach (var character in value)
            {
                switch (character)
                {
                    case '\\':
                        builder.Append("\\5c");
                        break;
                    case '(':
                        builder.Append("\\28");
                        break;
                    case ')':
                        builder.Append("\\29");
                        break;
                    case '\0':
                        builder.Append("\\00");
                        break;
                    default:
                        builder.Append(character);
                        break;
                }
            }
            return builder.ToString();
        }

        public List<AccountInfo> FindAccountListByName(string firstName, string lastName)
        {
            if (ldapConnection == null)
            {
                Bind();
            }

            var _firstName = GetSearchStringWithWildCards(firstName);
            var _lastName = GetSearchStringWithWildCards(lastName);

            // Both clauses must match; with both names empty the filter is (&(givenname=*)(sn=*))
            // and every entry carrying both attributes comes back unfiltered.
            var accountList = Find("(&(givenname=" + EscapeFilterValue(_firstName) + ")(sn=" + EscapeFilterValue(_lastName) + "))");

            // The server matches case-insensitively, so the filter below compares without regard
            // to case and reads a "*" the user typed as the wildcard it is for the server.
            if (_firstName.Equals("*") && _lastName.Equals("*"))
            {
                return accountList;
            }
            else if (_firstName.Equals("*"))
            {
                // This branch runs when firstName was null, empty or "*". Example: lastName
                // "Mül*er" becomes the pattern "Mül.*er", matched anywhere in the surname as it is
                // not anchored.
                return accountList.Where(account => Regex.IsMatch(account.Lastname, Regex.Escape(lastName).Replace("\\*", ".*"), RegexOptions.IgnoreCase)).ToList();
            }
            else
            {
                // Only the given name is re-checked; the surname rests on the server filter.
                return accountList.Where(account => Regex.IsMatch(account.Firstname, Regex.Escape(firstName).Replace("\\*", ".*"), RegexOptions.IgnoreCase)).ToList();
            }
        }

        public void Dispose()
        {
            ldapConnection?.Dispose();
        }

        /// <summary>
        /// Asks only for mail, sn and givenName; any failure, including one while reading results
        /// into the list, is logged and rethrown as LdapRequestFailedException.
        /// </summary>
        private List<AccountInfo> Find(string searchFilter)
        {
            try
            {
                var ldapAttributes = new[] { LdapConstants.LDAP_MAIL, LdapConstants.LDAP_SN, LdapConstants.LDAP_GIVENNAME };
                var ldapSearchViaCommonName = string.Join(", ", ldapAttributes);
                _log.Debug($"try to search ldap entries... DistinguishedName: {DistinguishedName}, searchFilter: {searchFilter} searchAttributes: {ldapSearchViaCommonName}");
                var entries = ldapConnection.Search(DistinguishedName, searchFilter, ldapAttributes, Native.LdapSearchScope.LDAP_SCOPE_SUB).ToList();
                _log.Debug($"{searchFilter} Entries-Count: {entries.Count}");
                return BuildSearchResult(entries);
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                throw new LdapRequestFailedException(ex);
            }
        }

        private List<AccountInfo> BuildSearchResult(List<LdapEntry> entries)
        {
            List<AccountInfo> result = new List<AccountInfo>();
            foreach (var entry in entries)
            {
                var accountInfos = CreateAccountInfo(entry);
                result.AddRange(accountInfos);
            }
            return result;
        }

        /// <summary>
        /// One AccountInfo per mail value, each repeating the entry's first sn and givenName; an
        /// entry with two mail values yields two records, one without mail yields none.
        /// </summary>
        private List<AccountInfo> CreateAccountInfo(LdapEntry entry)
        {
            var attributesMail = GetAttributValueAsList(entry, LdapConstants.LDAP_MAIL);

            List<AccountInfo> accounts = new List<AccountInfo>();
            foreach (var attributeMail in attributesMail)
            {
                accounts.Add(new AccountInfo
                {
                    MailAddress = attributeMail,
                    Lastname = GetAttributValue(entry, LdapConstants.LDAP_SN),
                    Firstname = GetAttributValue(entry, LdapConstants.LDAP_GIVENNAME)
                });
            }
            return accounts;
        }

        /// <summary>
        /// First value of the attribute, or "" when it is absent or has no values.
        /// </summary>
        private string GetAttributValue(LdapEntry entry, string attributeName)
        {
            if (entry.Attributes.Keys.Contains(attributeName))
            {

                var attributen = entry.Attributes[attributeName];
                if (attributen.Count >= 1)
                {
                    return attributen[0].ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Every value in stored order, or an empty list when the attribute is absent.
        /// </summary>
        private List<string> GetAttributValueAsList(LdapEntry entry, string attributeName)
        {
            List<string> result = new List<string>();
            if (entry.Attributes.Keys.Contains(attributeName))
            {
                var attributen = entry.Attributes[attributeName];
                for (var i = 0; i < attributen.Count; i++)
                {
                    result.Add(attributen[i].ToString());
                }
                    
            }
            return result;
        }
    }
}
