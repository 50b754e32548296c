using System;
using System.Collections.Concurrent;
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

namespace fenlaNex.Connect.ValraRo.TI.Tests
{
    /// <summary>
    /// The stand-ins the TI plugins talk to, as tests/fenlaNex.Connect.TI.Tests starts them: a test
    /// PKI (CA trusted for the user, as the mail clients accept no policy error), the Konnektor and
    /// KIM stand-ins in-process, and the lab server stand-in (bin/LabServer.exe) with one unsigned
    /// SoldaVia document whose KIM address the lab gives.
    /// </summary>
    public class TiPluginStandIns : IDisposable
    {
        public const string Password = "test";
        public const string Sender = "praxis@sender.kim.telematik", Lab = "labor@empfaenger.kim.telematik";

        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ti-plugin-tests-" + Guid.NewGuid().ToString("N"));
        public readonly KonnektorServer Konnektor;
        public readonly KimMailServer Kim;
        public readonly int SmtpPort = FreePort(), Pop3Port = FreePort(), LabPort = FreePort();
        public readonly ConcurrentQueue<string> LabOutput = new ConcurrentQueue<string>();
        private readonly string[] addedTrustFiles;
        private readonly Process lab;

        public TiPluginStandIns()
        {
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Path.Combine(Dir, "san.cnf"), "subjectAltName=IP:127.0.0.1,DNS:127.0.0.1,DNS:localhost\n");
            Run("openssl", "req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=fenlaNex-TI-Plugin-Test-CA -keyout ca.key -out ca.crt");
            Run("openssl", "req -newkey rsa:2048 -nodes -subj /CN=127.0.0.1 -keyout server.key -out server.csr");
            Run("openssl", "x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 2 -extfile san.cnf -out server.crt");
            Run("openssl", $"pkcs12 -export -in server.crt -inkey server.key -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -passout pass:{Password} -out server.p12");
            var before = TrustFiles();
            Run("cert-sync", "--quiet --user ca.crt");
            addedTrustFiles = TrustFiles().Except(before).ToArray();

            Konnektor = new KonnektorServer(FreePort(), "123456");
            Konnektor.Start();
            Kim = new KimMailServer(SmtpPort, Pop3Port, Path.Combine(Dir, "mailboxes"), new X509Certificate2(Certificate, Password));
            Kim.Start();

            var documents = Directory.CreateDirectory(Path.Combine(Dir, "labdata", "Soldavia", "100")).FullName;
            File.WriteAllBytes(Path.Combine(documents, "muster6.pdf"), MinimalPdf("Muster 6"));
            File.WriteAllText(Path.Combine(documents, "muster6.pdf.json"), "{\"KimAddress\":\"" + Lab + "\"}");
            lab = Process.Start(new ProcessStartInfo("mono", $"LabServer.exe {LabPort} Username=praxis Password=geheim DataFolder={Dir}/labdata")
            {
                WorkingDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin"),
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            });
            lab.OutputDataReceived += (s, e) => { if (e.Data != null) LabOutput.Enqueue(e.Data); };
            lab.BeginOutputReadLine();
            for (var i = 0; i < 100 && !LabOutput.Any(); i++) Thread.Sleep(100);
        }

        public string Certificate => Path.Combine(Dir, "server.p12");

        public string Folder(string name) => Directory.CreateDirectory(Path.Combine(Dir, name)).FullName;

        public MimeKit.MimeMessage[] Mails(string address) => Directory.Exists(Path.Combine(Dir, "mailboxes", address))
            ? Directory.GetFiles(Path.Combine(Dir, "mailboxes", address)).Select(m => MimeKit.MimeMessage.Load(m)).ToArray() : new MimeKit.MimeMessage[0];

        /// <summary>
        /// The settings of a TI plugin for these stand-ins, passwords encrypted as it stores them.
        /// </summary>
        public Dictionary<string, string> Settings(Func<string, string> crypt, string test) => new Dictionary<string, string>
        {
            ["PathOfUnsignedFiles"] = Folder(test + "-unsigned"), ["PathOfSignedFiles"] = Folder(test + "-signed"),
            ["MandantId"] = "Mandant1", ["ClientId"] = "CS1", ["Workplace"] = "AP1", ["UserId"] = "U1",
            ["ConnectorHostIp"] = "127.0.0.1:" + Konnektor.Port, ["EventServicePort"] = FreePort().ToString(),
            ["CertificateFilePath"] = Certificate, ["CertificatePassword"] = crypt(Password),
            ["CardTerminalId"] = "CT_ID_0001", ["LastSelectedHba"] = "80276883110000095711",
            ["MailSenderUsername"] = $"{Sender}#127.0.0.1:{SmtpPort}", ["MailSenderPassword"] = crypt("geheim"),
            ["SmptServer"] = "127.0.0.1", ["SmptServerPort"] = SmtpPort.ToString(),
            ["MailReceiverUsername"] = $"{Sender}#127.0.0.1:{Pop3Port}", ["MailReceiverPassword"] = crypt("geheim"),
            ["Pop3Server"] = "127.0.0.1", ["Pop3ServerPort"] = Pop3Port.ToString(),
            ["EmailDownloadPath"] = Folder(test + "-inbox"), ["EmailOutboxPath"] = Folder(test + "-outbox"),
            ["RequestDeliveryNotification"] = "True",
            ["Server_0"] = "{\"Name\":\"Labor\",\"ServerAddress\":\"http://127.0.0.1:" + LabPort + "/\",\"Username\":\"praxis\",\"Password\":\"" + crypt("geheim") + "\",\"Workstation\":\"AP1\"}",
        };

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A one-page PDF with the given title and text.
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
            return new[] { "certs", "new-certs" }.Select(d => Path.Combine(mono, d, "Trust")).Where(Directory.Exists).SelectMany(Directory.GetFiles).ToArray();
        }

        public void Dispose()
        {
            try { lab.Kill(); } catch (Exception) { }
            Kim.Dispose();
            Konnektor.Dispose();
            foreach (var file in addedTrustFiles) File.Delete(file);
            try { Directory.Delete(Dir, true); } catch (Exception) { }
        }
    }
}
