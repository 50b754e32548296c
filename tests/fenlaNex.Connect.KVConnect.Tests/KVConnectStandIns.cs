using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using com.telvenor.KVConnectClient;
using com.telvenor.KVConnectClient.System;
using fenlaNex.Connect.KVConnect.BL.Standalone.Configuration;
using fenlaNex.Connect.KVConnect.Windows;

namespace fenlaNex.Connect.KVConnect.Tests
{
    /// <summary>
    /// Starts the stand-ins once: the KV-Connect server stand-in in-process on port 8443 (the port of
    /// the systems' fixed URLs) with its test CA trusted for the current user, and Debian's slapd as
    /// the KV-Connect directory on ldaps://127.0.0.1:636. The systems' host names are pointed at this
    /// machine in /etc/hosts (the line is added here if missing and removed again).
    /// </summary>
    public class KVConnectStandIns : IDisposable
    {
        public const string SystemName = "KV-Connect (Referenzsystem 1)";
        public const string Praxis = "praxis@kv-connect.de", Labor = "labor@kv-connect.de", Neu = "neu@kv-connect.de";
        public const string Password = "geheim", Pin = "123456";
        public const string HostsLine = "127.0.0.1 kvc-1.kvtg.kbv.de kvc-2.kvtg.kbv.de kvlink1.kv-safenet.de";
        public static readonly string Sender = SendingSystemInfoWindows.Current.NameVersionForClient();

        public readonly string Dir = Path.Combine(Path.GetTempPath(), "kvc-tests-" + Guid.NewGuid().ToString("N"));
        public readonly KVConnectServer.KVConnectServer Server;
        private readonly string[] addedTrustFiles;
        private readonly bool hostsAdded;
        private readonly Process slapd;

        public KVConnectStandIns()
        {
            Directory.CreateDirectory(Dir);
            if (!File.ReadAllText("/etc/hosts").Contains("kvc-1.kvtg.kbv.de"))
            {
                File.AppendAllText("/etc/hosts", HostsLine + "\n");
                hostsAdded = true;
            }
            Server = new KVConnectServer.KVConnectServer(8443, HostsLine.Split(' ').Skip(1).ToArray(), $"{Praxis}:{Password};{Labor}:{Password};{Neu}:{Password}", Path.Combine(Dir, "server"), Pin);
            Server.Start();
            // Mono's TLS and X509Store read trusted roots from the user's store, which cert-sync
            // writes; the files it adds are removed again in Dispose.
            var before = TrustFiles();
            Run("cert-sync", "--quiet --user " + Server.CaFile);
            addedTrustFiles = TrustFiles().Except(before).ToArray();
            slapd = StartSlapd();
            Environment.SetEnvironmentVariable("SOFTWARE_CARD_READERS", Path.Combine(Dir, "readers"));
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

        private Process StartSlapd()
        {
            var db = Directory.CreateDirectory(Path.Combine(Dir, "ldap")).FullName;
            var server = Path.Combine(Dir, "server");
            File.WriteAllText(Path.Combine(Dir, "slapd.conf"), string.Join("\n",
                "include /etc/ldap/schema/core.schema", "include /etc/ldap/schema/cosine.schema", "include /etc/ldap/schema/inetorgperson.schema",
                "modulepath /usr/lib/ldap", "moduleload back_mdb", $"pidfile {Dir}/slapd.pid",
                $"TLSCACertificateFile {server}/ca.crt", $"TLSCertificateFile {server}/server.crt", $"TLSCertificateKeyFile {server}/server.key",
                "database mdb", "suffix \"dc=kv-safenet,dc=de\"", "rootdn \"cn=admin,dc=kv-safenet,dc=de\"", $"directory {db}", "access to * by * read", ""));
            File.WriteAllText(Path.Combine(Dir, "kvc.ldif"), string.Join("\n",
                "dn: dc=kv-safenet,dc=de", "objectClass: dcObject", "objectClass: organization", "dc: kv-safenet", "o: KV-SafeNet", "",
                "dn: ou=users,dc=kv-safenet,dc=de", "objectClass: organizationalUnit", "ou: users", "",
                "dn: cn=praxis,ou=users,dc=kv-safenet,dc=de", "objectClass: inetOrgPerson", "cn: praxis", "sn: Muster", "givenName: Erika", "ou: Praxis Dr. Muster", "mail: " + Praxis, "",
                "dn: cn=labor,ou=users,dc=kv-safenet,dc=de", "objectClass: inetOrgPerson", "cn: labor", "sn: Labor", "ou: Labor Nord", "mail: " + Labor, ""));
            Run("/usr/sbin/slapadd", "-f slapd.conf -l kvc.ldif");
            // -d keeps slapd in the foreground, so it ends with this process handle.
            var process = Process.Start(new ProcessStartInfo("/usr/sbin/slapd", "-f slapd.conf -h ldaps://127.0.0.1:636/ -d 0")
            { WorkingDirectory = Dir, UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();
            for (var i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", 636).Close(); return process; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("slapd did not start");
        }

        private void Run(string file, string arguments)
        {
            var process = Process.Start(new ProcessStartInfo(file, arguments) { WorkingDirectory = Dir, UseShellExecute = false, RedirectStandardError = true });
            var error = process.StandardError.ReadToEnd();
            process.WaitForExit();
            if (process.ExitCode != 0) throw new InvalidOperationException($"{file} {arguments}: {error}");
        }

        private static string[] TrustFiles()
        {
            var mono = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono");
            return new[] { "certs", "new-certs" }.Select(d => Path.Combine(mono, d, "Trust")).Where(Directory.Exists)
                .SelectMany(Directory.GetFiles).ToArray();
        }

        public void Dispose()
        {
            try { if (!slapd.HasExited) slapd.Kill(); } catch (Exception) { }
            Server.Dispose();
            foreach (var file in addedTrustFiles) File.Delete(file);
            if (hostsAdded)
            {
                File.WriteAllLines("/etc/hosts", File.ReadAllLines("/etc/hosts").Where(l => l != HostsLine));
            }
            try { Directory.Delete(Dir, true); } catch (Exception) { }
        }
    }
}
