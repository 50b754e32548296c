/*
 * Offers administrative operations next to the message services: the list of known system names, a
 * login test, a local check of a key store file and a certificate request. The login test and the
 * certificate request each create, use and disconnect their own temporary client and do not touch
 * the inherited Client. The key store check needs no connection and reports its result as German
 * status texts inside a KeyStoreState.
 */
using com.telvenor.KVConnectClient;
using com.telvenor.KVConnectClient.System;
using fenlaNex.Connect.KVConnect.BL.Models;
using Org.BouncyCastle.Pkcs;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace fenlaNex.Connect.KVConnect.BL.Services
{
    public class KVConnectSystemService : KVCService
    {
        public KVConnectSystemService(string sendingSystem) : base(sendingSystem)
        {
            // The names are copied once, in the order of KVConnectSysteme.Systeme, when the
            // service is built.
            this.Systems = new string[com.telvenor.KVConnectClient.System.KVConnectSysteme.Systeme.Count];
            for (int i = 0; i < com.telvenor.KVConnectClient.System.KVConnectSysteme.Systeme.Count; i++)
            {
                IKVConnectSystem sys = com.telvenor.KVConnectClient.System.KVConnectSysteme.Systeme[i];
                this.Systems[i] = sys.Name;
            }
        }
        public string[] Systems { get; private set; }

        /// <summary>
        /// The login runs without a key store; success means no exception was thrown.
        /// </summary>
        public async Task ConnectionTestAsync(string system, string username, string password, CancellationToken cancellationToken)
        {
            Debug.WriteLine("Client anlegen");
            Client client = await Client.CreateAsync(KVConnectSysteme.GetFromName(system), this.SendingSystem, cancellationToken);
            Debug.WriteLine("Connect ...");
            await client.ConnectAsync(username, password, null, null, cancellationToken);
            Debug.WriteLine("... Disconnect");
            client.Disconnect();
        }

        /// <summary>
        /// The checks run in order (file name, PIN, file existence, loading with the PIN, then the
        /// first private key and its certificate), and the first failed step decides the texts. The
        /// defaults "unbekannt" and "ungültig" remain when a step never runs, and validUntil stays
        /// null unless a certificate is found.
        /// </summary>
        public KeyStoreState GetKeyStoreState(string keyStoreFile, string pin)
        {
            // check if keystore exist
            string keyStoreState = "unbekannt";
            string certificateState = "ungültig";
            DateTime? validUntil = null;

            if (string.IsNullOrEmpty(keyStoreFile))
            {
                keyStoreState = "Keystore Name nicht gesetzt";
            }
            else if (string.IsNullOrEmpty(pin))
            {
                keyStoreState = "PIN nicht gesetzt";
            }
            else
            {
                if (!File.Exists(keyStoreFile))
                {
                    keyStoreState = "Keystore nicht vorhanden";
                }
                else
                {
                    // check loding keystore, und pin-code
                    Pkcs12Store keyStore = null;
                    // Any exception while loading, such as one caused by a wrong PIN, leaves
                    // keyStore null, which later gives the certificate text "Keinen privaten
                    // Schlüssel und Zertifikat gefunden!".
                    try
                    {
                        using (var fs = new FileStream(keyStoreFile, FileMode.Open))
                        {
                            keyStore = com.telvenor.KVConnectClient.Base.CryptoUtil.LoadPkcs12Store(fs, pin.ToCharArray());
                        }
                        keyStoreState = "Keystore i.O.";
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine("Fehler Keystore laden: " + ex.ToString());

                        keyStoreState = "Keystore konnte nicht geladen werden!";
                    }


                    // get Private Key Entry
                    // find Key Entry
                    Debug.WriteLine("Alias ermitteln");
                    string alias = null;

                    if (keyStore != null)
                    {
                        // Only the first alias holding a private key is used; any later entries
                        // are ignored.
                        foreach (string al in keyStore.Aliases)
                        {
                            Debug.WriteLine("alias:" + al);

                            if (keyStore.IsKeyEntry(al) && keyStore.GetKey(al).Key.IsPrivate)
                            {
                                alias = al;
                                break;
                            }
                        }
                    }

                    Debug.WriteLine("sel alias:" + alias);
                    if (!string.IsNullOrEmpty(alias))
                    {
                        var cert = keyStore.GetCertificate(alias);
                        var key = keyStore.GetKey(alias);
                        if (key == null)
                            certificateState = "Keinen privaten Schlüssel gefunden!";
                        else if (cert == null)
                            certificateState = "Kein Zertifikat gefunden!";
                        else if (cert.Certificate == null)
                            certificateState = "Kein Zertifikat gefunden!";
                        else
                        {
                            // validUntil is also set for a certificate that is not valid, so an
                            // expired certificate still reports its end date.
                            validUntil = cert.Certificate.NotAfter;
                            if (cert.Certificate.IsValidNow)
                            {
                                certificateState = "Zertifikat ist gültig!";
                            }
                            else
                            {
                                certificateState = "Zertifikat ist ungültig!";
                            }
                        }
                    }
                    else
                    {
                        certificateState = "Keinen privaten Schlüssel und Zertifikat gefunden!";
                    }


                }
            }


            KeyStoreState ks = new KeyStoreState(keyStoreFile, keyStoreState, certificateState, validUntil);
            return ks;
        }

        /// <summary>
        /// Returns silently for an unknown system name. A new CSR is sent only when the client has
        /// no CSR id yet; otherwise only the current CSR status is logged. After sending, the
        /// method waits until the request is no longer being processed.
        /// </summary>
        public async Task CreateOrUpdateKSCSRAsync(String kvcSystem, String username, String password, String keyStore, String pin, CancellationToken cancellationToken)
        {
            var system = KVConnectSysteme.GetFromName(kvcSystem);
            if (system == null) return;

            var client = await Client.CreateAsync(system, SendingSystem, cancellationToken);
            // The key store may not exist yet or be unreadable; SendCsrAsync creates or replaces
            // it, so the login runs without it.
            await client.ConnectAsync(username, password, null, null, cancellationToken);

            if (!client.HasCsrId())
            {
                Debug.WriteLine("Zertifikat CSR erneuern");
                var csrId = await client.SendCsrAsync(keyStore, pin, cancellationToken);
                Debug.WriteLine(String.Format("{0} CSR gesendet {1}", DateTime.Now, csrId));

                // Warten bis Zertifikat gültig, sonst wird Verbindung abgelehnt
                int checkRun = 1;
                // Polls without blocking the thread; the first check runs at once, later ones every
                // 10 seconds, and cancelling the token ends the wait.
                while (client.IsCsrRequestAtWork())
                {
                    // The first status check runs without delay and each later one after 10000 ms,
                    // so the third check starts about 20 seconds after the first.
                    if (checkRun > 1)
                    {
                        await Task.Delay(10000, cancellationToken);
                    }
                    Debug.WriteLine(String.Format("{0} Status {1}: {2}", DateTime.Now, checkRun, client.GetCsrStatusText()));
                    checkRun++;
                }

                Debug.WriteLine(String.Format("{0} Fertig {1}", DateTime.Now, client.GetCsrStatusText()));
            }
            else
            {
                Debug.WriteLine("CSR in Arbeit: " + client.GetCsrStatusText());
            }

            // The temporary client is disconnected after either branch.
            client.Disconnect();
        }
    }
}
