/*
 * Provides the macOS settings dialog for the card reader, the server connection, the workstation
 * name and the folders for unsigned and signed PDFs. The owner subscribes to OnLoadDone, then
 * pushes stored values into the public properties. WindowDidLoad fills the reader menu first,
 * because the reader properties search that menu and supportedDrivers. The OK handler checks the
 * input and sets OkClicked only when every check passes, then closes the key window. OnClose fires
 * on any close, so the owner reads OkClicked and, if it is true, reads the properties back. Test
 * buttons build a card reader from the current fields or await a delegate the owner supplies.
 */
using System;
using System.IO;
using System.Linq;
using AppKit;
using Foundation;
using log4net;
using fenlaNex.Connect.ValraRo.BL.Services;
using Telvenor.SmartCardManager;
using fenlaNex.Connect.CardReader.Infrastructure;
using fenlaNex.Connect.Core.Mac.Forms;
using System.Threading.Tasks;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Configuration
{
    [Register("SoldaViaConfigurationWindowController")]
    public partial class SoldaViaConfigurationWindowController : NSWindowController
    {
        /// <summary>
        /// Title of the first menu entry, meaning no reader is chosen; the reader getters compare
        /// against it and return None or an empty string.
        /// </summary>
        private const string DefaultNoSelectionValue = "(kein)";

        private static readonly ILog Log = LogManager.GetLogger(typeof(SoldaViaConfigurationWindowController));

        /// <summary>
        /// Gets or sets a value if user confirmed settings with "OK" button. 
        /// </summary>
        public bool OkClicked { get; private set; }

        /// <summary>
        /// Awaited by the server test button; it is read at click time, so the owner can assign it
        /// any time before the first click.
        /// </summary>
        public Func<Task> OnTestServerSettings;

        /// <summary>
        /// Filled by InitializeMenuItems; the reader properties search it, so they work only after
        /// the window has loaded.
        /// </summary>
        private BL.Services.CardReader[] supportedDrivers;

        /// <summary>
        /// Raised in WindowDidLoad after the menu is filled and before the button handlers are
        /// attached; this is where the owner loads saved settings into the properties.
        /// </summary>
        public event EventHandler OnLoadDone;

        /// <summary>
        /// Forwarded from Window.WillClose for OK, cancel and the title bar close alike; OkClicked
        /// tells them apart.
        /// </summary>
        public event EventHandler OnClose;

        public SoldaViaConfigurationWindowController(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public SoldaViaConfigurationWindowController(NSCoder coder) : base(coder)
        {
        }

        /// <summary>
        /// Loads the nib named SoldaViaConfigurationWindow, which creates the window and the
        /// outlets.
        /// </summary>
        public SoldaViaConfigurationWindowController() : base("SoldaViaConfigurationWindow")
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Closing is always allowed, so unsaved input is dropped without a prompt.
            Window.WindowShouldClose = sender => true;

            this.Window.WillClose += (sender, e) =>
            {
                if (OnClose != null)
                {
                    OnClose(sender, e);
                }
            };
        }

        public override void WindowDidLoad()
        {
            // Must run before OnLoadDone, since the setters that handlers call select items by
            // title and search supportedDrivers.
            InitializeMenuItems();

            if (OnLoadDone != null)
            {
                OnLoadDone(this, EventArgs.Empty);
            }

            // Re-evaluated after the handlers have run, because they may have changed the
            // selection.
            CurrentCardReader_SelectionChanged();

            base.WindowDidLoad();

            // Attached last, so values set by the load handlers do not trigger any button logic.
            AddEvents();
        }

        /// <summary>
        /// Gets or sets the CardReaderType.
        /// </summary>
        public CardReaderType CardReaderType
        {
            get
            {
                // Maps the selected title back to a driver by exact, case-sensitive Name match; an
                // unknown title also yields None.
                string selection = menu_cardReader.TitleOfSelectedItem;
                if (!selection.Equals(DefaultNoSelectionValue))
                {
                    var selectedCardReader = supportedDrivers.FirstOrDefault(d => d.Name.Equals(selection));

                    if (selectedCardReader != null)
                    {
                        return selectedCardReader.Type;
                    }
                }

                return CardReaderType.None;
            }
            set
            {
                // Only None and Ctapi are selected here; for a WinScard reader the caller sets
                // CardReaderIdentifier, which picks the named entry itself.
                if (value == CardReaderType.None)
                {
                    menu_cardReader.SelectItem(DefaultNoSelectionValue);
                }

                if (value == CardReaderType.Ctapi)
                {
                    menu_cardReader.SelectItem(value.ToString());
                }

                // Shows or hides the CTAPI box so that it matches the new selection.
                CurrentCardReader_SelectionChanged();
            }
        }

        /// <summary>
        /// Gets or sets the string that identifies the CardReadeClient.
        /// </summary>
        public string CardReaderIdentifier
        {
            get
            {
                // CTAPI readers are identified by their driver Identifier and all other readers by
                // their menu Name, so the value round-trips through the setter only for WinScard
                // entries.
                string selection = menu_cardReader.TitleOfSelectedItem; 
                if (!selection.Equals(DefaultNoSelectionValue))
                {
                    var selectedCardReader = supportedDrivers.FirstOrDefault(d => d.Name.Equals(selection));

                    if (selectedCardReader != null)
                    {
                        return selectedCardReader.Type == CardReaderType.Ctapi ? selectedCardReader.Identifier : selectedCardReader.Name;
                    }
                }

                return string.Empty;
            }
            set
            {
                // An empty value selects the no-reader entry; the driver lookup below still runs.
                if (string.IsNullOrEmpty(value))
                {
                    menu_cardReader.SelectItem(DefaultNoSelectionValue);
                }

                // Looks the driver up by Identifier, but selects the menu item by Name, because
                // the menu titles are driver names.
                var driver = supportedDrivers.FirstOrDefault(d => d.Identifier.Equals(value));
                if (driver != null && driver.Type == CardReaderType.WinScard)
                {
                    menu_cardReader.SelectItem(driver.Name);
                    // Routes through the CardReaderType setter only to refresh the CTAPI box
                    // visibility; that setter selects nothing for WinScard.
                    CardReaderType = CardReaderType.WinScard;
                }
            }
        }

        /// <summary>
        /// Gets or sets a byte value for the CTAPI card terminal number.
        /// </summary>
        public ushort CtApiCardTerminalNumber
        {
            get
            {
                // Text that does not parse, such as "abc" or "70000", yields 0.
                if (UInt16.TryParse(txt_terminalNumber.StringValue, out var terminalNumber))
                {
                    return terminalNumber;
                }

                return 0;
            }
            set
            {
                txt_terminalNumber.StringValue = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets a byte value for the CTAPI port number.
        /// </summary>
        public ushort CtApiPortNumber
        {
            get
            {
                // Text that does not parse falls back to 1, not 0.
                if (UInt16.TryParse(txt_portNumber.StringValue, out var ushortValue))
                {
                    return ushortValue;
                }

                return 1;
            }
            set
            {
                txt_portNumber.StringValue = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets a byte value for the CTAPI ICC port number.
        /// </summary>
        public byte CtApiIccPort
        {
            get
            {
                // Byte parsing fails above 255, so "300" yields 1.
                if (Byte.TryParse(txt_iccPort.StringValue, out var portnumber))
                {
                    return portnumber;
                }

                return 1;
            }
            set
            {
                // Only 1 to 14 are written as given; 0 or 15 are shown as "1".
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

        public string Txt_ServerAddress
        {
            get
            {
                // Trimmed so that a leading or trailing space does not break the absolute URI
                // check in the OK handler.
                return txt_serverAddress.StringValue?.Trim() ?? "";
            }
            set
            {
                txt_serverAddress.StringValue = value ?? string.Empty;
            }
        }

        public string Txt_UserName
        {
            get
            {
                return txt_userName.StringValue ?? string.Empty;
            }
            set
            {
                txt_userName.StringValue = value ?? string.Empty;
            }
        }

        public string Txt_Password
        {
            get
            {
                return txt_password.StringValue ?? string.Empty;
            }
            set
            {
                txt_password.StringValue = value ?? string.Empty;
            }
        }

        public string Txt_Workstation
        {
            get
            {
                return txt_workstation.StringValue ?? string.Empty;
            }
            set
            {
                txt_workstation.StringValue = value ?? string.Empty;
            }
        }

        public string Txt_PathUnsigned
        {
            get
            {
                return txt_pathUnsigned.StringValue ?? string.Empty;
            }
            set
            {
                txt_pathUnsigned.StringValue = value ?? string.Empty;
            }
        }

        public string Txt_PathSigned
        {
            get
            {
                return txt_pathSigned.StringValue ?? string.Empty;
            }
            set
            {
                txt_pathSigned.StringValue = value ?? string.Empty;
            }
        }

        #region private methods

        private void InitializeMenuItems()
        {
            // Rebuilt from scratch on every load, so the menu never holds entries twice.
            menu_cardReader.RemoveAllItems();

            menu_cardReader.AddItem(DefaultNoSelectionValue);

            supportedDrivers = CardReaderService.GetSupportedDrivers();
            foreach (var driver in supportedDrivers)
            {
                // A driver is skipped when an item titled with its type name already exists;
                // otherwise its Name is added as the title.
                NSMenuItem item = menu_cardReader.Items().FirstOrDefault(i => i.Title.Equals(driver.Type.ToString()));
                if ( item == null )
                    menu_cardReader.AddItem(driver.Name.ToString());
            }

            // At this point the first entry is selected, so the CTAPI box starts hidden.
            CurrentCardReader_SelectionChanged();
        }

        private void CurrentCardReader_SelectionChanged()
        {
            string selection = menu_cardReader.TitleOfSelectedItem;
            // The box is shown only when the selected title is exactly "Ctapi", the enum member
            // name.
            view_ctApiControls.Hidden = !selection.Equals(CardReaderType.Ctapi.ToString());
        }

        private void AddEvents()
        {
            btn_ok.Activated += (object sender, EventArgs e) =>
            {
                btn_okClicked(sender as NSObject);
            };

            btn_cancel.Activated += (object sender, EventArgs e) =>
            {
                btn_cancelClicked(sender as NSObject);
            };

            btn_pathSigned.Activated += (object sender, EventArgs e) =>
            {
                btn_pathSignedClicked(sender as NSObject);
            };

            btn_pathUnsigned.Activated += (object sender, EventArgs e) =>
            {
                btn_pathUnsignedClicked(sender as NSObject);
            };

            // The owner's delegate does all of the server test; this handler only awaits it.
            btn_testServerSettings.Activated += async (object sender, EventArgs e) =>
            {
                await OnTestServerSettings();
            };

            btn_testSettings.Activated += (object sender, EventArgs e) =>
            {
                btn_testSettingsClicked(sender as NSObject);
            };

            menu_cardReader.Activated += (object sender, EventArgs e) =>
            {
                CurrentCardReader_SelectionChanged();
            };
        }

        /// <summary>
        /// Opens a NSOpenPanel to set a directory path for the given text field.
        /// </summary>
        /// <param name="nsTextField">The textfield for the selected path.</param>
        private void AskUserForDirectoryPath(NSTextField nsTextField)
        {
            if (nsTextField == null)
            {
                return;
            }

            // Restricted to directories, so the chosen URL is always a folder.
            var nsOpenPanel = NSOpenPanel.OpenPanel;
            nsOpenPanel.CanChooseDirectories = true;
            nsOpenPanel.CanChooseFiles = false;

            // The panel starts in the current folder only if that folder exists; otherwise the
            // panel picks its own start folder.
            if (Directory.Exists( nsTextField.StringValue ) )
            {
                nsOpenPanel.Directory = nsTextField.StringValue;
            }

            // 1 is the OK response; on cancel the text field stays unchanged.
            if (nsOpenPanel.RunModal() == 1)
            {
                var nsUrls = nsOpenPanel.Urls;
                var nsUrl = nsUrls.FirstOrDefault();
                nsTextField.StringValue = RetrievePathFromNsUrl( nsUrl );
            }
        }

        private string RetrievePathFromNsUrl(NSUrl url)
        {
            string urlString = url?.ToString() ?? string.Empty;
            var uri = new Uri( urlString );
            return uri.LocalPath;
        }
 
        #endregion

        partial void btn_cancelClicked(NSObject sender)
        {
           // OkClicked stays false, so the OnClose handler sees a cancel.
           NSApplication.SharedApplication.KeyWindow.Close();
        }

        partial void btn_okClicked(NSObject sender)
        {
            if (!Uri.TryCreate(Txt_ServerAddress, UriKind.Absolute, out Uri webApiUri))
            {
                MessageDialogHandler.ShowErrorDialog("Sie haben keine oder eine ungültige Server-Adresse eingegeben. Stellen Sie sicher, dass die Adresse mit http:// oder https:// beginnt.");
                return;
            }

            if (String.IsNullOrEmpty(Txt_Workstation))
            {
                MessageDialogHandler.ShowErrorDialog("Sie haben keine Bezeichnung für den Arbeitsplatz eingetragen. Bitte ergänzen Sie diese Angabe.");
                return;
            }

            if (String.IsNullOrEmpty(Txt_PathUnsigned))
            {
                MessageDialogHandler.ShowErrorDialog("Es ist kein Pfad für unsignierte PDFs konfiguriert.");
                return;
            }

            if (String.IsNullOrEmpty(Txt_PathSigned))
            {
                MessageDialogHandler.ShowErrorDialog("Es ist kein Pfad für signierte PDFs konfiguriert.");
                return;
            }

            if (!Directory.Exists(Txt_PathUnsigned))
            {
                MessageDialogHandler.ShowErrorDialog("Der Pfad für unsignierte PDFs existiert nicht.");
                return;
            }

            if (!Directory.Exists(Txt_PathSigned))
            {
                MessageDialogHandler.ShowErrorDialog("Der Pfad für signierte PDFs existiert nicht.");
                return;
            }

            // The comparison ignores case, so "/Users/x/PDF" and "/users/x/pdf" count as the same
            // folder.
            if ( Txt_PathUnsigned.ToLower().Equals(Txt_PathSigned.ToLower(), StringComparison.OrdinalIgnoreCase ) )
            {
                MessageDialogHandler.ShowErrorDialog("Die Pfade für unsignierte und signierte PDFs dürfen nicht gleich sein.");
                return;
            }

            // Set only after every check above has passed; each failed check shows an error and
            // leaves the window open.
            OkClicked = true;

            NSApplication.SharedApplication.KeyWindow.Close();
        }

        partial void btn_pathSignedClicked(NSObject sender)
        {
            AskUserForDirectoryPath( txt_pathSigned );
        }

        partial void btn_pathUnsignedClicked(NSObject sender)
        {
            AskUserForDirectoryPath( txt_pathUnsigned );
        }

        partial void btn_testSettingsClicked(NSObject sender)
        {
            if (CardReaderType == CardReaderType.Ctapi && CtApiPortNumber < 0)
            {
                MessageDialogHandler.ShowWarnDialog("Bitte geben Sie eine Portnummer an.");
                return;
            }

            try
            {
                // The reader is built from the current, unsaved field values; the using block
                // disposes it after each test.
                using (ISmartCardManager manager = CardReaderService.CreateReader(CardReaderType, CardReaderIdentifier, CtApiCardTerminalNumber, CtApiPortNumber, CtApiIccPort))
                {
                    try
                    {
                        // Connecting and reading the card show the card type on success; any
                        // failure goes to the inner catch, which can still ask the manager for
                        // details.
                        manager.Connect();
                        var card = manager.GetCard();
                        string message = CardReaderUserMessages.GetCardTypeAsDisplayText(card);
                        MessageDialogHandler.ShowInfoDialog(message);
                    }
                    catch (Exception ex)
                    {
                        string messageText = CardReaderUserMessages.GetErrorMessageOnCardCheck(manager, ex);

                        Log.Error(messageText, ex);

                        MessageDialogHandler.ShowErrorDialog(messageText);
                    }
                    finally
                    {
                        // Runs after success and after failure, so no connection stays open before
                        // disposal.
                        if (manager.IsConnected)
                        {
                            manager.Disconnect();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when CreateReader or disposal throws, so no manager is available for the
                // message text.
                string messageText = CardReaderUserMessages.GetErrorMessageOnCardReaderCheck(ex);

                Log.Error(messageText, ex);

                MessageDialogHandler.ShowErrorDialog(messageText);
            }
        }

        partial void menu_cardReaderSelectionChanged(NSObject sender)
        {
            CurrentCardReader_SelectionChanged();
        }
    }
}
