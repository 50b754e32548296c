/*
 * Provides the settings dialog for choosing a card reader, its CT-API parameters and the two
 * data-collection options; the import plugin opens it. When the window loads, the reader menu is
 * rebuilt from the supported drivers. OnLoadDone then lets the owner push its stored settings in
 * through the properties, and only after that are the button and menu handlers attached. On close,
 * WillClose raises OnClose, and the owner reads the properties back, applying them only if
 * OkClicked is set. The driver list fetched at load is the shared state that maps menu titles back
 * to reader types and identifiers; the test button builds a reader from the current values and
 * reports the card it finds.
 */
namespace fenlaNex.Connect.ManualDataInput.Mac.Import.Forms
{
    using System;
    using System.Linq;
    using AppKit;
    using Foundation;

    [Register("ManualDataInputConfigurationWindowController")]
    public class ManualDataInputConfigurationWindowController : NSWindowController
    {
        /// <summary>
        /// Title of the first menu entry, which means no reader is chosen; the getters map it to
        /// UNDEF or an empty identifier, and the setters select it for those values.
        /// </summary>
        private const string DefaultNoSelectionValue = "(kein)";
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ManualDataInputConfigurationWindowController));
        /// <summary>
        /// Filled in InitializeMenuItems and null until the window has loaded; while null, the
        /// reader getters fall through to UNDEF and an empty string, and the identifier setter
        /// finds nothing.
        /// </summary>
        private BL.Processing.CardReader.CardReader[]? supportedDrivers;


        public ManualDataInputConfigurationWindowController(IntPtr handle) : base(handle)
        {
        }


        [Export("initWithCoder:")]
        public ManualDataInputConfigurationWindowController(NSCoder coder) : base(coder)
        {
        }


        /// <summary>
        /// Loads the window from the interface definition named by the string.
        /// </summary>
        public ManualDataInputConfigurationWindowController() : base("ManualDataInputConfigurationWindow")
        {
        }


        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Closing is never vetoed, and WillClose is relayed as OnClose so the owner can read
            // the entered values while the controls still exist.
            Window.WindowShouldClose = (NSObject sender) => true;
            Window.WillClose += (sender, e) => OnClose?.Invoke(sender, e);
        }


        /// <summary>
        /// Order matters: the menu must be filled before OnLoadDone, because the owner's handler
        /// sets properties that select menu items by title and look up supportedDrivers. Handlers
        /// are attached only after the owner has populated the controls.
        /// </summary>
        public override void WindowDidLoad()
        {
            InitializeMenuItems();

            OnLoadDone?.Invoke(this, EventArgs.Empty);

            base.WindowDidLoad();
            AddEvents();
        }


        public bool OkClicked { get; private set; }
        public event EventHandler? OnLoadDone;
        public event EventHandler? OnClose;

        /// <summary>
        /// Derived from the selected menu title: the driver whose Name equals that title supplies
        /// the type. The placeholder, an unknown title or a missing driver list all yield UNDEF.
        /// </summary>
        public BL.Processing.CardReader.CardReaderType CardReaderType
        {
            get
            {
                var selection = menu_cardReader.TitleOfSelectedItem;
                if (!selection.Equals(DefaultNoSelectionValue))
                {
                    var reader = supportedDrivers?.FirstOrDefault(d => d.Name.Equals(selection));
                    if (reader is not null)
                    {
                        return reader.Type;
                    }
                }
                return BL.Processing.CardReader.CardReaderType.UNDEF;
            }
            set
            {
                // Only UNDEF and CTAPI change the selection, to the placeholder or to the item
                // titled "CTAPI"; other values leave the selection as it is. The CT-API box
                // visibility is refreshed in every case.
                if (value == BL.Processing.CardReader.CardReaderType.UNDEF)
                {
                    menu_cardReader.SelectItem(DefaultNoSelectionValue);
                }
                if (value == BL.Processing.CardReader.CardReaderType.CTAPI)
                {
                    menu_cardReader.SelectItem(value.ToString());
                }

                CurrentCardReader_SelectionChanged();
            }
        }

        public string CardReaderIdentifier
        {
            get
            {
                var selection = menu_cardReader.TitleOfSelectedItem;
                if (!selection.Equals(DefaultNoSelectionValue))
                {
                    var reader = supportedDrivers?.FirstOrDefault(d => d.Name.Equals(selection));
                    if (reader is not null)
                    {
                        // CT-API drivers report their Identifier and all others their Name; for
                        // example, a selected PCSC reader named "X" yields "X".
                        return reader.Type == BL.Processing.CardReader.CardReaderType.CTAPI ? reader.Identifier : reader.Name;
                    }
                }
                return string.Empty;
            }
            set
            {
                // An empty value selects the placeholder. Otherwise the driver is looked up by
                // Identifier, and only for a PCSC driver is its name selected and CardReaderType
                // set to PCSC, which keeps that selection and hides the CT-API box. For other
                // driver types the selection is left unchanged, so the owner sets CardReaderType
                // first.
                if (string.IsNullOrEmpty(value))
                {
                    menu_cardReader.SelectItem(DefaultNoSelectionValue);
                }
                var reader = supportedDrivers?.FirstOrDefault(d => d.Identifier.Equals(value));
                if (reader is not null && reader.Type == BL.Processing.CardReader.CardReaderType.PCSC)
                {
                    menu_cardReader.SelectItem(reader.Name);
                    CardReaderType = BL.Processing.CardReader.CardReaderType.PCSC;
                }
            }
        }

        public ushort CtApiCardTerminalNumber
        {
            get
            {
                // Text that is not a number from 0 to 65535, such as "-1" or "70000", reads as 0.
                if (ushort.TryParse(txt_terminalNumber.StringValue, out ushort terminalNumber))
                {
                    return terminalNumber;
                }

                return 0;
            }
            set => txt_terminalNumber.StringValue = value.ToString();
        }


        public ushort CtApiPortNumber
        {
            get
            {
                // Falls back to 1 when the field does not hold a number from 0 to 65535.
                if (ushort.TryParse(txt_portNumber.StringValue, out ushort portNumber))
                {
                    return portNumber;
                }

                return 1;
            }
            set => txt_portNumber.StringValue = value.ToString();
        }


        public byte CtApiIccPort
        {
            get
            {
                // Text that is not numeric or lies outside 0 to 255 reads as 1; the getter does
                // not apply the 1 to 14 range that the setter uses.
                if (byte.TryParse(txt_iccPort.StringValue, out byte iccPort))
                {
                    return iccPort;
                }

                return 1;
            }
            set
            {
                // Only values 1 through 14 are written; any other value, such as 0 or 20, shows
                // "1".
                if (value > 0 && value < 15)
                {
                    txt_iccPort.StringValue = value.ToString();
                }
                else
                {
                    txt_iccPort.StringValue = "1";
                }
            }
        }

        public bool DoCollectBillingInformation
        {
            get => chb_collectBillingInformation.State == NSCellStateValue.On;
            set
            {
                chb_collectBillingInformation.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
                // Setting this also refreshes whether the mail-and-phone box is enabled, so the
                // enable state matches the new value at once.
                UpdateMailAndPhoneForScreening();
            }
        }
        public bool DoCollectMailAndPhoneForScreening
        {
            get => chb_collectMailAndPhoneForScreening.State == NSCellStateValue.On;
            set => chb_collectMailAndPhoneForScreening.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
        }


        private void chb_collectBillingInformationChanged(NSObject sender)
        {
            UpdateMailAndPhoneForScreening();
        }


        void UpdateMailAndPhoneForScreening()
        {
            // The mail-and-phone box is disabled while billing collection is on. Its checked state
            // is left unchanged, so its getter still reports whatever was last set.
            chb_collectMailAndPhoneForScreening.Enabled = chb_collectBillingInformation.State != NSCellStateValue.On;
        }

        /// <summary>
        /// Rebuilds the menu from scratch: the placeholder comes first, then one entry per
        /// supported driver named by driver.Name. A driver is skipped if an item whose title equals
        /// its type name already exists. The final refresh matches the CT-API box to the initially
        /// selected item.
        /// </summary>
        private void InitializeMenuItems()
        {
            menu_cardReader.RemoveAllItems();

            menu_cardReader.AddItem(DefaultNoSelectionValue);
            supportedDrivers = BL.Processing.CardReader.CardReaderService.GetSupportedDrivers();
            foreach (var driver in supportedDrivers)
            {
                var menuItem = menu_cardReader.Items().FirstOrDefault(i => i.Title.Equals(driver.Type.ToString()));
                if (menuItem is null)
                {
                    menu_cardReader.AddItem(driver.Name.ToString());
                }
            }

            CurrentCardReader_SelectionChanged();
        }


        private void CurrentCardReader_SelectionChanged()
        {
            var selection = this.menu_cardReader.TitleOfSelectedItem;
            // The CT-API parameter box is shown only when the selected title equals the CTAPI type
            // name; a null title or any other entry hides it.
            this.view_ctApiControls.Hidden = (selection is null ||
                !selection.Equals(BL.Processing.CardReader.CardReaderType.CTAPI.ToString()));
        }


        /// <summary>
        /// Called from WindowDidLoad; the menu's handler keeps the CT-API box in step with the
        /// user's selection.
        /// </summary>
        private void AddEvents()
        {
            this.btn_ok.Activated += (sender, e) => this.btn_okClicked(sender as NSObject);
            this.btn_cancel.Activated += (sender, e) => this.btn_cancelClicked(sender as NSObject);
            this.chb_collectBillingInformation.Activated += (sender, e) => this.chb_collectBillingInformationChanged(sender as NSObject);
            this.btn_testSettings.Activated += (sender, e) => this.btn_testSettingsClicked(sender as NSObject);
            this.menu_cardReader.Activated += (sender, e) => this.CurrentCardReader_SelectionChanged();
        }

        #region Designer Outlets

