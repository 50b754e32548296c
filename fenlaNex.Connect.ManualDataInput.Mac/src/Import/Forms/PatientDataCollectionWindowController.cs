/*
 * Collects patient, insurance and invoice-recipient data in a macOS window and publishes it as an
 * OrderPrepare object through events. The private Data object is the shared state.
 * ResetOrderPrepare creates a fresh one, FillOrderData copies the control values into it,
 * FillFromData copies it back into the controls after a card read, and SendData finishes it and
 * raises DoOrderPrepare. On load, the menus must be filled before the first reset, because the
 * reset selects pop-up entries by their display titles. The read, send and read-and-send handlers
 * first fill Data and raise StoreOrderPrepareTemplateData, then read the card in a modal wait
 * window, send, or do both in that order.
 */
using AppKit;
using Foundation;
using log4net;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using fenlaNex.Connect.Core.Mac.Forms;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;

namespace fenlaNex.Connect.ManualDataInput.Mac.Import.Forms
{
    /// <summary>
    /// The Register attribute exposes the class to the Objective-C runtime under this name, so the
    /// window nib can instantiate it and connect the outlets and actions below.
    /// </summary>
    [Register("PatientDataCollectionWindowController")]
	public class PatientDataCollectionWindowController : NSWindowController
    {
        /// <summary>
        /// Used only in ReadCardData, to log exceptions thrown while a card-reading handler fills
        /// Data.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(PatientDataCollectionWindowController));
        private const string EmailRegex = "^[a-z0-9._%+-]+@[a-z0-9.-]+\\.[a-z]{2,9}$";

        /// <summary>
        /// Must be set before a card read starts. The background worker in ShowWaitForm calls it to
        /// run ReadCardData on the main thread.
        /// </summary>
        public IPluginInvoker PluginInvoker { get; set; }
        public bool OkClicked { get; private set; }

        /// <summary>
        /// Raised in WindowDidLoad after the menus are filled but before the first reset. Handlers
        /// attached here can switch the collection mode or subscribe to CardReadingAquired and
        /// OrderPrepareResetted in time for the first reset.
        /// </summary>
        public event EventHandler OnLoadDone;
        public event EventHandler OnClose;
        /// <summary>
        /// Receives the finished Data from SendData, once validation passes and the billing or
        /// screening adjustments have been applied.
        /// </summary>
        public event EventHandler<OrderPrepare> DoOrderPrepare;

        /// <summary>
        /// A handler is expected to fill the passed Data from a card. Whether any handler is
        /// attached also decides if the read buttons are enabled (see
        /// UpdateCardReaderButtonsState).
        /// </summary>
        public event EventHandler<OrderPrepare> CardReadingAquired;
        /// <summary>
        /// Receives each newly created Data before the controls are reset from it. Changes a
        /// handler makes to AccountType or to the invoice recipient therefore appear in the
        /// controls.
        /// </summary>
        public event EventHandler<OrderPrepare> OrderPrepareResetted;
        /// <summary>
        /// Raised by the read, send and read-and-send handlers right after FillOrderData, with Data
        /// holding the values currently entered in the window.
        /// </summary>
        public event EventHandler<OrderPrepare> StoreOrderPrepareTemplateData;

        /// <summary>
        /// Maps the keep-invoice checkbox to a bool. On maps to true; any other state reads as
        /// false.
        /// </summary>
        public bool KeepAccountType
        {
            get { return chb_keepInvoice.State == NSCellStateValue.On; }
            set { chb_keepInvoice.State = value ? NSCellStateValue.On : NSCellStateValue.Off; }
        }

        /// <summary>
        /// A null field value becomes an empty string, so SendData can use IsNullOrEmpty to decide
        /// whether an ID document type is sent at all.
        /// </summary>
        public string IdNumber => tf_documentIdForScreening.StringValue ?? string.Empty;
        /// <summary>
        /// Maps the selected menu title back to its enum value by searching IdDocumentTypeItems for
        /// an equal DisplayValue. First throws if no item has that title, so the menu must have
        /// been filled by InitializeControls.
        /// </summary>
        public IdDocumentType IdDocumentType
        {
            get 
            {
                var selection = menu_documentTypeForScreening.TitleOfSelectedItem;
                var selections = PatientDataCollectionItems.IdDocumentTypeItems.First(g => g.DisplayValue.Equals(selection));

                return selections.Value;
            }
        }


        /// <summary>
        /// The order being assembled. ResetOrderPrepare replaces it with a new object. In screening
        /// mode SendData also replaces its Patient and its Insurance before publishing.
        /// </summary>
        private OrderPrepare Data
        {
            get;
            set;
        }

        /// <summary>
        /// Each Txt wrapper reads and writes one text field's StringValue directly. ResetControls
        /// and FillFromData only pass string.Empty, formatted dates or values with a ?? fallback
        /// into these setters.
        /// </summary>
        private string TxtPatientFirstName
        {
            get { return txt_patientFirstName.StringValue; }
            set { txt_patientFirstName.StringValue = value; }
        }

        private string TxtPatientLastName
        {
            get { return txt_patientLastName.StringValue; }
            set { txt_patientLastName.StringValue = value; }
        }

        /// <summary>
        /// The text is parsed by DateZero.TryParse, both in FillOrderData and in ValidationFailed.
        /// The validation message asks for dd.MM.yyyy.
        /// </summary>
        private string TxtPatientBirthday
        {
            get { return txt_patientBirthday.StringValue; }
            set { txt_patientBirthday.StringValue = value; }
        }

        private string TxtPatientTitle
        {
            get { return txt_patientTitle.StringValue; }
            set { txt_patientTitle.StringValue = value; }
        }

        private string TxtPatientAdditionalName
        {
            get { return txt_patientAdditionalName.StringValue; }
            set { txt_patientAdditionalName.StringValue = value; }
        }

        private string TxtPatientPreWord
        {
            get { return txt_patientPreWord.StringValue; }
            set { txt_patientPreWord.StringValue = value; }
        }

        private string TxtPatientAddress
        {
            get { return txt_patientAddress.StringValue; }
            set { txt_patientAddress.StringValue = value; }
        }

        private string TxtPatientAddressNumber
        {
            get { return txt_patientAddressNumber.StringValue; }
            set { txt_patientAddressNumber.StringValue = value; }
        }

        private string TxtPatientAddressadditional
        {
            get { return txt_patientAddressAdditional.StringValue; }
            set { txt_patientAddressAdditional.StringValue = value; }
        }

        private string TxtPatientCountryCode
        {
            get { return txt_patientCountryCode.StringValue; }
            set { txt_patientCountryCode.StringValue = value; }
        }

        private string TxtPatientZipCode
        {
            get { return txt_patientZipCode.StringValue; }
            set { txt_patientZipCode.StringValue = value; }
        }

        private string TxtPatientCity
        {
            get { return txt_patientCity.StringValue; }
            set { txt_patientCity.StringValue = value; }
        }

        private string TxtPatientPostBox
        {
            get { return txt_patientPostBox.StringValue; }
            set { txt_patientPostBox.StringValue = value; }
        }

