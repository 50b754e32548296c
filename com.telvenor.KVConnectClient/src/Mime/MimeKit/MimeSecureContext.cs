/*
 * An S/MIME context built on BouncyCastle. It holds one own certificate and private key for
 * signing and decrypting, plus an in-memory map of recipient certificates, keyed by lower-cased
 * address, for encrypting. Recipient certificates enter the map only through
 * Import(X509Certificate), and GetCmsRecipient reads them back by mailbox address, so a recipient
 * has to be imported before a message to it is encrypted. Chain building uses the own and cached
 * certificates as intermediates and the current user's Root, TrustedPeople and TrustedPublisher
 * stores as trust anchors. The revocation list store is empty.
 */
using System.Collections.Generic;

using MimeKit;
using MimeKit.Cryptography;

using Org.BouncyCastle.Pkix;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Store;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using System;
using System.IO;
using Org.BouncyCastle.Utilities.Collections;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;

namespace com.telvenor.KVConnectClient.Mime.MimeKit {
    public class MimeSecureContext : BouncyCastleSecureMimeContext {
        public X509Certificate Certificate { get; private set; }
        AsymmetricKeyParameter PrivateKey { get; set; }
        /// <summary>
        /// Keys are the lower-cased addresses or names derived in Import. GetCmsRecipient
        /// lower-cases the mailbox address to match them.
        /// </summary>
        public Dictionary<string, X509Certificate> CertificateCache { get; private set; }

        public MimeSecureContext() : base() {
            CertificateCache = new Dictionary<string, X509Certificate>();
        }
        public MimeSecureContext(X509Certificate certificate, AsymmetricKeyParameter privateKey) : base() {
            CertificateCache = new Dictionary<string, X509Certificate>();
            Certificate = certificate;
            PrivateKey = privateKey;
        }

        /// <summary>
        /// Checks only that an own certificate exists and that at least one recipient is cached. It
        /// does not check whether this mailbox has a certificate; a missing one shows up in
        /// GetCmsRecipient.
        /// </summary>
        public override bool CanEncrypt(MailboxAddress mailbox, CancellationToken cancellationToken = default) {
            return Certificate != null && CertificateCache.Count > 0;
        }

        public override bool CanSign(MailboxAddress signer, CancellationToken cancellationToken = default) {
            return Certificate != null && PrivateKey != null;
        }

        public override void Import(Stream stream, string password, CancellationToken cancellationToken = default) {
            throw new NotImplementedException();
        }

        public override Task ImportAsync(Stream stream, string password, CancellationToken cancellationToken = default) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Derives the cache key in three steps. It uses the common name if that contains "@",
        /// otherwise the subject e-mail address. Failing both, it uses the last subject DN value
        /// that contains "@" and also contains the common name with spaces turned into dots,
        /// ignoring case. Example: common name "Praxis Nord" matches a value containing
        /// "praxis.nord" and "@". If nothing matches, the common name itself is the key. An
        /// existing key keeps its first certificate.
        /// </summary>
        public override void Import(X509Certificate certificate, CancellationToken cancellationToken = default) {
            string email = certificate.GetCommonName();
            if (email.IndexOf("@") < 0) {
                string e = certificate.GetSubjectEmailAddress();
                if (e != null && e.Length > 0) {
                    email = e;
                } else {
                    foreach (var x in certificate.SubjectDN.GetValueList()) {
                        string s = x.ToString();
                        if (s.IndexOf("@") > -1 && s.ToLower().IndexOf(email.Replace(" ", ".").ToLower()) > -1) {
                            email = s;
                        }
                    }
                }
            }
            if (!CertificateCache.ContainsKey(email.ToLower())) {
                CertificateCache.Add(email.ToLower(), certificate);
            }
        }

        public override void Import(X509Crl crl, CancellationToken cancellationToken = default) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the latest possible time, so no revocation list update is reported as due.
        /// </summary>
        protected override DateTime GetNextCertificateRevocationListUpdate(Org.BouncyCastle.Asn1.X509.X509Name issuer) {
            return DateTime.MaxValue;
        }


        protected override X509Certificate GetCertificate(ISelector<X509Certificate> selector) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns an empty store, so no revocation lists are supplied for the checks.
        /// </summary>
        protected override IStore<X509Crl> GetCertificateRevocationLists() {
            List<X509Crl> collection = new List<X509Crl>();
            return CollectionUtilities.CreateStore(collection);
        }

        /// <summary>
        /// Encrypts to the cached certificate for the lower-cased address and offers AES-256 as the
        /// only algorithm. An address that is not in the cache throws KeyNotFoundException.
        /// </summary>
        protected override CmsRecipient GetCmsRecipient(MailboxAddress mailbox) {
            string key = mailbox.Address.ToLower();
            if (!CertificateCache.ContainsKey(key)) {
                throw new KeyNotFoundException("Kein Zertifikat für die Adresse (" + key + ") vorhanden");
            }
            CmsRecipient recipient = new CmsRecipient(CertificateCache[key]) {
                EncryptionAlgorithms = new[] { EncryptionAlgorithm.Aes256 }
            };
            return recipient;
        }

        /// <summary>
        /// Signs with the own certificate and key whatever mailbox is given, using the digest the
        /// caller asked for.
        /// </summary>
        protected override CmsSigner GetCmsSigner(MailboxAddress mailbox, DigestAlgorithm digestAlgo) {
            return new CmsSigner(Certificate, PrivateKey) {
                DigestAlgorithm = digestAlgo
            };
        }

        /// <summary>
        /// The own certificate and every cached recipient certificate are offered for chain
        /// building. A new store is built on each call.
        /// </summary>
        protected override IStore<X509Certificate> GetIntermediateCertificates() {
            var certStore = new X509CertificateStore();
            if (Certificate != null) {
                certStore.Add(Certificate);
            }
            foreach (var cert in CertificateCache.Values) {
                certStore.Add(cert);
            }
            return certStore;
        }

        /// <summary>
        /// Returns the private key only when the selector matches the own certificate, so only
        /// content addressed to that certificate can be decrypted.
        /// </summary>
        protected override AsymmetricKeyParameter GetPrivateKey(ISelector<X509Certificate> selector) {
            return selector.Match(Certificate) ? PrivateKey : null;
        }

        /// <summary>
        /// Reads the three current-user stores again on each call and turns every certificate into
        /// a BouncyCastle trust anchor.
        /// </summary>
        protected override ISet<TrustAnchor> GetTrustedAnchors() {
            StoreName[] stores = {
                StoreName.Root,
                StoreName.TrustedPeople,
                StoreName.TrustedPublisher
            };

            var anchors = new HashSet<TrustAnchor>();

            foreach (var name in stores) {
                X509Store store = new X509Store(name, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadOnly);
                foreach (X509Certificate2 storeCert in store.Certificates) {
                    var bcCert = DotNetUtilities.FromX509Certificate(storeCert);
                    anchors.Add(new TrustAnchor(bcCert, null));
                }
                store.Close();
            }

            return anchors;
        }

        /// <summary>
        /// Left empty, so capabilities announced by other parties are not stored.
        /// </summary>
        protected override void UpdateSecureMimeCapabilities(X509Certificate certificate, EncryptionAlgorithm[] algorithms, DateTime timestamp) {
        }
    }
}
