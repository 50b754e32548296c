using System;
using System.Collections.Generic;

namespace fenlaNex.Connect.TI.Infrastructure.Windows.Forms
{
    /// <summary>
    /// State of a PDF's signature in PdfSignatureVerificationDialog.
    /// </summary>
    public enum SignatureVerificationEnum
    {
        Default,
        SignatureAvailableNotChecked,
        InvalidSignature,
        ValidSignature
    }

    /// <summary>
    /// Outcome of checking one file; FilePath must be the path the dialog raised.
    /// </summary>
    public class SignatureVerificationResult
    {
        public string FilePath { get; set; }
        public bool IsValid { get; set; }
    }

    /// <summary>
    /// The signed PDF/A files the user asked to verify.
    /// </summary>
    public class VerifySignatureEventArgs : EventArgs
    {
        public List<string> PdfDocuments { get; set; }
    }
}
