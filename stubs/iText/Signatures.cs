// Stand-in for iText 7's signing API (iText.Signatures) as Telvenor.Core.PDF uses it. The first pass
// (SignExternalContainer) has PDFsharp add the signature field, its appearance and an empty /Contents
// placeholder; SignDeferred then signs the byte ranges and writes the signature into the placeholder, as iText
// does. PDFsharp writes the whole file anew, so an appended signature (incremental update) is not kept apart
// from earlier ones.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using iText.IO.Image;
using iText.IO.Source;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using PdfSharp.Drawing;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.Signatures;
using Sharp = PdfSharp.Pdf;

namespace iText.Signatures
{
    public interface IExternalSignatureContainer
    {
        byte[] Sign(Stream data);

        void ModifySigningDictionary(PdfDictionary signDic);
    }

    /// <summary>Leaves the signature empty (for a later SignDeferred).</summary>
    public class ExternalBlankSignatureContainer : IExternalSignatureContainer
    {
        private readonly PdfName filter, subFilter;

        public ExternalBlankSignatureContainer(PdfName filter, PdfName subFilter)
        {
            this.filter = filter;
            this.subFilter = subFilter;
        }

        public byte[] Sign(Stream data) => new byte[0];

        public void ModifySigningDictionary(PdfDictionary signDic)
        {
            signDic.Put(new PdfName("Filter"), filter).Put(new PdfName("SubFilter"), subFilter);
        }
    }

    public class PdfSigner
    {
        // The name PDFsharp gives the signature field it adds.
        private const string SharpFieldName = "Signature1";

        private readonly PdfReader reader;
        private readonly Stream outputStream;
        private readonly PdfSignatureAppearance appearance = new PdfSignatureAppearance();
        private string fieldName = SharpFieldName;
        private PdfDocument document;

        /// <summary>
        /// The append flag is ignored in this stub, unlike iText, where true keeps the original
        /// bytes and adds the signature as an incremental update.
        /// </summary>
        public PdfSigner(PdfReader reader, Stream outputStream, bool append)
        {
            this.reader = reader;
            this.outputStream = outputStream;
        }

        public void SetFieldName(string fieldName) => this.fieldName = fieldName;

        public PdfSignatureAppearance GetSignatureAppearance() => appearance;

        public PdfDocument GetDocument() => document ?? (document = new PdfDocument(reader));

        /// <summary>
        /// Adds the signature field and signs it with the container. An empty signature field of that name is
        /// replaced by the new one, on its page and at its place, as iText fills it.
        /// </summary>
        public void SignExternalContainer(IExternalSignatureContainer externalSignatureContainer, int estimatedSize)
        {
            // The Filter and SubFilter that the container sets go into a dictionary that is then
            // dropped, so in this stub they never reach the written signature dictionary. iText
            // instead calls this method on the signature dictionary it writes.
            externalSignatureContainer.ModifySigningDictionary(new PdfDictionary());
            byte[] result;
            using (var pdf = Sharp.IO.PdfReader.Open(new MemoryStream(reader.Bytes), Sharp.IO.PdfDocumentOpenMode.Modify))
            using (var output = new MemoryStream())
            {
                var options = TakeOverEmptyField(pdf) ?? appearance.GetOptions(appearance.GetPageIndex(), appearance.GetPageRect());
                DigitalSignatureHandler.ForDocument(pdf, new ContainerSigner(externalSignatureContainer, estimatedSize, appearance.GetSignerName()), options);
                pdf.Save(output, false);
                result = output.ToArray();
            }
            // PDFsharp always names the field "Signature1": the name asked for replaces it where it fits (padded
            // with blanks, so no offset moves); a longer name leaves "Signature1".
            var sharpName = Encoding.ASCII.GetBytes("/T(" + SharpFieldName + ")");
            var name = Encoding.ASCII.GetBytes(("/T(" + fieldName + ")").PadRight(sharpName.Length));
            int at = LastIndexOf(result, sharpName);
            if (at >= 0 && name.Length == sharpName.Length) Array.Copy(name, 0, result, at, name.Length);
            outputStream.Write(result, 0, result.Length);
        }

