using System;

namespace com.telvenor.KVConnectClient.Csr
{
    /// <summary>
    /// Enum der Statuscodes für CSRs
    /// </summary>
    public enum CsrStatusCode
    {
        /// <summary>
        /// Neue Anfrage eingegangen.
        /// </summary>
        ReceivedCsr = 100,

        /// <summary>
        /// Ein altes Zertifikat wurde im Verzeichnisdienst entfernt.
        /// </summary>
        OldCertificateAsResourceRemoved = 110,

        /// <summary>
        /// Ein altes Zertifikat wurde von der CA gelöscht.
        /// </summary>
        OldCertificateFromCaRemoved = 120,

        /// <summary>
        /// CSR an Zertifizierungsstelle weitergeleitet.
        /// </summary>
        ForwardedCsrToCa = 210,

        /// <summary>
        /// Zertifikat erstellt.
        /// </summary>
        CaReceivedCsr = 299,

        /// <summary>
        /// Zertifikat im Directory veröffentlicht.
        /// </summary>
        CertificatePublishedInDirectoryService = 399,

        /// <summary>
        /// Allgemeiner Fehler, wird Zertifizierungsstelle kontaktiert.
        /// </summary>
        GenericError = 900,

        /// <summary>
        /// Zertifizierungsantrag storniert: Neuer Zertifizierungsantrag eingegangen.
        /// </summary>
        CanceledThroughNewCsr = 901,

        /// <summary>
        /// Zertifikatsantrag abgewiesen.
        /// </summary>
        CsrRejected = 902,

        /// <summary>
        /// Unzulässiger Name.
        /// </summary>
        SubjectInvalid = 903,

        /// <summary>
        /// Vorgang erfolgreich abgeschlossen.
        /// </summary>
        CsrProcessedSuccessful = 999
    }
}
