/*
 * Static helpers read and update PDF AcroForm fields and an XMP ControlData struct, and sign and
 * verify PDFs, using iText, with BouncyCastle for certificates and CMS. Each public method opens
 * its own PdfReader and PdfDocument over the given stream and closes the document before
 * returning, so no iText state is shared between calls. GetFormAndControlData reads form values
 * and control data from a single parse. Updates write a modified copy to a separate destination
 * stream. Signing runs in two passes: a blank signature container reserves space, then a deferred
 * pass fills it with a CMS signature built from the caller's signature service and certificate.
 */
using iText.Forms;
using iText.Forms.Fields;
using iText.Kernel.Pdf;
using iText.Kernel.XMP;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using System.Collections.Generic;
using System.IO;
using Telvenor.Core.Service;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using System;
using iText.Signatures;
using Telvenor.Core.Security.Service;
using Telvenor.Core.Security;
using Telvenor.Core.PDF.Signatur;
using Telvenor.Core.PDF.IText;
using iText.Kernel.Geom;
using System.Reflection;
using iText.IO.Image;
using iText.Kernel.Font;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Utilities.Collections;

namespace Telvenor.Core.PDF
{
    public abstract partial class PdfUtils
    {
        /// <summary>
        /// Schema namespace of the XMP struct property ControlData. Every get and set pairs it with
        /// NsControl, which qualifies the struct's member fields.
        /// </summary>
        const string NsControlData = "http://ns.ftx.com/forms/1.0/";

        /// <summary>
        /// Namespace that qualifies each member name inside the ControlData struct.
        /// </summary>
        const string NsControl = "http://ns.ftx.com/forms/1.0/controldata/";

        /// <summary>
        /// Passing true to GetAcroForm creates an empty form when the PDF has none, so a PDF
        /// without a form gives an empty list rather than an error.
        /// </summary>
        public static List<string> GetAcroFormFieldNames(Stream pdfStream)
        {
            List<string> result = new List<string>();
            
            PdfReader reader = new PdfReader(pdfStream);
            PdfDocument pdfDoc = new PdfDocument(reader);
            PdfAcroForm form = PdfAcroForm.GetAcroForm(pdfDoc, true);
            result.AddRange(form.GetFormFields().Keys);
            
            pdfDoc.Close();
            return result;
        }

        /// <summary>
        /// Opens the stream for reading, delegates to the overload that takes a PdfAcroForm, and
        /// closes the document before returning the dictionary.
        /// </summary>
        public static Dictionary<string, string> GetAcroFormFieldWithValues(Stream pdfStream)
        {
            
            PdfReader reader = new PdfReader(pdfStream);
            PdfDocument pdfDoc = new PdfDocument(reader);
            PdfAcroForm form = PdfAcroForm.GetAcroForm(pdfDoc, true);
            Dictionary<string, string> result = GetAcroFormFieldWithValues(form);
            pdfDoc.Close();
            return result;
        }

        /// <summary>
        /// Copies sourcePdf to destPdf with the given values applied. Dictionary keys that match no
        /// field are skipped without error.
        /// </summary>
        public static void UpdateAcroFormFields(Dictionary<string, string> fieldWithValues, Stream sourcePdf, Stream destPdf)
        {
            PdfReader reader = new PdfReader(sourcePdf);
            PdfWriter w = new PdfWriter(destPdf);
            PdfDocument pdfDoc = new PdfDocument(reader, w);
            PdfAcroForm form = PdfAcroForm.GetAcroForm(pdfDoc, true);

            foreach (var item in fieldWithValues)
            {
                PdfFormField field = form.GetField(item.Key);
                if (field != null)
                {
                    field.SetValue(item.Value);
                }
            }
            // Closing the document is the step that writes the updated PDF to destPdf.
            pdfDoc.Close();
        }

        public static byte[] GetXmpMetaData(Stream pdfStream)
        {
            PdfReader reader = new PdfReader(pdfStream);
            PdfDocument pdfDoc = new PdfDocument(reader);
            byte[] result = pdfDoc.GetXmpMetadata();

            pdfDoc.Close();
            reader.Close();
            return result;
        }

        public static Dictionary<string, string> GetXmpControlDataWithValues(Stream pdfStream, string[] controlNames)
        {
            
            PdfReader reader = new PdfReader(pdfStream);
            PdfDocument pdfDoc = new PdfDocument(reader);
            Dictionary<string, string> result = GetXmpControlDataWithValues(pdfDoc, controlNames);
            pdfDoc.Close();
            return result;
        }

