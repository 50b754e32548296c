using com.telvenor.KVConnectClient.LDAP;

namespace com.telvenor.KVConnectClient.System
{
    /// <summary>
    /// Interface für ein KVConnect-System.
    /// </summary>
    public interface IKVConnectSystem
    {
        /// <summary>
        /// Name des Systems
        /// </summary>
        string Name { get;}

        /// <summary>
        /// URL für die Rest-API
        /// </summary>
        string RestUrl { get;}

        /// <summary>
        /// LDAP-URL
        /// </summary>
        string Ldap { get;}

        /// <summary>
        /// LDAP-DN
        /// </summary>
        string LdapDN { get;}
    }
}
