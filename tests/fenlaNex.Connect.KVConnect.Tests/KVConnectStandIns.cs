using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.telvenor.KVConnectClient;
using com.telvenor.KVConnectClient.System;
using fenlaNex.Connect.KVConnect.BL.Standalone.Configuration;
using fenlaNex.Connect.KVConnect.Windows;
using fenlaNex.Connect.TI.Tests;

namespace fenlaNex.Connect.KVConnect.Tests
{
    /// <summary>
    /// Starts the stand-ins once, as tests/fenlaNex.Connect.TI.Tests does: the KV-Connect server stand-in
    /// in-process on port 8443 (the port of the systems' fixed URLs) with its test CA trusted for the
    /// current user, and Debian's slapd as the KV-Connect directory on ldaps://127.0.0.1:636. The systems'
    /// host names are pointed at this machine in /etc/hosts (the line is added here if missing and removed again).
    /// </summary>
    public class KVConnectStandIns : TiStandIns
    {
        public const string SystemName = "KV-Connect (Referenzsystem 1)";
        public const string Praxis = "praxis@kv-connect.de", Labor = "labor@kv-connect.de", Neu = "neu@kv-connect.de";
        public new const string Password = "geheim";
        public const string Pin = "123456";
        public const string HostsLine = "127.0.0.1 kvc-1.kvtg.kbv.de kvc-2.kvtg.kbv.de kvlink1.kv-safenet.de";
        public static readonly string Sender = SendingSystemInfoWindows.Current.NameVersionForClient();

        public readonly KVConnectServer.KVConnectServer Server;
        private readonly bool hostsAdded;

        public KVConnectStandIns() : base("kvc-tests")
        {
            if (!File.ReadAllText("/etc/hosts").Contains("kvc-1.kvtg.kbv.de"))
            {
                File.AppendAllText("/etc/hosts", HostsLine + "\n");
                hostsAdded = true;
            }
            var certificates = Path.Combine(Dir, "server");
            Server = new KVConnectServer.KVConnectServer(8443, HostsLine.Split(' ').Skip(1).ToArray(), $"{Praxis}:{Password};{Labor}:{Password};{Neu}:{Password}", certificates, Pin);
            Server.Start();
            Trust(Server.CaFile);
            server = StartSlapd("dc=kv-safenet,dc=de", certificates, "ldaps://127.0.0.1:636/", 636,
                "dn: dc=kv-safenet,dc=de", "objectClass: dcObject", "objectClass: organization", "dc: kv-safenet", "o: KV-SafeNet", "",
                "dn: ou=users,dc=kv-safenet,dc=de", "objectClass: organizationalUnit", "ou: users", "",
                "dn: cn=praxis,ou=users,dc=kv-safenet,dc=de", "objectClass: inetOrgPerson", "cn: praxis", "sn: Muster", "givenName: Erika", "ou: Praxis Dr. Muster", "mail: " + Praxis, "",
                "dn: cn=labor,ou=users,dc=kv-safenet,dc=de", "objectClass: inetOrgPerson", "cn: labor", "sn: Labor", "ou: Labor Nord", "mail: " + Labor, "");
            // The lab, played in this process, answers while the practice's post is still open.
            System.Net.ServicePointManager.DefaultConnectionLimit = 16;
        }

        public KVCUserConfig User(string address) => new KVCUserConfig
        {
            KVCSystem = SystemName,
            Username = address,
            Password = Password,
            KeyStore = Server.KeystoreFile(address.Split('@')[0]),
            Pin = Pin,
            InboxPath = Path.Combine(Dir, address, "inbox"),
            OutboxPath = Path.Combine(Dir, address, "outbox")
        };

        public async Task<Client> ConnectAsync(string address)
        {
            var client = await Client.CreateAsync(KVConnectSysteme.GetFromName(SystemName), Sender, CancellationToken.None);
            await client.ConnectAsync(address, Password, User(address).KeyStore, Pin);
            return client;
        }

        public override void Dispose()
        {
            Server.Dispose();
            if (hostsAdded)
            {
                File.WriteAllLines("/etc/hosts", File.ReadAllLines("/etc/hosts").Where(l => l != HostsLine));
            }
            base.Dispose();
        }
    }
}