        /// <summary>
        /// Reads each requested member of the ControlData struct. Every name ends up in the result,
        /// holding its value or an empty string when the property is missing or reading it throws;
        /// the exception only goes to the debug output. A PDF without XMP gives an empty
        /// dictionary. A name listed twice makes Dictionary.Add throw, because that call sits
        /// outside the try.
        /// </summary>
        public static Dictionary<string, string> GetXmpControlDataWithValues(PdfDocument pdfDoc, string[] controlNames)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            byte[] xmpData = pdfDoc.GetXmpMetadata();
            if (xmpData != null && xmpData.Length > 0)
            {
                XMPMeta xMPMeta = XMPMetaFactory.Parse(new MemoryStream(xmpData));

                foreach (var item in controlNames)
                {
                    string value = "";
                    try
                    {
                        var prop = xMPMeta.GetStructField(NsControlData, "ControlData", NsControl, item);
                        if (prop != null)
                        {
                            value = prop.ToString();
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine("Error Access " + item + " " + ex.ToString());
                    }
                    result.Add(item, value);
                }

            }

            return result;
        }

        /// <summary>
        /// Parses the PDF once and returns Item1 as the AcroForm field values and Item2 as the XMP
        /// control data for the given names.
        /// </summary>
        public static Tuple<Dictionary<string, string>, Dictionary<string, string>> GetFormAndControlData(Stream sourcePdf, string[] controlNames)
        {
            PdfReader reader = new PdfReader(sourcePdf);
            PdfDocument pdfDoc = new PdfDocument(reader);
            PdfAcroForm form = PdfAcroForm.GetAcroForm(pdfDoc, true);

            var fieldsAndValues = GetAcroFormFieldWithValues(form);
            var controlDataAndValues= GetXmpControlDataWithValues(pdfDoc, controlNames);
            pdfDoc.Close();

            return new Tuple<Dictionary<string, string>, Dictionary<string, string>>(fieldsAndValues, controlDataAndValues);
        }

        /// <summary>
        /// Applies the field update and the XMP update in one write. Field keys without a matching
        /// field are skipped. Control values reach the ControlData struct only when the PDF already
        /// carries XMP metadata; otherwise controlsWithData is ignored.
        /// </summary>
        public static void UpdateFieldAndControlData(Dictionary<string, string> fieldWithValues, Dictionary<string, string> controlsWithData, Stream sourcePdf, Stream destPdf)
        {
            PdfReader reader = new PdfReader(sourcePdf);
            PdfWriter w = new PdfWriter(destPdf);
            PdfDocument pdfDoc = new PdfDocument(reader, w);
            PdfAcroForm form = PdfAcroForm.GetAcroForm(pdfDoc, true);

            foreach (var item in fieldWithValues)
            {
                PdfFormField field = form.GetField(item.Key);
                if (field != null)
                {
                    field.SetValue(item.Value);
                }
            }

            byte[] xmpData = pdfDoc.GetXmpMetadata();
            if (xmpData != null && xmpData.Length > 0)
            {
                XMPMeta xMPMeta = XMPMetaFactory.Parse(new MemoryStream(xmpData));

                foreach (var item in controlsWithData)
                {
                    string value = item.Value;
                    if (string.IsNullOrEmpty(value))
                    {
                        var prop = xMPMeta.GetStructField(NsControlData, "ControlData", NsControl, item.Key);
                        if (prop != null && "0".Equals(prop))
                        {
                            value = prop.ToString();
                        }
                    } 

                    // SetStructField adds the member when it is missing and replaces it otherwise,
                    // so the struct ends up holding every key of controlsWithData.
                    xMPMeta.SetStructField(NsControlData, "ControlData", NsControl, item.Key, value);
                }

                // The parsed XMP is edited in memory only. This call stores it back into the
                // document, and the close below writes it to destPdf.
                pdfDoc.SetXmpMetadata(xMPMeta);
            }
            pdfDoc.Close();
        }

        /// <summary>
        /// Signs without append mode, so the document is rewritten rather than extended by an
        /// incremental update.
        /// </summary>
        public static void SignPDF(byte[] certData, ISignaturService signaturService, String signaturField, PdfSignaturInfo signaturInfo, Stream sourcePdf, Stream destPdf)
        {
            SignPDF(certData, signaturService, signaturField, signaturInfo, sourcePdf, destPdf, false);
        }

