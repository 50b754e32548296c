/*
 * Checks LicenseManager inside a program generated by LicensedProgram, whose entry assembly
 * carries a fresh public key. The test side builds or signs a licence and passes the job name and
 * argument as AppDomain data. RunJob, in the program's domain, writes the licence file or calls
 * the server and stores the component list or the caught exception's type name as "result".
 * Refusal is checked by comparing that string with an exception type's full name.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using Xunit;
using Zenlabex.Client.License;

namespace Zenlabex.Client.Tests
{
    public class LicenseManagerTests
    {
        /// <summary>
        /// Used as the licence's id attribute and returned by GetClientId in the job, so both sides
        /// see the same client.
        /// </summary>
        internal static readonly Guid ClientId = new Guid("0f6c3c1e-5b7a-4c8e-9a51-3d2b7e4f6a10");

        /// <summary>
        /// The expiry lies far ahead and the licence id is new on each run.
        /// </summary>
        private static readonly string LicenseXml =
            $"<license id=\"{ClientId}\" expiration=\"2099-01-01T00:00:00\" type=\"Personal\" license_id=\"{Guid.NewGuid()}\" components=\"gdt_import,ldt_export\"><name>Praxis</name></license>";

        [Fact]
        public void UnsignedLicenceFileIsRefused()
        {
            using (var key = new RSACryptoServiceProvider(2048))
            {
                Assert.Equal(typeof(Rhino.Licensing.LicenseNotFoundException).FullName, RunInProgram(key.ToXmlString(false), "load", LicenseXml));
            }
        }

        [Fact]
        public void SignedLicenceIsAcceptedAndTamperedOneRefused()
        {
            using (var key = new RSACryptoServiceProvider(2048))
            {
                // The public key given to the program belongs to the same RSA key that signs here.
                string signed = Sign(LicenseXml, key);
                Assert.Equal("gdt_import,ldt_export", RunInProgram(key.ToXmlString(false), "load", signed));

                // The change lands inside the signed content, so the digest no longer matches and
                // loading fails.
                string tampered = signed.Replace("gdt_import,ldt_export", "gdt_import,ldt_export,fenlanex");
                Assert.Equal(typeof(Rhino.Licensing.LicenseNotFoundException).FullName, RunInProgram(key.ToXmlString(false), "load", tampered));
            }
        }

        [Fact]
        public void AcquireNewLicenseFromRemoteIsRefusedByTheLicenceServer()
        {
            // A licence server is started on a free loopback port and stopped in finally, even
            // when the assertion fails.
            int port = Loopback.FreePort();
            HttpListener server = LicenseServer.Program.Start(port);
            try
            {
                using (var key = new RSACryptoServiceProvider(2048))
                {
                    Assert.Equal(typeof(Zenlabex.Client.License.Errors.LicenseNotFoundException).FullName,
                        RunInProgram(key.ToXmlString(false), "acquire", $"http://127.0.0.1:{port}/"));
                }
            }
            finally
            {
                server.Stop();
            }
        }

        /// <summary>
        /// Adds an enveloped XML-DSig signature over the whole document: Reference("") points at
        /// the document, and the enveloped transform leaves the Signature element out of the digest
        /// so it can be appended afterwards. Whitespace is preserved so the signed text matches
        /// what is written.
        /// </summary>
        private static string Sign(string xml, RSA key)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xml);
            var signedXml = new SignedXml(doc) { SigningKey = key };
            var reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            signedXml.ComputeSignature();
            doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));
            return doc.OuterXml;
        }

        /// <summary>Runs the job in a program that carries the given public key (see LicensedProgram).</summary>
        private static string RunInProgram(string publicKeyXml, string job, string argument) =>
            LicensedProgram.Run(publicKeyXml, "", typeof(LicensedProgramJob).GetMethod(nameof(LicensedProgramJob.RunJob)), ("job", job), ("argument", argument));
    }

    /// <summary>The job's side, in the program's AppDomain.</summary>
    public static class LicensedProgramJob
    {
        /// <summary>
        /// Points the manager at the run's own folder and at the shared client id instead of the
        /// machine's.
        /// </summary>
        private class TestLicenseManager : LicenseManager
        {
            private readonly string root;

            public TestLicenseManager(string root) : base("TestClient")
            {
                this.root = root;
            }

            public override Guid GetClientId() => LicenseManagerTests.ClientId;

            public override string GetLicenseFilePathRoot() => root;
        }

        /// <summary>
        /// Runs in the generated program's domain and reads "root", "job" and "argument" there. Any
        /// job other than "load" is taken as a remote acquire. The caught exception's type name
        /// becomes the result, so the test side compares strings and never sees the exception
        /// itself.
        /// </summary>
        public static void RunJob()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            string root = (string)domain.GetData("root"), argument = (string)domain.GetData("argument");
            var manager = new TestLicenseManager(root);
            try
            {
                if ((string)domain.GetData("job") == "load")
                {
                    // TestProduct matches the product name in the program's LicenseKey attribute;
                    // the signed test passing shows LoadLicense reads from this path.
                    string licenseFile = Path.Combine(root, "TestClient", "TestProduct", "license.xml");
                    Directory.CreateDirectory(Path.GetDirectoryName(licenseFile));
                    File.WriteAllText(licenseFile, argument);
                    domain.SetData("result", string.Join(",", manager.LoadLicense().Components));
                }
                else
                {
                    manager.AcquireNewLicenseFromRemote(new Uri(argument), Guid.NewGuid());
                    domain.SetData("result", "acquired");
                }
            }
            catch (Exception ex)
            {
                domain.SetData("result", ex.GetType().FullName);
            }
        }
    }
}
