// Stand-in for the LdapForNet package (a wrapper of native OpenLDAP), which NuGet does not serve
// here. It offers only what the LdapClient of fenlaNex.Connect.TI.Services calls: Connect (LDAP or
// LDAPS), an anonymous or simple Bind, and a Search returning entries with their attribute values,
// spoken as LDAPv3 BER over TCP / TLS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using LdapForNet.Native;

namespace LdapForNet.Native
{
    public static class Native
    {
        public enum LdapSchema { LDAP, LDAPS }

        public enum LdapVersion { LDAP_VERSION3 = 3 }

        public enum LdapAuthType { Anonymous, Simple }

        public enum LdapSearchScope { LDAP_SCOPE_BASE = 0, LDAP_SCOPE_ONELEVEL = 1, LDAP_SCOPE_SUB = 2 }
    }
}

namespace LdapForNet
{
    public class LdapCredential
    {
        public string UserName { get; set; } = "";
        public string Password { get; set; } = "";
    }

    public class LdapEntry
    {
        public string Dn { get; set; }
        public Dictionary<string, List<string>> Attributes { get; } = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
    }

    public class LdapException : Exception
    {
        public LdapException(string message) : base(message) { }
    }

    public class LdapConnection : IDisposable
    {
        private TcpClient tcp;
        private Stream stream;
        private int messageId;

        /// <summary>
        /// The version argument is ignored here, and Bind always sends version 3, whereas the
        /// package sets it as the protocol version option of the OpenLDAP handle.
        /// </summary>
        public void Connect(string host, int port, Native.Native.LdapSchema schema, Native.Native.LdapVersion version)
        {
            Dispose();
            // The socket, and the TLS handshake for LDAPS, are opened here at once, so an
            // unreachable host fails in Connect. OpenLDAP's ldap_initialize, which the package
            // uses, only prepares the handle and connects on the first operation.
            tcp = new TcpClient(host, port);
            stream = tcp.GetStream();
            if (schema == Native.Native.LdapSchema.LDAPS)
            {
                var ssl = new SslStream(stream, false);
                ssl.AuthenticateAsClient(host);
                stream = ssl;
            }
        }

        public void Bind(Native.Native.LdapAuthType authType, LdapCredential credential)
        {
            var name = authType == Native.Native.LdapAuthType.Anonymous ? "" : credential.UserName;
            var password = authType == Native.Native.LdapAuthType.Anonymous ? "" : credential.Password;
            Send(Tlv(0x60, Int(0x02, 3), Str(0x04, name), Str(0x80, password)));
            CheckResult(Read(), 0x61);
        }

        public IList<LdapEntry> Search(string baseDn, string filter, string[] attributes, Native.Native.LdapSearchScope scope)
        {
            var attributeList = Tlv(0x30, (attributes ?? new string[0]).Select(a => Str(0x04, a)).ToArray());
            Send(Tlv(0x63, Str(0x04, baseDn), Int(0x0A, (int)scope), Int(0x0A, 0), Int(0x02, 0), Int(0x02, 0),
                new byte[] { 0x01, 0x01, 0x00 }, Filter(filter), attributeList));
            var entries = new List<LdapEntry>();
            while (true)
            {
                var op = Read();
                if (op.Tag == 0x64)
                {
                    var parts = op.Children();
                    var entry = new LdapEntry { Dn = parts[0].Text };
                    foreach (var attribute in parts[1].Children())
                    {
                        var pair = attribute.Children();
                        entry.Attributes[pair[0].Text] = pair[1].Children().Select(v => v.Text).ToList();
                    }
                    entries.Add(entry);
                }
                else if (op.Tag == 0x65)
                {
                    CheckResult(op, 0x65);
                    return entries;
                }
            }
        }

        public void Dispose()
        {
            try
            {
                if (stream != null) Send(new byte[] { 0x42, 0x00 });
            }
            catch (Exception)
            {
            }
            stream?.Dispose();
            tcp?.Close();
            stream = null;
            tcp = null;
        }

        private static void CheckResult(Ber op, int tag)
        {
            var parts = op.Children();
            var code = parts[0].Value.Aggregate(0, (n, b) => n << 8 | b);
            if (op.Tag != tag || code != 0)
            {
                throw new LdapException($"LDAP result {code}: {(parts.Count > 2 ? parts[2].Text : "")}");
            }
        }

        private void Send(byte[] protocolOp)
        {
            var message = Tlv(0x30, Int(0x02, ++messageId), protocolOp);
            stream.Write(message, 0, message.Length);
            stream.Flush();
        }

