/*
 * Implements the abstract base of a manual order-entry import plugin. It keeps the plugin
 * configuration, fills OrderPrepare objects from a health card reader and from an ID document
 * scanner, and hands finished orders to the host through ImportDataReady. Subclasses supply the
 * dialog and the create-order window. Start stores the host invoker that every runtime-setting,
 * message and main-thread call goes through, so those helpers only work between Start and
 * Shutdown. Health card data is read synchronously, while ID scans are driven by scanner events
 * that end in a callback writing the scanned fields into an order.
 */
using log4net;
using Pr22;
using Pr22.Exceptions;
using Pr22.Imaging;
using Pr22.Processing;
using Pr22.Task;
using Pr22.Util;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.ManualDataInput.BL.Processing.eGK.v5._2.Allgemein;
using fenlaNex.Connect.ManualDataInput.BL.Processing.eGK.v5._2.Geschuetzt;
using fenlaNex.Connect.ManualDataInput.BL.Processing.eGK.v5._2.Persoenlich;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;
using Telvenor.SmartCardManager;
using Telvenor.SmartCardManager.eCard.eHealth.eGK;
using FieldId = Pr22.Processing.FieldId;
using fenlaNex.Connect.ManualDataInput.BL.Processing.CardReader;
using fenlaNex.Connect.CardReader.Infrastructure;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.Core.Utilities;
using Document = Pr22.Processing.Document;

