/*
 * Converts a PKCS#12 certificate file by running the openssl command line tool through AppleScript
 * shell calls. It extracts the certificate and the private key into separate files in the
 * temporary directory, then exports both into a new .p12 file protected with the same password and
 * loads that file as an X509Certificate2. Each openssl step writes the password to its own
 * temporary file, passes it through openssl's file: source and deletes it in a finally block. An
 * AppleScript error stops the chain with an OpenSslCertificateTransformerException, so later steps
 * run only after earlier ones succeed.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Foundation;
using log4net;

namespace fenlaNex.Connect.Core.Mac.Forms.Certificate
{
    public class OpenSslCertificateTransformer
    {

        private static readonly ILog Log = LogManager.GetLogger(typeof(OpenSslCertificateTransformer));

        private readonly string originalFilePath;
        private readonly string password;

        /// <summary>
        /// Null arguments throw ArgumentNullException, and empty strings throw ArgumentException
        /// with the field name as its message. The password opens the source file and also protects
        /// every file written later.
        /// </summary>
        public OpenSslCertificateTransformer(string originalfilePath, string password)
        {
            originalFilePath = originalfilePath ?? throw new ArgumentNullException(nameof(originalfilePath));
            if (originalFilePath.Length == 0)
            {
                throw new ArgumentException(nameof(originalFilePath));
            }
            this.password = password ?? throw new ArgumentNullException(nameof(password));
            if (password.Length == 0)
            {
                throw new ArgumentException(nameof(password));
            }
        }

        /// <summary>
        /// Output names come from the source file name only, so every file lands in the temporary
        /// directory. For example, /Users/a/cert.p12 yields cert.crt and cert.key there, and
        /// CreateCertFile turns cert.crt into cert.p12 beside them. The order matters because
        /// CreateCertFile reads both earlier files.
        /// </summary>
        public X509Certificate2 Transform(out string p12Path)
        {
            var fileInformation = new FileInfo(originalFilePath);

            /* Extract *.crt file from *.p12 file */
            var crtFilePath = ExtractCrtFile(Path.ChangeExtension(fileInformation.Name, ".crt"));

            /* Extract *.key file from *.p12 file */
            var keyFilePath = ExtractKeyFile(Path.ChangeExtension(fileInformation.Name, ".key"));

            /* Create *.p12 file from *.crt and *.key file */
            p12Path = CreateCertFile(crtFilePath, keyFilePath);
            return new X509Certificate2(p12Path, password);
        }

        private string ExtractCrtFile(string crtFileName)
        {
            var crtFilePath = Path.Combine(Path.GetTempPath(), crtFileName);

            var passwordFilePath = WritePasswordFile();
            try
            {
                // -nokeys writes only the certificates. The password is read from the file, so it
                // does not appear in the command text.
                var openSslCommand = $"openssl pkcs12 -in {QuoteForShell(originalFilePath)} -out {QuoteForShell(crtFilePath)} -nokeys -password {QuoteForShell("file:" + passwordFilePath)}";
                // do shell script takes a quoted AppleScript string, so the already shell-quoted
                // command is escaped again for that literal.
                var applescript = $"do shell script \"{EscapeForAppleScript(openSslCommand)}\"";
                var processExecutor = new NSAppleScript(applescript);
                // Only the error dictionary is used; a non-null one means the script failed, and
                // the returned descriptor is disposed right away.
                using (processExecutor.ExecuteAndReturnError(out NSDictionary errors))
                {
                    if (errors != null)
                    {
                        throw new OpenSslCertificateTransformerException("Fehler beim Erstellen der .crt Datei. " + errors.Description);
                    }
                }
            }
            finally
            {
                File.Delete(passwordFilePath);
            }

            return crtFilePath;
        }

        private string ExtractKeyFile(string keyFileName)
        {
            var keyFilePath = Path.Combine(Path.GetTempPath(), keyFileName);

            var passwordFilePath = WritePasswordFile();
            try
            {
                // -nocerts writes only the private key, and -passout encrypts it with the same
                // password so the export step can open it with -passin.
                var openSslCommand = $"openssl pkcs12 -in {QuoteForShell(originalFilePath)} -out {QuoteForShell(keyFilePath)} -nocerts -password {QuoteForShell("file:" + passwordFilePath)} -passout {QuoteForShell("file:" + passwordFilePath)}";
                var applescript = $"do shell script \"{EscapeForAppleScript(openSslCommand)}\"";
                var processExecutor = new NSAppleScript(applescript);
                using (processExecutor.ExecuteAndReturnError(out NSDictionary errors))
                {
                    if (errors != null)
                    {
                        throw new OpenSslCertificateTransformerException("Fehler beim Erstellen der .key Datei. " + errors.Description);
                    }
                }
            }
            finally
            {
                File.Delete(passwordFilePath);
            }

            return keyFilePath;
        }

        private string CreateCertFile(string crtFilePath, string keyFilePath)
        {
            var p12FilePath = Path.ChangeExtension(crtFilePath, ".p12");

            var passwordFilePath = WritePasswordFile();
            try
            {
                // -export combines key and certificate; -passin decrypts the key from
                // ExtractKeyFile and -passout protects the new .p12, which Transform opens with
                // the same password.
                var openSslCommand = $"openssl pkcs12 -export -inkey {QuoteForShell(keyFilePath)} -in {QuoteForShell(crtFilePath)} -out {QuoteForShell(p12FilePath)} -passin {QuoteForShell("file:" + passwordFilePath)} -passout {QuoteForShell("file:" + passwordFilePath)}";
                var applescript = $"do shell script \"{EscapeForAppleScript(openSslCommand)}\"";
                var processExecutor = new NSAppleScript(applescript);
                using (processExecutor.ExecuteAndReturnError(out NSDictionary errors))
                {
                    if (errors != null)
                    {
                        throw new OpenSslCertificateTransformerException("Fehler beim Erstellen der .key Datei. " + errors.Description);
                    }
                }
            }
            finally
            {
                File.Delete(passwordFilePath);
            }

            return p12FilePath;
        }

        private string WritePasswordFile()
        {
            // openssl reads the first line for input and the next line for output when one file
            // is given to both options, so the password is written twice.
            var passwordFilePath = Path.GetTempFileName();
            File.WriteAllText(passwordFilePath, password + "\n" + password + "\n");
            return passwordFilePath;
        }

        /// <summary>
        /// Wraps the value in single quotes so the shell takes it literally, and turns each
        /// embedded quote into '\'' (close, escaped quote, reopen); for example O'Neil becomes
        /// 'O'\''Neil'.
        /// </summary>
        private static string QuoteForShell(string value)
        {
            return "'" + value.Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped; in the other order the backslashes
        /// added for quotes would be doubled too. For example a"b\c becomes a\"b\\c.
        /// </summary>
        private static string EscapeForAppleScript(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