        /// <summary>
        /// Signs the byte ranges of the signature field with the container and writes the signature (hex) into its
        /// /Contents placeholder.
        /// </summary>
        public static void SignDeferred(PdfDocument document, string fieldName, Stream outs, IExternalSignatureContainer externalSignatureContainer)
        {
            var bytes = (byte[])document.GetReader().Bytes.Clone();
            var range = new SignatureUtil(document).GetSignature(fieldName).GetByteRange().Items.Select(Convert.ToInt64).ToArray();
            byte[] signature;
            using (var data = new RASInputStream(new RandomAccessSourceFactory().CreateRanged(new RandomAccessFileOrArray(bytes).CreateSourceView(), range)))
            {
                signature = externalSignatureContainer.Sign(data);
            }
            var hex = Encoding.ASCII.GetBytes(BitConverter.ToString(signature).Replace("-", ""));
            // The placeholder is "<...>" between the end of the first range and the start of the second.
            if (hex.Length > range[2] - range[1] - 2) throw new IOException("Not enough space");
            Array.Copy(hex, 0, bytes, range[1] + 1, hex.Length);
            outs.Write(bytes, 0, bytes.Length);
        }

        private DigitalSignatureOptions TakeOverEmptyField(Sharp.PdfDocument pdf)
        {
            DigitalSignatureOptions options = null;
            var fields = pdf.Internals.Catalog.Elements.GetDictionary("/AcroForm")?.Elements.GetArray("/Fields");
            for (int i = 0; fields != null && i < fields.Elements.Count; i++)
            {
                var field = (fields.Elements[i] as Sharp.Advanced.PdfReference)?.Value as Sharp.PdfDictionary;
                if (field == null || field.Elements.GetString("/T") != fieldName || field.Elements.GetName("/FT") != "/Sig" || field.Elements.ContainsKey("/V")) continue;
                for (int page = 0; page < pdf.PageCount; page++)
                {
                    if (pdf.Pages[page].Elements.GetArray("/Annots")?.Elements.Remove(field.Reference) == true)
                    {
                        var rect = field.Elements.GetRectangle("/Rect");
                        options = appearance.GetOptions(page, new XRect(rect.X1, rect.Y1, rect.Width, rect.Height));
                    }
                }
                fields.Elements.RemoveAt(i);
                break;
            }
            return options;
        }

        private static int LastIndexOf(byte[] data, byte[] pattern)
        {
            for (int i = data.Length - pattern.Length; i >= 0; i--)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }

        private class ContainerSigner : IDigitalSigner
        {
            private readonly IExternalSignatureContainer container;
            private readonly int size;

            public ContainerSigner(IExternalSignatureContainer container, int size, string certificateName)
            {
                this.container = container;
                this.size = size;
                CertificateName = certificateName;
            }

            public string CertificateName { get; }

            public Task<byte[]> GetSignatureAsync(Stream stream) => Task.FromResult(container.Sign(stream));

            public Task<int> GetSignatureSizeAsync() => Task.FromResult(size);
        }
    }

    /// <summary>
    /// The visible signature: picture and/or the text "Digitally signed by … / Date / Reason / Location", drawn by
    /// PDFsharp into the page rectangle (without a rectangle the signature is invisible).
    /// </summary>
    public class PdfSignatureAppearance : IAnnotationAppearanceHandler
    {
        public enum RenderingMode { DESCRIPTION, NAME_AND_DESCRIPTION, GRAPHIC_AND_DESCRIPTION, GRAPHIC }

        private RenderingMode renderingMode = RenderingMode.DESCRIPTION;
        private string reason = "", location = "", locationCaption = "Location: ";
        private PdfFont font;
        private ImageData signatureGraphic;
        private Rectangle pageRect;
        private int pageNumber = 1;
        private X509Certificate certificate;
        private readonly DateTime signDate = DateTime.Now;

        public PdfSignatureAppearance SetRenderingMode(RenderingMode renderingMode) { this.renderingMode = renderingMode; return this; }

        public PdfSignatureAppearance SetReason(string reason) { this.reason = reason; return this; }

        public PdfSignatureAppearance SetLocationCaption(string locationCaption) { this.locationCaption = locationCaption; return this; }

