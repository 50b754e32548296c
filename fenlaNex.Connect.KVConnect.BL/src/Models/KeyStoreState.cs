/*
 * Holds a fixed snapshot of one keystore: its file name, its keystore and certificate states as
 * text, and the certificate's end date.
 */
using System;

namespace fenlaNex.Connect.KVConnect.BL.Models
{
    public class KeyStoreState
    {
        public string KeystoreFileName { get; private set; }
        public string KeystoreState { get; private set; }
        public string CertState { get; private set; }
        /// <summary>
        /// This is nullable, so a keystore without a known end date can still be described.
        /// </summary>
        public DateTime? CertUntil { get; private set; }

        /// <summary>
        /// The setters are private, so these values can only be set here.
        /// </summary>
        public KeyStoreState(string keystoreFilename, string keystoreState, string certState, DateTime? certUntil)
        {
            KeystoreFileName = keystoreFilename;
            KeystoreState = keystoreState;
            CertState = certState;
            CertUntil = certUntil;
        }
    }
}
