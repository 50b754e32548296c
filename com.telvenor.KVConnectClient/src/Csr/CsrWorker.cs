/*
 * Polls the CSR status through Client until a final status arrives and writes each status entry as
 * a readable log line into the caller's StringBuilder. If success was reported, it fetches the
 * issued certificate, stores it under alias together with the private key in the PKCS#12 store,
 * and rewrites the store file with pin. The client must already hold a CSR ID, so the CSR has to
 * be sent before RunAsync is called.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Encodings;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using System.Security.Cryptography;
using Org.BouncyCastle.Asn1;
using System.IO;
using Org.BouncyCastle.Security.Certificates;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.X509.Store;
using Org.BouncyCastle.OpenSsl;
using Telvenor.Core.Logging;
using System.Threading;

namespace com.telvenor.KVConnectClient.Csr
{
    /// <summary>
    /// Worker für die Prüfung und Speicherung eines CSRs im KeyStore
    /// </summary>
    public class CsrWorker
    {
        private Client client;
        private AsymmetricCipherKeyPair keyPair;
        /// <summary>
        /// The store is changed in place and then saved to ksFile, protected by pin.
        /// </summary>
        private Pkcs12Store ks;
        private string ksFile;
        private string alias;
        private string pin;
        /// <summary>
        /// The caller supplies this buffer and reads the progress log from it afterwards.
        /// </summary>
        private StringBuilder csrStatusInfo;


        private ILogger Logger = LoggingFactory.GetLogger(typeof(CsrWorker));

        public CsrWorker(Pkcs12Store ks, string ksFile, string pin, AsymmetricCipherKeyPair keyPair, Client client, string alias, StringBuilder csrStatusInfo)
        {
            this.ks = ks;
            this.ksFile = ksFile;
            this.pin = pin;

            this.keyPair = keyPair;
            this.client = client;
            this.alias = alias;
            this.csrStatusInfo = csrStatusInfo;
        }

        public async Task RunAsync(CancellationToken cancellationToken)
        {
            Logger.Debug(string.Format("Start KeyStore {0}", DateTime.Now));

            // Without a CSR ID the method returns silently and adds nothing to the log buffer.
            if (!client.HasCsrId())
            {
                Logger.Debug("ERROR: keine CSR ID vorhanden!");
                return;
            }


            Logger.Debug("Status abrufen");

            var isFertig = false;
            var isCertOkay = false;

            csrStatusInfo.AppendLine();
            csrStatusInfo.AppendLine( string.Format("{0} Status:\n", DateTime.Now));
            // The loop ends only when some entry has status 900 or higher. Success (999) also
            // meets this, so entries 100, 210, 299, 999 end it with isCertOkay true, while 902
            // ends it with isCertOkay false. Each pass handles the whole returned list, so earlier
            // entries are appended again on every poll.
            while (!isFertig)
            {
                Logger.Debug("Status abrufen");
                var statusInfo = await client.GetCsrStatusInfoAsync(cancellationToken).ConfigureAwait(false);

                // A null response or missing list just leads to another wait and poll.
                if(statusInfo?.CsrStatusEntries != null)
                {
                    foreach(var e in statusInfo.CsrStatusEntries)
                    {
                        if(e.Status == (int)CsrStatusCode.CsrProcessedSuccessful)
                        {
                            isCertOkay = true;
                        }
                        if(e.Status >= (int)CsrStatusCode.GenericError)
                        {
                            isFertig = true;
                        }

                        // Each log line holds the current time, the entry date (empty if
                        // unparsed), the code and the looked-up text.
                        csrStatusInfo.Append(string.Format("{0} {1}", DateTime.Now, e.Date.HasValue ? e.Date.Value.ToString("yyyy-MM-dd HH:mm:ss") : ""));
                        csrStatusInfo.Append(" " + e.Status.ToString());
                        csrStatusInfo.Append("-" + CsrStatusCodeTextFactory.Instance.GetString(e.Status));
                        csrStatusInfo.Append("\n");
                    }
                }


                if(!isFertig)
                {
                    Logger.Debug("Warten 10 sekunden");
                    try
                    {
                        csrStatusInfo.AppendLine( string.Format("{0} Warten 10s", DateTime.Now));
                        // Blocks the current thread for 10 seconds between polls. The token is
                        // passed only to the client calls.
                        global::System.Threading.Thread.Sleep(10 * 1000);
                        csrStatusInfo.AppendLine();
                    }
                    catch(Exception e)
                    {
                        Logger.Error("Fehler warten: " + e.ToString());
                    }
                }

            }

            
            // Set if any entry reported 999, even when the same list also holds another final
            // code.
            if(isCertOkay)
            {
                Logger.Debug("Zertifikat holen");
                var accountInfo = client.LoginAccount;

                // The certificate is requested for the logged-in account.
                var cert = await client.GetCertificateAsync(accountInfo, cancellationToken).ConfigureAwait(false);

                Logger.Debug("Zertifikat und Schluessel speichern");
                // The .NET certificate is converted to BouncyCastle form, which the Pkcs12Store
                // entry needs.
                Org.BouncyCastle.X509.X509Certificate bcCert = Org.BouncyCastle.Security.DotNetUtilities.FromX509Certificate(cert);

                // An entry with the same alias is replaced. keyPair must be the pair whose public
                // key went into the CSR, since the store pairs it with this certificate without
                // checking. The chain holds only this one certificate.
                ks.SetKeyEntry(alias, new AsymmetricKeyEntry(keyPair.Private), new X509CertificateEntry[] { new X509CertificateEntry(bcCert) } );

                // FileMode.Create overwrites ksFile with the complete store.
                using (FileStream fs = new FileStream(ksFile, FileMode.Create))
                {
                    ks.Save(fs, pin.ToCharArray(), new SecureRandom());
                    fs.Close();
                }
                csrStatusInfo.AppendLine( string.Format("{0} Zertifikatsspeicher gespeichert: {1}", DateTime.Now, ksFile));
            }



            Logger.Debug("Ende KeyStore");
        }
    }
}
