/*
 * Accepts TLS connections on a TCP port, reads one text message from each connection and raises an
 * event with the parsed result. StartAsync opens the listener and loops awaiting clients, handling
 * each one to completion before accepting the next. Stop sets a shared flag and stops the
 * listener, which ends the pending accept so the loop exits. ProcessClient authenticates as
 * server, reads up to the "<EOF>" marker through ReadMessage, parses with CetpReader and invokes
 * OnMessageReceived.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using log4net;

namespace fenlaNex.Connect.TI.Services.EventService.Messages
{
    public class ConnectorEventSslServer : IConnectorEventServer, IDisposable
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ConnectorEventSslServer));

        private readonly X509Certificate serverCertificate;

        /// <summary>
        /// Set false by StartListening and true by Stop; the accept loop runs while it is false.
        /// </summary>
        private bool stopRequested;
        private TcpListener listener;
        private readonly int port;

        // Konstruktor
        public ConnectorEventSslServer(int port, X509Certificate certificate)
        {
            // Only positive ports are accepted, so zero and negative values throw.
            if (port <= 0) throw new ArgumentException("port");
            this.port = port;
            serverCertificate = certificate ?? throw new ArgumentNullException("certificate");
        }

        public event EventHandler<EventMessageReceivedArgs> OnMessageReceived;

        public async Task StartAsync()
        {
            StartListening();

            while (!stopRequested)
            {
                var message = "Waiting for event messages...";
                Log.Debug(message);
                try
                {
                    var client = await listener.AcceptTcpClientAsync().ConfigureAwait(false);
                    // Handling is synchronous, so a slow client delays accepting the next
                    // connection.
                    ProcessClient(client);
                }
                catch (Exception exception)
                {
                    // After Stop the aborted accept throws; this check keeps that expected
                    // exception from being logged as an error.
                    if (!stopRequested)
                        Log.Error("Fehler beim Warten auf eine Verbindung vom Konnektor", exception);
                }
            }

            Log.Info("Connector-EventServer stopped!");
        }

        // Methoden
        public void Stop()
        {
            stopRequested = true;
            Log.Info("Connector-EventServer stop requested!");
            listener?.Stop();
        }


        public void Dispose()
        {
            Stop();
            // Also disposes the certificate passed to the constructor, so the caller should not
            // keep using it.
            serverCertificate?.Dispose();
        }

        private void StartListening()
        {
            stopRequested = false;
            listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            Log.Info($"Connector-EventServer started on port:{port}.");
        }


        private void ProcessClient(TcpClient client)
        {
            var sslStream = new SslStream(client.GetStream(), false)
            {
                ReadTimeout = 5000,
                WriteTimeout = 5000
            };

            try
            {
                // The first false means no client certificate is requested; the final true enables
                // the revocation check.
                sslStream.AuthenticateAsServer(serverCertificate, false, SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12, true);
                Log.Debug("Waiting for client message...");
                var message = ReadMessage(sslStream);

                Console.WriteLine(message);
                var cetpReader = new CetpReader();
                var eventMessage = cetpReader.ReadEventMessage(message);
                // Subscribers get null as sender, plus both the parsed message and the raw text.
                OnMessageReceived?.Invoke(null, new EventMessageReceivedArgs { EventMessage = eventMessage, RawMessage = message });
            }
            catch (AuthenticationException ae)
            {
                Log.Error("Fehler bei der Konnektor-Authentifizierung..." + ae.Message);
                if (ae.InnerException != null) Log.Error("Inner exception: " + ae.InnerException.Message);
            }
            catch (Exception e)
            {
                Log.Error("Fehler beim Empfang eines Konnektor-Ereignisses...", e);
            }
            finally
            {
                // Runs on success and on every caught failure, so each connection is closed after
                // one message.
                sslStream?.Close();
                client?.Close();
            }
        }

        private static string ReadMessage(SslStream sslStream)
        {
            const int BufferSize = 2048;
            byte[] buffer = new byte[BufferSize];
            var stringBuilder = new StringBuilder();
            int bytes = -1;
            do
            {
                // Read returns 0 once the peer closes the stream, which ends the loop.
                bytes = sslStream.Read(buffer, 0, buffer.Length);
                stringBuilder.Append(Encoding.UTF8.GetString(buffer, 0, bytes));

                // The whole accumulated text is searched, so a marker split across reads is still
                // found, e.g. "<EO" at the end of one read and "F>" at the start of the next.
                int endOfMessage = stringBuilder.ToString().IndexOf("<EOF>");
                if (endOfMessage != -1)
                {
                    // Truncating at the marker index drops the marker and anything after it:
                    // "abc<EOF>x" becomes "abc".
                    stringBuilder.Length = endOfMessage;
                    break;
                }
            } while (bytes != 0);
            return stringBuilder.ToString();
        }
    }
}
