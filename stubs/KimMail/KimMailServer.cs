// Stand-in for the KIM client module (the practice's gateway to the KIM mail service). SMTP with
// TLS from the first byte (MailKit SslOnConnect) and POP3 with STLS (MailKit StartTls), both on
// 127.0.0.1, share one mailbox folder: a mail sent to an address lands in <folder>/<address>/,
// and POP3 serves the folder of the user name's address part (the text before '#', as KIM user
// names read "address#host:port"). Passwords are not checked. Start: mono KimMail.exe.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace KimMail
{
    public static class Program
    {
        public static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            var certificate = new X509Certificate2(settings["CertificateFile"], settings["CertificatePassword"] ?? "");
            using (var server = new KimMailServer(int.Parse(settings["SmtpPort"]), int.Parse(settings["Pop3Port"]), settings["MailboxFolder"], certificate))
            {
                server.Start();
                Console.WriteLine($"KIM stand-in: SMTPS 127.0.0.1:{settings["SmtpPort"]}, POP3 (STLS) 127.0.0.1:{settings["Pop3Port"]}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }

    public class KimMailServer : IDisposable
    {
        // Latin-1 maps every byte to one char and back, so mail bytes pass unchanged.
        private static readonly Encoding Bytes = Encoding.GetEncoding(28591);

        private readonly TcpListener smtp;
        private readonly TcpListener pop3;
        private readonly string folder;
        private readonly X509Certificate2 certificate;

        public KimMailServer(int smtpPort, int pop3Port, string mailboxFolder, X509Certificate2 certificate)
        {
            smtp = new TcpListener(IPAddress.Loopback, smtpPort);
            pop3 = new TcpListener(IPAddress.Loopback, pop3Port);
            folder = mailboxFolder;
            this.certificate = certificate;
        }

        public void Start()
        {
            Directory.CreateDirectory(folder);
            smtp.Start();
            pop3.Start();
            Task.Run(() => Accept(smtp, ServeSmtp));
            Task.Run(() => Accept(pop3, ServePop3));
        }

        public void Dispose()
        {
            smtp.Stop();
            pop3.Stop();
        }

        private static async Task Accept(TcpListener listener, Action<TcpClient> serve)
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                var _ = Task.Run(() =>
                {
                    try { serve(client); }
                    catch (Exception e) { Console.Error.WriteLine("KIM stand-in: " + e); }
                    finally { client.Close(); }
                });
            }
        }

        private SslStream Tls(Stream stream)
        {
            var ssl = new SslStream(stream, false);
            ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
            return ssl;
        }

        private string Mailbox(string address) =>
            Path.Combine(folder, address.Split('#')[0].Trim().Trim('<', '>').ToLowerInvariant());

        /// <summary>
        /// RCPT is taken here even when no MAIL came first; an SMTP server answers 503 to an RCPT
        /// that comes outside a mail transaction.
        /// </summary>
        private void ServeSmtp(TcpClient client)
        {
            var line = new LineChannel(Tls(client.GetStream()));
            line.Send("220 127.0.0.1 KIM stand-in ESMTP");
            var recipients = new List<string>();
            string text;
            while ((text = line.Read()) != null)
            {
                var command = text.Split(' ')[0].ToUpperInvariant();
                switch (command)
                {
                    case "EHLO":
                        line.Send("250-127.0.0.1", "250-AUTH PLAIN LOGIN", "250-8BITMIME", "250 SIZE 52428800");
                        break;
                    case "HELO":
                    case "NOOP":
                        line.Send("250 OK");
                        break;
                    case "AUTH":
                        var parts = text.Split(' ');
                        if (parts[1].ToUpperInvariant() == "LOGIN")
                        {
                            line.Send("334 VXNlcm5hbWU6");
                            line.Read();
                            line.Send("334 UGFzc3dvcmQ6");
                            line.Read();
                        }
                        else if (parts.Length < 3)
                        {
                            line.Send("334 ");
                            line.Read();
                        }
                        line.Send("235 2.7.0 Authentication successful");
                        break;
                    case "MAIL":
                        recipients.Clear();
                        line.Send("250 2.1.0 OK");
                        break;
                    case "RCPT":
                        recipients.Add(text.Substring(text.IndexOf(':') + 1).Trim().Split(' ')[0]);
                        line.Send("250 2.1.5 OK");
                        break;
                    case "DATA":
                        line.Send("354 End data with <CR><LF>.<CR><LF>");
                        var mail = new StringBuilder();
                        while ((text = line.Read()) != null && text != ".")
                        {
                            mail.Append(text.StartsWith("..") ? text.Substring(1) : text).Append("\r\n");
                        }
                        // When no RCPT was taken, DATA still ends with 250 and the mail is written
                        // to no folder; an SMTP server may refuse DATA without an accepted
                        // recipient, with 503 or 554.
                        foreach (var recipient in recipients)
                        {
                            var box = Mailbox(recipient);
                            Directory.CreateDirectory(box);
                            File.WriteAllBytes(Path.Combine(box, $"{DateTime.UtcNow:yyyyMMddHHmmssfff}-{Guid.NewGuid():N}.eml"), Bytes.GetBytes(mail.ToString()));
                        }
                        line.Send("250 2.0.0 OK queued");
                        break;
                    case "RSET":
                        recipients.Clear();
                        line.Send("250 OK");
                        break;
                    case "QUIT":
                        line.Send("221 Bye");
                        return;
                    default:
                        line.Send("502 5.5.2 Command not implemented");
                        break;
                }
            }
        }

        private void ServePop3(TcpClient client)
        {
            var line = new LineChannel(client.GetStream());
            line.Send("+OK KIM stand-in POP3 ready");
            var secure = false;
            List<string> mails = null;
            var deleted = new HashSet<int>();
            string text;
            while ((text = line.Read()) != null)
            {
                var parts = text.Split(' ');
                var command = parts[0].ToUpperInvariant();
                int Number() => int.Parse(parts[1]);
                bool Valid(int n) => mails != null && n >= 1 && n <= mails.Count && !deleted.Contains(n);
                switch (command)
                {
                    case "CAPA":
                        line.Send(secure ? new[] { "+OK", "USER", "TOP", "UIDL", "." } : new[] { "+OK", "USER", "TOP", "UIDL", "STLS", "." });
                        break;
                    case "STLS":
                        line.Send("+OK Begin TLS negotiation");
                        line = new LineChannel(Tls(client.GetStream()));
                        secure = true;
                        break;
                    case "USER":
                        line.Send(secure ? "+OK" : "-ERR STLS first");
                        if (secure)
                        {
                            var box = Mailbox(text.Substring(5));
                            mails = Directory.Exists(box) ? Directory.GetFiles(box, "*.eml").OrderBy(f => f).ToList() : new List<string>();
                        }
                        break;
                    case "PASS":
                        line.Send(mails != null ? "+OK Mailbox open" : "-ERR USER first");
                        break;
                    case "STAT":
                        // Before a USER has been taken, mails is null, so STAT, and LIST or UIDL
                        // without a number, throw here; Accept then logs the error and closes the
                        // connection, where a POP3 server answers -ERR outside its transaction
                        // state.
                        var live = Enumerable.Range(1, mails.Count).Where(n => !deleted.Contains(n)).ToList();
                        line.Send($"+OK {live.Count} {live.Sum(n => new FileInfo(mails[n - 1]).Length)}");
                        break;
                    case "LIST":
                    case "UIDL":
                        string Entry(int n) => $"{n} {(command == "LIST" ? new FileInfo(mails[n - 1]).Length.ToString() : Path.GetFileNameWithoutExtension(mails[n - 1]))}";
                        if (parts.Length > 1)
                        {
                            line.Send(Valid(Number()) ? "+OK " + Entry(Number()) : "-ERR no such message");
                        }
                        else
                        {
                            line.Send(new[] { "+OK" }.Concat(Enumerable.Range(1, mails.Count).Where(n => !deleted.Contains(n)).Select(Entry)).Concat(new[] { "." }).ToArray());
                        }
                        break;
                    case "RETR":
                    case "TOP":
                        // When the command has no message number, Number() throws and the
                        // connection is closed, and the same happens to TOP without its line count
                        // at parts[2]; a POP3 server answers -ERR to either.
                        if (!Valid(Number()))
                        {
                            line.Send("-ERR no such message");
                            break;
                        }
                        var content = Bytes.GetString(File.ReadAllBytes(mails[Number() - 1])).Replace("\r\n", "\n").Split('\n').ToList();
                        if (content.Count > 0 && content[content.Count - 1] == "") content.RemoveAt(content.Count - 1);
                        if (command == "TOP")
                        {
                            var header = content.TakeWhile(l => l.Length > 0).ToList();
                            content = header.Concat(new[] { "" }).Concat(content.Skip(header.Count + 1).Take(int.Parse(parts[2]))).ToList();
                        }
                        line.Send(new[] { "+OK" }.Concat(content.Select(l => l.StartsWith(".") ? "." + l : l)).Concat(new[] { "." }).ToArray());
                        break;
                    case "DELE":
                        // DELE of a number that does not exist or is already marked still gets
                        // +OK, where a POP3 server answers -ERR.
                        if (Valid(Number())) deleted.Add(Number());
                        line.Send("+OK");
                        break;
                    case "RSET":
                        deleted.Clear();
                        line.Send("+OK");
                        break;
                    case "NOOP":
                        line.Send("+OK");
                        break;
                    case "QUIT":
                        foreach (var n in deleted) File.Delete(mails[n - 1]);
                        line.Send("+OK Bye");
                        return;
                    default:
                        line.Send("-ERR unknown command");
                        break;
                }
            }
        }

        private class LineChannel
        {
            private readonly Stream stream;
            private readonly StreamReader reader;

            public LineChannel(Stream stream)
            {
                this.stream = stream;
                reader = new StreamReader(stream, Bytes, false, 1);
            }

            public string Read() => reader.ReadLine();

            public void Send(params string[] lines)
            {
                var bytes = Bytes.GetBytes(string.Join("", lines.Select(l => l + "\r\n")));
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
            }
        }
    }
}
