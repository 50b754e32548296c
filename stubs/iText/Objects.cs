// Stand-in for iText 7: the PDF objects, geometry, font and exception types that Telvenor.Core.PDF uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using PdfSharp.Fonts;

namespace iText.Kernel
{
    public class PdfException : Exception
    {
        public PdfException(string message) : base(message)
        {
        }

        public PdfException(Exception cause) : base(cause.Message, cause)
        {
        }
    }
}

namespace iText.Kernel.Pdf
{
    public class PdfName
    {
        public static readonly PdfName Adobe_PPKLite = new PdfName("Adobe.PPKLite");
        public static readonly PdfName Adbe_pkcs7_detached = new PdfName("adbe.pkcs7.detached");
        public static readonly PdfName Adbe_x509_rsa_sha1 = new PdfName("adbe.x509.rsa_sha1");
        public static readonly PdfName Cert = new PdfName("Cert");

        private readonly string value;

        public PdfName(string value)
        {
            this.value = value;
        }

        public string GetValue() => value;

        public override bool Equals(object obj) => obj is PdfName other && other.value == value;

        public override int GetHashCode() => value.GetHashCode();

        public override string ToString() => "/" + value;
    }

    /// <summary>A string: raw bytes (e.g. a hex string) or text.</summary>
    public class PdfString
    {
        private readonly byte[] bytes;
        private readonly string text;

        public PdfString(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public PdfString(string text)
        {
            this.text = text;
        }

        /// <summary>The text; raw bytes give one character per byte.</summary>
        public string GetValue() => text ?? new string(bytes.Select(b => (char)b).ToArray());

        public byte[] GetValueBytes() => bytes ?? text.Select(c => (byte)c).ToArray();

        public override string ToString() => GetValue();
    }

    public class PdfArray
    {
        internal readonly List<object> Items;

        internal PdfArray(List<object> items)
        {
            Items = items;
        }

        public PdfString GetAsString(int index) => Items[index] as PdfString;

        /// <summary>[llx lly urx ury] as a rectangle.</summary>
        public Geom.Rectangle ToRectangle()
        {
            var n = Items.Select(Convert.ToSingle).ToArray();
            return new Geom.Rectangle(Math.Min(n[0], n[2]), Math.Min(n[1], n[3]), Math.Abs(n[2] - n[0]), Math.Abs(n[3] - n[1]));
        }
    }

    public class PdfDictionary
    {
        internal readonly Dictionary<string, object> Entries;

        public PdfDictionary() : this(new Dictionary<string, object>())
        {
        }

        internal PdfDictionary(Dictionary<string, object> entries)
        {
            Entries = entries;
        }

        internal object Get(string key) => Entries.TryGetValue(key, out var value) ? value : null;

        public PdfString GetAsString(PdfName key) => Get(key.GetValue()) as PdfString;

        public PdfArray GetAsArray(PdfName key) => Get(key.GetValue()) as PdfArray;

        public PdfDictionary Put(PdfName key, object value)
        {
            Entries[key.GetValue()] = value;
            return this;
        }
    }

    public static class PdfDate
    {
        /// <summary>A PDF date "D:YYYYMMDDHHmmSSOHH'mm'" (later parts may be missing) as local time.</summary>
        public static DateTime Decode(string date)
        {
            var s = date.StartsWith("D:") ? date.Substring(2) : date;
            int Part(int start, int defaultValue) => s.Length >= start + 2 && char.IsDigit(s[start]) ? int.Parse(s.Substring(start, 2)) : defaultValue;
            var time = new DateTime(int.Parse(s.Substring(0, 4)), Part(4, 1), Part(6, 1), Part(8, 0), Part(10, 0), Part(12, 0));
            if (s.Length <= 14 || (s[14] != '+' && s[14] != '-'))
            {
                return s.Length > 14 && s[14] == 'Z' ? DateTime.SpecifyKind(time, DateTimeKind.Utc).ToLocalTime() : time;
            }
            var offset = new TimeSpan(Part(15, 0), Part(18, 0), 0);
            return new DateTimeOffset(time, s[14] == '-' ? -offset : offset).LocalDateTime;
        }
    }
}

namespace iText.Kernel.Geom
{
    public class Rectangle
    {
        private readonly float x, y, width, height;

        public Rectangle(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float GetX() => x;

        public float GetY() => y;

        public float GetWidth() => width;

        public float GetHeight() => height;
    }
}

namespace iText.Kernel.Font
{
    /// <summary>
    /// A TrueType font program; PDFsharp finds it under Name through the font resolver below.
    /// </summary>
    public class PdfFont
    {
        internal readonly string Name;

        internal PdfFont(byte[] program)
        {
            using (var sha = SHA1.Create())
            {
                Name = "iText-" + BitConverter.ToString(sha.ComputeHash(program)).Replace("-", "");
            }
            FontPrograms.Add(Name, program);
        }
    }

    public static class PdfFontFactory
    {
        /// <summary>
        /// The embedded flag is ignored in this stub, unlike iText, where it decides whether the
        /// font program goes into the PDF. Here every program is kept and handed to PDFsharp by a
        /// name derived from its SHA-1 hash.
        /// </summary>
        public static PdfFont CreateFont(byte[] fontProgram, bool embedded) => new PdfFont(fontProgram);
    }

    /// <summary>
    /// PDFsharp's font resolver for the font programs given to PdfFontFactory (PDFsharp has no system fonts here).
    /// It is set once, before PDFsharp uses its first font.
    /// </summary>
    internal class FontPrograms : IFontResolver
    {
        private static readonly Dictionary<string, byte[]> Programs = new Dictionary<string, byte[]>();

        internal static void Add(string name, byte[] program)
        {
            lock (Programs)
            {
                Programs[name] = program;
                if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new FontPrograms();
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            lock (Programs) return Programs.ContainsKey(familyName) ? new FontResolverInfo(familyName) : null;
        }

        public byte[] GetFont(string faceName)
        {
            lock (Programs) return Programs[faceName];
        }
    }
}
