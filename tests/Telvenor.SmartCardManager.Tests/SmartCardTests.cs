/*
 * Exercises the smart card layer against software cards that TestCards writes to disk. Each test
 * makes its own uniquely named reader folder, finds it in SCManager's reader list, connects and
 * reads or uses the card apps. The eGK test checks the insurance XML from the card. The eHBA tests
 * drive the QES PIN state and signing. The last two check the errors for a reader without a card
 * and for CT-API libraries that are absent or of another kind.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using fenlaNex.Connect.CardReader.Infrastructure;
using Telvenor.SmartCardManager.CtApi;
using Telvenor.SmartCardManager.eCard.eHealth.eGK;
using Telvenor.SmartCardManager.eCard.eHealth.eHBA;
using Telvenor.SmartCardManager.Exceptions;
using Telvenor.SmartCardManager.PCSC;
using Xunit;

namespace Telvenor.SmartCardManager.Tests
{
    public class SmartCardTests
    {
        /// <summary>
        /// Namespace URI shared by the XML built in the eGK test and by Value; an element outside
        /// it is not found, and Single throws.
        /// </summary>
        private const string Vsd = "http://ws.gematik.de/fa/vsdm/vsd/v5.2";

        /// <summary>
        /// Asserting the name first gives a readable failure when the reader is not listed. Single
        /// then relies on the random suffix from TestCards, so exactly one reader matches. The
        /// caller disposes the connected reader through using.
        /// </summary>
        private static ISmartCardManager OpenReader(string name)
        {
            var manager = new SCManager(SCScope.SCARD_SCOPE_USER);
            Assert.Contains(name, manager.ReaderNames);
            var reader = manager.Readers.Single(r => r.ReaderName == name);
            reader.Connect();
            return reader;
        }

        /// <summary>
        /// Parses the bytes as XML and returns the text of the one element with this local name in
        /// the Vsd namespace; none or several make Single throw.
        /// </summary>
        private static string Value(byte[] xml, string element) => XDocument.Load(new MemoryStream(xml)).Descendants(XName.Get(element, Vsd)).Single().Value;

        [Fact]
        public void Reading_an_eGK_through_SCManager_gives_patient_and_insurance_data()
        {
            var name = TestCards.Egk(
                $"<vsdp:UC_PersoenlicheVersichertendatenXML CDM_VERSION=\"5.2.0\" xmlns:vsdp=\"{Vsd}\"><vsdp:Versicherter><vsdp:Versicherten_ID>X110000001</vsdp:Versicherten_ID><vsdp:Person><vsdp:Geburtsdatum>19800215</vsdp:Geburtsdatum><vsdp:Vorname>Anna</vsdp:Vorname><vsdp:Nachname>Test</vsdp:Nachname><vsdp:Geschlecht>W</vsdp:Geschlecht></vsdp:Person></vsdp:Versicherter></vsdp:UC_PersoenlicheVersichertendatenXML>",
                $"<vsda:UC_AllgemeineVersicherungsdatenXML CDM_VERSION=\"5.2.0\" xmlns:vsda=\"{Vsd}\"><vsda:Versicherter><vsda:Versicherungsschutz><vsda:Beginn>20200101</vsda:Beginn><vsda:Kostentraeger><vsda:Kostentraegerkennung>109999999</vsda:Kostentraegerkennung><vsda:Name>Test BKK</vsda:Name></vsda:Kostentraeger></vsda:Versicherungsschutz></vsda:Versicherter></vsda:UC_AllgemeineVersicherungsdatenXML>",
                $"<vsdg:UC_GeschuetzteVersichertendatenXML CDM_VERSION=\"5.2.0\" xmlns:vsdg=\"{Vsd}\"><vsdg:DMP_Kennzeichnung>01</vsdg:DMP_Kennzeichnung></vsdg:UC_GeschuetzteVersichertendatenXML>");

            using (var reader = OpenReader(name))
            {
                var card = reader.GetCard();

                Assert.Equal("eGK", card.Type);
                // TestCards stores these documents gzipped, so passing the bytes straight to
                // XDocument checks that the read path returns them unpacked.
                var pd = card.Apps.OfType<AppPD>().Single().PD;
                var vd = card.Apps.OfType<AppVD>().Single();
                Assert.Equal("Test", Value(pd, "Nachname"));
                Assert.Equal("X110000001", Value(pd, "Versicherten_ID"));
                Assert.Equal("109999999", Value(vd.VD, "Kostentraegerkennung"));
                Assert.Equal("01", Value(vd.GVD, "DMP_Kennzeichnung"));
            }
        }

        [Fact]
        public void Qes_pin_verify_counts_down_changes_and_unblocks()
        {
            using (var reader = OpenReader(TestCards.Ehba()))
            {
                var qes = reader.GetCard().Apps.OfType<AppQES>().Single();

                // The card's PIN file sets retries=3, so one wrong PIN leaves a counter of 2.
                var wrong = qes.CheckPin("999999");
                Assert.False(wrong.Correct);
                Assert.Equal(2, wrong.TryCounter);
                Assert.True(qes.CheckPin(TestCards.Pin).Correct);

                qes.ChangePin(TestCards.Pin, "654321");
                Assert.True(qes.CheckPin("654321").Correct);
                Assert.Throws<SmartcardException>(() => qes.ChangePin(TestCards.Pin, "111111"));

                qes.CheckPin("999999");
                qes.CheckPin("999999");
                // By now enough wrong attempts have been made that even the current PIN is
                // refused, with a counter of 0.
                var blocked = qes.CheckPin("654321");
                Assert.False(blocked.Correct);
                Assert.Equal(0, blocked.TryCounter);

                // The PUK from the card file lifts the block; the PIN stays the one set by
                // ChangePin.
                qes.ResetRetryCounter(TestCards.Puk);
                Assert.True(qes.CheckPin("654321").Correct);
            }
        }

        [Fact]
        public void A_hash_signed_by_AppQES_verifies_with_the_card_certificate()
        {
            var document = new byte[] { 1, 2, 3, 4, 5 };
            using (var reader = OpenReader(TestCards.Ehba()))
            {
                var qes = reader.GetCard().Apps.OfType<AppQES>().Single();
                qes.Pin = TestCards.Pin;

                // Verifying with SHA-256 and PKCS#1 v1.5 padding against the certificate's key
                // checks that GenerateSignature hashes and pads this way with the card's private
                // key.
                var signature = qes.GenerateSignature(new MemoryStream(document));

                using (var rsa = new X509Certificate2(qes.Certificate).GetRSAPublicKey())
                {
                    Assert.True(rsa.VerifyData(document, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
                }
                // GenerateSignature uses the Pin property, so a wrong value here must make it
                // throw.
                qes.Pin = "000000";
                Assert.Throws<SmartcardException>(() => qes.GenerateSignature(new MemoryStream(document)));
            }
        }

        [Fact]
        public void A_reader_without_card_gives_the_missing_card_message()
        {
            // The folder has no ATR file, so the reader is listed but holds no card.
            var name = TestCards.EmptyReader();
            var manager = new SCManager(SCScope.SCARD_SCOPE_USER);
            var reader = manager.Readers.Single(r => r.ReaderName == name);

            var error = Assert.Throws<SmartcardException>(() => reader.Connect());

            Assert.Equal(CardReaderUserMessages.CardIsMissing, CardReaderUserMessages.GetErrorMessageOnCardCheck(reader, error));
        }

        [Fact]
        public void CtApi_reports_no_library_for_a_missing_or_foreign_library()
        {
            // A missing path and a system library that loads but is not a CT-API library both give
            // false; only the constructor throws, with DllNotFoundException for the missing path.
            Assert.False(CtApiManager.IsValidCTAPILibrary("/nonexistent/libctapi.so"));
            Assert.False(CtApiManager.IsValidCTAPILibrary("libc.so.6"));
            Assert.Throws<DllNotFoundException>(() => new CtApiManager("/nonexistent/libctapi.so"));
        }
    }
}
