/*
 * Names of LDAP attributes; LdapClient uses mail, sn and givenName both as the attributes it
 * requests and as keys when reading entries, so changing one of these changes the query and the
 * lookup together.
 */
namespace fenlaNex.Connect.TI.Services.Ldap
{
    public abstract class LdapConstants
    {
        public const string LDAP_CN = "cn";
        public const string LDAP_UNIQUE = "unique";
        public const string LDAP_MAIL = "mail";
        public const string LDAP_OU = "ou";
        public const string LDAP_STREET = "street";
        public const string LDAP_STATEPROVINCE = "st";
        public const string LDAP_POSTALCODE = "postalCode";
        public const string LDAP_LOCATION = "l";
        public const string LDAP_COUNTRYCODE = "countryCode";
        public const string LDAP_MANDANT = "mandant";
        public const string LDAP_SN = "sn";
        public const string LDAP_GIVENNAME = "givenName";
        public const string LDAP_ISARZT = "istArzt";
        public const string LDAP_TITEL = "title";
    }
}
