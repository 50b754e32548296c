/*
 * Subclasses iText's PKCS#7 signature reader so that signature algorithms reported as dotted
 * identifiers are turned into names. Both constructors pass their arguments straight to the base
 * class.
 */
using iText.Kernel.Pdf;
using iText.Signatures;
using System;

namespace Telvenor.Core.PDF.IText
{
    public class PdfPKCS7Ext : PdfPKCS7
    {
        public PdfPKCS7Ext(byte[] contentKeys, byte[] certKeys) : base(contentKeys, certKeys)
        {

        }

        public PdfPKCS7Ext(byte[] contentKeys, PdfName filterSubtype) : base(contentKeys, filterSubtype)
        {

        }

        public override string GetEncryptionAlgorithm()
        {
            string ea = base.GetEncryptionAlgorithm();
            // Only dotted values are rewritten, and only for the two prefixes below. For example,
            // "1.2.840.10045.4.3.2" becomes "ECDSA". Any other dotted value, or null, is returned
            // unchanged.
            if (ea != null && ea.IndexOf(".") > -1 ) // .net diggest ....
            {
                // not update full list!!!
                // https://msdn.microsoft.com/de-de/library/windows/desktop/bb931354(v=vs.85).aspx
                if ( ea.StartsWith("1.2.840.113549.1.1.1"))
                {
                    ea = "RSAandMGF1";
                }
                else if ( ea.StartsWith("1.2.840.10045.4"))
                {
                    ea = "ECDSA";
                }

            }
            return ea;
        }

    }
}
