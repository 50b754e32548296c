/*
 * Holds settable data for one document entry: a selection flag, its name, a KimAddress, a
 * sign-and-send state and a signature file source.
 */
using fenlaNex.Connect.ValraRo.BL.Services;

namespace fenlaNex.Connect.ValraRo.TI.Windows.Standalone.Process
{
    public class PdfDocumentInfo
    {
        public bool Selected
        {
            get;
            set;
        }
        public string DocumentName
        {
            get;
            set;
        }

        public string KimAddress
        {
            get;
            set;
        }

        public string SignSendState
        {
            get;
            set;
        }

        /// <summary>
        /// Starts null until assigned, like the string properties.
        /// </summary>
        public ISignatureFileSource SignatureFileSource
        {
            get;
            set;
        }
    }
}