        /// <summary>
        /// Signs in two passes. The source is buffered so it can be read more than once. An
        /// optional read collects the page count and the field rectangle. A first PdfSigner writes
        /// the document with the signature appearance and an empty 8192-byte placeholder. A second
        /// pass fills that placeholder through SignDeferred with a CMS signature from
        /// CmsSignService. appendSignature selects whether the first pass adds an incremental
        /// revision. destPdf is closed on return.
        /// </summary>
        public static void SignPDF(byte[] certData, ISignaturService signaturService, String signaturField, PdfSignaturInfo signaturInfo, Stream sourcePdf, Stream destPdf, bool appendSignature)
        {
            Rectangle rect = null;
            int pageCount = 0;

            PdfReader reader = null;
            var sourceStream = new MemoryStream();
            sourcePdf.CopyTo(sourceStream);
            // ToArray still returns the buffered bytes after a MemoryStream is closed.
            sourceStream.Close();
            byte[] sourceData = sourceStream.ToArray();

            if (signaturInfo != null)
            {
                // load page - Count and Rect for Field
                reader = new PdfReader(new MemoryStream(sourceData));
                PdfDocument pdfDoc = new PdfDocument(reader);
                pageCount = pdfDoc.GetNumberOfPages();
                PdfAcroForm form = PdfAcroForm.GetAcroForm(pdfDoc, false);
                PdfFormField field = null;
                if (form != null) field = form.GetField(signaturField);
                if (field != null)
                {
                    // When the field has several widgets, only the first widget's rectangle is
                    // used.
                    if (field.GetWidgets() != null && field.GetWidgets().Count > 0)
                    {
                        rect = field.GetWidgets()[0].GetRectangle().ToRectangle();
                    }
                }
                pdfDoc.Close();
                reader.Close();
            }

            reader = new PdfReader(new MemoryStream(sourceData));
            byte[] pdfData = null;
            var os = new MemoryStream();
            var signer = new PdfSigner(reader, os, appendSignature);
            signer.SetFieldName(signaturField);
            var appearance = signer.GetSignatureAppearance();

            if (signaturInfo != null)
            {
                bool hasGraphic = signaturInfo.SignatureGraphic != null && signaturInfo.SignatureGraphic.Length > 0;
                // hasText is true when Reason or Location is set, or when LocationCaption alone is
                // set. Together with the graphic and ShowName, it picks the rendering mode.
                bool hasText = !(string.IsNullOrEmpty(signaturInfo.Reason) && string.IsNullOrEmpty(signaturInfo.Location)) || !string.IsNullOrEmpty(signaturInfo.LocationCaption);

                // Example: a graphic with no reason, location or caption and ShowName false
                // selects GRAPHIC; the same with ShowName true selects GRAPHIC_AND_DESCRIPTION.
                // Combinations matched by none of these lines, such as text without a graphic and
                // ShowName false, keep the appearance's default mode.
                if (hasGraphic && ( hasText || signaturInfo.ShowName)) appearance.SetRenderingMode(PdfSignatureAppearance.RenderingMode.GRAPHIC_AND_DESCRIPTION);
                if (hasGraphic && !hasText && !signaturInfo.ShowName) appearance.SetRenderingMode(PdfSignatureAppearance.RenderingMode.GRAPHIC);
                if (!hasGraphic && hasText && signaturInfo.ShowName ) appearance.SetRenderingMode(PdfSignatureAppearance.RenderingMode.NAME_AND_DESCRIPTION);
                if (!hasGraphic && !hasText && !signaturInfo.ShowName) appearance.SetRenderingMode(PdfSignatureAppearance.RenderingMode.DESCRIPTION);

                if (!string.IsNullOrEmpty(signaturInfo.Reason)) appearance.SetReason(signaturInfo.Reason);
                if (!string.IsNullOrEmpty(signaturInfo.LocationCaption)) appearance.SetLocationCaption(signaturInfo.LocationCaption);
                if (!string.IsNullOrEmpty(signaturInfo.Location)) appearance.SetLocation(signaturInfo.Location);

                // The font comes from an embedded resource whose name is prefixed by the assembly
                // name, so renaming the assembly or moving the resource changes the lookup.
                string fontFile = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ".DigitaleMuster.Helvetica.ttf";
                byte[] fr;
                using (Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(fontFile))
                {
                    fr = new byte[stream.Length];
                    stream.Read(fr, 0, (int)stream.Length);                    
                }

                PdfFont font = iText.Kernel.Font.PdfFontFactory.CreateFont(fr, true);

                // The layer 2 font renders the description text of the visible signature.
                appearance.SetLayer2Font(font);
                
                if (hasGraphic)
                {
                    appearance.SetSignatureGraphic(ImageDataFactory.Create(signaturInfo.SignatureGraphic));
                    // A rectangle taken from the existing field takes precedence, and
                    // SignatureGraphicRect is only the fallback. A page rectangle is set only when
                    // a graphic is present.
                    if (rect == null) rect = signaturInfo.SignatureGraphicRect;
                    if (rect != null) appearance.SetPageRect(rect);
                }

                // PageNumber -1 places the signature on the last page. A positive number is
                // clamped to the page count, so 7 on a 3-page PDF gives page 3. Zero or other
                // negative values leave the signer's default page.
                if (signaturInfo.PageNumber == -1 && pageCount > 0)
                    appearance.SetPageNumber(pageCount);
                else if (signaturInfo.PageNumber > 0 && pageCount > 0)
                    appearance.SetPageNumber(Math.Min(signaturInfo.PageNumber, pageCount));

            }
            // The same certificate bytes feed the visible appearance here and the CMS signing
            // service in the second pass.
            var certificate = new X509Certificate2(certData);
            var bouncyCertificate = Org.BouncyCastle.Security.DotNetUtilities.FromX509Certificate(certificate);

            // Set certificate
            var certList = new List<Org.BouncyCastle.X509.X509Certificate>()
            {
                bouncyCertificate
            };

            appearance.SetCertificate(bouncyCertificate);

            // The blank container writes no signature bytes. It only records the filter and
            // subfilter, while SignExternalContainer reserves space for the deferred pass to fill.
            IExternalSignatureContainer external = new ExternalBlankSignatureContainer(PdfName.Adobe_PPKLite, PdfName.Adbe_pkcs7_detached);

            // Sign the document using the detached mode, CMS or CAdES equivalent.
            signer.SignExternalContainer(external, 8192);

            os.Close();

            // The prepared PDF, including the reserved signature placeholder, is taken from the
            // closed memory stream as the input for the second pass.
            pdfData = os.ToArray();

            using (os = new MemoryStream(pdfData))
            {
                // This signer only provides a PdfDocument over the prepared bytes. SignDeferred
                // writes the result to destPdf and places the CMS container in the placeholder of
                // signaturField, so the field name must match the one set in the first pass.
                signer = new PdfSigner(new PdfReader(os), destPdf, false);

                var signaturFactory = new SignaturFactoryService(signaturService);
                var signService = new CmsSignService(signaturFactory, certData);
                PdfSigner.SignDeferred(signer.GetDocument(), signaturField, destPdf, new PdfExternalSignaturContainer(signService));
                // destPdf is closed here, so the caller cannot write to it afterwards.
                destPdf.Close();
                os.Close();
            }

        }