        /// <summary>
        /// Copied into Data.Patient.PostBox.CountryCode by FillOrderData. The two fields that
        /// follow feed the same post box object.
        /// </summary>
        private string TxtPatientPBCountryCode
        {
            get { return txt_patientPBCountryCode.StringValue; }
            set { txt_patientPBCountryCode.StringValue = value; }
        }

        private string TxtPatientPBZipCode
        {
            get { return txt_patientPBZipCode.StringValue; }
            set { txt_patientPBZipCode.StringValue = value; }
        }

        private string TxtPatientPBCity
        {
            get { return txt_patientPBCity.StringValue; }
            set { txt_patientPBCity.StringValue = value; }
        }

        /// <summary>
        /// Maps in both directions through GenderItems: the getter searches by display title and
        /// the setter by enum value. First throws when nothing matches. ValidationFailed treats
        /// Gender.Unknown as a missing entry.
        /// </summary>
        private Gender PatientGender
        {
            get
            {
                var selection = menu_patientGender.TitleOfSelectedItem;
                var selections = PatientDataCollectionItems.GenderItems.First(g => g.DisplayValue.Equals(selection));

                return selections.Value;
            }
            set
            {
                var selections = PatientDataCollectionItems.GenderItems.First(g => g.Value.Equals(value));
                menu_patientGender.SelectItem(selections.DisplayValue);
            }
        }

        /// <summary>
        /// Unlike the patient fields, the insurance and recipient setters turn null into an empty
        /// string, because FillFromData and ResetControls may pass nullable Data values straight
        /// through.
        /// </summary>
        private string TxtPanelPatientCostCarrier
        {
            get { return txt_insurancePatientCostCarrier.StringValue; }
            set { txt_insurancePatientCostCarrier.StringValue = value ?? string.Empty; }
        }

        private string TxtPanelPatientCostCarrierIdentifier
        {
            get { return txt_insurancePatientCostCarrierIdentifier.StringValue; }
            set { txt_insurancePatientCostCarrierIdentifier.StringValue = value ?? string.Empty; }
        }

        private string TxtPanelPatientVknr
        {
            get { return txt_insurancePatientVknr.StringValue; }
            set { txt_insurancePatientVknr.StringValue = value ?? string.Empty; }
        }

        /// <summary>
        /// FillFromData fills this field with today's date in dd.MM.yyyy, not with a value from
        /// Data. FillOrderData parses it with DateTime.TryParse and stores null when parsing fails.
        /// </summary>
        private string TxtInsurancePatientReadDate
        {
            get { return txt_insurancePatientReadDate.StringValue; }
            set { txt_insurancePatientReadDate.StringValue = value ?? string.Empty; }
        }

        private string TxtPanelPatientDateFrom
        {
            get { return txt_insurancePatientDateFrom.StringValue; }
            set { txt_insurancePatientDateFrom.StringValue = value; }
        }

        private string TxtPanelPatientDateTo
        {
            get { return txt_insurancePatientDateTo.StringValue; }
            set { txt_insurancePatientDateTo.StringValue = value ?? string.Empty; }
        }

        private string TxtPanelPatientInsurantNumber
        {
            get { return txt_insurancePatientInsurantNumber.StringValue; }
            set { txt_insurancePatientInsurantNumber.StringValue = value ?? string.Empty; }
        }

        /// <summary>
        /// The selected value becomes Insurance.CostCarrierBillingSection in FillOrderData. Neither
        /// ResetControls nor FillFromData sets this menu, so it keeps whatever entry is currently
        /// selected.
        /// </summary>
        private string PanelPatientCostCarrier
        {
            get
            {
                var selection = menu_insurancePatientCostCarrier.TitleOfSelectedItem;
                var selections = PatientDataCollectionItems.CostCarrierItems.First(g => g.DisplayValue.Equals(selection));

                return selections.Value;
            }
            set
            {
                var selections = PatientDataCollectionItems.CostCarrierItems.First(g => g.Value.Equals(value));
                menu_insurancePatientCostCarrier.SelectItem(selections.DisplayValue);
            }
        }

        /// <summary>
        /// Written to Data.Order.DmpIdentifier. Both ResetControls and FillFromData select
        /// DmpIdentifier.None, whatever Data holds.
        /// </summary>
        private DmpIdentifier PanelPatientDmpIdentifier
        {
            get
            {
                var selection = menu_insurancePatientDmpIdentifier.TitleOfSelectedItem;
                var selections = PatientDataCollectionItems.DmpIdentifierItems.First(g => g.DisplayValue.Equals(selection));

                return selections.Value;
            }
            set
            {
                var selections = PatientDataCollectionItems.DmpIdentifierItems.First(g => g.Value.Equals(value));
                menu_insurancePatientDmpIdentifier.SelectItem(selections.DisplayValue);
            }
        }

        /// <summary>
        /// Maps the insured menu to OrderPrepareInsuranceType through InsuranceTypeItems, by title
        /// when read and by value when set. First throws for a value or title that is not in the
        /// list.
        /// </summary>
        private OrderPrepareInsuranceType PanelPatientInsuranceType
        {
            get
            {
                var selection = menu_insurancePatientInsured.TitleOfSelectedItem;
                var selections = PatientDataCollectionItems.InsuranceTypeItems.First(g => g.DisplayValue.Equals(selection));

                return selections.Value;
            }
            set
            {
                var selections = PatientDataCollectionItems.InsuranceTypeItems.First(g => g.Value.Equals(value));
                menu_insurancePatientInsured.SelectItem(selections.DisplayValue);
            }
        }

        /// <summary>
        /// Written to Data.Order.SpecialPersonGroup. FillFromData always resets it to
        /// SpecialPersonGroup.None instead of reading it from Data.
        /// </summary>
        private SpecialPersonGroup PanelPatientSpecialPersons
        {
            get
            {
                var selection = menu_insurancePatientSpecialpersons.TitleOfSelectedItem;
                var selections = PatientDataCollectionItems.SpecialPersonItems.First(g => g.DisplayValue.Equals(selection));

                return selections.Value;
            }
            set
            {
                var selections = PatientDataCollectionItems.SpecialPersonItems.First(g => g.Value.Equals(value));
                menu_insurancePatientSpecialpersons.SelectItem(selections.DisplayValue);
            }
        }

        /// <summary>
        /// A string-valued mapping through WopItems. ResetControls selects the first entry's value.
        /// FillFromData selects the entry whose value equals Data's Wop, and First throws if no
        /// entry matches.
        /// </summary>
        private string PanelPatientWopIdentifier
        {
            get
            {
                var selection = menu_insurancePatientWopIdentifier.TitleOfSelectedItem;
                var selections = PatientDataCollectionItems.WopItems.First(g => g.DisplayValue.Equals(selection));

                return selections.Value;
            }
            set
            {
                var selections = PatientDataCollectionItems.WopItems.First(g => g.Value.Equals(value));
                menu_insurancePatientWopIdentifier.SelectItem(selections.DisplayValue);
            }
        }

        /// <summary>
        /// The invoice-recipient fields are written into Data.Order.InvoiceRecipient by
        /// FillOrderData. ResetControls fills them from Data instead of clearing them.
        /// </summary>
        private string TxtOtherRecipientTitle
        {
            get { return txt_otherRecipientTitle.StringValue; }
            set { txt_otherRecipientTitle.StringValue = value ?? string.Empty; }
        }