        private Ber Read()
        {
            var message = Ber.ReadFrom(stream).Children();
            return message[1];
        }

        // ---- BER encoding ----

        private static byte[] Tlv(int tag, params byte[][] content)
        {
            var body = content.SelectMany(c => c).ToArray();
            var result = new List<byte> { (byte)tag };
            if (body.Length < 0x80)
            {
                result.Add((byte)body.Length);
            }
            else
            {
                var length = BitConverter.GetBytes(body.Length).Reverse().SkipWhile(b => b == 0).ToArray();
                result.Add((byte)(0x80 | length.Length));
                result.AddRange(length);
            }
            result.AddRange(body);
            return result.ToArray();
        }

        private static byte[] Str(int tag, string value) => Tlv(tag, Encoding.UTF8.GetBytes(value ?? ""));

        private static byte[] Int(int tag, int value)
        {
            var bytes = BitConverter.GetBytes(value).Reverse().SkipWhile(b => b == 0).ToList();
            if (bytes.Count == 0 || bytes[0] >= 0x80) bytes.Insert(0, 0);
            return Tlv(tag, bytes.ToArray());
        }

        // ---- RFC 4515 filter text to BER ----

        private static byte[] Filter(string text)
        {
            var position = 0;
            var result = ParseFilter(text.Trim(), ref position);
            return result;
        }

        /// <summary>
        /// Only the &amp;, | and ! operators and the presence, substring and equality items are
        /// parsed here; there is no check for ordering, approximate or extensible matches.
        /// OpenLDAP, which the package passes filters to, takes the full RFC 4515 syntax.
        /// </summary>
        private static byte[] ParseFilter(string text, ref int position)
        {
            if (text[position] != '(') throw new LdapException("Ungültiger Filter: " + text);
            position++;
            byte[] result;
            var op = text[position];
            if (op == '&' || op == '|' || op == '!')
            {
                position++;
                var parts = new List<byte[]>();
                while (text[position] == '(') parts.Add(ParseFilter(text, ref position));
                result = Tlv(op == '&' ? 0xA0 : op == '|' ? 0xA1 : 0xA2, parts.ToArray());
            }
            else
            {
                var end = text.IndexOf(')', position);
                var item = text.Substring(position, end - position);
                position = end;
                var eq = item.IndexOf('=');
                var attribute = item.Substring(0, eq);
                var value = item.Substring(eq + 1);
                if (value == "*")
                {
                    result = Str(0x87, attribute);
                }
                else if (value.Contains("*"))
                {
                    var pieces = value.Split('*');
                    var subs = new List<byte[]>();
                    for (var i = 0; i < pieces.Length; i++)
                    {
                        if (pieces[i].Length == 0) continue;
                        var tag = i == 0 ? 0x80 : i == pieces.Length - 1 ? 0x82 : 0x81;
                        subs.Add(Tlv(tag, Unescape(pieces[i])));
                    }
                    result = Tlv(0xA4, Str(0x04, attribute), Tlv(0x30, subs.ToArray()));
                }
                else
                {
                    result = Tlv(0xA3, Str(0x04, attribute), Tlv(0x04, Unescape(value)));
                }
            }
            position++;
            return result;
        }

        private static byte[] Unescape(string value)
        {
            var bytes = new List<byte>();
            for (var i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 2 < value.Length)
                {
                    bytes.Add(Convert.ToByte(value.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    bytes.AddRange(Encoding.UTF8.GetBytes(value[i].ToString()));
                }
            }
            return bytes.ToArray();
        }

        private class Ber
        {
            public int Tag;
            public byte[] Value;

            public string Text => Encoding.UTF8.GetString(Value);

            public static Ber ReadFrom(Stream stream)
            {
                var tag = ReadByte(stream);
                var length = ReadByte(stream);
                if ((length & 0x80) != 0)
                {
                    var count = length & 0x7F;
                    length = 0;
                    for (var i = 0; i < count; i++) length = length << 8 | ReadByte(stream);
                }
                var value = new byte[length];
                for (var read = 0; read < length;)
                {
                    var n = stream.Read(value, read, length - read);
                    if (n <= 0) throw new EndOfStreamException();
                    read += n;
                }
                return new Ber { Tag = tag, Value = value };
            }

            public List<Ber> Children()
            {
                var result = new List<Ber>();
                using (var ms = new MemoryStream(Value))
                {
                    while (ms.Position < ms.Length) result.Add(ReadFrom(ms));
                }
                return result;
            }

            private static int ReadByte(Stream stream)
            {
                var b = stream.ReadByte();
                if (b < 0) throw new EndOfStreamException();
                return b;
            }
        }
    }
}