#pragma warning disable 0169
#pragma warning disable 0649
        [Outlet]
        NSButton btn_cancel { get; set; }


        [Outlet]
        NSButton btn_ok { get; set; }


        [Outlet]
        NSButton btn_testSettings { get; set; }


        [Outlet]
        NSButton chb_collectBillingInformation { get; set; }


        [Outlet]
        NSButton chb_collectMailAndPhoneForScreening { get; set; }


        [Outlet]
        NSPopUpButton menu_cardReader { get; set; }


        [Outlet]
        NSTextField txt_iccPort { get; set; }


        [Outlet]
        NSTextField txt_portNumber { get; set; }


        [Outlet]
        NSTextField txt_terminalNumber { get; set; }


        [Outlet]
        NSBox view_ctApiControls { get; set; }
#pragma warning restore 0649
#pragma warning restore 0169


        /// <summary>
        /// Disposes each outlet's managed wrapper and clears the reference, skipping outlets that
        /// are already null.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (btn_cancel != null)
            {
                btn_cancel.Dispose();
                btn_cancel = null;
            }

            if (btn_ok != null)
            {
                btn_ok.Dispose();
                btn_ok = null;
            }

            if (chb_collectBillingInformation != null)
            {
                chb_collectBillingInformation.Dispose();
                chb_collectBillingInformation = null;
            }

            if (btn_testSettings != null)
            {
                btn_testSettings.Dispose();
                btn_testSettings = null;
            }

            if (chb_collectMailAndPhoneForScreening != null)
            {
                chb_collectMailAndPhoneForScreening.Dispose();
                chb_collectMailAndPhoneForScreening = null;
            }

            if (menu_cardReader != null)
            {
                menu_cardReader.Dispose();
                menu_cardReader = null;
            }

            if (txt_iccPort != null)
            {
                txt_iccPort.Dispose();
                txt_iccPort = null;
            }

            if (txt_portNumber != null)
            {
                txt_portNumber.Dispose();
                txt_portNumber = null;
            }

            if (txt_terminalNumber != null)
            {
                txt_terminalNumber.Dispose();
                txt_terminalNumber = null;
            }

            if (view_ctApiControls != null)
            {
                view_ctApiControls.Dispose();
                view_ctApiControls = null;
            }
        }

        #endregion

        #region actions

        [Action("btn_cancelClicked:")]
        private void btn_cancelClicked(NSObject sender)
        {
            // Closes whichever window is key, which raises OnClose through WillClose with
            // OkClicked still false, so the owner keeps its stored settings.
            NSApplication.SharedApplication.KeyWindow.Close();
        }


        [Action("btn_okClicked:")]
        private void btn_okClicked(NSObject sender)
        {
            // Must be set before closing, because the owner's OnClose handler runs during Close
            // and copies settings back only when this is true.
            OkClicked = true;
            NSApplication.SharedApplication.KeyWindow.Close();
        }


        [Action("btn_testSettingsClicked:")]
        private void btn_testSettingsClicked(NSObject sender)
        {
            if (CardReaderType == BL.Processing.CardReader.CardReaderType.CTAPI &&
                CtApiPortNumber < 0)
            {
                MessageDialogHandler.ShowWarnDialog("Bitte geben Sie eine Portnummer an.");
                return;
            }

            // Two nested handlers separate failures. An error while creating the reader goes to
            // the outer catch with a reader-check message. Errors from connecting or reading the
            // card go to the inner catch with a card-check message built from the reader.
            // Disconnect runs after either inner outcome, and the using statement then disposes
            // the reader.
            try
            {
                using var reader = BL.Processing.CardReader.CardReaderService.CreateReader(
                    CardReaderType,
                    CardReaderIdentifier,
                    CtApiCardTerminalNumber,
                    CtApiPortNumber,
                    CtApiIccPort);
                try
                {
                    reader.Connect();
                    var card = reader.GetCard();

                    var cardTypeText = CardReader.Infrastructure.CardReaderUserMessages.GetCardTypeAsDisplayText(card);
                    MessageDialogHandler.ShowInfoDialog(cardTypeText);
                }
                catch (Exception exCard)
                {
                    var message = CardReader.Infrastructure.CardReaderUserMessages.GetErrorMessageOnCardCheck(reader, exCard);
                    Log.Error(message, exCard);
                    MessageDialogHandler.ShowErrorDialog(message);
                }
                finally
                {
                    reader.Disconnect();
                }
            }
            catch (Exception exReader)
            {
                var message = CardReader.Infrastructure.CardReaderUserMessages.GetErrorMessageOnCardReaderCheck(exReader);
                Log.Error(message, exReader);
                MessageDialogHandler.ShowErrorDialog(message);
            }
        }
        #endregion
    }
}