        private string TxtOtherRecipientName
        {
            get { return txt_otherRecipientName.StringValue; }
            set { txt_otherRecipientName.StringValue = value ?? string.Empty; }
        }

        private string TxtOtherRecipientStreet
        {
            get { return txt_otherRecipientStreet.StringValue; }
            set { txt_otherRecipientStreet.StringValue = value ?? string.Empty; }
        }

        private string TxtOtherRecipientZipCode
        {
            get { return txt_otherRecipientZipCode.StringValue; }
            set { txt_otherRecipientZipCode.StringValue = value ?? string.Empty; }
        }

        private string TxtOtherRecipientCity
        {
            get { return txt_otherRecipientCity.StringValue; }
            set { txt_otherRecipientCity.StringValue = value ?? string.Empty; }
        }

        /// <summary>
        /// Switches between the billing tabs and the screening tabs: turning billing on hides the
        /// screening view, and turning it off hides the billing view and the keep-invoice checkbox.
        /// SendData branches on this value, and the getter derives it from whether the billing tab
        /// view is visible.
        /// </summary>
        public bool DoCollectBillingInformation
        {
            get { return !tabView_billingInformation.Hidden; }
            set
            {
                tabView_billingInformation.Hidden = !value;
                chb_keepInvoice.Hidden = !value;
                tabView_screeningInformation.Hidden = value;
            }
        }

        /// <summary>
        /// The setter only acts while billing collection is off, so set DoCollectBillingInformation
        /// to false first. The getter combines that mode with the mail field's Enabled state; it
        /// does not look at Hidden.
        /// </summary>
        public bool DoCollectMailAndPhoneForScreening
        {
            get { return !DoCollectBillingInformation && tf_mailForScreening.Enabled; }
            set
            {
                if (!DoCollectBillingInformation)
                {
                    lbl_mailForScreening.Hidden = !value;
                    lbl_phoneForScreening.Hidden = !value;
                    tf_mailForScreening.Hidden = !value;
                    tf_phoneForScreening.Hidden = !value;
                }
            }
        }

        /// <summary>
        /// Null field values become empty strings. In screening mode an empty mail address is
        /// accepted, while a non-empty one must match EmailRegex.
        /// </summary>
        public string MailForScreening => tf_mailForScreening.StringValue ?? string.Empty;
        public string PhoneForScreening => tf_phoneForScreening.StringValue ?? string.Empty;


    #region Custom .ctor

    /// <summary>
    /// Used by the runtime when it wraps an existing native object.
    /// </summary>
    public PatientDataCollectionWindowController (nint handle) : base (handle)
		{
        }

        /// <summary>
        /// Called when the controller is unarchived from a nib or storyboard.
        /// </summary>
        [Export("initWithCoder:")]
		public PatientDataCollectionWindowController (NSCoder coder) : base (coder)
		{
        }

        /// <summary>
        /// Loads the window from the nib named PatientDataCollectionWindow. This is the constructor
        /// to use in code.
        /// </summary>
        public PatientDataCollectionWindowController () 
            : base ("PatientDataCollectionWindow")
		{
        }

        #endregion Custom .ctor

        #region Window Events

        /// <summary>
        /// Runs once the nib objects exist. It hooks window-level behaviour before WindowDidLoad
        /// wires the buttons.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // The window may always close, with no unsaved-data prompt.
            Window.WindowShouldClose = new NSObjectPredicate(sender =>
            {
                return true;
            });

            // Closing the window by any route (close button, btn_close or KeyWindow.Close in
            // SendData) raises OnClose, with the window as the sender.
            Window.WillClose += (sender, e) =>
            {
                OnClose?.Invoke(sender, e);
            };
        }

        /// <summary>
        /// The order matters. The menus must be filled before ResetOrderPrepare selects entries by
        /// title, and OnLoadDone sits in between so subscribers exist when the first reset and the
        /// button-state check run. The buttons are wired last.
        /// </summary>
        public override void WindowDidLoad()
        {
            InitializeControls();
            OnLoadDone?.Invoke(this, EventArgs.Empty);
            ResetOrderPrepare();
            base.WindowDidLoad();
            // Recomputed after OnLoadDone so that a CardReadingAquired handler attached there
            // enables the read buttons.
            UpdateCardReaderButtonsState();
            // Attaches the Activated handlers once, at the end of loading.
            AddEvents();
        }

        /// <summary>
        /// Runs a modal wait window while the card is read. Control stays inside RunModalForWindow
        /// until the wait form's OnClose handler calls StopModal. The using block then disposes the
        /// wait form.
        /// </summary>
        private void ShowWaitForm()
        {
            using (var waitForm = new WaitFormController())
            {
                // Ends the modal session started below. Without this call, RunModalForWindow would
                // not return.
                waitForm.OnClose += (senderObj, e) =>
                {
                    NSApplication.SharedApplication.StopModal();
                };

                // The background work starts from the wait form's OnLoadDone, so the description
                // text is set and the window has loaded before reading begins.
                waitForm.OnLoadDone += (senderObj, e) =>
                {

                    waitForm.Txt_description = "Abfrage der verfügbaren Patientendaten läuft…";

                    // The worker thread does no reading itself. It only marshals ReadCardData to
                    // the main thread, because that method updates AppKit controls.
                    var bw = new BackgroundWorker();
                    bw.DoWork += (_, bwe) =>
                    {
                        PluginInvoker.InvokeOnMainThread(() => ReadCardData());
                    };
                    // Closing the wait form when the work completes leads to its OnClose handler,
                    // which stops the modal loop.
                    bw.RunWorkerCompleted += (_, __) =>
                    {
                        waitForm.Close();
                    };

                    bw.RunWorkerAsync();
                };

                // Blocks this method until StopModal runs. The card data is in the controls once
                // this returns.
                NSApplication.SharedApplication.RunModalForWindow(waitForm.Window);
            }
        }

        #endregion Window Events

        // should only be call once per ctor
        private void InitializeControls()
        {
            #region Items for Patient

            // Each menu is cleared and then filled with the DisplayValue of every item, in list
            // order. The typed property getters and setters find entries by comparing against
            // these titles, so the menu titles must match the display values exactly.
            menu_patientGender.RemoveAllItems();
            foreach (var genderItem in PatientDataCollectionItems.GenderItems)
            {
                menu_patientGender.AddItem(genderItem.DisplayValue);
            }

            #endregion Items for Patient

            #region Items for Insurance Patient

            // Cost Carrier
            menu_insurancePatientCostCarrier.RemoveAllItems();
            foreach (var carrierItem in PatientDataCollectionItems.CostCarrierItems)
            {
                menu_insurancePatientCostCarrier.AddItem(carrierItem.DisplayValue);
            }

            // Insured
            menu_insurancePatientInsured.RemoveAllItems();
            foreach (var insuranceItem in PatientDataCollectionItems.InsuranceTypeItems)
            {
                menu_insurancePatientInsured.AddItem(insuranceItem.DisplayValue);
            }

            // Special Persons
            menu_insurancePatientSpecialpersons.RemoveAllItems();
            foreach (var specialPersonItem in PatientDataCollectionItems.SpecialPersonItems)
            {
                menu_insurancePatientSpecialpersons.AddItem(specialPersonItem.DisplayValue);
            }

            // DMP ID
            menu_insurancePatientDmpIdentifier.RemoveAllItems();
            foreach (var dmpItem in PatientDataCollectionItems.DmpIdentifierItems)
            {
                menu_insurancePatientDmpIdentifier.AddItem(dmpItem.DisplayValue);
            }

            // WOP ID
            menu_insurancePatientWopIdentifier.RemoveAllItems();
            foreach (var wopItem in PatientDataCollectionItems.WopItems)
            {
                menu_insurancePatientWopIdentifier.AddItem(wopItem.DisplayValue);
            }
            #endregion Items for Insurance Patient

            #region Items for Id Document Types in Mail Balance

            // ResetControls selects the first entry of this menu, which is the first item of
            // IdDocumentTypeItems.
            menu_documentTypeForScreening.RemoveAllItems();
            foreach (var documentItem in PatientDataCollectionItems.IdDocumentTypeItems)
            {
                menu_documentTypeForScreening.AddItem(documentItem.DisplayValue);
            }

            #endregion Items for Id Document Types in Mail Balance
        }

