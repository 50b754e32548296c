/*
 * Drives the manual data input plugin's order window through its named WinForms controls and
 * checks the OrderPrepare orders the plugin raises. Open configures a new ImportPlugin, adds every
 * ImportDataReady payload to the orders list, starts it with the test invoker and runs its "Neuer
 * Auftrag..." menu item; Reopen runs that item again on the same plugin. Card data comes from
 * three XML files that MakeEgk passes to a shell script, which builds a software card reader under
 * the folder named by SOFTWARE_CARD_READERS. ID documents come from a text file named by
 * PR22_DOCUMENT_FILE, which the simulated scanner sees while the file exists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.ManualDataInput.Windows.Import;
using fenlaNex.Connect.ManualDataInput.Windows.Import.Forms;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using Xunit;

namespace fenlaNex.Connect.ManualDataInput.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so orders and invoker start empty every time,
    /// while Root and the environment variables are shared by all tests.
    /// </summary>
    public class ManualDataInputTests
    {
        /// <summary>
        /// XML declaration put before each card document; it names ISO-8859-15, the same encoding
        /// MakeEgk writes with, so "Köln" and "ß" read back as written.
        /// </summary>
        private const string Vsd = "<?xml version=\"1.0\" encoding=\"ISO-8859-15\" standalone=\"yes\"?>";
        /// <summary>
        /// Root attributes placed right after each card document's element name, which is why the
        /// string starts with a space.
        /// </summary>
        private const string Ns = " CDM_VERSION=\"5.2.0\" xmlns=\"http://ws.gematik.de/fa/vsdm/vsd/v5.2\"";

        /// <summary>
        /// Holds the card XML files, the readers folder the script fills and the scanned document
        /// files.
        /// </summary>
        private static readonly string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "manual-input");

        /// <summary>
        /// Filled by the ImportDataReady handler that each Open attaches; tests read its single or
        /// last order.
        /// </summary>
        private readonly List<OrderPrepare> orders = new List<OrderPrepare>();
        /// <summary>
        /// Its ShowMessage throws, so any message the plugin shows fails the test.
        /// </summary>
        private readonly TestInvoker invoker = new TestInvoker();

        /// <summary>
        /// Runs once, before the first test: removes files left by earlier runs and points the
        /// software card readers at Root/readers.
        /// </summary>
        static ManualDataInputTests()
        {
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("SOFTWARE_CARD_READERS", Path.Combine(Root, "readers"));
        }

        [Fact]
        public void Typed_data_and_the_eGK_come_out_as_one_order()
        {
            // "Software eGK" names the reader folder here and is the CardReaderIdentifier below;
            // the two must match.
            MakeEgk("Software eGK",
                "<UC_PersoenlicheVersichertendatenXML" + Ns + "><Versicherter><Versicherten_ID>X110411675</Versicherten_ID><Person>" +
                "<Geburtsdatum>19640812</Geburtsdatum><Vorname>Erika</Vorname><Nachname>Mustermann</Nachname><Geschlecht>W</Geschlecht>" +
                "<StrassenAdresse><Postleitzahl>51147</Postleitzahl><Ort>Köln</Ort><Land><Wohnsitzlaendercode>D</Wohnsitzlaendercode></Land>" +
                "<Strasse>Heidestraße</Strasse><Hausnummer>17</Hausnummer></StrassenAdresse></Person></Versicherter></UC_PersoenlicheVersichertendatenXML>",
                "<UC_AllgemeineVersicherungsdatenXML" + Ns + "><Versicherter><Versicherungsschutz><Beginn>20240101</Beginn><Kostentraeger>" +
                "<Kostentraegerkennung>109500969</Kostentraegerkennung><Name>Test GKV</Name></Kostentraeger></Versicherungsschutz><Zusatzinfos>" +
                "<ZusatzinfosGKV><Versichertenart>3</Versichertenart><Zusatzinfos_Abrechnung_GKV><WOP>38</WOP></Zusatzinfos_Abrechnung_GKV>" +
                "</ZusatzinfosGKV></Zusatzinfos></Versicherter></UC_AllgemeineVersicherungsdatenXML>",
                "<UC_GeschuetzteVersichertendatenXML" + Ns + "><Zuzahlungsstatus><Status>0</Status></Zuzahlungsstatus>" +
                "<BesonderePersonengruppe>4</BesonderePersonengruppe><DMP_Kennzeichnung>1</DMP_Kennzeichnung></UC_GeschuetzteVersichertendatenXML>");
            var form = Open(new Dictionary<string, string> { { "CardReaderType", "PCSC" }, { "CardReaderIdentifier", "Software eGK" } });

            // The last-name check confirms the card was read before fields are typed over.
            Click(form, "btn_read");
            Assert.Equal("Mustermann", Field(form, "txt_patientLastName").Text);
            // Title and VKNR are not on the card; typing them checks that typed and read fields
            // end up in one order.
            Field(form, "txt_patientTitle").Text = "Dr.";
            Field(form, "txt_insurancePatientVknr").Text = "38825";
            Click(form, "btn_send");

            // Single fails unless sending produced exactly one order.
            var order = orders.Single();
            Assert.Equal(new[] { "Dr.", "Erika", "Mustermann", "Heidestraße", "17", "51147", "Köln" },
                new[] { order.Patient.Title, order.Patient.Firstname, order.Patient.Lastname, order.Patient.Address.Street, order.Patient.Address.Number, order.Patient.Address.Zip, order.Patient.Address.City });
            // Geburtsdatum 19640812 is expected to become 12 August 1964.
            Assert.Equal(new DateTime(1964, 8, 12), (DateTime?)order.Patient.DateOfBirth);
            // Geschlecht "W" is expected to map to Female.
            Assert.Equal(Gender.Female, order.Patient.Gender);
            var insurance = order.Order.Insurance;
            // The WOP value 38 comes from the card, while 38825 comes from the typed VKNR field.
            Assert.Equal(new[] { "X110411675", "109500969", "Test GKV", "38", "38825" },
                new[] { insurance.InsurantId, insurance.HealthInsuranceNumber, insurance.HealthInsuranceName, insurance.Wop, insurance.BillingVKNR });
            Assert.Equal(OrderPrepareAccountType.PanelPatient, insurance.AccountType);
            // Versichertenart 3 on the card is expected to give FamilyInsurance.
            Assert.Equal(OrderPrepareInsuranceType.FamilyInsurance, insurance.InsuranceType);
            Assert.Equal(new DateTime(2024, 1, 1), insurance.InsuranceCoverageBeginning);
            // The read time is expected to be today's date with no time part.
            Assert.Equal(DateTime.Today, insurance.LastReadTimeOfInsuranceCard);
            // BesonderePersonengruppe 4 is expected to give SozialhilfeEmpfaenger, and
            // DMP_Kennzeichnung 1 DiabetesType2.
            Assert.Equal(SpecialPersonGroup.SozialhilfeEmpfaenger, order.Order.SpecialPersonGroup);
            Assert.Equal(DmpIdentifier.DiabetesType2, order.Order.DmpIdentifier);
            // Sending is expected to close the window.
            Assert.Empty(Application.OpenForms.OfType<PatientDataCollectionForm>());
        }

        [Fact]
        public void A_document_laid_on_the_ID_scanner_fills_the_screening_order()
        {
            // The file does not exist yet, so the reader is empty while the window opens.
            string document = Path.Combine(Root, "document.txt");
            var form = OpenScanner(document);

            // Writing the file lays the document on the reader; the address line holds a literal
            // backslash-n between the street line and the zip and city line.
            File.WriteAllLines(document, new[] { "Mrz.DocumentCodeAnalyzed=ID", "Mrz.DocumentNumber=L01X00T47", "Mrz.PrimaryId=MUSTERMANN",
                "Mrz.Firstname=ERIKA", "Mrz.Sex=F", "Mrz.DateOfBirth=1964-08-12", "Viz.ResidenceAddress=HEIDESTRASSE 17\\n51147 KÖLN" });
            SendWhenScanned(form, document);

            var order = orders.Single();
            // A scanned document is expected to give a ScreeningPatient, which carries the ID
            // number and document type.
            var patient = Assert.IsType<ScreeningPatient>(order.Patient);
            // "HEIDESTRASSE 17\n51147 KÖLN" is expected to split into street, number, zip and
            // city.
            Assert.Equal(new[] { "ERIKA", "MUSTERMANN", "HEIDESTRASSE", "17", "51147", "KÖLN", "L01X00T47" },
                new[] { patient.Firstname, patient.Lastname, patient.Address.Street, patient.Address.Number, patient.Address.Zip, patient.Address.City, patient.IdNumber });
            // Document code "ID" is expected to give IdCard.
            Assert.Equal(IdDocumentType.IdCard, patient.IdDocumentType);
            Assert.Equal(Gender.Female, patient.Gender);
            Assert.Equal(new DateTime(1964, 8, 12), (DateTime?)patient.DateOfBirth);
            // With DoCollectBillingInformation set to False, the account type is expected to be
            // OtherInvoiceRecipient.
            Assert.Equal(OrderPrepareAccountType.OtherInvoiceRecipient, order.Order.Insurance.AccountType);
        }

        [Fact]
        public void A_passport_without_an_address_keeps_the_typed_address()
        {
            string document = Path.Combine(Root, "passport.txt");
            var form = OpenScanner(document);
            // The address is typed before the scan, so the scan must not clear it.
            Field(form, "txt_patientAddress").Text = "Heidestraße";
            Field(form, "txt_patientAddressNumber").Text = "17";
            Field(form, "txt_patientZipCode").Text = "51147";
            Field(form, "txt_patientCity").Text = "Köln";

            // Document code "PP" and no Viz.ResidenceAddress line, so the scan carries no address.
            File.WriteAllLines(document, new[] { "Mrz.DocumentCodeAnalyzed=PP", "Mrz.DocumentNumber=C01X00T47", "Mrz.PrimaryId=MUSTERMANN",
                "Mrz.Firstname=ERIKA", "Mrz.Sex=F", "Mrz.DateOfBirth=1964-08-12" });
            SendWhenScanned(form, document);

            var patient = orders.Single().Patient;
            // The last name comes from the scan, the address from the typed fields.
            Assert.Equal(new[] { "MUSTERMANN", "Heidestraße", "17", "51147", "Köln" },
                new[] { patient.Lastname, patient.Address.Street, patient.Address.Number, patient.Address.Zip, patient.Address.City });
        }

        // Opens the order window with the simulated ID scanner, on which the document lies while its file exists.
        private PatientDataCollectionForm OpenScanner(string document)
        {
            // Set before the window opens, so the setting is in place whenever the simulated
            // reader looks for the document.
            Environment.SetEnvironmentVariable("PR22_DOCUMENT_FILE", document);
            return Open(new Dictionary<string, string> { { "IdCardScanner", "PR Simulated Reader" }, { "DoOcrScanOnIdCard", "True" }, { "DoCollectBillingInformation", "False" } });
        }

        // Waits until the scan of the document lying on the reader filled the last name, sends the order and
        // takes the document off the reader.
        private static void SendWhenScanned(Form form, string document)
        {
            // After 15 seconds the loop gives up and the order is sent anyway, so a scan that
            // never arrives fails on the asserts instead of hanging.
            var until = DateTime.Now.AddSeconds(15);
            while (Field(form, "txt_patientLastName").Text != "MUSTERMANN" && DateTime.Now < until)
            {
                // The test runs on the thread that owns the form, so its messages must be pumped
                // here for the scan results to reach the fields.
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Click(form, "btn_send");
            // Takes the document off the reader, so a later scanner test starts with an empty
            // reader.
            File.Delete(document);
        }

        [Fact]
        public void The_invoice_recipient_is_remembered_and_sent_only_with_orders_for_another_recipient()
        {
            // An empty configuration leaves every setting at its default; the last reopen shows
            // the default account type "Kassenpatient".
            var form = Open(new Dictionary<string, string>());
            TypePatient(form);
            Choose(form, "menu_accountType", "Anderer Rechnungsempfänger");
            Field(form, "txt_otherRecipientName").Text = "Gesundheitsamt";
            // Keeping the invoice recipient is what makes the next window show it again.
            Check(form, "chb_keepInvoice", true);
            Click(form, "btn_send");
            Assert.Equal("Gesundheitsamt", orders.Last().Order.InvoiceRecipient.Name);

            // Reopen uses the same plugin, so the kept recipient is expected to carry over into
            // the new window.
            form = Reopen();
            Assert.Equal("Gesundheitsamt", Field(form, "txt_otherRecipientName").Text);
            Assert.Equal("Anderer Rechnungsempfänger", Field(form, "menu_accountType").Text);
            TypePatient(form);
            Choose(form, "menu_accountType", "Privatpatient");
            Check(form, "chb_keepInvoice", false);
            Click(form, "btn_send");
            Assert.Equal(OrderPrepareAccountType.PrivatePatient, orders.Last().Order.Insurance.AccountType);
            // The recipient is still remembered, but an order for a private patient is expected to
            // carry an empty recipient name.
            Assert.Equal("", orders.Last().Order.InvoiceRecipient.Name);

            form = Reopen();
            Assert.Equal("Gesundheitsamt", Field(form, "txt_otherRecipientName").Text);
            // After an order with keeping turned off, the name is still expected to show, but the
            // account type goes back to "Kassenpatient".
            Assert.Equal("Kassenpatient", Field(form, "menu_accountType").Text);
            // No order is sent here, so the window is closed by hand to leave none open.
            form.Close();
        }

        /// <summary>
        /// Set by Open; Reopen needs it to reach the menu item.
        /// </summary>
        private ImportPlugin plugin;

        private PatientDataCollectionForm Open(Dictionary<string, string> configuration)
        {
            // A new plugin for each Open keeps one test's configuration out of the next.
            plugin = new ImportPlugin();
            plugin.SetConfiguration(configuration);
            plugin.ImportDataReady += (sender, e) => orders.AddRange(e.Data);
            plugin.Start(invoker);
            return Reopen();
        }

        private PatientDataCollectionForm Reopen()
        {
            // Single on OpenForms needs exactly one order window, so each earlier window must
            // already be closed, which sending or Close does.
            plugin.GetMenuItems().Single(item => item.Text == "Neuer Auftrag...").Action();
            return Application.OpenForms.OfType<PatientDataCollectionForm>().Single();
        }

        private static void MakeEgk(string reader, string pd, string vd, string gvd)
        {
            // Select is lazy: the files are written only when string.Join enumerates them below,
            // before the script starts. The index gives "<reader>0.xml", "<reader>1.xml" and
            // "<reader>2.xml" in the order pd, vd, gvd.
            var files = new[] { pd, vd, gvd }.Select((xml, i) =>
            {
                string file = Path.Combine(Root, reader + i + ".xml");
                File.WriteAllText(file, Vsd + xml, System.Text.Encoding.GetEncoding("ISO-8859-15"));
                return file;
            });
            // The script is found three folders above the test binaries.
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/SoftwareCardReader/make-egk.sh"));
            // Passes the reader folder and then the three files, each in quotes, because the
            // reader name "Software eGK" contains a space.
            using (var make = Process.Start(new ProcessStartInfo("sh", $"\"{script}\" \"{Path.Combine(Root, "readers", reader)}\" \"" + string.Join("\" \"", files) + "\"") { UseShellExecute = false }))
            {
                make.WaitForExit();
                // A nonzero exit code from the script fails the test before any window opens.
                Assert.Equal(0, make.ExitCode);
            }
        }

        /// <summary>
        /// Fills only the patient fields these tests need before sending.
        /// </summary>
        private static void TypePatient(Form form)
        {
            Field(form, "txt_patientLastName").Text = "Meier";
            Field(form, "txt_patientFirstName").Text = "Hans";
            // Typed in the German day.month.year form.
            Field(form, "txt_patientBirthday").Text = "01.02.1985";
            Choose(form, "menu_patientGender", "Männlich");
        }

        /// <summary>
        /// Searches all nested controls; Single fails when the name is missing or appears more than
        /// once.
        /// </summary>
        private static Control Field(Form form, string name) => form.Controls.Find(name, true).Single();

        private static void Click(Form form, string name) => ((Button)Field(form, name)).PerformClick();

        private static void Check(Form form, string name, bool value) => ((CheckBox)Field(form, name)).Checked = value;

        /// <summary>
        /// Picks the item by its displayed text; Single fails when no item, or more than one, shows
        /// that text.
        /// </summary>
        private static void Choose(Form form, string name, string text)
        {
            var box = (ComboBox)Field(form, name);
            box.SelectedItem = box.Items.Cast<object>().Single(item => item.ToString() == text);
        }
    }

    /// <summary>
    /// Named after the plugin as "manual_data_input"; any message the plugin shows is turned into
    /// an exception, so it surfaces as a test failure.
    /// </summary>
    internal class TestInvoker : global::TestInvoker
    {
        public TestInvoker() : base("manual_data_input") { }
        public override void ShowMessage(string message, PluginMessageType messageType = PluginMessageType.Notice, string title = "fenlaNex") => throw new Exception(message);
    }
}
