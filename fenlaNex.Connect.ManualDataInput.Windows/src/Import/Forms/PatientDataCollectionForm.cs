/*
 * The order-entry window keeps one OrderPrepare in Data. FillOrderData copies the controls into
 * it, and FillFromData copies it back into the controls. Every event passes the current Data to
 * its handlers, who may change it in place; the form then shows the result. Reset, card reading,
 * ID card data and sending each run those copies in a fixed order around the events, so typed
 * input is saved before Data is replaced. The constructor's billing flag fixes the patient type
 * and decides whether the billing group or the screening group is visible.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Components;
using static fenlaNex.Connect.ManualDataInput.Windows.Import.Forms.FormRows;

namespace fenlaNex.Connect.ManualDataInput.Windows.Import.Forms
{
    /// <summary>
    /// The order window (Windows twin of the Mac PatientDataCollectionWindowController): patient data, billing data
    /// (or, without billing, the screening data) and the invoice recipient, typed or read from the eGK or an ID card.
    /// Data holds the order; FillOrderData copies the controls into it and FillFromData the other way.
    /// </summary>
    public class PatientDataCollectionForm : Form
    {
        /// <summary>
        /// The address is lower-cased before this check, so only lower-case letters need matching;
        /// the final part after the last dot must be 2 to 9 letters.
        /// </summary>
        private const string EmailRegex = "^[a-z0-9._%+-]+@[a-z0-9.-]+\\.[a-z]{2,9}$";
        /// <summary>
        /// This culture is used for parsing and formatting the birthday; the other dates use an
        /// exact pattern.
        /// </summary>
        private static readonly CultureInfo German = CultureInfo.GetCultureInfo("de-DE");

        /// <summary>
        /// Raised on send with the finished order.
        /// </summary>
        public event EventHandler<OrderPrepare> DoOrderPrepare;
        /// <summary>
        /// Raised by the read button with a fresh order for the handler to fill from the card; with
        /// no handler attached, the button stays disabled.
        /// </summary>
        public event EventHandler<OrderPrepare> CardReadingAquired;
        /// <summary>
        /// Raised after each new order is created, before it is shown, so handlers can prefill it.
        /// </summary>
        public event EventHandler<OrderPrepare> OrderPrepareResetted;
        /// <summary>
        /// Raised before every read and send with the current input, before Data is replaced or its
        /// billing data is removed.
        /// </summary>
        public event EventHandler<OrderPrepare> StoreOrderPrepareTemplateData;

        /// <summary>
        /// This flag is fixed for the form's lifetime: it chooses OrderPreparePatient or
        /// ScreeningPatient and decides which of the two right-hand groups is visible.
        /// </summary>
        private readonly bool collectBilling;
        /// <summary>
        /// Data is null until OnLoad, so FillOrderData, FillFromData and ApplyIdCardData need a
        /// loaded form. Every reset replaces the instance.
        /// </summary>
        private OrderPrepare Data;

        private readonly TextBox txt_patientLastName, txt_patientFirstName, txt_patientTitle, txt_patientAdditionalName, txt_patientPreWord,
            txt_patientBirthday, txt_patientAddress, txt_patientAddressNumber, txt_patientZipCode, txt_patientCity, txt_patientCountryCode;
        private readonly ComboBox menu_patientGender;
        private readonly ComboBox menu_accountType, menu_insurancePatientInsured;
        private readonly TextBox txt_insurancePatientCostCarrier, txt_insurancePatientCostCarrierIdentifier, txt_insurancePatientInsurantNumber,
            txt_insurancePatientWopIdentifier, txt_insurancePatientCostCarrierBillingSection, txt_insurancePatientVknr,
            txt_insurancePatientDateFrom, txt_insurancePatientDateTo, txt_insurancePatientReadDate;
        private readonly CheckBox chb_keepInvoice;
        private readonly TextBox tf_documentIdForScreening, tf_mailForScreening, tf_phoneForScreening;
        private readonly ComboBox menu_documentTypeForScreening;
        private readonly TextBox txt_otherRecipientTitle, txt_otherRecipientName, txt_otherRecipientStreet, txt_otherRecipientZipCode, txt_otherRecipientCity;
        private readonly CheckBox chb_letTheWindowOpen;
        private readonly Label lbl_status;
        private readonly Button btn_read, btn_send, btn_close;

        public PatientDataCollectionForm(bool doCollectBillingInformation, bool doCollectMailAndPhoneForScreening)
        {
            collectBilling = doCollectBillingInformation;
            Text = "Neuer Auftrag - Manuelle Erfassung";
            ClientSize = new Size(790, 580);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;

            // The patient group holds 11 rows; the last one is placed at y = 20 + 10 * 24 = 260,
            // inside the 320-pixel height.
            var patient = AddGroup("Patient", 10, 10, 320);
            txt_patientLastName = AddText(patient, "Nachname", nameof(txt_patientLastName));
            txt_patientFirstName = AddText(patient, "Vorname", nameof(txt_patientFirstName));
            txt_patientTitle = AddText(patient, "Titel", nameof(txt_patientTitle));
            txt_patientAdditionalName = AddText(patient, "Namenszusatz", nameof(txt_patientAdditionalName));
            txt_patientPreWord = AddText(patient, "Vorsatzwort", nameof(txt_patientPreWord));
            txt_patientBirthday = AddText(patient, "Geburtsdatum", nameof(txt_patientBirthday));
            menu_patientGender = AddChoice(patient, "Geschlecht", nameof(menu_patientGender),
                (Gender.Unknown, "Unbekannt"), (Gender.Female, "Weiblich"), (Gender.Male, "Männlich"), (Gender.Undefined, "Unbestimmt"), (Gender.Diverse, "Divers"));
            txt_patientAddress = AddText(patient, "Straße", nameof(txt_patientAddress));
            txt_patientAddressNumber = AddText(patient, "Hausnummer", nameof(txt_patientAddressNumber));
            txt_patientZipCode = AddText(patient, "PLZ", nameof(txt_patientZipCode));
            txt_patientCity = AddText(patient, "Ort", nameof(txt_patientCity));
            txt_patientCountryCode = AddText(patient, "Land", nameof(txt_patientCountryCode));

            var recipient = AddGroup("Rechnungsempfänger", 10, 340, 150);
            txt_otherRecipientTitle = AddText(recipient, "Titel", nameof(txt_otherRecipientTitle));
            txt_otherRecipientName = AddText(recipient, "Name", nameof(txt_otherRecipientName));
            txt_otherRecipientStreet = AddText(recipient, "Straße", nameof(txt_otherRecipientStreet));
            txt_otherRecipientZipCode = AddText(recipient, "PLZ", nameof(txt_otherRecipientZipCode));
            txt_otherRecipientCity = AddText(recipient, "Ort", nameof(txt_otherRecipientCity));

            // The billing and screening groups share the same position; only one of them is
            // visible, as set below.
            var billing = AddGroup("Abrechnung", 400, 10, 330);
            menu_accountType = AddChoice(billing, "Abrechnungsart", nameof(menu_accountType),
                (OrderPrepareAccountType.PanelPatient, "Kassenpatient"), (OrderPrepareAccountType.PrivatePatient, "Privatpatient"),
                (OrderPrepareAccountType.Sender, "Einsender"), (OrderPrepareAccountType.OtherInvoiceRecipient, "Anderer Rechnungsempfänger"));
            txt_insurancePatientCostCarrier = AddText(billing, "Kostenträger", nameof(txt_insurancePatientCostCarrier));
            txt_insurancePatientCostCarrierIdentifier = AddText(billing, "Kostenträgerkennung", nameof(txt_insurancePatientCostCarrierIdentifier));
            txt_insurancePatientInsurantNumber = AddText(billing, "Versicherten-ID", nameof(txt_insurancePatientInsurantNumber));
            menu_insurancePatientInsured = AddChoice(billing, "Versichertenart", nameof(menu_insurancePatientInsured),
                (OrderPrepareInsuranceType.Unknown, "Unbekannt"), (OrderPrepareInsuranceType.Member, "Mitglied"),
                (OrderPrepareInsuranceType.FamilyInsurance, "Familienversichert"), (OrderPrepareInsuranceType.Pensioneer, "Rentner"));
            txt_insurancePatientWopIdentifier = AddText(billing, "WOP", nameof(txt_insurancePatientWopIdentifier));
            txt_insurancePatientCostCarrierBillingSection = AddText(billing, "KTAB", nameof(txt_insurancePatientCostCarrierBillingSection));
            txt_insurancePatientVknr = AddText(billing, "Abrechnungs-VKNR", nameof(txt_insurancePatientVknr));
            txt_insurancePatientDateFrom = AddText(billing, "Gültig von", nameof(txt_insurancePatientDateFrom));
            txt_insurancePatientDateTo = AddText(billing, "Gültig bis", nameof(txt_insurancePatientDateTo));
            txt_insurancePatientReadDate = AddText(billing, "Karte gelesen am", nameof(txt_insurancePatientReadDate));
            // The box is placed below the ten rows by a fixed position and not through Row, so it
            // gets no label.
            chb_keepInvoice = new CheckBox { Name = nameof(chb_keepInvoice), Text = "Abrechnungsart merken", Location = new Point(10, 296), AutoSize = true };
            billing.Controls.Add(chb_keepInvoice);
            billing.Visible = collectBilling;

            var screening = AddGroup("Screening", 400, 10, 140);
            tf_documentIdForScreening = AddText(screening, "Ausweisnummer", nameof(tf_documentIdForScreening));
            menu_documentTypeForScreening = AddChoice(screening, "Ausweisart", nameof(menu_documentTypeForScreening),
                (IdDocumentType.Unknown, "Unbekannt"), (IdDocumentType.IdCard, "Personalausweis"), (IdDocumentType.Passport, "Reisepass"), (IdDocumentType.CompanyCard, "Firmenausweis"));
            tf_mailForScreening = AddText(screening, "E-Mail", nameof(tf_mailForScreening));
            tf_phoneForScreening = AddText(screening, "Telefon", nameof(tf_phoneForScreening));
            // Disabled mail and phone fields are still copied into a ScreeningPatient, usually as
            // empty text.
            tf_mailForScreening.Enabled = tf_phoneForScreening.Enabled = doCollectMailAndPhoneForScreening;
            screening.Visible = !collectBilling;

            lbl_status = new Label { Name = nameof(lbl_status), Location = new Point(400, 350), Size = new Size(380, 120) };
            chb_letTheWindowOpen = new CheckBox { Name = nameof(chb_letTheWindowOpen), Text = "Fenster nach dem Senden offen lassen", Location = new Point(10, 505), AutoSize = true };
            // The read button is enabled later, in OnLoad, once it is known whether a read handler
            // is attached.
            btn_read = AddButton(nameof(btn_read), "Karte lesen", 400, (s, e) => ReadCardData());
            btn_send = AddButton(nameof(btn_send), "Senden", 540, (s, e) => SendData());
            btn_close = AddButton(nameof(btn_close), "Schließen", 680, (s, e) => Close());
            Controls.AddRange(new Control[] { lbl_status, chb_letTheWindowOpen });
            // Enter sends the order and Escape closes the window.
            AcceptButton = btn_send;
            CancelButton = btn_close;
        }

        public bool KeepAccountType
        {
            get => chb_keepInvoice.Checked;
            set => chb_keepInvoice.Checked = value;
        }

        /// <summary>Shows what the ID card scanner is doing.</summary>
        public void ShowStatus(string text) => lbl_status.Text = text;

        /// <summary>Applies data read from an ID card on top of what was typed.</summary>
        public void ApplyIdCardData(Action<OrderPrepare> applyData)
        {
            FillOrderData();
            applyData(Data);
            FillFromData();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The reset runs here rather than in the constructor, so OrderPrepareResetted handlers
            // attached after construction still prefill the first order.
            ResetOrderPrepare();
            // Reading needs a CardReadingAquired handler, which the plugin attaches only when a card reader is configured.
            btn_read.Enabled = CardReadingAquired != null;
        }

        /// <summary>A fresh order; the OrderPrepareResetted handlers fill in the remembered invoice recipient and account type.</summary>
        private void ResetOrderPrepare()
        {
            // Every new order starts as a panel patient with billing section "00"; the resetted
            // handlers may overwrite both.
            Data = new OrderPrepare
            {
                Patient = collectBilling ? new OrderPreparePatient() : new ScreeningPatient(),
                Order = new OrderPrepareOrder
                {
                    Insurance = new OrderPrepareInsurance { AccountType = OrderPrepareAccountType.PanelPatient, CostCarrierBillingSection = "00" }
                }
            };
            OrderPrepareResetted?.Invoke(this, Data);
            // The controls are refreshed after the handlers, so their prefilled values are what
            // the user sees.
            FillFromData();
        }

        private void ReadCardData()
        {
            // The current input is offered as a template before the reset, so the resetted
            // handlers can restore values such as the remembered invoice recipient; the rest of
            // the typed patient data is replaced by the card.
            FillOrderData();
            StoreOrderPrepareTemplateData?.Invoke(this, Data);
            ResetOrderPrepare();
            Cursor = Cursors.WaitCursor;
            // The finally block restores the cursor even if the read handler throws; in that case
            // FillFromData is skipped and the fresh, reset order stays shown.
            try
            {
                CardReadingAquired?.Invoke(this, Data);
                FillFromData();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void SendData()
        {
            // Sending requires a first name, a last name, a birthday that DateZero can parse and a
            // gender other than Unknown.
            if (string.IsNullOrEmpty(txt_patientFirstName.Text) || string.IsNullOrEmpty(txt_patientLastName.Text) ||
                ParseBirthday(txt_patientBirthday.Text) == null || Selected<Gender>(menu_patientGender) == Gender.Unknown)
            {
                MessageBox.Show(this, "Bitte kontrollieren Sie Ihre Angaben!\nVorname, Nachname, Geburtsdatum (TT.MM.JJJJ) und Geschlecht sind Pflichtfelder.",
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The trimmed, lower-cased address is written back into the text box, so the user sees
            // the text that is checked and sent. An empty address passes, and the check runs only
            // for screening orders.
            tf_mailForScreening.Text = tf_mailForScreening.Text.Trim().ToLowerInvariant();
            if (!collectBilling && tf_mailForScreening.Text.Length > 0 && !Regex.IsMatch(tf_mailForScreening.Text, EmailRegex))
            {
                MessageBox.Show(this, "Bitte kontrollieren Sie die E-Mail-Adresse.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The template is stored before the billing data is removed, so it still carries the
            // selected account type.
            FillOrderData();
            StoreOrderPrepareTemplateData?.Invoke(this, Data);
            if (!collectBilling)
            {
                // Screening orders carry no billing data.
                Data.Order.Insurance = new OrderPrepareInsurance();
            }
            DoOrderPrepare?.Invoke(this, Data);

            // If the window is to stay open, a fresh order replaces the sent one; the handlers
            // then prefill it again.
            if (chb_letTheWindowOpen.Checked)
            {
                ResetOrderPrepare();
            }
            else
            {
                Close();
            }
        }

        private void FillOrderData()
        {
            var patient = Data.Patient;
            patient.Lastname = txt_patientLastName.Text;
            patient.Firstname = txt_patientFirstName.Text;
            patient.Title = txt_patientTitle.Text;
            patient.AdditionalName = txt_patientAdditionalName.Text;
            patient.PreWord = txt_patientPreWord.Text;
            // A birthday that cannot be parsed becomes null here rather than raising an error.
            patient.DateOfBirth = ParseBirthday(txt_patientBirthday.Text);
            patient.Gender = Selected<Gender>(menu_patientGender);
            patient.Address.Street = txt_patientAddress.Text;
            patient.Address.Number = txt_patientAddressNumber.Text;
            patient.Address.Zip = txt_patientZipCode.Text;
            patient.Address.City = txt_patientCity.Text;
            patient.Address.CountryCode = txt_patientCountryCode.Text;

            // Billing fields are copied even while the billing group is hidden; SendData discards
            // them for screening orders.
            var insurance = Data.Order.Insurance;
            insurance.AccountType = Selected<OrderPrepareAccountType>(menu_accountType);
            insurance.HealthInsuranceName = txt_insurancePatientCostCarrier.Text;
            insurance.HealthInsuranceNumber = txt_insurancePatientCostCarrierIdentifier.Text;
            insurance.InsurantId = txt_insurancePatientInsurantNumber.Text;
            insurance.InsuranceType = Selected<OrderPrepareInsuranceType>(menu_insurancePatientInsured);
            insurance.Wop = txt_insurancePatientWopIdentifier.Text;
            insurance.CostCarrierBillingSection = txt_insurancePatientCostCarrierBillingSection.Text;
            insurance.BillingVKNR = txt_insurancePatientVknr.Text;
            // ParseDate gives null for empty or malformed text, so invalid dates are dropped
            // without a message.
            insurance.InsuranceCoverageBeginning = ParseDate(txt_insurancePatientDateFrom.Text);
            insurance.InsuranceCoverageEnding = ParseDate(txt_insurancePatientDateTo.Text);
            insurance.LastReadTimeOfInsuranceCard = ParseDate(txt_insurancePatientReadDate.Text);

            var recipient = Data.Order.InvoiceRecipient;
            recipient.Title = txt_otherRecipientTitle.Text;
            recipient.Name = txt_otherRecipientName.Text;
            recipient.Street = txt_otherRecipientStreet.Text;
            recipient.Zip = txt_otherRecipientZipCode.Text;
            recipient.City = txt_otherRecipientCity.Text;

            // The screening fields are kept only when the order was created with a
            // ScreeningPatient.
            if (patient is ScreeningPatient screeningPatient)
            {
                screeningPatient.IdNumber = tf_documentIdForScreening.Text;
                screeningPatient.IdDocumentType = Selected<IdDocumentType>(menu_documentTypeForScreening);
                screeningPatient.EmailAddress = tf_mailForScreening.Text;
                screeningPatient.PhoneNumber = tf_phoneForScreening.Text;
            }
        }

        private void FillFromData()
        {
            var patient = Data.Patient;
            txt_patientLastName.Text = patient.Lastname;
            txt_patientFirstName.Text = patient.Firstname;
            txt_patientTitle.Text = patient.Title;
            txt_patientAdditionalName.Text = patient.AdditionalName;
            txt_patientPreWord.Text = patient.PreWord;
            // A null birthday leaves the field empty.
            txt_patientBirthday.Text = patient.DateOfBirth?.ToString("dd.MM.yyyy", German);
            // SelectValue falls back to the first entry, Unknown, for any value that has no entry.
            SelectValue(menu_patientGender, patient.Gender);
            txt_patientAddress.Text = patient.Address.Street;
            txt_patientAddressNumber.Text = patient.Address.Number;
            txt_patientZipCode.Text = patient.Address.Zip;
            txt_patientCity.Text = patient.Address.City;
            txt_patientCountryCode.Text = patient.Address.CountryCode;

            var insurance = Data.Order.Insurance;
            SelectValue(menu_accountType, insurance.AccountType);
            txt_insurancePatientCostCarrier.Text = insurance.HealthInsuranceName;
            txt_insurancePatientCostCarrierIdentifier.Text = insurance.HealthInsuranceNumber;
            txt_insurancePatientInsurantNumber.Text = insurance.InsurantId;
            SelectValue(menu_insurancePatientInsured, insurance.InsuranceType);
            txt_insurancePatientWopIdentifier.Text = insurance.Wop;
            txt_insurancePatientCostCarrierBillingSection.Text = insurance.CostCarrierBillingSection;
            txt_insurancePatientVknr.Text = insurance.BillingVKNR;
            // In a custom format string the dot is a literal, so the shown text is in the same
            // form that ParseDate accepts when the order is read back.
            txt_insurancePatientDateFrom.Text = insurance.InsuranceCoverageBeginning?.ToString("dd.MM.yyyy");
            txt_insurancePatientDateTo.Text = insurance.InsuranceCoverageEnding?.ToString("dd.MM.yyyy");
            txt_insurancePatientReadDate.Text = insurance.LastReadTimeOfInsuranceCard?.ToString("dd.MM.yyyy");

            var recipient = Data.Order.InvoiceRecipient;
            txt_otherRecipientTitle.Text = recipient.Title;
            txt_otherRecipientName.Text = recipient.Name;
            txt_otherRecipientStreet.Text = recipient.Street;
            txt_otherRecipientZipCode.Text = recipient.Zip;
            txt_otherRecipientCity.Text = recipient.City;

            // For a non-screening patient, the screening fields are cleared and the document type
            // is reset to Unknown.
            var screeningPatient = patient as ScreeningPatient;
            tf_documentIdForScreening.Text = screeningPatient?.IdNumber;
            SelectValue(menu_documentTypeForScreening, screeningPatient?.IdDocumentType ?? IdDocumentType.Unknown);
            tf_mailForScreening.Text = screeningPatient?.EmailAddress;
            tf_phoneForScreening.Text = screeningPatient?.PhoneNumber;
        }

        /// <summary>A German date such as "15.02.1980"; a 0 marks an unknown day or month ("00.02.1980").</summary>
        private static DateZero ParseBirthday(string text)
        {
            // Any exception from DateZero.Parse, including one caused by empty text, is turned
            // into null; SendData treats null as missing.
            try
            {
                return DateZero.Parse(text, German);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The text must match the pattern exactly; anything else, including empty text, gives
        /// null.
        /// </summary>
        private static DateTime? ParseDate(string text) =>
            DateTime.TryParseExact(text, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : (DateTime?)null;

        /// <summary>
        /// Every group is 380 pixels wide; only the position and height vary.
        /// </summary>
        private GroupBox AddGroup(string text, int x, int y, int height)
        {
            var box = new GroupBox { Text = text, Location = new Point(x, y), Size = new Size(380, height) };
            Controls.Add(box);
            return box;
        }

        private Button AddButton(string name, string text, int x, EventHandler click)
        {
            // All buttons share y = 540, so their 28-pixel height ends at 568, inside the
            // 580-pixel client area.
            var button = new Button { Name = name, Text = text, Location = new Point(x, 540), Size = new Size(100, 28) };
            button.Click += click;
            Controls.Add(button);
            return button;
        }
    }
}