namespace fenlaNex.Connect.ManualDataInput.BL.Import
{
    /// <summary>
    /// Registered under the component key shown. Concrete subclasses provide the configure dialog
    /// and the create-order window, which the menu item opens and Shutdown closes.
    /// </summary>
    [Component("manual_data_input")]
    public abstract class ImportPlugin : IImportPlugin, IPluginCommon, IDisposable
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ImportPlugin));
        
        /// <summary>
        /// Maps the insurant type code from the card's general insurance data to an insurance type.
        /// In FillOrderPrepareFromCardReader, codes missing from this table leave the enum default.
        /// </summary>
        private static readonly Dictionary<string, OrderPrepareInsuranceType> InsuranceTypes =
            new Dictionary<string, OrderPrepareInsuranceType>()
            {
                { "1", OrderPrepareInsuranceType.Member },
                { "3", OrderPrepareInsuranceType.FamilyInsurance },
                { "5", OrderPrepareInsuranceType.Pensioneer }
            };

        /// <summary>
        /// Accepts both numeric and letter gender codes from the health card, and the card path
        /// falls back to Gender.Unknown for codes not listed. The ID scan path does not use this
        /// table; it checks M and F itself, and F is not a key here.
        /// </summary>
        private static readonly Dictionary<string, Gender> GenderTypes =
            new Dictionary<string, Gender>()
            {
                { "1", Gender.Male },
                { "2", Gender.Female },
                { "M", Gender.Male },
                { "W", Gender.Female },
                { "U", Gender.Unknown },
                { "X", Gender.Undefined },
                { "D", Gender.Diverse }
            };

        private static readonly Dictionary<string, DmpIdentifier> DmpIdentifiers =
            new Dictionary<string, DmpIdentifier>()
            {
                { "1", DmpIdentifier.DiabetesType2 },
                { "2", DmpIdentifier.BreastCancer },
                { "3", DmpIdentifier.CoronaryHeartDisease },
                { "4", DmpIdentifier.DiabetesType1 },
                { "5", DmpIdentifier.Asthma },
                { "6", DmpIdentifier.Copd }
            };

        private static readonly Dictionary<string, SpecialPersonGroup> SpecialPersonGroups =
            new Dictionary<string, SpecialPersonGroup>()
            {
                { "4", SpecialPersonGroup.SozialhilfeEmpfaenger },
                { "6", SpecialPersonGroup.Bvg },
                { "7", SpecialPersonGroup.Sva },
                { "8", SpecialPersonGroup.SvaPauschal },
                { "9", SpecialPersonGroup.Asylbewerber }
            };
        
        /// <summary>
        /// Used as the initial property values, and by SetConfiguration when the matching key is
        /// missing or is not a valid bool.
        /// </summary>
        private const bool DefaultDoCollectBillingInformation = true;
        private const bool DefaultDoCollectMailAndPhoneForScreening = false;

        /// <summary>
        /// Runtime-setting keys under which StoreOrderPrepareTemplate saves the last invoice
        /// recipient and account type. FillOrderPrepareWithTemplateData and GetRecentAccountType
        /// read them back.
        /// </summary>
        private const string RecentInvoiceRecipientTitleKey = "RecentInvoiceRecipientTitle";
        private const string RecentInvoiceRecipientNameKey = "RecentInvoiceRecipientName";
        private const string RecentInvoiceRecipientStreetKey = "RecentInvoiceRecipientStreet";
        private const string RecentInvoiceRecipientZipKey = "RecentInvoiceRecipientZip";
        private const string RecentInvoiceRecipientCityKey = "RecentInvoiceRecipientCity";
        private const string RecentAccountTypeKey = "RecentAccountType";
        
        /// <summary>
        /// Configuration keys shared by SetConfiguration and GetConfiguration. The same strings are
        /// used in both directions, so a saved configuration can be read back.
        /// </summary>
        private const string CardReaderTypeKey = "CardReaderType";
        private const string CardReaderIdentifierKey = "CardReaderIdentifier";
        
        private const string CtApiCardTerminalNumberKey = "CtApiCardTerminalNumber";
        private const string CtApiPortNumberKey = "CtApiPortNumber";
        private const string CtApiIccPortKey = "CtApiIccPort";
        
        private const string IdCardScannerKey = "IdCardScanner";
        private const string DoOcrScanOnIdCardKey = "DoOcrScanOnIdCard";
        private const string DoCollectBillingInformationKey = "DoCollectBillingInformation";
        private const string DoCollectMailAndPhoneForScreeningKey = "DoCollectMailAndPhoneForScreening";

        /// <summary>
        /// Raised by DoOrderPrepare with the normalized orders; the second event argument is always
        /// an empty string here.
        /// </summary>
        public event ImportDataReadyEvent? ImportDataReady;
        
        /// <summary>
        /// Host callback set by Start and cleared by Shutdown. The template, message and
        /// main-thread helpers below all dereference it, so they must run between those two calls.
        /// </summary>
        protected IPluginInvoker _pluginInvoker = null;

        public abstract bool ShowConfigureDialog();

        protected abstract void ShowCreateOrderWindow();
        
        
        protected abstract void CloseCreateOrderWindow();

        #region Plugin

        public string Vendor
        {
            get
            {
                return "telvenor software solutions GmbH & Co. KG";
            }
        }

        public string Name
        {
            get
            {
                return "Manuelle Erfassung";
            }
        }
        
        /// <summary>
        /// The menu item's enable check reads this flag, so the entry is disabled before Start and
        /// after Shutdown.
        /// </summary>
        public bool IsRunning { get; private set; }
        
        public PluginCapabilityMask Capabilities => PluginCapabilityMask.SupportsMultipleInstances | PluginCapabilityMask.IsCacheable;

        /// <summary>
        /// Applies only values that parse. Reader type, identifier and the CT-API numbers keep
        /// their current value when a key is missing or invalid, while the scanner name and the
        /// three flags fall back to null, false or the declared defaults. A port given as "COM3"
        /// fails the plain ushort parse, then the else branch strips "COM" and stores 3. An ICC
        /// port of 0 is rejected, so that property stays at least 1.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            if (configuration.TryGetValue(CardReaderTypeKey, out var cardReaderTypeValue) && Enum.TryParse<CardReaderType>(cardReaderTypeValue, out var cardReaderType))
            {
                CardReaderType = cardReaderType;
            }
            if (configuration.TryGetValue(CardReaderIdentifierKey, out var cardReaderIdentifierValue))
            {
                CardReaderIdentifier = cardReaderIdentifierValue;
            }
            if (
                configuration.TryGetValue(CtApiCardTerminalNumberKey, out var cardTerminalNumberValue) &&
                ushort.TryParse(cardTerminalNumberValue, out var cardTerminalNumber)
            )
            {
                CtApiCardTerminalNumber = cardTerminalNumber;
            }
            if (
                configuration.TryGetValue(CtApiPortNumberKey, out var portNumberValue) &&
                ushort.TryParse(portNumberValue, out var portNumber)
            )
            {
                CtApiPortNumber = portNumber;
            }
            else if (
                configuration.TryGetValue(CtApiPortNumberKey, out portNumberValue) &&
                portNumberValue.StartsWith("COM", StringComparison.OrdinalIgnoreCase) &&
                ushort.TryParse(portNumberValue.Substring("COM".Length), out portNumber)
            )
            {
                CtApiPortNumber = portNumber;
            }
            if (
                configuration.TryGetValue(CtApiIccPortKey, out var iccPortValue) &&
                byte.TryParse(iccPortValue, out var iccPort) &&
                iccPort >= 1
            )
            {
                CtApiIccPort = iccPort;
            }
            // An empty scanner name is treated like a missing one and resets the selection to
            // null.
            if (configuration.TryGetValue(IdCardScannerKey, out var idCardScannerValue) && idCardScannerValue.Length > 0)
            {
                IdCardScanner = idCardScannerValue;
            }
            else
            {
                IdCardScanner = null;
            }
            if (configuration.TryGetValue(DoOcrScanOnIdCardKey, out var doOcrScanOnIdCardValue) && bool.TryParse(doOcrScanOnIdCardValue, out var doOcrScanOnIdCard))
            {
                DoOcrScanOnIdCard = doOcrScanOnIdCard;
            }
            else
            {
                DoOcrScanOnIdCard = false;
            }
            if (configuration.TryGetValue(DoCollectBillingInformationKey, out var doCollectBillingInformationValue) && bool.TryParse(doCollectBillingInformationValue, out var doCollectBillingInformation))
            {
                DoCollectBillingInformation = doCollectBillingInformation;
            }
            else
            {
                DoCollectBillingInformation = DefaultDoCollectBillingInformation;
            }
            if (configuration.TryGetValue(DoCollectMailAndPhoneForScreeningKey, out var doCollectMailAndPhoneForScreeningValue) && bool.TryParse(doCollectMailAndPhoneForScreeningValue, out var doCollectMailAndPhoneForScreening))
            {
                DoCollectMailAndPhoneForScreening = doCollectMailAndPhoneForScreening;
            }
            else
            {
                DoCollectMailAndPhoneForScreening = DefaultDoCollectMailAndPhoneForScreening;
            }
        }

        /// <summary>
        /// Writes every setting back as a string. Numbers and bools use ToString and the enum uses
        /// its name, so each parses again in SetConfiguration. CardReaderIdentifier and
        /// IdCardScanner may be stored as null values.
        /// </summary>
        public IDictionary<string, string> GetConfiguration() => new Dictionary<string, string>
        {
            { CardReaderTypeKey, CardReaderType.ToString() },
            { CardReaderIdentifierKey, CardReaderIdentifier },
            { CtApiCardTerminalNumberKey, CtApiCardTerminalNumber.ToString() },
            { CtApiPortNumberKey, CtApiPortNumber.ToString() },
            { CtApiIccPortKey, CtApiIccPort.ToString() },
            { IdCardScannerKey, IdCardScanner },
            { DoOcrScanOnIdCardKey, DoOcrScanOnIdCard.ToString() },
            { DoCollectBillingInformationKey, DoCollectBillingInformation.ToString() },
            { DoCollectMailAndPhoneForScreeningKey, DoCollectMailAndPhoneForScreening.ToString() },
        };

        /// <summary>
        /// The single menu entry opens the create-order window and is enabled only while IsRunning
        /// is true.
        /// </summary>
        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            yield return new PluginMenuItem("Neuer Auftrag...", ShowCreateOrderWindow, () => IsRunning);
        }

        /// <summary>
        /// Stores the invoker before marking the plugin running, so that anything enabled by
        /// IsRunning finds the invoker already set.
        /// </summary>
        public virtual void Start(IPluginInvoker invoker)
        {
            _pluginInvoker = invoker;
            IsRunning = true;
        }

        /// <summary>
        /// The window close is requested through the invoker on the host's main thread. It
        /// therefore has to be queued before the invoker field is set to null.
        /// </summary>
        public virtual void Shutdown()
        {
            _pluginInvoker.InvokeOnMainThread(CloseCreateOrderWindow);
            
            IsRunning = false;
            _pluginInvoker = null;
        }

        /// <summary>
        /// Pre-fills a new order from the values saved by StoreOrderPrepareTemplate. Each TryGet
        /// result is assigned without checking its return value. The saved account type is applied
        /// only when billing collection is on and a non-default type was stored.
        /// </summary>
        protected void FillOrderPrepareWithTemplateData(ImportPlugin plugin, OrderPrepare orderPrepare)
        {
            _pluginInvoker.TryGetRuntimeSetting(plugin, RecentInvoiceRecipientTitleKey, out var recentInvoiceRecipientTitle);
            orderPrepare.Order.InvoiceRecipient.Title = recentInvoiceRecipientTitle;
            
            _pluginInvoker.TryGetRuntimeSetting(plugin, RecentInvoiceRecipientNameKey, out var recentInvoiceRecipientName);
            orderPrepare.Order.InvoiceRecipient.Name = recentInvoiceRecipientName;
            
            _pluginInvoker.TryGetRuntimeSetting(plugin, RecentInvoiceRecipientStreetKey, out var recentInvoiceRecipientStreet);
            orderPrepare.Order.InvoiceRecipient.Street = recentInvoiceRecipientStreet;
            
            _pluginInvoker.TryGetRuntimeSetting(plugin, RecentInvoiceRecipientZipKey, out var recentInvoiceRecipientZip);
            orderPrepare.Order.InvoiceRecipient.Zip = recentInvoiceRecipientZip;
            
            _pluginInvoker.TryGetRuntimeSetting(plugin, RecentInvoiceRecipientCityKey, out var recentInvoiceRecipientCity);
            orderPrepare.Order.InvoiceRecipient.City = recentInvoiceRecipientCity;
            
            var recentAccountType = GetRecentAccountType(plugin);
            if (DoCollectBillingInformation && recentAccountType != default(OrderPrepareAccountType))
            {
                orderPrepare.Order.Insurance.AccountType = recentAccountType;
            }
        }

        /// <summary>
        /// Returns the enum default when the setting is missing or does not parse.
        /// FillOrderPrepareWithTemplateData treats that default as "nothing stored".
        /// </summary>
        protected OrderPrepareAccountType GetRecentAccountType(ImportPlugin plugin)
        {
            _pluginInvoker.TryGetRuntimeSetting(plugin, RecentAccountTypeKey, out var recentAccountType);
            if (Enum.TryParse(recentAccountType, out OrderPrepareAccountType orderPrepareAccountType))
            {
                return orderPrepareAccountType;
            }

            return default(OrderPrepareAccountType);
        }
        
        /// <summary>
        /// Saves the current recipient fields for the next order. When keepAccountType is false,
        /// the account type is stored as null, so GetRecentAccountType later yields the default and
        /// the next order keeps its own type.
        /// </summary>
        protected void StoreOrderPrepareTemplate(ImportPlugin plugin, OrderPrepare orderPrepare, bool keepAccountType)
        {
            _pluginInvoker.AddRuntimeSetting(plugin, RecentInvoiceRecipientTitleKey, orderPrepare.Order.InvoiceRecipient.Title);
            _pluginInvoker.AddRuntimeSetting(plugin, RecentInvoiceRecipientNameKey, orderPrepare.Order.InvoiceRecipient.Name);
            _pluginInvoker.AddRuntimeSetting(plugin, RecentInvoiceRecipientStreetKey, orderPrepare.Order.InvoiceRecipient.Street);
            _pluginInvoker.AddRuntimeSetting(plugin, RecentInvoiceRecipientZipKey, orderPrepare.Order.InvoiceRecipient.Zip);
            _pluginInvoker.AddRuntimeSetting(plugin, RecentInvoiceRecipientCityKey, orderPrepare.Order.InvoiceRecipient.City);
            _pluginInvoker.AddRuntimeSetting(plugin, RecentAccountTypeKey, keepAccountType ? orderPrepare.Order.Insurance.AccountType.ToString() : null);
        }

        /// <summary>
        /// Runs over every order before raising ImportDataReady, changing the orders in place. A
        /// null array skips the loop and is still passed to the event unchanged.
        /// </summary>
        protected void DoOrderPrepare(OrderPrepare[] orderPrepare)
        {
            if (orderPrepare != null)
            {
                foreach (var order in orderPrepare)
                {
                    // Without billing collection, every order is a screening order, billed to another
                    // invoice recipient. The check below then keeps its invoice recipient.
                    if (!DoCollectBillingInformation)
                    {
                        order.Order.Insurance.AccountType = OrderPrepareAccountType.OtherInvoiceRecipient;
                    }
                
                    // Invoice recipient details are only sent with orders for another invoice
                    // recipient and are cleared for every other account type.
                    if (order.Order.Insurance.AccountType != OrderPrepareAccountType.OtherInvoiceRecipient)
                    {
                        order.Order.InvoiceRecipient.Title = String.Empty;
                        order.Order.InvoiceRecipient.Name = String.Empty;
                        order.Order.InvoiceRecipient.Street = String.Empty;
                        order.Order.InvoiceRecipient.Zip = String.Empty;
                        order.Order.InvoiceRecipient.City = String.Empty;
                    }
                }
            }
            
            ImportDataReady?.Invoke(this, new ImportDataReadyEventArgs(orderPrepare, ""));
        }

        /// <summary>
        /// A health card read is possible only when a reader type other than None is configured.
        /// </summary>
        protected bool IsCardConfigured() => CardReaderType != CardReaderType.None;
        
        /// <summary>
        /// Reads the inserted health card and overwrites insurance and patient fields in place.
        /// Each app on the card is handled separately: the insurance-data app fills insurance
        /// fields, the personal-data app fills the patient, and each stamps
        /// LastReadTimeOfInsuranceCard. Any exception, including XML or date parse errors, becomes
        /// an error message for the user instead of propagating. Fields written before the failure
        /// therefore stay set.
        /// </summary>
        protected void FillOrderPrepareFromCardReader(OrderPrepare orderPrepare, bool keepAccountType)
        {
            // The using declaration disposes the reader when the method ends; the finally block
            // below disconnects it first if it is still connected.
            using var cardReader = CardReaderService.CreateReader(CardReaderType, CardReaderIdentifier, CtApiCardTerminalNumber, CtApiPortNumber, CtApiIccPort);
            try
            {
                cardReader.Connect();
                var gesundheitskarte = cardReader.GetCard();
                // A missing card only produces a warning and leaves the order untouched; the
                // finally block still runs.
                if (gesundheitskarte == null)
                {
                    _pluginInvoker.ShowMessage(CardReaderUserMessages.CardIsMissing, PluginMessageType.Warning);
                    return;
                }
            
                foreach (ISCApp sCApp in gesundheitskarte.Apps)
                {
                    if (sCApp is AppVD appVd)
                    {
                        // Geschuetzte Versichertendaten
                        {
                            XmlSerializer xmlSerializer = new XmlSerializer(typeof(GeschuetzteVersichertendaten52));
                            using (var ms = new MemoryStream(appVd.GVD))
                            {
                                if (xmlSerializer.Deserialize(ms) is GeschuetzteVersichertendaten52 gvd)
                                {
                                    // An empty or unparsable value resets the field to the enum
                                    // default, so a card without these entries clears earlier
                                    // values. Parsing goes through Enum.TryParse by name or
                                    // number, not through the lookup tables above.
                                    orderPrepare.Order.SpecialPersonGroup = (gvd.BesonderePersonengruppe?.Length > 0 && Enum.TryParse<SpecialPersonGroup>(gvd.BesonderePersonengruppe, out var specialPersonGroup)) ? specialPersonGroup : default(SpecialPersonGroup);
                                    orderPrepare.Order.DmpIdentifier = (gvd.DMP_Kennzeichnung?.Length > 0 && Enum.TryParse<DmpIdentifier>(gvd.DMP_Kennzeichnung, out var dmpIdentifier)) ? dmpIdentifier : default(DmpIdentifier);
                                }
                            }
                        }
                        
                        // Allgemeine Versicherungsdaten
                        {
                            XmlSerializer xmlSerializer = new XmlSerializer(typeof(AllgemeineVersicherungsdaten52));
                            using (var ms = new MemoryStream(appVd.VD))
                            {
                                if (xmlSerializer.Deserialize(ms) is AllgemeineVersicherungsdaten52 vd)
                                {
                                    // When the caller keeps the account type, the stored or
                                    // selected type stays. Otherwise reading a health card always
                                    // switches the order to PanelPatient.
                                    if (!keepAccountType)
                                    {
                                        orderPrepare.Order.Insurance.AccountType = OrderPrepareAccountType.PanelPatient;
                                    }
                                    
                                    // Card dates are eight digits in year-month-day order. An
                                    // empty or missing value becomes null, while a malformed one
                                    // throws and ends the read in the catch block.
                                    orderPrepare.Order.Insurance.InsuranceCoverageBeginning = vd.Versicherter.Versicherungsschutz.Beginn?.Length > 0 ? DateTime.ParseExact(vd.Versicherter.Versicherungsschutz.Beginn, "yyyyMMdd", CultureInfo.InvariantCulture) : (DateTime?)null;
                                    orderPrepare.Order.Insurance.InsuranceCoverageEnding = vd.Versicherter.Versicherungsschutz.Ende?.Length > 0 ? DateTime.ParseExact(vd.Versicherter.Versicherungsschutz.Ende, "yyyyMMdd", CultureInfo.InvariantCulture) : (DateTime?)null;
                                    orderPrepare.Order.Insurance.HealthInsuranceNumber = vd.Versicherter.Versicherungsschutz.Kostentraeger.Kostentraegerkennung ?? "";
                                    orderPrepare.Order.Insurance.HealthInsuranceName = vd.Versicherter.Versicherungsschutz.Kostentraeger.Name ?? "";
                                    // An empty or unknown insurant type falls back to the enum
                                    // default.
                                    orderPrepare.Order.Insurance.InsuranceType = vd.Versicherter.Zusatzinfos?.ZusatzinfosGKV?.Versichertenart?.Length > 0 && InsuranceTypes.TryGetValue(vd.Versicherter.Zusatzinfos?.ZusatzinfosGKV?.Versichertenart, out var insuranceType) ? insuranceType : default(OrderPrepareInsuranceType);
                                    orderPrepare.Order.Insurance.Wop = vd.Versicherter.Zusatzinfos.ZusatzinfosGKV?.Zusatzinfos_Abrechnung_GKV?.WOP ?? "";
                                }
                            }
                        }
                        
                        orderPrepare.Order.Insurance.LastReadTimeOfInsuranceCard = DateTime.Now;
                    }
                    if (sCApp is AppPD appPd)
                    {
                        // Persoenliche Versichertendaten
                        {
                            XmlSerializer xmlSerializer = new XmlSerializer(typeof(PersoenlicheVersichertendaten52));
                            using (var ms = new MemoryStream(appPd.PD))
                            {
                                if (xmlSerializer.Deserialize(ms) is PersoenlicheVersichertendaten52 pd)
                                {
                                    // The birth date is parsed without an empty check, so a
                                    // missing or malformed value throws before any of the
                                    // following patient fields are written.
                                    orderPrepare.Patient.DateOfBirth = new DateZero(DateTime.ParseExact(pd.Versicherter.Person.Geburtsdatum, "yyyyMMdd", CultureInfo.InvariantCulture));
                                    // Empty or unlisted gender codes become Gender.Unknown rather
                                    // than keeping the previous value.
                                    orderPrepare.Patient.Gender = (pd.Versicherter.Person.Geschlecht?.Length > 0 && GenderTypes.TryGetValue(pd.Versicherter.Person.Geschlecht, out var gender)) ? gender : Gender.Unknown;
                                    orderPrepare.Patient.Lastname = pd.Versicherter.Person.Nachname ?? "";
                                    orderPrepare.Patient.AdditionalName = pd.Versicherter.Person.Namenszusatz ?? "";
                                    // Missing address blocks yield empty strings rather than null,
                                    // so both post box and street address are overwritten on every
                                    // successful read.
                                    orderPrepare.Patient.PostBox.CountryCode = pd.Versicherter.Person.PostfachAdresse?.Land?.Wohnsitzlaendercode ?? "";
                                    orderPrepare.Patient.PostBox.City = pd.Versicherter.Person.PostfachAdresse?.Ort ?? "";
                                    orderPrepare.Patient.PostBox.PostBox = pd.Versicherter.Person.PostfachAdresse?.Postfach ?? "";
                                    orderPrepare.Patient.PostBox.Zip = pd.Versicherter.Person.PostfachAdresse?.Postleitzahl ?? "";
                                    orderPrepare.Patient.Address.Number = pd.Versicherter.Person.StrassenAdresse?.Hausnummer ?? "";
                                    orderPrepare.Patient.Address.CountryCode = pd.Versicherter.Person.StrassenAdresse?.Land?.Wohnsitzlaendercode ?? "";
                                    orderPrepare.Patient.Address.City = pd.Versicherter.Person.StrassenAdresse?.Ort ?? "";
                                    orderPrepare.Patient.Address.Zip = pd.Versicherter.Person.StrassenAdresse?.Postleitzahl ?? "";
                                    orderPrepare.Patient.Address.Street = pd.Versicherter.Person.StrassenAdresse?.Strasse ?? "";
                                    orderPrepare.Patient.Title = pd.Versicherter.Person.Titel ?? "";
                                    orderPrepare.Patient.Firstname = pd.Versicherter.Person.Vorname ?? "";
                                    orderPrepare.Patient.PreWord = pd.Versicherter.Person.Vorsatzwort ?? "";
                                    // The insurant id is stored on the order's insurance, not on
                                    // the patient.
                                    orderPrepare.Order.Insurance.InsurantId = pd.Versicherter.Versicherten_ID ?? "";
                                }
                            }
                        }
                        
                        orderPrepare.Order.Insurance.LastReadTimeOfInsuranceCard = DateTime.Now;
                    }
                }
            }
            catch (Exception e)
            {
                // The message is derived from both the reader and the exception, so
                // reader-specific failures can be reported differently.
                var errorMessage = CardReaderUserMessages.GetErrorMessageOnCardCheck(cardReader, e);
                _pluginInvoker.ShowMessage(errorMessage, PluginMessageType.Error);
            }
            finally
            {
                if (cardReader.IsConnected)
                {
                    cardReader.Disconnect();
                }
            }
        }

        #endregion

        #region IDisposable Support

        public void Dispose()
        {
        }

        #endregion
        
        #region CardReaderConfiguration
        
        /// <summary>
        /// These values go to CardReaderService.CreateReader together with the type and identifier.
        /// The ICC port starts at 1, the same lower bound SetConfiguration enforces.
        /// </summary>
        public CardReaderType CardReaderType { get; set; }

        public string? CardReaderIdentifier { get; set; }
        
        public ushort CtApiCardTerminalNumber { get; set; }
        
        public ushort CtApiPortNumber { get; set; }
        
        public byte CtApiIccPort { get; set; } = 1;
        
        #endregion

        #region Id-Card
        
        public string? IdCardScanner { get; set; } = null;
        
        public bool DoOcrScanOnIdCard { get; set; } = false;
        
        public bool DoCollectBillingInformation { get; set; } = DefaultDoCollectBillingInformation;
        
        public bool DoCollectMailAndPhoneForScreening { get; set; } = DefaultDoCollectMailAndPhoneForScreening;
        
        /// <summary>
        /// The device is created by EnableIdCardUsage and released by DisableIdCardUsage. The task
        /// is set by StartIdCardScan and cleared after OnScanFinished's background wait.
        /// </summary>
        private DocumentReaderDevice _idCardReader = null;
        private TaskControl _idCardScannerTask = null;

        /// <summary>
        /// Ensures IdCardPresent fires once per placement, even when the device reports Present and
        /// NoMove repeatedly.
        /// </summary>
        private bool _cardIsPresent = false;

        public event EventHandler? IdCardPresent;
        
        public event EventHandler? IdCardRemoved;
        
        /// <summary>
        /// Carries a callback rather than data: the handler calls it with the order to fill, and
        /// the callback copies the scanned fields into that order.
        /// </summary>
        public event EventHandler<Action<OrderPrepare>>? IdCardRead;

        public event EventHandler? NoIdCardDetected;
        
        public event EventHandler? IdCardSupportInitializing;

        public event EventHandler? IdCardSupportInitialized;
        
        public event EventHandler? IdCardScanning;

        public event EventHandler? IdCardScanned;

        public event EventHandler? IdCardScannerNotAvailable;

        #region Event-Triggers
        
        protected virtual void OnIdCardPresent() { IdCardPresent?.Invoke(this, EventArgs.Empty); }

        protected virtual void OnIdCardRemoved() { IdCardRemoved?.Invoke(this, EventArgs.Empty); }
        
        protected virtual void OnIdCardRead(Action<OrderPrepare> applyDataCallback) { IdCardRead?.Invoke(this, applyDataCallback); }
        
        protected virtual void OnNoIdCardDetected() { NoIdCardDetected?.Invoke(this, EventArgs.Empty); }

        protected virtual void OnIdCardSupportInitializing() { IdCardSupportInitializing?.Invoke(this, EventArgs.Empty); }
        
        protected virtual void OnIdCardSupportInitialized() { IdCardSupportInitialized?.Invoke(this, EventArgs.Empty); }
        
        protected virtual void OnIdCardScanning() { IdCardScanning?.Invoke(this, EventArgs.Empty); }
        
        protected virtual void OnIdCardScanned() { IdCardScanned?.Invoke(this, EventArgs.Empty); }
        
        protected virtual void OnIdCardScannerNotAvailable() { IdCardScannerNotAvailable?.Invoke(this, EventArgs.Empty); }
        
        #endregion
        
        /// <summary>
        /// A missing native library is logged and treated like an empty device list, so callers
        /// simply skip ID card support.
        /// </summary>
        protected bool IsIdCardScannerAvailable()
        {
            try
            {
                return DocumentReaderDevice.GetDeviceList().Count > 0;
            }
            catch (DllNotFoundException e)
            {
                Log.Error("Library for ID-Card reader seems not to be available.", e);
                return false;
            }
        }

        /// <summary>
        /// Static, so the list can be read without a plugin instance. It returns an empty array
        /// when the native library is missing.
        /// </summary>
        public static string[] GetSupportedIdCardScanner()
        {
            try
            {
                return DocumentReaderDevice.GetDeviceList().ToArray();
            }
            catch (DllNotFoundException e)
            {
                Log.Error("Library for ID-Card reader seems not to be available.", e);
                return Array.Empty<string>();
            }
        }
        
        /// <summary>
        /// True only when the configured scanner name is among the devices currently listed.
        /// </summary>
        protected bool IsIdCardScannerConfigured() => GetSupportedIdCardScanner().Contains(IdCardScanner);
        
        /// <summary>
        /// Closes any previous device first, so calling this again re-creates the reader and resets
        /// the presence flag. Opening the device and starting detection run on a background task.
        /// IdCardSupportInitialized is raised there in every outcome, after
        /// IdCardScannerNotAvailable if opening fails with a ProgramFault. Both initialization
        /// events are therefore raised off the calling thread.
        /// </summary>
        protected void EnableIdCardUsage()
        {
            if (!IsIdCardScannerAvailable())
            {
                Log.Debug("No ID-Card reader available.");

                return;
            }
            
            DisableIdCardUsage();
            
            OnIdCardSupportInitializing();
            
            _idCardReader = new DocumentReaderDevice();
            
            _idCardReader.PresenceStateChanged += OnPresenceStateChanged;
            
            _idCardReader.DeviceUpdate += OnDeviceUpdate;
            
            _idCardReader.ScanFinished += OnScanFinished;
            
            _cardIsPresent = false;
            
            Task.Run(() =>
            {
                try
                {
                    Log.Debug("Use device '" + IdCardScanner + "'");
                    _idCardReader.UseDevice(IdCardScanner);
                    
                    Log.Debug("Start detection task");
                    _idCardReader.Scanner.StartTask(FreerunTask.Detection());
                }
                catch (ProgramFault e)
                {
                    Log.Error("Usage if ID-Card scanner failed", e);
                    OnIdCardScannerNotAvailable();
                }
                finally
                {
                    OnIdCardSupportInitialized();
                }
            });
        }

        /// <summary>
        /// Returns at once when no device is open. Otherwise it closes, disposes and clears the
        /// device, so a later EnableIdCardUsage starts fresh.
        /// </summary>
        protected void DisableIdCardUsage()
        {
            if (_idCardReader == null)
            {
                return;
            }
            
            _idCardReader.Close();
            _idCardReader.Dispose();
            _idCardReader = null;
        }

        /// <summary>
        /// Scans the first page under white and infrared light; the result arrives later through
        /// OnScanFinished. The device must already have been created by EnableIdCardUsage. A busy
        /// scanner is only logged, after IdCardScanning was already raised.
        /// </summary>
        protected void StartIdCardScan()
        {
            if (!IsIdCardScannerAvailable())
            {
                Log.Warn("No Id-Card reader available.");

                return;
            }
            
            DocScannerTask scannerTask = new DocScannerTask();
            scannerTask.Add(Light.White).Add(Light.Infra);

            Log.Debug("Start scanning.");

            try
            {
                OnIdCardScanning();
                
                _idCardScannerTask = _idCardReader.Scanner.StartScanning(scannerTask, PagePosition.First);
            }
            catch (ResourceBusy e)
            {
                Log.Warn("Resource busy", e);
            }
        }

        /// <summary>
        /// Holds the analyzed document that GetField reads for every field lookup.
        /// </summary>
        private struct Doc
        {
            public Document? MrzDoc;
        }

        /// <summary>
        /// Tries each source in order and returns the first non-empty value. For example, with Mrz
        /// then Viz, an empty MRZ field falls through to the visual zone. A source lacking the
        /// field is logged and skipped. When no source yields text, the result is an empty string,
        /// never null.
        /// </summary>
        private static string GetField(FieldId fieldId, FieldSource[] fieldSourcesToTry, ref Doc doc)
        {
            foreach (FieldSource fieldSource in fieldSourcesToTry)
            {
                try
                {
                    var content = doc.MrzDoc.GetField(fieldSource, fieldId)?.GetBestStringValue() ?? "";
                    if (content.Length > 0)
                    {
                        Log.Debug($"Got field {fieldId} from {fieldSource}");
                        return content;
                    }
                }
                catch (EntryNotFound e)
                {
                    Log.Warn($"Error while retrieving field {fieldId} from source {fieldSource}", e);
                }
            }

            return "";
        }

        private void OnPresenceStateChanged(object sender, Pr22.Events.DetectionEventArgs e)
        {
            Log.Debug($@"{nameof(DocumentReaderDevice.PresenceStateChanged)} > {nameof(e.State)}: {e.State}");
            
            // Only the first Present or NoMove after an empty state counts. Empty is handled every
            // time it is reported and raises IdCardRemoved even if no card was flagged.
            if (!_cardIsPresent && (e.State == PresenceState.Present || e.State == PresenceState.NoMove))
            {
                // Card is placed on scanner
                _cardIsPresent = true;

                OnIdCardPresent();
            }
            else if (e.State == PresenceState.Empty)
            {
                // no Card attached to scanner
                _cardIsPresent = false; 
                
                OnIdCardRemoved();
            }
        }

        /// <summary>
        /// Only logs device update progress. Parts 1, 2, 4 and 5 get their own debug text, and any
        /// other number is logged at info level.
        /// </summary>
        private void OnDeviceUpdate(object sender, Pr22.Events.UpdateEventArgs e)
        {
            switch (e.part)
            {
                case 1:
                    Log.Debug("Reading calibration file from device.");
                    break;
                case 2:
                    Log.Debug("Scanner firmware update.");
                    break;
                case 4:
                    Log.Debug("RFID reader firmware update.");
                    break;
                case 5:
                    Log.Debug("License update.");
                    break;
                default:
                    Log.Info($@"Unknown {nameof(e.part)}-number in {nameof(DocumentReaderDevice.DeviceUpdate)} > {nameof(e.part)}: {e.part}");
                    break;
            }
        }

        /// <summary>
        /// Handles a finished scan page and ignores failed scans. It analyzes the page's MRZ, plus
        /// the visual zone when OCR is enabled, and collects names, sex, birth date, document type
        /// and number, plus the residence address when OCR is on. It then raises NoIdCardDetected
        /// or IdCardRead. Finally it waits for the scanner task on a background thread and raises
        /// IdCardScanned.
        /// </summary>
        private void OnScanFinished(object sender, Pr22.Events.PageEventArgs e)
        {
            Log.Debug($@"{nameof(DocumentReaderDevice.ScanFinished)} > {nameof(e.Status)}: {e.Status}");
            
            if (e.Status != ErrorCodes.NoError)
            {
                return;
            }

            Gender? gender = null;

            #region Declare read vars
            
            // Name
            string? lastname = null;
            
            // Vorname
            string? firstname = null;
            
            // Namenszusatz, Adelstitel, Präpositionen
            string? additionalName = null;
            
            // Anschrift
            string? address = null;
            
            // document-type (ID, PP, RP)
            string? documentType = null;
            
            // Personalausweisnummer, Reisepassnummer oder Ersatzpapiernummer
            string? documentNumber = null;
            
            DateZero? dob = null;

            #endregion
            
            // The page and the analyzed document are both disposed before any event is raised, so
            // the callback later works only on the extracted strings.
            using (Page page = _idCardReader.Scanner.GetPage(e.Page))
            {
                EngineTask engTask = new EngineTask();
                engTask.Add(FieldSource.Mrz, FieldId.All);
                if (DoOcrScanOnIdCard)
                {
                    engTask.Add(FieldSource.Viz, FieldId.All);
                }
                
                Doc doc;
                doc.MrzDoc = _idCardReader.Engine.Analyze(page, engTask);

                try
                {
                    // The MRZ is always tried first; the visual zone serves only as a fallback,
                    // and only when OCR is on.
                    FieldSource[] fieldSourcesToTry = DoOcrScanOnIdCard ? new[] { FieldSource.Mrz, FieldSource.Viz } : new[] { FieldSource.Mrz };

                    // Document-Type
                    documentType = GetField(FieldId.DocumentCodeAnalyzed, fieldSourcesToTry, ref doc);
                    if (documentType.Length > 0)
                    {
                        Log.Info($"Card type detected: {documentType}");
                    }
                    else
                    {
                        Log.Warn("Unknown card type. Try to read anyway.");
                    }

                    // Personalausweisnummer, Reisepassnummer oder Ersatzpapiernummer
                    documentNumber = GetField(FieldId.DocumentNumber, fieldSourcesToTry, ref doc);
                    
                    // Surename
                    lastname = GetField(FieldId.PrimaryId, fieldSourcesToTry, ref doc);
                    if (lastname.Length > 0)
                    {
                        // The secondary id is appended after a space and trailing spaces are
                        // trimmed. Primary "A" with secondary "B" gives "A B"; with an empty
                        // secondary id the result stays "A".
                        lastname += (" " + GetField(FieldId.SecondaryId, fieldSourcesToTry, ref doc)).TrimEnd();
                    }

                    // Vorname
                    firstname = GetField(FieldId.Firstname, fieldSourcesToTry, ref doc);
                    
                    // Namenszusatz, Adelstitel, Präpositionen
                    additionalName = GetField(FieldId.Honorific, fieldSourcesToTry, ref doc);
                    
                    // Geschlecht
                    var genderReadout = GetField(FieldId.Sex, fieldSourcesToTry, ref doc);
                    // Only the exact letters M and F map to a gender. Anything else leaves gender
                    // null, so the callback keeps the order's current value.
                    if(genderReadout.Equals("M", StringComparison.Ordinal))
                    {
                        gender = Gender.Male;
                    }
                    else if (genderReadout.Equals("F", StringComparison.Ordinal))
                    {
                        gender = Gender.Female;
                    }

                    // Geburtstag
                    string? dobString = GetField(FieldId.DateOfBirth, fieldSourcesToTry, ref doc);
                    // Tries a dash-separated year-month-day form first, then a dotted
                    // day.month.year form. Any other text leaves dob null.
                    if (dobString.Length > 0 &&
                        (DateTime.TryParseExact(
                             dobString,
                             "yyyy-MM-dd",
                             CultureInfo.InvariantCulture,
                             DateTimeStyles.None,
                             out var _dob)
                         ||
                         DateTime.TryParseExact(
                             dobString,
                             "dd.MM.yyyy",
                             CultureInfo.InvariantCulture,
                             DateTimeStyles.None,
                             out _dob)
                        )
                       )
                    {
                        dob = new DateZero(_dob);
                    }

                    // Anschrift
                    if (DoOcrScanOnIdCard)
                    {
                        address = GetField(FieldId.ResidenceAddress, fieldSourcesToTry, ref doc);
                    }
                }
                finally
                {
                    doc.MrzDoc?.Dispose();
                }
            }

            // NoIdCardDetected is raised only when every person field came back empty. Document
            // type, number or address alone do not count as a read.
            if (firstname.Length == 0 && additionalName.Length == 0 && lastname.Length == 0 && dob == null && gender is null)
            {
                OnNoIdCardDetected();
            }
            else
            {
                // The lambda captures the read values. It runs whenever a handler invokes it,
                // possibly later, and writes into whichever order is passed in.
                OnIdCardRead(orderPrepare =>
                {
                    // The address is applied only when OCR produced one. Its fields are cleared
                    // first, then each line is sorted: lines with an OT part go to the city, lines
                    // beginning with a recognized postal code add zip, city and country, and other
                    // lines that parse as a street add street and number. Values from several
                    // lines are joined with spaces.
                    if (address?.Length > 0 && address.Split('\n') is { Length: > 0 } adr)
                    {
                        orderPrepare.Patient.Address.Zip = "";
                        orderPrepare.Patient.Address.City = "";
                        orderPrepare.Patient.Address.CountryCode = "";
                        orderPrepare.Patient.Address.Street = "";
                        orderPrepare.Patient.Address.Number = "";

                        foreach (var adrLine in adr)
                        {
                            var indexOfOt = adrLine.IndexOf(" OT ", StringComparison.OrdinalIgnoreCase);
                            var startsWithOt = adrLine.StartsWith("OT ", StringComparison.OrdinalIgnoreCase);

                            // Matches " OT " with letters directly on both sides, as in "A OT B".
                            // Lines too short for that, or with non-letters around it, fall
                            // through to the next checks.
                            if (indexOfOt > 0 && adrLine.Length > indexOfOt + " OT x".Length && char.IsLetter(adrLine.Substring(indexOfOt - 1, 1)[0]) && char.IsLetter(adrLine.Substring(indexOfOt + " OT ".Length, 1)[0]))
                            {
                                orderPrepare.Patient.Address.City = String.Join(" ", new[] { orderPrepare.Patient.Address.City, adrLine.Trim() }).Trim();
                            }
                            else if (startsWithOt && adrLine.Length >= "OT x".Length && char.IsLetter(adrLine.Substring(0, 1)[0]))
                            {
                                orderPrepare.Patient.Address.City = String.Join(" ", new[] { orderPrepare.Patient.Address.City, adrLine.Trim() }).Trim();
                            }
                            else
                            {
                                var locationInfo = AddressHelper.GetLocationInfo(adrLine);

                                // The postal code must stand at the very start of the line, so a
                                // number inside a street line is not taken as a zip.
                                if (!string.IsNullOrEmpty(locationInfo.PostalCode) && !string.IsNullOrEmpty(locationInfo.City) && adrLine.StartsWith(locationInfo.PostalCode, StringComparison.Ordinal))
                                {
                                    orderPrepare.Patient.Address.Zip = String.Join(" ", new[] { orderPrepare.Patient.Address.Zip, locationInfo.PostalCode.Trim() }).Trim();
                                    orderPrepare.Patient.Address.City = String.Join(" ", new[] { orderPrepare.Patient.Address.City, locationInfo.City.Trim() }).Trim();
                                    orderPrepare.Patient.Address.CountryCode = String.Join(" ", new[] { orderPrepare.Patient.Address.CountryCode, locationInfo.CountryCode.Trim() }).Trim();
                                }
                                else
                                {
                                    var addressInfo = AddressHelper.GetAddressInfo(adrLine);

                                    if (!string.IsNullOrEmpty(addressInfo.Street))
                                    {
                                        orderPrepare.Patient.Address.Street = String.Join(" ", new[] { orderPrepare.Patient.Address.Street, addressInfo.Street.Trim() }).Trim();
                                        orderPrepare.Patient.Address.Number = String.Join(" ", new[] { orderPrepare.Patient.Address.Number, addressInfo.Housenumber.Trim() }).Trim();
                                    }
                                }
                            }
                        }
                    }
                    
                    // The fallbacks matter only for values that stay null. Names come from
                    // GetField as empty strings rather than null, so an empty name still
                    // overwrites the order's value, while an unread birth date or gender leaves
                    // the existing value in place.
                    orderPrepare.Patient.Firstname = firstname ?? orderPrepare.Patient.Firstname;
                    orderPrepare.Patient.AdditionalName = additionalName ?? orderPrepare.Patient.AdditionalName;
                    orderPrepare.Patient.Lastname = lastname ?? orderPrepare.Patient.Lastname;
                    orderPrepare.Patient.DateOfBirth = dob ?? orderPrepare.Patient.DateOfBirth;
                    orderPrepare.Patient.Gender = gender ?? orderPrepare.Patient.Gender;
                    // Document details go only to screening patients. The type is taken from the
                    // leading letters of the analyzed code: ID or PP, and anything else is
                    // Unknown.
                    if (orderPrepare.Patient is ScreeningPatient scPa)
                    {
                        if (documentType?.StartsWith("ID") ?? false)
                        {
                            scPa.IdDocumentType = IdDocumentType.IdCard;
                        }
                        else if (documentType?.StartsWith("PP") ?? false)
                        {
                            scPa.IdDocumentType = IdDocumentType.Passport;
                        }
                        else
                        {
                            scPa.IdDocumentType = IdDocumentType.Unknown;
                        }

                        scPa.IdNumber = documentNumber;
                    }
                });
            }
            
            // Waits for the scanner task off the event thread, then clears the task field.
            Task.Run(() =>
            {
                _idCardScannerTask.Wait();
                _idCardScannerTask = null;
            });
            
            // Raised right away, without waiting for the background wait above to finish.
            OnIdCardScanned();
        }
        
        #endregion Id-Card
    }
}
