/*
 * Wraps one signature file source with a checkbox flag for the selection table; ToString supplies
 * the Name column text.
 */
using SignatureFileSource = fenlaNex.Connect.ValraRo.BL.Services.ISignatureFileSource;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
    public class FileSourceSelection
    {
        public FileSourceSelection(SignatureFileSource signatureFileSource)
        {
            SignatureFileSource = signatureFileSource;
        }

        public SignatureFileSource SignatureFileSource { get; private set; }

        public bool IsSelected { get; set; }

        public override string ToString() => SignatureFileSource.Name;
    }
}