        /// <summary>
        /// Starts/resets all values / data in the control.
        /// </summary>
        private void ResetOrderPrepare()
        {
            // Builds a new object graph. Address and PostBox are created up front because
            // FillOrderData and FillFromData use them without null checks. AccountType starts as
            // HealthInsuranceInvoiceRecipient, which SetCostCarrierFromData maps to the
            // panel-patient tab.
            Data = new OrderPrepare
            {
                Patient = new OrderPreparePatient
                {
                    Address = new OrderPreparePatientAddress(),
                    PostBox = new OrderPreparePatientPostBox()
                },
                Order = new OrderPrepareOrder
                {
                    Insurance = new OrderPrepareInsurance
                    {
                        AccountType = OrderPrepareAccountType.HealthInsuranceInvoiceRecipient,
                        CostCarrierBillingSection = "00"
                    }
                }
            };

            // Raised before ResetControls, so any values a handler sets in the new Data (account
            // type, invoice recipient) are shown by the reset.
            OrderPrepareResetted?.Invoke(this, Data);

            // Also selects the insurance tab from Data's AccountType, through
            // SetCostCarrierFromData.
            ResetControls();
            UpdateCardReaderButtonsState();
        }

        /// <summary>
        /// Send the data from control to application and reset the control, if requested by user.
        /// </summary>
        private void SendData()
        {
            // Only the first name, last name, birthday and gender fields are checked here. In
            // screening mode the mail address is checked further down.
            if (ValidationFailed())
            {
                MessageDialogHandler.ShowErrorDialog(
                    "Bitte kontrollieren Sie Ihre Angaben!\nVorname, Nachname, Geburtsdatum (dd.MM.yyyy) und Geschlecht sind Pflichtfelder.");
            }
            else
            {
                try
                {

                    // All action buttons are disabled while the data is finished and published.
                    // The finally block turns them back on, even if a handler throws.
                    btn_read.Enabled = false;
                    btn_readAndSend.Enabled = false;
                    btn_send.Enabled = false;
                    btn_close.Enabled = false;

                    // Billing mode: FeeRegulations defaults to Voluntary. SelfpayInvoiceRecipient
                    // only forces PrivateTariff to No, while MedicalAttention also switches
                    // FeeRegulations to OwnAccount. The other account types keep Voluntary and
                    // leave PrivateTariff as FillOrderData left it.
                    if (DoCollectBillingInformation)
                    {
                        Data.Order.FeeRegulations = FeeRegulationsCompatibility.Voluntary;

                        if (Data.Order.Insurance.AccountType == OrderPrepareAccountType.SelfpayInvoiceRecipient)
                        {
                            Data.Order.Insurance.PrivateTariff = OrderPreparePrivateTariffType.No;
                        }
                        else if (Data.Order.Insurance.AccountType == OrderPrepareAccountType.MedicalAttention)
                        {
                            Data.Order.Insurance.PrivateTariff = OrderPreparePrivateTariffType.No;
                            Data.Order.FeeRegulations = FeeRegulationsCompatibility.OwnAccount;
                        }
                    }
                    else
                    {
                        // Screening mode replaces the insurance with an empty object, so the
                        // billing values FillOrderData collected are not sent.
                        Data.Order.Insurance = new OrderPrepareInsurance();
                        if (!string.IsNullOrEmpty(tf_mailForScreening.StringValue))
                        {
                            tf_mailForScreening.StringValue = tf_mailForScreening.StringValue.ToLowerInvariant();
                        }

                        // An empty address is allowed. An invalid one shows a dialog and returns.
                        // The finally block still re-enables the buttons, but the keep-open or
                        // close step is skipped, so the entered data stays in the window.
                        if (!string.IsNullOrEmpty(MailForScreening) && !IsValidEmailAddress(MailForScreening))
                        {
                            MessageDialogHandler.ShowErrorDialog("Bitte kontrollieren Sie die E-Mail-Adresse.");
                            return;
                        }

                        // The screening patient takes its name, birth date, gender, address and
                        // post box values from Data.Patient, plus the screening-only ID, mail and
                        // phone values.
                        var screeningPatient = new ScreeningPatient
                        {
                            AdditionalName = Data.Patient.AdditionalName,
                            Address = Data.Patient.Address,
                            DateOfBirth = Data.Patient.DateOfBirth,
                            ExternalPatientId = Data.Patient.ExternalPatientId,
                            Firstname = Data.Patient.Firstname,
                            Lastname = Data.Patient.Lastname,
                            Gender = Data.Patient.Gender,
                            IsHzvPatient = Data.Patient.IsHzvPatient,
                            PostBox = Data.Patient.PostBox,
                            PreWord = Data.Patient.PreWord,

                            IdNumber = IdNumber,
                            IdDocumentType = string.IsNullOrEmpty(IdNumber) ? IdDocumentType.Null : IdDocumentType,

                            EmailAddress = MailForScreening,
                            PhoneNumber = PhoneForScreening
                        };
                        
                        // From here on, DoOrderPrepare handlers see the screening patient as
                        // Data.Patient.
                        Data.Patient = screeningPatient;
                    }

                    // If a handler throws, the exception leaves SendData after the finally block,
                    // and the window is neither reset nor closed.
                    DoOrderPrepare?.Invoke(this, Data);
                }
                finally
                {
                    // The read buttons go back to the state set by whether a card handler is
                    // attached. Close and send are always re-enabled.
                    UpdateCardReaderButtonsState();
                    btn_close.Enabled = true;
                    btn_send.Enabled = true;
                }

                // With the keep-open checkbox on, a new empty Data is created for the next
                // patient. Otherwise the key window is closed, which raises OnClose through
                // WillClose.
                if (chb_letTheWindowOpen.State == NSCellStateValue.On)
                {
                    ResetOrderPrepare();
                }
                else
                {
                    // Close the window
                    NSApplication.SharedApplication.KeyWindow.Close();
                }

            }
        }

        /// <summary>
        /// Super simple verification against a long regex.
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <returns></returns>
        private bool IsValidEmailAddress(string emailAddress)
        {
            // A null address is rejected before the regex runs.
            if (emailAddress is null) return false;
            // A new Regex is built from EmailRegex on each call. Matching is case-sensitive, so
            // callers lowercase the address first.
            var rg = new Regex(EmailRegex);
            return rg.Match(emailAddress).Success;
        }


