/*
 * One directory account's names and mail address; LdapClient fills one instance per mail value.
 */
using RestSharp.Deserializers;

namespace fenlaNex.Connect.TI.Services.Ldap
{
    [DeserializeAs(Name = "account", Content = true)]
    public class AccountInfo
    {
        public string Firstname { get; set; }
        public string Lastname { get; set; }

        [DeserializeAs(Name = "email")]
        public string MailAddress { get; set; }
    }
}
