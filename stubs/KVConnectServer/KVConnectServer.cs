// Stand-in for the KV-Connect server (the KV-Safenet mail service of the KVen), REST API 2.5 over
// HTTPS as com.telvenor.KVConnectClient calls it: server version, login (303 to the account),
// account search, account certificates, posting mails into the recipients' mailboxes, header lists,
// fetching and deleting mails, password change, and certificate requests (CSR), which a test CA
// issues at once. The CA (DataFolder/ca.crt) also issues the HTTPS certificate for the host names
// and a keystore (DataFolder/keystores/<login>.p12, PIN KeystorePin) for every account that has no
// certificate yet. The host names must resolve to 127.0.0.1 (hosts file). Start: mono KVConnectServer.exe.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using MimeKit;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.X509;
using BcCertificate = Org.BouncyCastle.X509.X509Certificate;

namespace KVConnectServer
{
    public static class Program
    {
        public static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            using (var server = new KVConnectServer(int.Parse(settings["Port"]), settings["Hosts"].Split(','), settings["Accounts"], settings["DataFolder"], settings["KeystorePin"]))
            {
                server.Start();
                Console.WriteLine($"KV-Connect stand-in: {string.Join(", ", server.Hosts.Select(h => $"https://{h}:{server.Port}/"))}, CA {Path.GetFullPath(server.CaFile)}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }

    public class KVConnectServer : IDisposable
    {
        private class Account
        {
            public string Login, Email, Password;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<string>> csrStates = new Dictionary<string, List<string>>();
        private readonly string folder;
        private readonly string pin;
        private readonly SecureRandom random = new SecureRandom();
        private AsymmetricCipherKeyPair caKey;
        private BcCertificate caCertificate;

        public int Port { get; }
        public string[] Hosts { get; }
        public string CaFile => Path.Combine(folder, "ca.crt");

        /// <summary>Raised after a posted mail was filed into a mailbox, before the post is answered (recipient address, Message-ID).</summary>
        public event Action<string, string> MailDelivered;

        public KVConnectServer(int port, string[] hosts, string accountList, string dataFolder, string keystorePin)
        {
            Port = port;
            Hosts = hosts;
            folder = dataFolder;
            pin = keystorePin;
            foreach (var entry in accountList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = entry.Split(new[] { ':' }, 2);
                var account = new Account { Email = parts[0].Trim(), Password = parts[1], Login = parts[0].Trim().Split('@')[0] };
                accounts[account.Login] = account;
            }
        }

        public string KeystoreFile(string login) => Path.Combine(folder, "keystores", login + ".p12");

        public void Start()
        {
            Directory.CreateDirectory(Path.Combine(folder, "keystores"));
            LoadOrCreateCa();
            foreach (var account in accounts.Values.Where(a => !File.Exists(CertificateFile(a))))
            {
                var key = NewKey();
                var certificate = Issue(account.Email, key.Public, false);
                var store = new Pkcs12StoreBuilder().Build();
                store.SetKeyEntry(account.Login, new AsymmetricKeyEntry(key.Private), new[] { new X509CertificateEntry(certificate) });
                using (var stream = File.Create(KeystoreFile(account.Login)))
                {
                    store.Save(stream, pin.ToCharArray(), random);
                }
                File.WriteAllText(CertificateFile(account), Pem(certificate));
            }

            // The HTTPS certificate: also written as PEM, so an LDAPS directory on the same host names can use it.
            var serverKey = NewKey();
            var serverCertificate = Issue(Hosts[0], serverKey.Public, false, Hosts);
            File.WriteAllText(Path.Combine(folder, "server.crt"), Pem(serverCertificate));
            File.WriteAllText(Path.Combine(folder, "server.key"), Pem(serverKey.Private));
            // Handed to .NET as PKCS#12 with the legacy 3DES encryption Mono reads.
            var tlsStore = new Pkcs12StoreBuilder().SetCertAlgorithm(PkcsObjectIdentifiers.PbeWithShaAnd3KeyTripleDesCbc).Build();
            tlsStore.SetKeyEntry("server", new AsymmetricKeyEntry(serverKey.Private), new[] { new X509CertificateEntry(serverCertificate) });
            var tlsBytes = new MemoryStream();
            tlsStore.Save(tlsBytes, pin.ToCharArray(), random);
            var tlsCertificate = new X509Certificate2(tlsBytes.ToArray(), pin, X509KeyStorageFlags.Exportable);
            // Mono's HttpListener reads its certificate from this field (or from ~/.config/.mono/httplistener).
            typeof(HttpListener).GetField("certificate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(listener, tlsCertificate);
            foreach (var host in Hosts)
            {
                listener.Prefixes.Add($"https://{host}:{Port}/");
            }
            listener.Start();
            Task.Run(Accept);
        }

        public void Dispose()
        {
            try { listener.Close(); } catch (Exception) { }
        }

        private async Task Accept()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                var _ = Task.Run(() => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                var request = context.Request;
                // Paths below ".../rest", e.g. /kvconnect/rest/accounts/x/mails/%3Cid%3E.
                var path = request.Url.AbsolutePath;
                var restIndex = path.IndexOf("/rest", StringComparison.Ordinal);
                var baseUrl = $"https://{request.Url.Authority}{path.Substring(0, restIndex + 5)}";
                var segments = path.Substring(restIndex + 5).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
                // Ids (the 2nd and 4th segment) become "*": "accounts/*/mails/*".
                var route = string.Join("/", segments.Select((s, i) => i == 1 || i == 3 ? "*" : s));

                if (route == "server/*" && segments[1] == "version")
                {
                    Send(response, 200, "text/plain", "2.5");
                    return;
                }
                var user = Authenticate(request);
                if (user == null)
                {
                    response.AddHeader("WWW-Authenticate", "Basic realm=\"KV-Connect\"");
                    Send(response, 401, "text/plain", "unauthorized");
                    return;
                }
                var method = request.HttpMethod;
                if (method == "GET" && route == "login/*")
                {
                    response.RedirectLocation = $"{baseUrl}/accounts/{user.Login}";
                    Send(response, 303, "text/plain", "");
                }
                else if (method == "GET" && route == "accounts/*")
                {
                    SendXml(response, AccountXml(Find(segments[1])));
                }
                else if (method == "GET" && route == "accounts")
                {
                    var login = request.QueryString["login"];
                    SendXml(response, new XElement("accounts", accounts.Values.Where(a => a.Login.Equals(login, StringComparison.OrdinalIgnoreCase)).Select(AccountXml)));
                }
                else if (method == "GET" && route == "accounts/*/certificate")
                {
                    var account = Find(segments[1]);
                    var certificate = new X509CertificateParser().ReadCertificate(File.ReadAllBytes(CertificateFile(account)));
                    SendXml(response, new XElement("certificate",
                        new XElement("id", certificate.SerialNumber.ToString(16)), new XElement("email", account.Email),
                        new XElement("validFrom", certificate.NotBefore.ToString("s")), new XElement("validTo", certificate.NotAfter.ToString("s")),
                        new XElement("body", Pem(certificate))));
                }
                else if (method == "POST" && route == "mails")
                {
                    var bytes = ReadBody(request);
                    var message = MimeMessage.Load(new MemoryStream(bytes));
                    var recipients = message.To.Mailboxes.Select(m => accounts.Values.FirstOrDefault(a => a.Email.Equals(m.Address, StringComparison.OrdinalIgnoreCase))).ToList();
                    if (recipients.Count == 0 || recipients.Contains(null))
                    {
                        Send(response, 400, "text/plain", "address.notfound");
                        return;
                    }
                    foreach (var recipient in recipients)
                    {
                        Directory.CreateDirectory(Mailbox(recipient));
                        File.WriteAllBytes(Path.Combine(Mailbox(recipient), Guid.NewGuid().ToString("N") + ".eml"), bytes);
                    }
                    foreach (var recipient in recipients)
                    {
                        MailDelivered?.Invoke(recipient.Email, message.MessageId);
                    }
                    Send(response, 201, "text/plain", "");
                }
                else if (method == "GET" && (route == "accounts/*/headers" || route == "accounts/*/headers(short)"))
                {
                    // headers and headers(short) are answered alike here, both with the full
                    // header element for every mail in the mailbox, ordered by file write time.
                    var account = Own(user, segments[1]);
                    SendXml(response, new XElement("headers", Mails(account).Select(m => HeaderXml(m.Value))));
                }
                else if (route == "accounts/*/mails/*" && (method == "GET" || method == "DELETE"))
                {
                    var account = Own(user, segments[1]);
                    var id = segments[3].Trim('<', '>');
                    var file = Mails(account).Where(m => m.Value.MessageId == id).Select(m => m.Key).FirstOrDefault()
                        ?? throw new KeyNotFoundException("message not found: " + id);
                    if (method == "GET")
                    {
                        Send(response, 200, "message/rfc822", File.ReadAllBytes(file));
                    }
                    else
                    {
                        File.Delete(file);
                        Send(response, 204, "text/plain", "");
                    }
                }
                else if (method == "POST" && route == "accounts/*/password")
                {
                    Own(user, segments[1]).Password = Encoding.UTF8.GetString(ReadBody(request));
                    Send(response, 204, "text/plain", "");
                }
                else if (method == "POST" && route == "csr")
                {
                    var csr = (Pkcs10CertificationRequest)new PemReader(new StringReader(Encoding.ASCII.GetString(ReadBody(request)))).ReadObject();
                    if (!csr.Verify())
                    {
                        Send(response, 400, "text/plain", "csr signature invalid");
                        return;
                    }
                    var id = Guid.NewGuid().ToString("N");
                    // The test CA issues at once; the request is then reported as created, published and done.
                    File.WriteAllText(CertificateFile(user), Pem(Issue(user.Email, csr.GetPublicKey(), false)));
                    lock (csrStates) csrStates[id] = new List<string> { "100", "299", "399", "999" };
                    // The new request's address as a relative reference (to the request's .../csr), with no body.
                    response.RedirectLocation = $"csr/{id}";
                    Send(response, 201, "text/plain", "");
                }
                else if (method == "GET" && route == "csr/*")
                {
                    List<string> states;
                    lock (csrStates) states = csrStates[segments[1]];
                    // Every status entry gets the same date, the time of this query, rather than
                    // the time its state was reached; an unknown id throws KeyNotFoundException
                    // from the dictionary and is answered with 404.
                    var date = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                    SendXml(response, new XElement("csr-status", new XElement("status-entries",
                        states.Select(s => new XElement("status-entry", new XAttribute("date", date), new XAttribute("status", s), "Status " + s)))));
                }
                else
                {
                    Send(response, 404, "text/plain", "not found");
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                Send(response, 403, "text/plain", ex.Message);
            }
            catch (KeyNotFoundException ex)
            {
                Send(response, 404, "text/plain", ex.Message);
            }
            catch (Exception ex)
            {
                Send(response, 500, "text/plain", ex.ToString());
            }
        }

        private Account Authenticate(HttpListenerRequest request)
        {
            var header = request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return null;
            var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(new[] { ':' }, 2);
            var account = accounts.Values.FirstOrDefault(a => a.Email.Equals(pair[0], StringComparison.OrdinalIgnoreCase) || a.Login.Equals(pair[0], StringComparison.OrdinalIgnoreCase));
            return account != null && pair.Length == 2 && account.Password == pair[1] ? account : null;
        }

        private Account Find(string uid) => accounts.TryGetValue(uid, out var account) ? account : throw new KeyNotFoundException("account not found: " + uid);

        private Account Own(Account user, string uid) => Find(uid) == user ? user : throw new UnauthorizedAccessException("not your account: " + uid);

        private string Mailbox(Account account) => Path.Combine(folder, "mailboxes", account.Login);

        private string CertificateFile(Account account) => Path.Combine(folder, "keystores", account.Login + ".crt");

        private static XElement AccountXml(Account account) => new XElement("account", new XAttribute("uid", account.Login),
            new XElement("email", account.Email), new XElement("passwordChangeNeeded", "false"), new XElement("passwordLastChange", "2024-01-02T03:04:05"));

        private IEnumerable<KeyValuePair<string, MimeMessage>> Mails(Account account)
        {
            if (!Directory.Exists(Mailbox(account))) yield break;
            foreach (var file in Directory.GetFiles(Mailbox(account), "*.eml").OrderBy(File.GetLastWriteTimeUtc))
            {
                using (var stream = File.OpenRead(file))
                {
                    yield return new KeyValuePair<string, MimeMessage>(file, MimeMessage.Load(stream));
                }
            }
        }

        private static XElement HeaderXml(MimeMessage message) => new XElement("header",
            new XElement("message-id", "<" + message.MessageId + ">"),
            new XElement("from", message.From.Mailboxes.FirstOrDefault()?.Address),
            new XElement("to", string.Join(", ", message.To.Mailboxes.Select(m => m.Address))),
            new XElement("subject", message.Subject),
            new XElement("date", message.Headers[HeaderId.Date]),
            new XElement("x-kvc-sendersystem", message.Headers["X-KVC-Sendersystem"]),
            new XElement("x-kvc-dienstkennung", message.Headers["X-KVC-Dienstkennung"]),
            new XElement("mime-version", message.Headers[HeaderId.MimeVersion]),
            new XElement("content-type", message.Body?.ContentType.ToString()));

        private static byte[] ReadBody(HttpListenerRequest request)
        {
            using (var buffer = new MemoryStream())
            {
                request.InputStream.CopyTo(buffer);
                return buffer.ToArray();
            }
        }

        private static void SendXml(HttpListenerResponse response, XElement body) => Send(response, 200, "application/xml", body.ToString());

        private static void Send(HttpListenerResponse response, int status, string contentType, string body) => Send(response, status, contentType, Encoding.UTF8.GetBytes(body));

        private static void Send(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            try
            {
                response.StatusCode = status;
                response.ContentType = contentType;
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
                response.Close();
            }
            catch (Exception)
            {
            }
        }

        // ---- test CA ----

        private AsymmetricCipherKeyPair NewKey()
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(random, 2048));
            return generator.GenerateKeyPair();
        }

        private void LoadOrCreateCa()
        {
            var keyFile = Path.Combine(folder, "ca.key");
            if (File.Exists(keyFile) && File.Exists(CaFile))
            {
                caKey = (AsymmetricCipherKeyPair)new PemReader(new StringReader(File.ReadAllText(keyFile))).ReadObject();
                caCertificate = (BcCertificate)new PemReader(new StringReader(File.ReadAllText(CaFile))).ReadObject();
                return;
            }
            caKey = NewKey();
            // A name of its own, as trust stores find a CA by its subject.
            caCertificate = Issue("KV-Connect Test-CA " + Guid.NewGuid().ToString("N").Substring(0, 8), caKey.Public, true);
            File.WriteAllText(keyFile, Pem(caKey.Private));
            File.WriteAllText(CaFile, Pem(caCertificate));
        }

        /// <summary>
        /// A CA certificate (self-signed), a server certificate (dnsNames) or an account certificate
        /// (CN and rfc822Name = the address), signed by the CA.
        /// </summary>
        private BcCertificate Issue(string commonName, AsymmetricKeyParameter publicKey, bool ca, string[] dnsNames = null)
        {
            var subject = new X509Name("CN=" + commonName + ",O=KV-Connect Test");
            var generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(new BigInteger(64, random));
            generator.SetIssuerDN(ca ? subject : caCertificate.SubjectDN);
            generator.SetSubjectDN(subject);
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(ca ? 10 : 2));
            generator.SetPublicKey(publicKey);
            generator.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(ca));
            if (ca)
            {
                generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.KeyCertSign | KeyUsage.CrlSign));
            }
            else if (dnsNames != null)
            {
                generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.KeyEncipherment));
                generator.AddExtension(X509Extensions.ExtendedKeyUsage, false, new ExtendedKeyUsage(KeyPurposeID.id_kp_serverAuth));
                generator.AddExtension(X509Extensions.SubjectAlternativeName, false, new GeneralNames(
                    dnsNames.Select(n => new GeneralName(GeneralName.DnsName, n)).Concat(new[] { new GeneralName(GeneralName.IPAddress, "127.0.0.1") }).ToArray()));
            }
            else
            {
                generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.NonRepudiation | KeyUsage.KeyEncipherment));
                generator.AddExtension(X509Extensions.ExtendedKeyUsage, false, new ExtendedKeyUsage(KeyPurposeID.id_kp_emailProtection));
                generator.AddExtension(X509Extensions.SubjectAlternativeName, false, new GeneralNames(new GeneralName(GeneralName.Rfc822Name, commonName)));
            }
            return generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", caKey.Private, random));
        }

        private static string Pem(object value)
        {
            var text = new StringWriter();
            var writer = new PemWriter(text);
            writer.WriteObject(value);
            writer.Writer.Flush();
            return text.ToString();
        }
    }
}