        /// <summary>
        /// Push data from control into the object used to transport the values.
        /// </summary>
        private void FillOrderData()
        {
            // Runs first so that AccountType reflects the selected insurance tab. SendData's
            // billing adjustments depend on that value.
            SetCostCarrier();

            Data.Patient.Firstname = TxtPatientFirstName;
            Data.Patient.Lastname = TxtPatientLastName;

            // The TryParse result is ignored here, so dateZero is stored even when parsing fails.
            // SendData rejects unparsable birthdays through ValidationFailed before publishing.
            DateZero.TryParse(TxtPatientBirthday, out DateZero dateZero);
            Data.Patient.DateOfBirth = dateZero;

            Data.Patient.Title = TxtPatientTitle;
            Data.Patient.AdditionalName = TxtPatientAdditionalName;
            Data.Patient.PreWord = TxtPatientPreWord;
            Data.Patient.Gender = PatientGender;

            Data.Patient.Address.Street = TxtPatientAddress;
            Data.Patient.Address.Number = TxtPatientAddressNumber;
            Data.Patient.Address.CountryCode = TxtPatientCountryCode;
            Data.Patient.Address.Zip = TxtPatientZipCode;
            Data.Patient.Address.City = TxtPatientCity;

            Data.Patient.PostBox.PostBox = TxtPatientPostBox;
            Data.Patient.PostBox.CountryCode = TxtPatientPBCountryCode;
            Data.Patient.PostBox.Zip = TxtPatientPBZipCode;
            Data.Patient.PostBox.City = TxtPatientPBCity;

            // These writes go into the Insurance object made by ResetOrderPrepare or supplied by a
            // card handler. In screening mode SendData replaces them with an empty insurance.
            Data.Order.Insurance.HealthInsuranceName = TxtPanelPatientCostCarrier;
            Data.Order.Insurance.HealthInsuranceNumber = TxtPanelPatientCostCarrierIdentifier;
            Data.Order.Insurance.CostCarrierBillingSection = PanelPatientCostCarrier;
            Data.Order.Insurance.Wop = PanelPatientWopIdentifier;
            Data.Order.Insurance.InsuranceType = PanelPatientInsuranceType;
            Data.Order.Insurance.InsurantId = TxtPanelPatientInsurantNumber;

            // DateTime.TryParse uses the current culture. Empty or unparsable text stores null
            // rather than a default date; the coverage dates below follow the same rule.
            if (DateTime.TryParse(TxtInsurancePatientReadDate, out DateTime insuranceCardReadDate))
            {
                Data.Order.Insurance.LastReadTimeOfInsuranceCard = insuranceCardReadDate;
            }
            else
            {
                Data.Order.Insurance.LastReadTimeOfInsuranceCard = null;
            }

            Data.Order.DmpIdentifier = PanelPatientDmpIdentifier;

            if (DateTime.TryParse(TxtPanelPatientDateFrom, out DateTime insuranceCoverageBeginning))
            {
                Data.Order.Insurance.InsuranceCoverageBeginning = insuranceCoverageBeginning;
            }
            else
            {
                Data.Order.Insurance.InsuranceCoverageBeginning = null;
            }

            if (DateTime.TryParse(TxtPanelPatientDateTo, out DateTime insuranceCoverageEnding))
            {
                Data.Order.Insurance.InsuranceCoverageEnding = insuranceCoverageEnding;
            }
            else
            {
                Data.Order.Insurance.InsuranceCoverageEnding = null;
            }

            Data.Order.SpecialPersonGroup = PanelPatientSpecialPersons;

            Data.Order.Insurance.BillingVKNR = TxtPanelPatientVknr;

            // These writes assume Data.Order.InvoiceRecipient is already set when FillOrderData
            // runs.
            Data.Order.InvoiceRecipient.Title = TxtOtherRecipientTitle;
            Data.Order.InvoiceRecipient.Name = TxtOtherRecipientName;
            Data.Order.InvoiceRecipient.Street = TxtOtherRecipientStreet;
            Data.Order.InvoiceRecipient.Zip = TxtOtherRecipientZipCode;
            Data.Order.InvoiceRecipient.City = TxtOtherRecipientCity;
        }

        /// <summary>
        /// Resets the values in the control.
        /// </summary>
        private void ResetControls()
        {
            // Selects the insurance tab that matches Data's AccountType before the fields are
            // cleared, so a reset shows the account type of the new Data.
            SetCostCarrierFromData();

            TxtPatientFirstName = string.Empty;
            TxtPatientLastName = string.Empty;
            TxtPatientBirthday = string.Empty;
            TxtPatientTitle = string.Empty;
            TxtPatientAdditionalName = string.Empty;
            TxtPatientPreWord = string.Empty;
            // The gender menu returns to Unknown, which ValidationFailed rejects until the user
            // chooses a gender.
            PatientGender = Gender.Unknown;

            TxtPatientAddress = string.Empty;
            TxtPatientAddressNumber = string.Empty;
            TxtPatientCountryCode = string.Empty;
            TxtPatientZipCode = string.Empty;
            TxtPatientCity = string.Empty;

            TxtPatientPostBox = string.Empty;
            TxtPatientPBCountryCode = string.Empty;
            TxtPatientPBZipCode = string.Empty;
            TxtPatientPBCity = string.Empty;

            TxtPanelPatientCostCarrier = string.Empty;
            TxtPanelPatientCostCarrierIdentifier = string.Empty;
            // Selects the first WOP entry rather than a fixed value.
            PanelPatientWopIdentifier = PatientDataCollectionItems.WopItems.First().Value;
            PanelPatientInsuranceType = OrderPrepareInsuranceType.Unknown;
            TxtPanelPatientInsurantNumber = string.Empty;
            TxtInsurancePatientReadDate = string.Empty;
            PanelPatientDmpIdentifier = DmpIdentifier.None;
            TxtPanelPatientDateFrom = string.Empty;
            TxtPanelPatientDateTo = string.Empty;
            PanelPatientSpecialPersons = SpecialPersonGroup.None;
            TxtPanelPatientVknr = string.Empty;

            // Filled from Data instead of cleared, so recipient details an OrderPrepareResetted
            // handler put into the new Data appear in the window.
            TxtOtherRecipientTitle = Data.Order.InvoiceRecipient.Title;
            TxtOtherRecipientName = Data.Order.InvoiceRecipient.Name;
            TxtOtherRecipientStreet = Data.Order.InvoiceRecipient.Street;
            TxtOtherRecipientZipCode = Data.Order.InvoiceRecipient.Zip;
            TxtOtherRecipientCity = Data.Order.InvoiceRecipient.City;

            tf_documentIdForScreening.StringValue = string.Empty;
            // Selects the first document-type entry directly on the menu rather than through an
            // enum value.
            menu_documentTypeForScreening.SelectItem(menu_documentTypeForScreening.Items().First());

            tf_mailForScreening.StringValue = string.Empty;
            tf_phoneForScreening.StringValue = string.Empty;
        }

