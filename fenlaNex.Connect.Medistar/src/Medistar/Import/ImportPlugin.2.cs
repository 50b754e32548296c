/*
 * Watches one configured file path and, when a file with that name is created, reads it on a
 * background task as code page 437 text made of "KEY:value" lines. Known keys are mapped onto an
 * OrderPrepare through the contentHandlers table, and every other key becomes an attachment. The
 * finished order goes out through ImportDataReady. Start must run first: it stores the invoker
 * used for error messages and builds the watcher from InputFile, which SetConfiguration or
 * ShowConfigureDialog set beforehand. The filesToProcess list, locked on itself, is shared between
 * the watcher's event thread and the worker tasks so that one path is never worked on twice at the
 * same time.
 */
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.Core.Utilities;
using fenlaNex.Connect.Medistar.Import.Configuration;
using fenlaNex.Connect.Shared;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace fenlaNex.Connect.Medistar.Import {

  /// <summary>
  /// MEF exports this class under the IImportPlugin contract.
  /// </summary>
  [Export(typeof(IImportPlugin))]
  [Component("medistar_import")]
  public class ImportPlugin : IImportPlugin {

    /// <summary>
    /// Bounds both the wait for the writer to release the file and the delete retries; the read
    /// itself has its own 15 second limit in TryToReadAllLines.
    /// </summary>
    private const int FileTryAccessTimeoutInSeconds = 30;

    static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ImportPlugin));

    public event ImportDataReadyEvent ImportDataReady;
    /// <summary>
    /// Wraps the single order in an array; transformerCommand is the value of the last COMMAND line
    /// in the file, or empty if there is none.
    /// </summary>
    private void OnImportDataReadyEvent(OrderPrepare data, string transformerCommand = "") {
      ImportDataReady?.Invoke(this, new ImportDataReadyEventArgs(new[] { data }, transformerCommand));
    }

    /// <summary>
    /// PluginInvoker stays null until Start, so errors raised before that are dropped without a
    /// message.
    /// </summary>
    private void ShowError(string message) {
      PluginInvoker?.ShowMessage(message, PluginMessageType.Error);
    }
    private void ShowError(Exception exception) {
      ShowError(exception.ToString());
    }

    /// <summary>
    /// When set, an order whose insurance name contains "Heilfürsorge" and whose insurant number
    /// and ID contain no letter is forced to a public account after the normal account type
    /// derivation.
    /// </summary>
    public bool AutoDetectHeilfuersorgeAsPanelPatient { get; set; } = false;

    /// <summary>
    /// Null while stopped or when no path is configured; filesToProcess holds the full paths that
    /// are currently being worked on.
    /// </summary>
    FileSystemWatcher fileWatcher = null;
    List<string> filesToProcess = new List<string>();

    public string Vendor {
      get {
        // Reads the company name from the version resource of the assembly file this plugin was
        // loaded from.
        var fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
        return fileVersionInfo.CompanyName;
      }
    }

    public string Name {
      get {
        return "Medistar";
      }
    }

    public bool IsRunning { get; private set; }

    public PluginCapabilityMask Capabilities {
      get {
        return PluginCapabilityMask.ImportTransformationCommand;
      }
    }

    IPluginInvoker PluginInvoker { get; set; }

    protected virtual void Dispose(bool disposing) {
      if (disposing) {
      }
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    string InputFile { get; set; }

    /// <summary>
    /// The dialog edits copies of the settings, which are written back only on OK; the watcher is
    /// built in Start, so a new path takes effect on the next Start.
    /// </summary>
    public bool ShowConfigureDialog() {
      var form = new ImportConfigurationForm();
      form.ImportFile = this.InputFile;
      form.AutoDetectHeilfuersorgeAsPanelPatient = this.AutoDetectHeilfuersorgeAsPanelPatient;
      using (form) {
        if (form.ShowDialog() == DialogResult.OK) {
          this.InputFile = form.ImportFile;
          this.AutoDetectHeilfuersorgeAsPanelPatient = form.AutoDetectHeilfuersorgeAsPanelPatient;
          return true;
        } else {
          return false;
        }
      }
    }

    public void SetConfiguration(IDictionary<string, string> configuration) {
      // A missing InputFile becomes empty, which Start treats as no path at all.
      this.InputFile = configuration.ContainsKey("InputFile") ? configuration["InputFile"] : "";
      // A missing or unparseable flag leaves the current value untouched instead of resetting it
      // to false.
      if (configuration.TryGetValue("AutoDetectHeilfuersorgeAsPanelPatient", out string autoDetectHeilfuersorgeAsPanelPatientString) && bool.TryParse(autoDetectHeilfuersorgeAsPanelPatientString, out bool autoDetectHeilfuersorgeAsPanelPatient)) {
        this.AutoDetectHeilfuersorgeAsPanelPatient = autoDetectHeilfuersorgeAsPanelPatient;
      }
    }

    public IDictionary<string, string> GetConfiguration() {
      // The flag is written with bool.ToString ("True"/"False"), which bool.TryParse in
      // SetConfiguration reads back, so the values round-trip.
      return new Dictionary<string, string>()
                   {
                       { "InputFile", this.InputFile },
                       { "AutoDetectHeilfuersorgeAsPanelPatient", this.AutoDetectHeilfuersorgeAsPanelPatient.ToString() }
                   };
    }

    public IEnumerable<PluginMenuItem> GetMenuItems() {
      throw new NotSupportedException();
    }

    public void Start(IPluginInvoker invoker) {
      PluginInvoker = invoker;

      // Disposing an earlier watcher lets Start be called again, for example after reconfiguring,
      // without leaving two watchers active.
      if (fileWatcher != null) {
        fileWatcher.Dispose();
        fileWatcher = null;
      }

      // Environment variables are expanded, so a value like %TEMP%\order.txt works; the directory
      // part becomes the watched Path and the file name part the Filter.
      var inputFile = String.IsNullOrWhiteSpace(InputFile) ? null : EnvironmentVariablesHelper.ExpandEnvironmentVariables(InputFile);
      if (inputFile == null) {
        Log.Warn("No import file path given for Medistar import plugin.");
      } else {
        fileWatcher = new FileSystemWatcher() {
          Path = Path.GetDirectoryName(inputFile),
          Filter = Path.GetFileName(inputFile),
          NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.LastAccess,
        };

        // Only Created is handled, so a file overwritten in place does not trigger an import; a
        // Created event for a path already in work is ignored.
        fileWatcher.Created += (_, e) => {
          lock (filesToProcess) {
            if (!filesToProcess.Contains(e.FullPath)) {
              filesToProcess.Add(e.FullPath);
              ProcessFileAsync(e.FullPath);
            }
          }
        };

        // Watcher errors, such as an internal buffer overflow, are reported through the invoker.
        fileWatcher.Error += (_, e) => {
          ShowError(e.GetException());
        };

        fileWatcher.EnableRaisingEvents = true;
      }

      // Set even when no path was given and nothing is being watched.
      IsRunning = true;
    }

    /// <summary>
    /// Tasks that were already started are not cancelled and may still raise ImportDataReady after
    /// this.
    /// </summary>
    public void Shutdown() {
      if (fileWatcher != null) {
        fileWatcher.Dispose();
        fileWatcher = null;
      }
      IsRunning = false;
    }

    /// <summary>
    /// Keys are matched case-sensitively against the text before the first colon, and each handler
    /// receives the trimmed value. Where two keys write the same field, the later line wins: VS and
    /// CARD both set InsuranceType, KIK and CARD both set HealthInsuranceNumber, and KVNR and CARD
    /// both set BillingVKNR.
    /// </summary>
    Dictionary<string, Action<OrderPrepare, string>> contentHandlers = new Dictionary<string, Action<OrderPrepare, string>>() {
      { "VS", (order, value) => {
        // Any value other than M, F or R, including an empty one, resets the insurance type to
        // unspecified.
        switch(value) {
          case "M": {
            order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.OrderPrepareInsuranceTypeStatutory;
            break;
          }
          case "F": {
            order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.OrderPrepareInsuranceTypePrivate;
            break;
          }
          case "R": {
            order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.OrderPrepareInsuranceTypeServiceSelfPayer;
            break;
          }
          default: {
            order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.OrderPrepareInsuranceTypeUnspecified;
            break;
           }
        }
      }},
      { "ADR", (order, value) => {
        // Splits at the first comma only, so "12345 Town,Main Street 5" gives "12345 Town" as
        // location and "Main Street 5" as street part; a value without a comma changes nothing.
        string[] address = value.Split(new char[] { ',' }, 2);
        if (address.Length == 2) {
          var locationInfo = AddressHelper.GetLocationInfo(address[0]);
          var addressInfo = AddressHelper.GetAddressInfo(address[1]);
          order.Patient = order.Patient ?? new OrderPreparePatient();
          order.Patient.Address = order.Patient.Address ?? new OrderPreparePatientAddress();
          order.Patient.Address.City = locationInfo.City;
          order.Patient.Address.CountryCode = locationInfo.CountryCode;
          order.Patient.Address.Number = addressInfo.Housenumber;
          order.Patient.Address.Street = addressInfo.Street;
          order.Patient.Address.Zip = locationInfo.PostalCode;
        }
      }},
      {"GESCH", (order, value) => {
        // Any value other than M, W or X, including an empty one, gives GenderNotSet.
        switch(value) {
          case "M": {
            order.Patient.Gender = Gender.GenderMale; // male
            break;
          }
          case "W": {
            order.Patient.Gender = Gender.GenderFemale; // female
            break;
          }
          case "X": {
            order.Patient.Gender = Gender.GenderDiverse; // diverse
            break;
          }
          default: {
            order.Patient.Gender = Gender.GenderNotSet; // unbekannt
            break;
          }
        }
      }},
      {"PATNAM", (order, value) => {
        // Expects "Lastname,Firstname" with a limit of two parts, so "Doe,Jane,Ann" gives last
        // name "Doe" and first name "Jane,Ann"; a value without a comma sets only the last name.
        string[] names = value.Split(new char[] { ',' }, 2);
        if (names.Length >= 2) {
          order.Patient.Firstname = names[1];
        }
        if (names.Length >= 1) {
          order.Patient.Lastname = names[0];
        }
      }},
      { "PATGEB", (order, value) => {
        // Parse date of birth: day, month and two-digit year
        if(value.Length >= 8 && Int32.TryParse(value.Substring(0, 2), out int day) &&  Int32.TryParse(value.Substring(3, 2), out int month) && Int32.TryParse(value.Substring(6, 2), out int year)){
          // Day, month and year are read from positions 0, 3 and 6, as in "05.03.87". A year above
          // the current year's last two digits goes to the 1900s and any other to the 2000s, so
          // with the current year ending in 24, "87" becomes 1987 and "10" becomes 2010.
          year += year > DateTime.Now.Year % 100 ? 1900 : 2000;
          order.Patient.DateOfBirth = new DateZero(year, month, day);
        }
      } },
      {"VERNUM", (order, value) => {
        // A value with any letter is stored as InsurantId; all other values, including empty ones,
        // go to InsurantNumber.
        if(!String.IsNullOrEmpty(value) && value.Any(x => Char.IsLetter(x))) {
          order.Order.Insurance.InsurantId = value;
        }else {
          order.Order.Insurance.InsurantNumber = value;
        }
      }},
      {"PATNUM", (order, value) => {
        order.Patient.ExternalPatientId = value;
      }},
      {"KIK", (order, value) => {
        // Internal health insurance number without IK prefix (7 characters)
        if(value.Length == 9) {
          order.Order.Insurance.HealthInsuranceNumber = value;
        }else if (value.Length == 7) {
          // A 7-character number gets the prefix "10", so "1234567" becomes "101234567"; lengths
          // other than 7 or 9 are ignored.
          order.Order.Insurance.HealthInsuranceNumber = $"10{value}";
        }
      }},
      {"KBEZ", (order, value) => {
        order.Order.Insurance.HealthInsuranceName = value;
      }},
      {"FKASSRE", (order, value) => {
      }},
      {"KVNR", (order, value) => {
        order.Order.Insurance.BillingVKNR = value;
      }},
      {"LANR", (order, value) => {
        order.Order.Lanr = value;
      }},
      {"BSNR", (order, value) => {
        order.Order.Bsnr = value;
      }},
      {"CARD", (order, value) => {
        // Insured insurance card data
        if(value.Length == 51) {
          // Fixed-width record of exactly 51 characters, and all other lengths are ignored. The
          // layout is: 0-1 WOP, 2 person type, 5-6 DMP code, 7-15 VKNR, 16-23 card read date,
          // 24-31 coverage end, 32-36 billing VKNR and 37-44 coverage start.
          var wop = value.Substring(0,2).Trim();
          if(!string.IsNullOrWhiteSpace(wop)) {
            order.Order.Insurance.Wop = wop;
          }
          // Person types 1, 3 and 5 set both the insurance type and a public account; any other
          // character leaves both as they were.
          char personType = value[2];
          if(personType == '1') {
            order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.OrderPrepareInsuranceTypeStatutory;
            order.Order.Insurance.AccountType = OrderPrepareAccountType.Public;
          }else if(personType == '3') {
            order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.OrderPrepareInsuranceTypePrivate;
            order.Order.Insurance.AccountType = OrderPrepareAccountType.Public;
          }else if(personType == '5') {
            order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.OrderPrepareInsuranceTypeServiceSelfPayer;
            order.Order.Insurance.AccountType = OrderPrepareAccountType.Public;
          }    
          // A code missing from DmpIdentifiers gives DmpNotSet; " 2" trims to "2" and gives type 2
          // diabetes.
          var dmpString = value.Substring(5,2).Trim();
          if(dmpString.Length > 0) {
            order.Order.DmpIdentifier = order.Order.DmpIdentifier = DmpIdentifiers.ContainsKey(dmpString) ? DmpIdentifiers[dmpString] : DmpIdentifier.DmpNotSet; //0 = Nicht angegeben
          }
          var insuranceVKNR = value.Substring(7, 9).Trim();
          if(insuranceVKNR.Length > 0) {
            order.Order.Insurance.HealthInsuranceNumber = insuranceVKNR;
          }
          // The dates use ddMMyyyy; an all-zero or unparseable date leaves the field unchanged.
          var paperDataString = value.Substring(16, 8).Trim();
          if (value.Length > 0 && !paperDataString.Equals("00000000")) {
            if (DateTime.TryParseExact(paperDataString, "ddMMyyyy", null, System.Globalization.DateTimeStyles.AssumeLocal, out DateTime paperDataDate)) {
              order.Order.Insurance.LastReadTimeOfInsuranceCard = paperDataDate;
            }
          }
          var endOfInsuranceString = value.Substring(24, 8).Trim();
          if (endOfInsuranceString.Length > 0 && !endOfInsuranceString.Equals("00000000")) {
            if (DateTime.TryParseExact(endOfInsuranceString, "ddMMyyyy", null, System.Globalization.DateTimeStyles.AssumeLocal, out DateTime endOfInsuranceDate)) {
              order.Order.Insurance.InsuranceCoverageEnding = endOfInsuranceDate;
            }
          }
          // "00000" here later makes the account private if no person type has set it.
          var billingVKNRstring = value.Substring(32, 5)?.Trim();
          if (billingVKNRstring.Length > 0) {           
            order.Order.Insurance.BillingVKNR = billingVKNRstring;
          }
          var startOfInsuranceString = value.Substring(37, 8).Trim();
          if (startOfInsuranceString.Length > 0 && !startOfInsuranceString.Equals("00000000")) {
            if (DateTime.TryParseExact(startOfInsuranceString, "ddMMyyyy", null, System.Globalization.DateTimeStyles.AssumeLocal, out DateTime startOfInsuranceDate)) {
              order.Order.Insurance.InsuranceCoverageBeginning = startOfInsuranceDate;
            }
          }
        }
      }}
    };

    /// <summary>
    /// Retries every 125 ms for up to 15 seconds, and any exception counts as a failed attempt.
    /// Lines are split on Environment.NewLine, which is CRLF on Windows.
    /// </summary>
    private bool TryToReadAllLines(string path, Encoding encoding, out string[] lines, out byte[] rawData) {
      rawData = new byte[] { };
      lines = new string[] { };
      bool readSuccessful = false;
      var timeout = DateTime.Now.AddSeconds(15);
      do {
        try {
          rawData = File.ReadAllBytes(path);
          lines = encoding.GetString(rawData).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
          readSuccessful = true;
        } catch {
          readSuccessful = false;
          Thread.Sleep(125);
        }
      } while (!readSuccessful && timeout > DateTime.Now);
      return readSuccessful;
    }

    /// <summary>
    /// Runs on a pool task and is not awaited, so the Created handler returns at once.
    /// </summary>
    private void ProcessFileAsync(string filePath) {
      Task.Factory.StartNew(() => {
        Trace.WriteLine($"Process import file '{filePath}'");
        var timeout = DateTime.Now.AddSeconds(FileTryAccessTimeoutInSeconds);

        bool fileLocked = true;
        do {
          try {
            // Opening with FileShare.None and closing at once checks that the writer has released
            // the file. IOException and UnauthorizedAccessException count as locked and are retried
            // every 125 ms for up to 30 s.
            using (File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            fileLocked = false;
          } catch (IOException) {
            fileLocked = true;
            Thread.Sleep(125);
          } catch (UnauthorizedAccessException) {
            fileLocked = true;
            Thread.Sleep(125);
          }

        } while (fileLocked && timeout > DateTime.Now);

        if (!fileLocked) {
          try {
            string transformationCommand = "";
            // The same encoding decodes the lines, encodes the attachments of unhandled fields and
            // has its name recorded below.
            Encoding encoding = Encoding.GetEncoding(437);
            if (TryToReadAllLines(filePath, encoding, out string[] lines, out byte[] rawData)) {
              var order = new OrderPrepare();

              foreach (string current in lines) {
                // Splits at the first colon, so "A:b:c" gives key "A" and value "b:c". "KEY:" and
                // ":value" leave one entry and are skipped, and keys are not trimmed.
                string[] fieldData = current.Split(new char[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (fieldData.Length == 2) {
                  // COMMAND matches in any case and has no handler, so it is also stored as an
                  // unhandled field attachment; its value is not trimmed.
                  if (fieldData[0].Equals("COMMAND", StringComparison.OrdinalIgnoreCase)) {
                    transformationCommand = fieldData[1];
                  }

                  if (contentHandlers.ContainsKey(fieldData[0])) {
                    contentHandlers[fieldData[0]].Invoke(order, fieldData[1]?.Trim());
                  } else {
                    // The untrimmed value is re-encoded, and a repeated key gives one attachment
                    // per line.
                    order.Attachments.Add(new OrderAttachment() {
                      Name = "Medistar.UnhandledField." + fieldData[0],
                      Data = encoding.GetBytes(fieldData[1]),
                    });
                  }
                }
              }

              // always delete import file to mark its content as processed
              var deleteTimeout = DateTime.Now.AddSeconds(FileTryAccessTimeoutInSeconds);
              // The file is deleted before the event is raised. If it still cannot be deleted
              // after 30 seconds, processing goes on anyway, and no new Created event fires while
              // the file remains.
              while (File.Exists(filePath) && deleteTimeout > DateTime.Now) {
                try {
                  File.Delete(filePath);
                } catch {
                  Thread.Sleep(125);
                }
              }

              // Runs only when no CARD person type has set the account. An empty or "00000"
              // billing VKNR gives private, and an unspecified insurance type gives private.
              // Statutory, private or self-payer insurance gives public. For example, VS "M" with
              // KVNR "12345" gives public, while KVNR "00000" gives private.
              if (order.Order.Insurance.AccountType == OrderPrepareAccountType.Unspecified) {
                if (order.Order.Insurance.BillingVKNR == "00000" || order.Order.Insurance.BillingVKNR == "") {
                  order.Order.Insurance.AccountType = OrderPrepareAccountType.Private;
                } else if (order.Order.Insurance.InsuranceType == OrderPrepareInsuranceType.OrderPrepareInsuranceTypeUnspecified) {
                  order.Order.Insurance.AccountType = OrderPrepareAccountType.Private;
                } else if (order.Order.Insurance.InsuranceType == OrderPrepareInsuranceType.OrderPrepareInsuranceTypeStatutory || order.Order.Insurance.InsuranceType == OrderPrepareInsuranceType.OrderPrepareInsuranceTypePrivate || order.Order.Insurance.InsuranceType == OrderPrepareInsuranceType.OrderPrepareInsuranceTypeServiceSelfPayer) {
                  order.Order.Insurance.AccountType = OrderPrepareAccountType.Public;
                }
              }

              // A null number or ID counts as containing no letter, because the comparison is
              // against true.
              if (AutoDetectHeilfuersorgeAsPanelPatient && !string.IsNullOrWhiteSpace(order.Order.Insurance?.HealthInsuranceName) && 
                  order.Order.Insurance.HealthInsuranceName.IndexOf("Heilfürsorge", StringComparison.CurrentCultureIgnoreCase) >= 0 &&
                  order.Order.Insurance.InsurantNumber?.Any(x => Char.IsLetter(x)) != true && order.Order.Insurance.InsurantId?.Any(x => Char.IsLetter(x)) != true) {  // Nummer und ID enthalten keinen Buchstaben
                Log.Debug($"Kassenname enthält 'Heilfürsorge' und Versichertennummer und -ID enthält keinen Buchstaben: Auftrag wird als Kassenauftrag markiert.");
                order.Order.Insurance.AccountType = OrderPrepareAccountType.Public;
              }

              // Keeps the file's bytes exactly as read, next to the parsed fields.
              order.Attachments.Add(new OrderAttachment() {
                Name = "Medistar.RawData",
                Data = rawData,
              });
              // Stores the encoding's BodyName as UTF-8 bytes; converting its UTF-16 bytes gives
              // the same result as encoding the name directly.
              order.Attachments.Add(new OrderAttachment() {
                Name = "Medistar.UsedEncoding",
                Data = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, Encoding.Unicode.GetBytes(encoding.BodyName)),
              });

              // Raised on the worker task's thread, not the thread that called Start.
              OnImportDataReadyEvent(order, transformationCommand);
            }
          } catch (Exception ex) {
            // Any exception from parsing or a handler is shown to the user, and no event is raised
            // for that file.
            ShowError(ex.ToString());
          } finally {
            // Releasing the path lets a later Created event for the same name be processed again.
            lock (filesToProcess) {
              if (filesToProcess.Contains(filePath)) {
                filesToProcess.Remove(filePath);
              } else {
                Debug.WriteLine("File {0} not in process list.", filePath);
              }
            }
          }
        } else {
          // A file locked for longer than the timeout stays where it is and is not retried until
          // another Created event for it.
          Log.WarnFormat("File access to file {0} failed for about {1} seconds. File ignored.", filePath, FileTryAccessTimeoutInSeconds);
          lock (filesToProcess) {
            filesToProcess.Remove(filePath);
          }
        }
      });
    }

    /// <summary>
    /// Maps the CARD DMP codes "1" to "6"; the lookup uses the code after trimming.
    /// </summary>
    private static Dictionary<string, DmpIdentifier> DmpIdentifiers = new Dictionary<string, DmpIdentifier>() {
      { "1", DmpIdentifier.DmpDiabetesType1},
      { "2", DmpIdentifier.DmpDiabetesType2},
      { "3", DmpIdentifier.DmpAsthmaBronchialae},
      { "4", DmpIdentifier.DmpKoronareHerzkrankheiten},
      { "5", DmpIdentifier.DmpBrustkrebs},
      { "6", DmpIdentifier.DmpChronischObstruktiveLungenerkrankungenCOPD}
    };
  }
}