        public PdfSignatureAppearance SetLocation(string location) { this.location = location; return this; }

        public PdfSignatureAppearance SetLayer2Font(PdfFont font) { this.font = font; return this; }

        public PdfSignatureAppearance SetSignatureGraphic(ImageData signatureGraphic) { this.signatureGraphic = signatureGraphic; return this; }

        public PdfSignatureAppearance SetPageRect(Rectangle pageRect) { this.pageRect = pageRect; return this; }

        public PdfSignatureAppearance SetPageNumber(int pageNumber) { this.pageNumber = pageNumber; return this; }

        public PdfSignatureAppearance SetCertificate(X509Certificate certificate) { this.certificate = certificate; return this; }

        internal string GetSignerName() => certificate?.SubjectDN.GetValueList(Org.BouncyCastle.Asn1.X509.X509Name.CN).FirstOrDefault() ?? certificate?.SubjectDN.ToString() ?? "";

        internal int GetPageIndex() => pageNumber - 1;

        internal XRect GetPageRect() => pageRect == null ? new XRect(0, 0, 0, 0) : new XRect(pageRect.GetX(), pageRect.GetY(), pageRect.GetWidth(), pageRect.GetHeight());

        internal DigitalSignatureOptions GetOptions(int pageIndex, XRect rect) => new DigitalSignatureOptions
        {
            Reason = reason,
            Location = location,
            PageIndex = pageIndex,
            Rectangle = rect,
            AppearanceHandler = this
        };

        public void DrawAppearance(XGraphics gfx, XRect rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0) return;
            // rect is the place on the page; the appearance is drawn in its own box from (0, 0).
            rect = new XRect(0, 0, rect.Width, rect.Height);
            var half = new XRect(rect.X, rect.Y, rect.Width / 2, rect.Height);
            var textRect = renderingMode == RenderingMode.DESCRIPTION ? rect : new XRect(rect.X + rect.Width / 2, rect.Y, rect.Width / 2, rect.Height);
            if (renderingMode == RenderingMode.GRAPHIC || renderingMode == RenderingMode.GRAPHIC_AND_DESCRIPTION)
            {
                using (var image = XImage.FromStream(new MemoryStream(signatureGraphic.Bytes)))
                {
                    var box = renderingMode == RenderingMode.GRAPHIC ? rect : half;
                    double scale = Math.Min(box.Width / image.PointWidth, box.Height / image.PointHeight);
                    double width = image.PointWidth * scale, height = image.PointHeight * scale;
                    gfx.DrawImage(image, box.X + (box.Width - width) / 2, box.Y + (box.Height - height) / 2, width, height);
                }
            }
            if (renderingMode == RenderingMode.NAME_AND_DESCRIPTION)
            {
                DrawLines(gfx, half, new[] { GetSignerName() });
            }
            if (renderingMode != RenderingMode.GRAPHIC)
            {
                var lines = new List<string> { "Digitally signed by " + GetSignerName(), "Date: " + signDate.ToString("yyyy.MM.dd HH:mm:ss zzz") };
                if (!string.IsNullOrEmpty(reason)) lines.Add("Reason: " + reason);
                if (!string.IsNullOrEmpty(location)) lines.Add(locationCaption + location);
                DrawLines(gfx, textRect, lines);
            }
        }

