using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using KimMail;
using Konnektor;

namespace fenlaNex.Connect.TI.Tests
{
    /// <summary>
    /// Starts the stand-ins once for all tests, on free loopback ports: a test PKI made with
    /// openssl (its CA trusted for the current user, as the mail clients accept no policy error),
    /// the Konnektor and KIM mail stand-ins in-process, and Debian's slapd as a process (a subclass
    /// starts another server process in its place).
    /// </summary>
    public class TiStandIns : IDisposable
    {
        public const string Password = "test";

        public readonly string Dir;
        public readonly KonnektorServer Konnektor;
        public readonly KimMailServer Kim;
        public readonly X509Certificate2 ServerCertificate;
        public readonly int SmtpPort = Loopback.FreePort(), Pop3Port = Loopback.FreePort(), LdapPort = Loopback.FreePort(), LdapsPort = Loopback.FreePort();
        private readonly List<string> addedTrustFiles = new List<string>();
        protected Process server;

        public TiStandIns() : this("TI-Test")
        {
            server = StartSlapd("dc=data,dc=vzd", Dir, $"ldap://127.0.0.1:{LdapPort}/ ldaps://127.0.0.1:{LdapsPort}/", LdapsPort,
                "dn: dc=data,dc=vzd", "objectClass: dcObject", "objectClass: organization", "dc: data", "o: VZD", "",
                "dn: uid=erika,dc=data,dc=vzd", "objectClass: inetOrgPerson", "uid: erika", "cn: Erika Mustermann", "givenName: Erika", "sn: Mustermann",
                "mail: erika.mustermann@praxis.kim.telematik", "mail: praxis.mustermann@praxis.kim.telematik", "",
                "dn: uid=max,dc=data,dc=vzd", "objectClass: inetOrgPerson", "uid: max", "cn: Max Beispiel", "givenName: Max", "sn: Beispiel",
                "mail: max.beispiel@labor.kim.telematik", "");
        }

        /// <param name="name">names the test folder and the test CA</param>
        protected TiStandIns(string name)
        {
            Dir = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Path.Combine(Dir, "san.cnf"), "subjectAltName=IP:127.0.0.1,DNS:127.0.0.1,DNS:localhost\n");
            Run("openssl", $"req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=fenlaNex-{name}-CA -keyout ca.key -out ca.crt");
            Run("openssl", "req -newkey rsa:2048 -nodes -subj /CN=127.0.0.1 -keyout server.key -out server.csr");
            Run("openssl", "x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 2 -extfile san.cnf -out server.crt");
            // Mono reads only the legacy PKCS#12 encryption.
            Run("openssl", $"pkcs12 -export -in server.crt -inkey server.key -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -passout pass:{Password} -out server.p12");

            Trust("ca.crt");
            ServerCertificate = new X509Certificate2(Path.Combine(Dir, "server.p12"), Password);

            Konnektor = new KonnektorServer(Loopback.FreePort(), "123456");
            Konnektor.Start();
            Kim = new KimMailServer(SmtpPort, Pop3Port, Path.Combine(Dir, "mailboxes"), ServerCertificate);
            Kim.Start();
        }

        public string SdsUrl => Konnektor.BaseUrl + "/connector.sds";

        public void Control(string command) => new WebClient().DownloadString(Konnektor.BaseUrl + "/control/" + command);

        /// <summary>
        /// Debian's slapd holding the given entries under the suffix, TLS with ca.crt, server.crt and
        /// server.key of the given folder, on the given URLs; waits until the port listens.
        /// </summary>
        protected Process StartSlapd(string suffix, string certificates, string urls, int port, params string[] entries)
        {
            var db = Path.Combine(Dir, "ldap");
            Directory.CreateDirectory(db);
            File.WriteAllText(Path.Combine(Dir, "slapd.conf"), string.Join("\n",
                "include /etc/ldap/schema/core.schema", "include /etc/ldap/schema/cosine.schema", "include /etc/ldap/schema/inetorgperson.schema",
                "modulepath /usr/lib/ldap", "moduleload back_mdb", $"pidfile {Dir}/slapd.pid",
                $"TLSCACertificateFile {certificates}/ca.crt", $"TLSCertificateFile {certificates}/server.crt", $"TLSCertificateKeyFile {certificates}/server.key",
                "database mdb", $"suffix \"{suffix}\"", $"rootdn \"cn=admin,{suffix}\"", $"directory {db}", "access to * by * read", ""));
            File.WriteAllText(Path.Combine(Dir, "entries.ldif"), string.Join("\n", entries));
            Run("/usr/sbin/slapadd", "-f slapd.conf -l entries.ldif");
            // -d keeps slapd in the foreground, so it ends with this process handle.
            var process = Process.Start(new ProcessStartInfo("/usr/sbin/slapd", $"-f slapd.conf -h \"{urls}\" -d 0")
            { WorkingDirectory = Dir, UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();
            for (var i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return process; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("slapd did not start");
        }

        /// <summary>
        /// A one-page PDF with the given title and text, its cross-reference offsets counted here.
        /// </summary>
        public static byte[] MinimalPdf(string title)
        {
            var content = $"BT /F1 12 Tf 72 720 Td ({title}) Tj ET";
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 5 0 R /Resources << /Font << /F1 6 0 R >> >> >>",
                $"<< /Title ({title}) >>", $"<< /Length {content.Length} >>\nstream\n{content}\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            offsets.ForEach(o => pdf.Append($"{o:0000000000} 00000 n \n"));
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R /Info 4 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        /// <summary>
        /// Trusts the CA for the current user: Mono's TLS reads trusted roots from the user's store in
        /// both its formats, which cert-sync writes; the files it adds are removed again in Dispose.
        /// </summary>
        protected void Trust(string caFile)
        {
            var before = TrustFiles();
            Run("cert-sync", "--quiet --user " + caFile);
            addedTrustFiles.AddRange(TrustFiles().Except(before));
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

        public virtual void Dispose()
        {
            try { if (!server.HasExited) server.Kill(); } catch (Exception) { }
            Kim.Dispose();
            Konnektor.Dispose();
            foreach (var file in addedTrustFiles) File.Delete(file);
            try { Directory.Delete(Dir, true); } catch (Exception) { }
        }
    }
}