        /// <summary>
        /// Copies the Data filled by the card handler into the controls. Null strings become empty
        /// strings, and the dates are formatted as dd.MM.yyyy.
        /// </summary>
        private void FillFromData()
        {
            SetCostCarrierFromData();

            TxtPatientFirstName = Data.Patient.Firstname ?? string.Empty;
            TxtPatientLastName = Data.Patient.Lastname ?? string.Empty;
            // Shown using DateZero's own string form, which ValidationFailed must later be able to
            // parse back with DateZero.TryParse.
            TxtPatientBirthday = Data.Patient.DateOfBirth.ToString();
            TxtPatientTitle = Data.Patient.Title ?? string.Empty;
            TxtPatientAdditionalName = Data.Patient.AdditionalName ?? string.Empty;
            TxtPatientPreWord = Data.Patient.PreWord ?? string.Empty;
            PatientGender = Data.Patient.Gender;

            TxtPatientAddress = Data.Patient.Address.Street ?? string.Empty;
            TxtPatientAddressNumber = Data.Patient.Address.Number ?? string.Empty;
            TxtPatientCountryCode = Data.Patient.Address.CountryCode ?? string.Empty;
            TxtPatientZipCode = Data.Patient.Address.Zip ?? string.Empty;
            TxtPatientCity = Data.Patient.Address.City ?? string.Empty;

            TxtPatientPostBox = Data.Patient.PostBox.PostBox ?? string.Empty;
            TxtPatientPBCountryCode = Data.Patient.PostBox.CountryCode ?? string.Empty;
            TxtPatientPBZipCode = Data.Patient.PostBox.Zip ?? string.Empty;
            TxtPatientPBCity = Data.Patient.PostBox.City ?? string.Empty;

            TxtPanelPatientCostCarrier = Data.Order.Insurance.HealthInsuranceName ?? string.Empty;
            TxtPanelPatientCostCarrierIdentifier = Data.Order.Insurance.HealthInsuranceNumber ?? string.Empty;
            PanelPatientWopIdentifier = Data.Order.Insurance.Wop ?? string.Empty;
            PanelPatientInsuranceType = Data.Order.Insurance.InsuranceType;
            TxtPanelPatientInsurantNumber = Data.Order.Insurance.InsurantId ?? string.Empty;
            // The read date is always today. For example, a read on 5 March 2024 shows
            // "05.03.2024" here.
            TxtInsurancePatientReadDate = DateTime.Now.ToString("dd.MM.yyyy");
            PanelPatientDmpIdentifier = DmpIdentifier.None;
            TxtPanelPatientDateFrom = Data.Order.Insurance.InsuranceCoverageBeginning.HasValue ? Data.Order.Insurance.InsuranceCoverageBeginning.Value.ToString("dd.MM.yyyy") : string.Empty;
            TxtPanelPatientDateTo = Data.Order.Insurance.InsuranceCoverageEnding.HasValue ? Data.Order.Insurance.InsuranceCoverageEnding.Value.ToString("dd.MM.yyyy") : string.Empty;
            PanelPatientSpecialPersons = SpecialPersonGroup.None;
            TxtPanelPatientVknr = Data.Order.Insurance.BillingVKNR ?? string.Empty;

            TxtOtherRecipientTitle = Data.Order.InvoiceRecipient.Title ?? string.Empty;
            TxtOtherRecipientName = Data.Order.InvoiceRecipient.Name ?? string.Empty;
            TxtOtherRecipientStreet = Data.Order.InvoiceRecipient.Street ?? string.Empty;
            TxtOtherRecipientZipCode = Data.Order.InvoiceRecipient.Zip ?? string.Empty;
            TxtOtherRecipientCity = Data.Order.InvoiceRecipient.City ?? string.Empty;
        }

        /// <summary>
        /// Maps the selected insurance tab to an account type: panel patient, private patient,
        /// sender and other recipient each set their own value. A tab outside these four leaves
        /// AccountType unchanged. First throws if no tab item is selected.
        /// </summary>
        private void SetCostCarrier()
        {
            var item = tabView_insurancePatient.Items.First(i => i.TabState == NSTabState.Selected);

            if (item == tab_panelPatient)
            {
                Data.Order.Insurance.AccountType = OrderPrepareAccountType.HealthInsuranceInvoiceRecipient;
            }
            else if (item == tab_privatePatient)
            {
                Data.Order.Insurance.AccountType = OrderPrepareAccountType.Patient;
            }
            else if (item == tab_sender)
            {
                Data.Order.Insurance.AccountType = OrderPrepareAccountType.SelfpayInvoiceRecipient;
            }
            else if (item == tab_otherRecipient)
            {
                Data.Order.Insurance.AccountType = OrderPrepareAccountType.MedicalAttention;
            }
        }

        /// <summary>
        /// The inverse of SetCostCarrier. Patient, SelfpayInvoiceRecipient and MedicalAttention
        /// select their tabs, and every other value, including the default
        /// HealthInsuranceInvoiceRecipient, selects the panel-patient tab. For example,
        /// MedicalAttention selects the other-recipient tab, and reading that tab back gives
        /// MedicalAttention again.
        /// </summary>
        private void SetCostCarrierFromData()
        {
            if (Data.Order.Insurance.AccountType == OrderPrepareAccountType.Patient)
            {
                tabView_insurancePatient.Select(tab_privatePatient);
            }
            else if (Data.Order.Insurance.AccountType == OrderPrepareAccountType.SelfpayInvoiceRecipient)
            {
                tabView_insurancePatient.Select(tab_sender);
            }
            else if (Data.Order.Insurance.AccountType == OrderPrepareAccountType.MedicalAttention)
            {
                tabView_insurancePatient.Select(tab_otherRecipient);
            }
            else
            {
                tabView_insurancePatient.Select(tab_panelPatient);
            }
        }

        /// <summary>
        /// Starts from a new, empty Data so the card handler fills a clean object. Values typed in
        /// the window were already passed on through StoreOrderPrepareTemplateData before this
        /// runs.
        /// </summary>
        private void ReadCardData()
        {
            ResetOrderPrepare();
            ResetControls();
            
            try
            {
                // Disable the action buttons
                btn_read.Enabled = false;
                btn_readAndSend.Enabled = false;
                btn_send.Enabled = false;
                btn_close.Enabled = true; // stays enabled until done

                // The handler fills the passed Data. FillFromData then shows the result in the
                // controls.
                CardReadingAquired?.Invoke(this, Data);

                FillFromData();
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so the background work still completes
                // and the wait window closes.
                Log.Error("Error reading card data.", e);
            }
            finally
            {
                UpdateCardReaderButtonsState();
                // Send is re-enabled even after a failed read, and the read buttons follow the
                // handler check.
                btn_send.Enabled = true;
            }
        }

        /// <summary>
        /// Returns true at the first missing or invalid required entry. For example, an empty first
        /// name returns true without checking the other fields. Only when all four checks pass does
        /// it return false.
        /// </summary>
        private bool ValidationFailed()
        {
            if (string.IsNullOrEmpty(TxtPatientFirstName))
                return true;

            if (string.IsNullOrEmpty(TxtPatientLastName))
                return true;

            if (!DateZero.TryParse(TxtPatientBirthday, out DateZero dateZero))
                return true;

            if (PatientGender == Gender.Unknown)
                return true;

            return false;
        }