        /// <summary>The lines from the top, in the largest size (at most 12 pt) that fits the box.</summary>
        private void DrawLines(XGraphics gfx, XRect box, IList<string> lines)
        {
            double size = Math.Min(12, box.Height / lines.Count / 1.2);
            var font = new XFont(this.font.Name, size);
            double widest = lines.Max(l => gfx.MeasureString(l, font).Width);
            if (widest > box.Width * 0.95)
            {
                size *= box.Width * 0.95 / widest;
                font = new XFont(this.font.Name, size);
            }
            for (int i = 0; i < lines.Count; i++)
            {
                gfx.DrawString(lines[i], font, XBrushes.Black, box.X, box.Y + size * 1.2 * i + size);
            }
        }
    }

    /// <summary>The signature dictionary (/V) of a signature field.</summary>
    public class PdfSignature
    {
        private readonly PdfDictionary dictionary;

        internal PdfSignature(PdfDictionary dictionary)
        {
            this.dictionary = dictionary;
        }

        public PdfDictionary GetPdfObject() => dictionary;

        public PdfName GetSubFilter() => dictionary.Get("SubFilter") as PdfName;

        public PdfString GetContents() => dictionary.Get("Contents") as PdfString;

        public PdfArray GetByteRange() => dictionary.Get("ByteRange") as PdfArray;

        public PdfString GetDate() => dictionary.Get("M") as PdfString;

        public string GetName() => (dictionary.Get("Name") as PdfString)?.GetValue();

        public string GetReason() => (dictionary.Get("Reason") as PdfString)?.GetValue();

        public string GetLocation() => (dictionary.Get("Location") as PdfString)?.GetValue();
    }

    /// <summary>
    /// A PDF signature checked with BouncyCastle: a detached CMS (adbe.pkcs7.detached, ETSI.CAdES.detached) or a
    /// PKCS#1 SHA-1 signature with its certificate (adbe.x509.rsa_sha1). Update feeds the signed bytes.
    /// </summary>
    public class PdfPKCS7
    {
        private readonly ContentInfo contentInfo;
        private readonly SignerInformation signer;
        private readonly byte[] rawSignature;
        private readonly X509Certificate certificate;
        private readonly MemoryStream content = new MemoryStream();
        private DateTime signDate;
        private string signName, reason, location;

        public PdfPKCS7(byte[] contentsKey, byte[] certsKey)
        {
            rawSignature = Asn1OctetString.GetInstance(new Asn1InputStream(contentsKey).ReadObject()).GetOctets();
            certificate = new X509CertificateParser().ReadCertificate(certsKey);
        }

        public PdfPKCS7(byte[] contentsKey, PdfName filterSubtype)
        {
            // The placeholder's zero padding follows the DER object.
            contentInfo = ContentInfo.GetInstance(new Asn1InputStream(contentsKey).ReadObject());
            var signedData = new CmsSignedData(contentInfo);
            signer = signedData.GetSignerInfos().GetSigners().First();
            certificate = signedData.GetCertificates().EnumerateMatches(signer.SignerID).First();
        }

        public void Update(byte[] buf, int off, int len) => content.Write(buf, off, len);

        /// <summary>Whether the signed bytes match the digest and the signature matches the certificate's key.</summary>
        public bool Verify()
        {
            if (rawSignature != null)
            {
                var verifier = SignerUtilities.GetSigner("SHA1withRSA");
                verifier.Init(false, certificate.GetPublicKey());
                var data = content.ToArray();
                verifier.BlockUpdate(data, 0, data.Length);
                return verifier.VerifySignature(rawSignature);
            }
            var detached = new CmsSignedData(new CmsProcessableByteArray(content.ToArray()), contentInfo);
            return detached.GetSignerInfos().GetSigners().First().Verify(certificate);
        }

        /// <summary>
        /// For a CMS signature this gives BouncyCastle's digest name, such as SHA-256, where iText
        /// gives SHA256; the raw RSA case gives SHA1.
        /// </summary>
        public string GetHashAlgorithm() => signer == null ? "SHA1" : DigestUtilities.GetAlgorithmName(signer.DigestAlgorithmID.Algorithm);

        /// <summary>
        /// For a CMS signature this gives the encryption algorithm's OID as a dotted string, unlike
        /// iText, which gives a name such as RSA. GetDigestAlgorithm therefore joins the hash name
        /// to that OID.
        /// </summary>
        public virtual string GetEncryptionAlgorithm() => signer == null ? "RSA" : signer.EncryptionAlgOid;

        public string GetDigestAlgorithm() => GetHashAlgorithm() + "with" + GetEncryptionAlgorithm();

        /// <summary>
        /// These four setters only store their values: this stub has no GetSignDate, GetSignName,
        /// GetReason or GetLocation, which iText offers to read them back.
        /// </summary>
        public void SetSignDate(DateTime signDate) => this.signDate = signDate;

        public void SetSignName(string signName) => this.signName = signName;

        public void SetReason(string reason) => this.reason = reason;

        public void SetLocation(string location) => this.location = location;
    }
}