        /// <summary>
        /// Returns true only when the PDF has at least one signature, every signature's PKCS#7
        /// check passes, and the last signature covers the whole file. Any exception is written to
        /// the debug output and yields false. Reader and document are closed in every case.
        /// </summary>
        public static bool VerifySignature(Stream pdfStream)
        {
            PdfReader reader = new PdfReader(pdfStream);
            PdfDocument pdfDoc = new PdfDocument(reader);
            try
            {
                SignatureUtilExt signUtil = new SignatureUtilExt(pdfDoc);
                IList<string> names = signUtil.GetSignatureNames();
                // Starting from names.Count > 0 makes an unsigned PDF fail. The short-circuit on
                // the return also keeps names[names.Count - 1] from running on an empty list.
                bool check = names.Count > 0;
                foreach (String name in names)
                {
                    Debug.WriteLine("Signaturfeld: " + name);
                    PdfSignature pwSignature = signUtil.GetSignature(name);
                    PdfPKCS7 pkcs7 = signUtil.VerifySignature(name);
                    Debug.WriteLine(" HashAlgorithm=" + pkcs7.GetHashAlgorithm());
                    Debug.WriteLine(" EncryptionAlgorithm=" + pkcs7.GetEncryptionAlgorithm());
                    Debug.WriteLine(" DigestAlgorithm=" + pkcs7.GetDigestAlgorithm());
                    // Once any signature fails, &= keeps check false, while the loop still logs
                    // the remaining signatures.
                    check &= pkcs7.Verify();
                }
                // The last signature must also cover the whole file, so that nothing was changed after it.
                return check && signUtil.SignatureCoversWholeDocument(names[names.Count - 1]);
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR VerifySignature: " + ex.ToString());
            }
            finally
            {
                reader.Close();
                pdfDoc.Close();
            }
            return false;
        }
        #region Bouncy

        /// <summary>
        /// Checks the signers of a parsed CMS structure against the certificates embedded in it.
        /// For each signer, the first certificate matching its SignerID supplies the public key.
        /// Results are OR-ed, so the method returns true when at least one signer verifies and
        /// false when there are no signers.
        /// </summary>
        private static bool VerifySignatures ( CmsSignedDataParser sp )
         {
            bool result = false;
             IStore<Org.BouncyCastle.X509.X509Certificate> x509s = sp.GetCertificates();
             SignerInformationStore  signers = sp.GetSignerInfos(); 

             foreach (SignerInformation signer in signers.GetSigners())
             {
                 var matches = x509s.EnumerateMatches(signer.SignerID);
                 var enumerator = matches.GetEnumerator();
                 enumerator.MoveNext();
                 
                 Org.BouncyCastle.X509.X509Certificate  cert = (Org.BouncyCastle.X509.X509Certificate)enumerator.Current;
                 result |= signer.Verify ( cert.GetPublicKey () );
             }
 
             return result;
         }
        #endregion
    }
}
