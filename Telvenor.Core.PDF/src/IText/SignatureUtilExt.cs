/*
 * Verifies a named signature in the document and returns a PdfPKCS7Ext, so algorithm lookups go
 * through its override. It reads the signature dictionary and builds the PKCS#7 object from the
 * signature contents, with the separate certificate when the sub-filter needs one. It then feeds
 * the signed byte ranges of the file into the digest. Finally it copies the date, name, reason and
 * location onto the result.
 */
using iText.IO.Font;
using iText.IO.Source;
using iText.Kernel;
using iText.Kernel.Pdf;
using iText.Signatures;
using System;

namespace Telvenor.Core.PDF.IText
{
    public class SignatureUtilExt : SignatureUtil
    {
        /// <summary>
        /// Kept so UpdateByteRange can reach the reader's underlying file.
        /// </summary>
        private PdfDocument Document;
        public SignatureUtilExt (PdfDocument document):base(document)
         {
            Document = document;
         }

        public override PdfPKCS7 VerifySignature(String name)
        {
            PdfSignature signature = GetSignature(name);
            // An unknown field name yields null rather than an exception.
            if (signature == null)
                return null;
            
            try
            {
                PdfName sub = signature.GetSubFilter();
                PdfString contents = signature.GetContents();
                PdfPKCS7Ext pkcs7;
                // With this sub-filter the certificate is stored apart from the contents, under
                // /Cert. It may be a single string or an array, and for an array only its first
                // entry is used.
                if (sub.Equals(PdfName.Adbe_x509_rsa_sha1))
                {
                    PdfString cert = signature.GetPdfObject().GetAsString(PdfName.Cert);
                    if (cert == null)
                        cert = signature.GetPdfObject().GetAsArray(PdfName.Cert).GetAsString(0);
                    pkcs7 = new PdfPKCS7Ext(PdfEncodings.ConvertToBytes(contents.GetValue(), null), cert.GetValueBytes());
                }
                else
                    pkcs7 = new PdfPKCS7Ext(PdfEncodings.ConvertToBytes(contents.GetValue(), null), sub);

                // The digest has to be filled with the signed bytes before the caller checks the
                // signature.
                UpdateByteRange(pkcs7, signature);

              
                PdfString dateStr = signature.GetDate();
                if (dateStr != null)
                    pkcs7.SetSignDate(PdfDate.Decode(dateStr.ToString()));
                string nameStr = (signature.GetName());
                pkcs7.SetSignName(nameStr);
                string reason = signature.GetReason();
                if (reason != null)
                    pkcs7.SetReason(reason);
                string location = signature.GetLocation();
                if (location != null)
                    pkcs7.SetLocation(location);
                return pkcs7;
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is wrapped in a PdfException, including a missing
                // sub-filter or /Cert entry.
                throw new PdfException(ex);
            }
        }

        private void UpdateByteRange(PdfPKCS7Ext pkcs7, PdfSignature signature)
        {
            PdfArray b = signature.GetByteRange();
            RandomAccessFileOrArray rf = Document.GetReader().GetSafeFile();
            RASInputStream rg = null;
            try
            {
                // The ranged source joins the offset/length pairs of /ByteRange, which skips the
                // gap that holds the signature. For example, [0 100 200 50] reads bytes 0–99, then
                // 200–249.
                rg = new RASInputStream(new RandomAccessSourceFactory().CreateRanged(rf.CreateSourceView(), AsLongArray(b)));
                byte[] buf = new byte[8192];
                int rd;
                // Reads in chunks of 8192 bytes until Read returns zero or less.
                while ((rd = rg.Read(buf, 0, buf.Length)) > 0)
                {
                    pkcs7.Update(buf, 0, rd);
                }
            }
            catch (Exception e)
            {
                throw new PdfException(e);
            }
            finally
            {
                // The stream is flushed even after a failure, and an IOException from that flush
                // is also wrapped.
                try
                {
                    if (rg != null)
                        rg.Flush();
                }
                catch (System.IO.IOException e) {
                    throw new PdfException(e);
                }
            }
        }
    }
}
