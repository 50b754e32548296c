/*
 * Adds to the TiStandIns setup what the TI plugin tests need: the lab server in the base's server
 * field, instead of the slapd the base's parameterless constructor would start, and a separate
 * slapd on the LDAPS port holding two KIM entries. Before the lab server starts, the constructor
 * puts one PDF and a JSON file naming the lab's KIM address into labdata/Soldavia/100. Settings
 * builds a plugin configuration whose hosts and ports point at these servers, and Mails reads what
 * the KIM server stored for an address. Dispose kills the directory process and then leaves the
 * rest to the base.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using fenlaNex.Connect.TI.Tests;

namespace fenlaNex.Connect.ValraRo.TI.Tests
{
    /// <summary>
    /// The stand-ins the TI plugins talk to, as tests/fenlaNex.Connect.TI.Tests starts them (test PKI,
    /// Konnektor and KIM), with the lab server stand-in (bin/LabServer.exe) holding one unsigned SoldaVia
    /// document whose KIM address the lab gives, and slapd holding two KIM addresses.
    /// </summary>
    public class TiPluginStandIns : TiStandIns
    {
        /// <summary>
        /// Sender is the account the plugins log in with for SMTP and POP3; Lab is the address in
        /// the document's JSON file, where sent mails are expected.
        /// </summary>
        public const string Sender = "praxis@sender.kim.telematik", Lab = "labor@empfaenger.kim.telematik";

        public readonly int LabPort = Loopback.FreePort();
        /// <summary>
        /// Output lines arrive on a reader thread while tests poll, hence the concurrent queue.
        /// </summary>
        public readonly ConcurrentQueue<string> LabOutput = new ConcurrentQueue<string>();
        private readonly Process directory;

        public TiPluginStandIns() : base("TI-Plugin-Test")
        {
            // CreateDirectory also creates labdata and Soldavia and returns the full path of the
            // innermost folder.
            var documents = Directory.CreateDirectory(Path.Combine(Dir, "labdata", "Soldavia", "100")).FullName;
            File.WriteAllBytes(Path.Combine(documents, "muster6.pdf"), MinimalPdf("Muster 6"));
            // Next to the PDF, a JSON file gives the KIM address the lab reports for that
            // document.
            File.WriteAllText(Path.Combine(documents, "muster6.pdf.json"), "{\"KimAddress\":\"" + Lab + "\"}");
            // Assigned to the base's server field, so the base Dispose kills the lab server.
            server = Loopback.StartLabServer(LabPort, $"Username=praxis Password=geheim DataFolder={Dir}/labdata");
            // The handler is attached before BeginOutputReadLine, so no output line is lost.
            server.OutputDataReceived += (s, e) => { if (e.Data != null) LabOutput.Enqueue(e.Data); };
            server.BeginOutputReadLine();
            // Listens only on the LDAPS port, which Settings passes to the plugins as
            // LdapServerPort.
            directory = StartSlapd("dc=data,dc=vzd", Dir, $"ldaps://127.0.0.1:{LdapsPort}/", LdapsPort,
                "dn: dc=data,dc=vzd", "objectClass: dcObject", "objectClass: organization", "dc: data", "o: VZD", "",
                "dn: uid=anna,dc=data,dc=vzd", "objectClass: inetOrgPerson", "uid: anna", "cn: Anna Hausarzt", "givenName: Anna", "sn: Hausarzt",
                "mail: anna.hausarzt@praxis.kim.telematik", "",
                "dn: uid=bernd,dc=data,dc=vzd", "objectClass: inetOrgPerson", "uid: bernd", "cn: Bernd Hausarzt", "givenName: Bernd", "sn: Hausarzt",
                "mail: bernd.hausarzt@labor.kim.telematik", "");
        }

        public override void Dispose()
        {
            // Errors are ignored, for example when the process has already ended.
            try { directory.Kill(); } catch (Exception) { }
            base.Dispose();
        }

        public string Certificate => Path.Combine(Dir, "server.p12");

        /// <summary>
        /// Creating an existing folder is not an error, so repeated calls with one name return the
        /// same path.
        /// </summary>
        public string Folder(string name) => Directory.CreateDirectory(Path.Combine(Dir, name)).FullName;

        /// <summary>
        /// Loads every file in the address's mailbox folder as a MIME message; an address that has
        /// no folder gives an empty array.
        /// </summary>
        public MimeKit.MimeMessage[] Mails(string address) => Directory.Exists(Path.Combine(Dir, "mailboxes", address))
            ? Directory.GetFiles(Path.Combine(Dir, "mailboxes", address)).Select(m => MimeKit.MimeMessage.Load(m)).ToArray() : new MimeKit.MimeMessage[0];

        /// <summary>
        /// The settings of a TI plugin for these stand-ins, passwords encrypted as it stores them.
        /// </summary>
        public Dictionary<string, string> Settings(Func<string, string> crypt, string test) => new Dictionary<string, string>
        {
            ["PathOfUnsignedFiles"] = Folder(test + "-unsigned"), ["PathOfSignedFiles"] = Folder(test + "-signed"),
            ["MandantId"] = "Mandant1", ["ClientId"] = "CS1", ["Workplace"] = "AP1", ["UserId"] = "U1",
            ["ConnectorHostIp"] = "127.0.0.1:" + Konnektor.Port, ["EventServicePort"] = Loopback.FreePort().ToString(), ["LdapServerPort"] = LdapsPort.ToString(),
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
    }
}
