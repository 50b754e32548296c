/*
 * Describes the KV-Connect environments a client can target, each a fixed set of display name,
 * REST base URL, LDAP host with port and LDAP base DN. A static registry creates one instance per
 * environment and lists them for lookup by display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.telvenor.KVConnectClient.System
{
    public class KVConnectSystem : IKVConnectSystem
    {
        /// <summary>
        /// Protected setters mean only the subclasses below assign these values.
        /// </summary>
        public string Name { get; protected set; }
        public string RestUrl { get; protected set; }
        public string Ldap { get; protected set; }
        public string LdapDN { get; protected set; }
    }

    public static class KVConnectSysteme
    {
        public static readonly IKVConnectSystem Referenzsystem1 = new Referenzsystem1();
        public static readonly IKVConnectSystem Referenzsystem2 = new Referenzsystem2();
        public static readonly IKVConnectSystem Produktiv = new Produktiv();
        /// <summary>
        /// Filled by the static constructor after the field initialisers run, so it holds reference
        /// system 1, reference system 2 and the productive system, in that order.
        /// </summary>
        public static List<IKVConnectSystem> Systeme { get; private set; } = new List<IKVConnectSystem>();

        static KVConnectSysteme()
        {
            Systeme.Add(Referenzsystem1);
            Systeme.Add(Referenzsystem2);
            Systeme.Add(Produktiv);
        }

        public static IKVConnectSystem GetFromName(string name)
        {
            // Exact, case-sensitive match on Name, returning null when nothing matches:
            // "KV-Connect" finds the productive system, "kv-connect" finds nothing.
            return Systeme.FirstOrDefault(x => x.Name.Equals(name, StringComparison.Ordinal));
        }
    }

    public class Produktiv: KVConnectSystem
    {
        public Produktiv()
        {
            Name = "KV-Connect";
            RestUrl = "https://kvlink1.kv-safenet.de:8443/kvcserver/rest";
            Ldap = "kvlink1.kv-safenet.de:636";
            LdapDN = "ou=users,dc=kv-safenet,dc=de";
        }
    }

    public class Referenzsystem2 : KVConnectSystem
    {
        public Referenzsystem2()
        {
            Name = "KV-Connect (Referenzsystem 2)";
            RestUrl = "https://kvc-2.kvtg.kbv.de:8443/kvconnect/rest";
            Ldap = "kvc-2.kvtg.kbv.de:636";
            LdapDN = "ou=users,dc=kv-safenet,dc=de";
        }
    }

    public class Referenzsystem1 : KVConnectSystem
    {
        public Referenzsystem1()
        {
            Name = "KV-Connect (Referenzsystem 1)";
            RestUrl = "https://kvc-1.kvtg.kbv.de:8443/kvconnect/rest";
            Ldap = "kvc-1.kvtg.kbv.de:636";
            LdapDN = "ou=users,dc=kv-safenet,dc=de";
        }
    }
}