        /// <summary>
        /// Both read buttons are enabled only while at least one CardReadingAquired handler is
        /// attached. The chained assignment gives both buttons the same value.
        /// </summary>
        private void UpdateCardReaderButtonsState() => btn_read.Enabled = btn_readAndSend.Enabled = CardReadingAquired != null;


        #region Events

        /// <summary>
        /// Attaches the click handlers in code. The casts assume each Activated sender is an
        /// NSObject.
        /// </summary>
        private void AddEvents()
        {
            btn_read.Activated += (sender, e) => btn_readClicked((NSObject)sender);
            btn_readAndSend.Activated += (sender, e) => btn_readAndSendClicked((NSObject)sender);
            btn_send.Activated += (sender, e) => btn_sendClicked((NSObject)sender);
            btn_close.Activated += (sender, e) => btn_closeClicked((NSObject)sender);
        }

        /// <summary>
        /// Closes whichever window is key, which raises OnClose when that window is this one.
        /// </summary>
        [Action("btn_closeClicked:")]
        private void btn_closeClicked(NSObject sender)
        {
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        /// <summary>
        /// Order: the typed values are stored as a template, then the modal read resets Data and
        /// refills it from the card, then SendData validates and sends. SendData does not call
        /// FillOrderData again, so the card-filled Data is what gets published.
        /// </summary>
        [Action("btn_readAndSendClicked:")]
        private void btn_readAndSendClicked(NSObject sender)
        {
            FillOrderData();
            StoreOrderPrepareTemplateData?.Invoke(this, Data);
            ShowWaitForm();
            SendData();
        }

        /// <summary>
        /// Stores the typed values as a template, then replaces them with card data through the
        /// modal wait window, without sending.
        /// </summary>
        [Action("btn_readClicked:")]
        private void btn_readClicked(NSObject sender)
        {
            FillOrderData();
            StoreOrderPrepareTemplateData?.Invoke(this, Data);
            ShowWaitForm();
        }

        /// <summary>
        /// Sends the values currently typed into the window. No card read is involved.
        /// </summary>
        [Action("btn_sendClicked:")]
        private void btn_sendClicked(NSObject sender)
        {
            FillOrderData();
            StoreOrderPrepareTemplateData?.Invoke(this, Data);
            SendData();
        }
        #endregion Events

        #region Outlets

        /// <summary>
        /// The outlets below are connected from the nib when it loads, and they are null until
        /// then.
        /// </summary>
        [Outlet]
        private NSButton btn_close { get; set; }

        [Outlet]
        private NSButton btn_read { get; set; }

        [Outlet]
        private NSButton btn_readAndSend { get; set; }

        [Outlet]
        private NSButton btn_send { get; set; }

        [Outlet]
        private NSButton chb_keepInvoice { get; set; }

        [Outlet]
        private NSButton chb_letTheWindowOpen { get; set; }

        [Outlet]
        private NSTextField lbl_mailForScreening { get; set; }

        [Outlet]
        private NSTextField lbl_phoneForScreening { get; set; }

        [Outlet]
        private NSPopUpButton menu_documentTypeForScreening { get; set; }

        [Outlet]
        private NSPopUpButton menu_insurancePatientCostCarrier { get; set; }

        [Outlet]
        private NSPopUpButton menu_insurancePatientDmpIdentifier { get; set; }

        [Outlet]
        private NSPopUpButton menu_insurancePatientInsured { get; set; }

        [Outlet]
        private NSPopUpButton menu_insurancePatientSpecialpersons { get; set; }

        [Outlet]
        private NSPopUpButton menu_insurancePatientWopIdentifier { get; set; }

        [Outlet]
        private NSPopUpButton menu_patientGender { get; set; }

        [Outlet]
        private NSTabViewItem tab_otherRecipient { get; set; }

        [Outlet]
        private NSTabViewItem tab_panelPatient { get; set; }

        [Outlet]
        private NSTabViewItem tab_privatePatient { get; set; }

        [Outlet]
        private NSTabViewItem tab_sender { get; set; }

        [Outlet]
        private NSTabView tabView_billingInformation { get; set; }

        [Outlet]
        private NSTabView tabView_insurancePatient { get; set; }

        [Outlet]
        private NSTabView tabView_screeningInformation { get; set; }

        [Outlet]
        private NSTextField tf_documentIdForScreening { get; set; }

        [Outlet]
        private NSTextField tf_mailForScreening { get; set; }

        [Outlet]
        private NSTextField tf_phoneForScreening { get; set; }

        [Outlet]
        private NSTextField txt_insurancePatientCostCarrier { get; set; }

        [Outlet]
        private NSTextField txt_insurancePatientCostCarrierIdentifier { get; set; }

        [Outlet]
        private NSTextField txt_insurancePatientDateFrom { get; set; }

        [Outlet]
        private NSTextField txt_insurancePatientDateTo { get; set; }

        [Outlet]
        private NSTextField txt_insurancePatientInsurantNumber { get; set; }

        [Outlet]
        private NSTextField txt_insurancePatientReadDate { get; set; }

        [Outlet]
        private NSTextField txt_insurancePatientVknr { get; set; }

        [Outlet]
        private NSTextField txt_otherRecipientCity { get; set; }

        [Outlet]
        private NSTextField txt_otherRecipientName { get; set; }

        [Outlet]
        private NSTextField txt_otherRecipientStreet { get; set; }

        [Outlet]
        private NSTextField txt_otherRecipientTitle { get; set; }

        [Outlet]
        private NSTextField txt_otherRecipientZipCode { get; set; }

        [Outlet]
        private NSTextField txt_patientAdditionalName { get; set; }

        [Outlet]
        private NSTextField txt_patientAddress { get; set; }

        [Outlet]
        private NSTextField txt_patientAddressAdditional { get; set; }

        [Outlet]
        private NSTextField txt_patientAddressNumber { get; set; }

        [Outlet]
        private NSTextField txt_patientBirthday { get; set; }

        [Outlet]
        private NSTextField txt_patientCity { get; set; }

        [Outlet]
        private NSTextField txt_patientCountryCode { get; set; }

        [Outlet]
        private NSTextField txt_patientFirstName { get; set; }

        [Outlet]
        private NSTextField txt_patientLastName { get; set; }

        [Outlet]
        private NSTextField txt_patientPBCity { get; set; }

        [Outlet]
        private NSTextField txt_patientPBCountryCode { get; set; }

        [Outlet]
        private NSTextField txt_patientPBZipCode { get; set; }

        [Outlet]
        private NSTextField txt_patientPostBox { get; set; }

        [Outlet]
        private NSTextField txt_patientPreWord { get; set; }

        [Outlet]
        private NSTextField txt_patientTitle { get; set; }

        [Outlet]
        private NSTextField txt_patientZipCode { get; set; }

        /// <summary>
        /// Disposes each connected outlet and sets it to null. The null checks make a second call
        /// do nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (btn_close != null)
            {
                btn_close.Dispose();
                btn_close = null;
            }

            if (btn_read != null)
            {
                btn_read.Dispose();
                btn_read = null;
            }

            if (btn_readAndSend != null)
            {
                btn_readAndSend.Dispose();
                btn_readAndSend = null;
            }

            if (btn_send != null)
            {
                btn_send.Dispose();
                btn_send = null;
            }

            if (chb_keepInvoice != null)
            {
                chb_keepInvoice.Dispose();
                chb_keepInvoice = null;
            }

            if (chb_letTheWindowOpen != null)
            {
                chb_letTheWindowOpen.Dispose();
                chb_letTheWindowOpen = null;
            }

            if (menu_documentTypeForScreening != null)
            {
                menu_documentTypeForScreening.Dispose();
                menu_documentTypeForScreening = null;
            }

            if (menu_insurancePatientCostCarrier != null)
            {
                menu_insurancePatientCostCarrier.Dispose();
                menu_insurancePatientCostCarrier = null;
            }

            if (menu_insurancePatientDmpIdentifier != null)
            {
                menu_insurancePatientDmpIdentifier.Dispose();
                menu_insurancePatientDmpIdentifier = null;
            }

            if (menu_insurancePatientInsured != null)
            {
                menu_insurancePatientInsured.Dispose();
                menu_insurancePatientInsured = null;
            }

            if (menu_insurancePatientSpecialpersons != null)
            {
                menu_insurancePatientSpecialpersons.Dispose();
                menu_insurancePatientSpecialpersons = null;
            }

            if (menu_insurancePatientWopIdentifier != null)
            {
                menu_insurancePatientWopIdentifier.Dispose();
                menu_insurancePatientWopIdentifier = null;
            }

            if (lbl_mailForScreening != null)
            {
                lbl_mailForScreening.Dispose();
                lbl_mailForScreening = null;
            }

            if (lbl_phoneForScreening != null)
            {
                lbl_phoneForScreening.Dispose();
                lbl_phoneForScreening = null;
            }

            if (menu_patientGender != null)
            {
                menu_patientGender.Dispose();
                menu_patientGender = null;
            }

            if (tab_otherRecipient != null)
            {
                tab_otherRecipient.Dispose();
                tab_otherRecipient = null;
            }

            if (tab_panelPatient != null)
            {
                tab_panelPatient.Dispose();
                tab_panelPatient = null;
            }

            if (tab_privatePatient != null)
            {
                tab_privatePatient.Dispose();
                tab_privatePatient = null;
            }

            if (tab_sender != null)
            {
                tab_sender.Dispose();
                tab_sender = null;
            }

            if (tabView_billingInformation != null)
            {
                tabView_billingInformation.Dispose();
                tabView_billingInformation = null;
            }

            if (tabView_insurancePatient != null)
            {
                tabView_insurancePatient.Dispose();
                tabView_insurancePatient = null;
            }

            if (tabView_screeningInformation != null)
            {
                tabView_screeningInformation.Dispose();
                tabView_screeningInformation = null;
            }

            if (tf_documentIdForScreening != null)
            {
                tf_documentIdForScreening.Dispose();
                tf_documentIdForScreening = null;
            }

            if (tf_mailForScreening != null)
            {
                tf_mailForScreening.Dispose();
                tf_mailForScreening = null;
            }

            if (tf_phoneForScreening != null)
            {
                tf_phoneForScreening.Dispose();
                tf_phoneForScreening = null;
            }

            if (txt_insurancePatientCostCarrier != null)
            {
                txt_insurancePatientCostCarrier.Dispose();
                txt_insurancePatientCostCarrier = null;
            }

            if (txt_insurancePatientCostCarrierIdentifier != null)
            {
                txt_insurancePatientCostCarrierIdentifier.Dispose();
                txt_insurancePatientCostCarrierIdentifier = null;
            }

            if (txt_insurancePatientDateFrom != null)
            {
                txt_insurancePatientDateFrom.Dispose();
                txt_insurancePatientDateFrom = null;
            }

            if (txt_insurancePatientDateTo != null)
            {
                txt_insurancePatientDateTo.Dispose();
                txt_insurancePatientDateTo = null;
            }

            if (txt_insurancePatientInsurantNumber != null)
            {
                txt_insurancePatientInsurantNumber.Dispose();
                txt_insurancePatientInsurantNumber = null;
            }

            if (txt_insurancePatientReadDate != null)
            {
                txt_insurancePatientReadDate.Dispose();
                txt_insurancePatientReadDate = null;
            }

            if (txt_insurancePatientVknr != null)
            {
                txt_insurancePatientVknr.Dispose();
                txt_insurancePatientVknr = null;
            }

            if (txt_otherRecipientCity != null)
            {
                txt_otherRecipientCity.Dispose();
                txt_otherRecipientCity = null;
            }

            if (txt_otherRecipientName != null)
            {
                txt_otherRecipientName.Dispose();
                txt_otherRecipientName = null;
            }

            if (txt_otherRecipientStreet != null)
            {
                txt_otherRecipientStreet.Dispose();
                txt_otherRecipientStreet = null;
            }

            if (txt_otherRecipientTitle != null)
            {
                txt_otherRecipientTitle.Dispose();
                txt_otherRecipientTitle = null;
            }

            if (txt_otherRecipientZipCode != null)
            {
                txt_otherRecipientZipCode.Dispose();
                txt_otherRecipientZipCode = null;
            }

            if (txt_patientAdditionalName != null)
            {
                txt_patientAdditionalName.Dispose();
                txt_patientAdditionalName = null;
            }

            if (txt_patientAddress != null)
            {
                txt_patientAddress.Dispose();
                txt_patientAddress = null;
            }

            if (txt_patientAddressAdditional != null)
            {
                txt_patientAddressAdditional.Dispose();
                txt_patientAddressAdditional = null;
            }

            if (txt_patientAddressNumber != null)
            {
                txt_patientAddressNumber.Dispose();
                txt_patientAddressNumber = null;
            }

            if (txt_patientBirthday != null)
            {
                txt_patientBirthday.Dispose();
                txt_patientBirthday = null;
            }

            if (txt_patientCity != null)
            {
                txt_patientCity.Dispose();
                txt_patientCity = null;
            }

            if (txt_patientCountryCode != null)
            {
                txt_patientCountryCode.Dispose();
                txt_patientCountryCode = null;
            }

            if (txt_patientFirstName != null)
            {
                txt_patientFirstName.Dispose();
                txt_patientFirstName = null;
            }

            if (txt_patientLastName != null)
            {
                txt_patientLastName.Dispose();
                txt_patientLastName = null;
            }

            if (txt_patientPBCity != null)
            {
                txt_patientPBCity.Dispose();
                txt_patientPBCity = null;
            }

            if (txt_patientPBCountryCode != null)
            {
                txt_patientPBCountryCode.Dispose();
                txt_patientPBCountryCode = null;
            }

            if (txt_patientPBZipCode != null)
            {
                txt_patientPBZipCode.Dispose();
                txt_patientPBZipCode = null;
            }

            if (txt_patientPostBox != null)
            {
                txt_patientPostBox.Dispose();
                txt_patientPostBox = null;
            }

            if (txt_patientPreWord != null)
            {
                txt_patientPreWord.Dispose();
                txt_patientPreWord = null;
            }

            if (txt_patientTitle != null)
            {
                txt_patientTitle.Dispose();
                txt_patientTitle = null;
            }

            if (txt_patientZipCode != null)
            {
                txt_patientZipCode.Dispose();
                txt_patientZipCode = null;
            }
        }
        #endregion Outlets
    }
}
