/*
 * Watches one configured path for newly created files, parses each as colon-separated key/value
 * lines into an OrderPrepare, and passes the result to the host through the ImportDataReady event.
 * InputFile is read only by Start, so a path changed through SetConfiguration or the dialog takes
 * effect on the next Start. Each Created event records the path in filesToProcess and starts a
 * task that waits for exclusive access, reads and decodes the file, applies contentHandlers per
 * key, deletes the file, derives the account type and raises the event. Errors go to the invoker
 * passed to Start, and Shutdown disposes the watcher.
 */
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
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.Core.Structures;
using fenlaNex.Connect.Core.Utilities;
using fenlaNex.Connect.Medistar.Import.Configuration;
using fenlaNex.Connect.Shared;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;
using log4net;

namespace fenlaNex.Connect.Medistar.Import
{
	/// <summary>
	/// Exported through MEF as an IImportPlugin; the host drives it through Start and Shutdown and
	/// receives parsed orders from ImportDataReady.
	/// </summary>
	[Export(typeof(IImportPlugin))]
	[Component("medistar_import")]
	public class ImportPlugin : IImportPlugin
	{
#pragma warning disable 0169
		/// <summary>
		/// Replaced on each Start and disposed in Shutdown; null while no input file is configured
		/// or the plugin is stopped.
		/// </summary>
		private FileSystemWatcher fileWatcher;
		/// <summary>
		/// Deadline for both the exclusive-access wait and the delete loop in ProcessFileAsync;
		/// TryToReadAllLines uses its own 15-second limit.
		/// </summary>
		private const int FileTryAccessTimeoutInSeconds = 30;

		public event ImportDataReadyEvent ImportDataReady;

		private void OnImportDataReadyEvent(OrderPrepare data, string transformerCommand = "")
		{
			// Copying the delegate to a local means a handler removed on another thread between
			// the null check and the call cannot cause a NullReferenceException.
			ImportDataReadyEvent eventToRaise = ImportDataReady;

			if (eventToRaise != null)
			{
				// Each imported file yields one order, wrapped in a one-element array; the
				// transformer command is the last COMMAND value in the file, or empty.
				eventToRaise(this, new ImportDataReadyEventArgs(new[] { data }, transformerCommand));
			}
		}

		private void ShowError(string message)
		{
			// PluginInvoker is set only by Start, so errors raised before that are dropped without
			// a message.
			IPluginInvoker invoker = PluginInvoker;

			if (invoker != null)
			{
				invoker.ShowMessage(message, PluginMessageType.Error, "fenlaNex");
			}
		}

		private void ShowError(Exception exception)
		{
			this.ShowError(exception.ToString());
		}
#pragma warning restore 0169

		#region IPluginCommon implementation

		public string Vendor
		{
			get
			{
				// The vendor is the CompanyName from the file version resource of the assembly
				// containing this plugin.
				var assemblyLocation = Assembly.GetExecutingAssembly().Location;
				var fileVersionInfo = FileVersionInfo.GetVersionInfo(assemblyLocation);

				return fileVersionInfo.CompanyName;
			}
		}

		public string Name
		{
			get
			{
				return "Medistar";
			}
		}

		public bool IsRunning { get; private set; }

		/// <summary>
		/// Only the configuration dialog is advertised, matching GetMenuItems, which throws.
		/// </summary>
		public PluginCapabilityMask Capabilities
		{
			get { return PluginCapabilityMask.ConfigurationDialog; }
		}

		#endregion

		#region IImportPlugin members

		private IPluginInvoker PluginInvoker { get; set; }

		protected virtual void Dispose(bool disposing)
		{ }

		public void Dispose()
		{
			Dispose(true);
			// Dispose(bool) is empty, so the watcher is released only through Shutdown.
			GC.SuppressFinalize(this);
		}

		private string InputFile { get; set; }

		public bool AutoDetectHeilfuersorgeAsPanelPatient { get; set; }


		public bool ShowConfigureDialog()
		{
			using (var dialog = new ImportConfigurationForm())
			{
				// The dialog starts from the current values, which are copied back only on OK;
				// cancelling leaves the configuration and the running watcher unchanged.
				dialog.ImportFile = this.InputFile;
				dialog.AutoDetectHeilfuersorgeAsPanelPatient = this.AutoDetectHeilfuersorgeAsPanelPatient;

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					this.InputFile = dialog.ImportFile;
					this.AutoDetectHeilfuersorgeAsPanelPatient = dialog.AutoDetectHeilfuersorgeAsPanelPatient;

					return true;
				}

				return false;
			}
		}

		public void SetConfiguration(IDictionary<string, string> configuration)
		{
			// A missing InputFile key clears the path, which makes Start log a warning and watch
			// nothing.
			this.InputFile = configuration.ContainsKey("InputFile") ? configuration["InputFile"] : "";

			string autoDetectHeilfuersorgeAsPanelPatientStr;
			bool autoDetectHeilfuersorgeAsPanelPatient;

			// The flag changes only when the key exists and parses with bool.TryParse; otherwise
			// the previous value stays.
			if (configuration.TryGetValue("AutoDetectHeilfuersorgeAsPanelPatient", out autoDetectHeilfuersorgeAsPanelPatientStr) && bool.TryParse(autoDetectHeilfuersorgeAsPanelPatientStr, out autoDetectHeilfuersorgeAsPanelPatient))
			{
				this.AutoDetectHeilfuersorgeAsPanelPatient = autoDetectHeilfuersorgeAsPanelPatient;
			}
		}

		public IDictionary<string, string> GetConfiguration()
		{
			// bool.ToString yields "True" or "False", which SetConfiguration parses back, so the
			// dictionary round-trips.
			return new Dictionary<string, string>()
			{
				{ "InputFile", this.InputFile },
				{ "AutoDetectHeilfuersorgeAsPanelPatient", AutoDetectHeilfuersorgeAsPanelPatient.ToString() }
			};
		}

		public IEnumerable<PluginMenuItem> GetMenuItems()
		{
			throw new NotSupportedException();
		}

		public void Start(IPluginInvoker invoker)
		{
			// Stored first so ShowError can reach the host from the watcher's Error event and from
			// processing tasks.
			this.PluginInvoker = invoker;

			// disable previous watcher
			if (this.fileWatcher != null)
			{
				// Without this, a second Start would leave the old watcher raising events
				// alongside the new one.
				this.fileWatcher.Dispose();
				this.fileWatcher = null;
			}


			// Whitespace-only paths count as absent; environment variables are expanded by
			// EnvironmentVariablesHelper before the path is split into directory and name.
			string file = String.IsNullOrWhiteSpace(this.InputFile) ? null : EnvironmentVariablesHelper.ExpandEnvironmentVariables(this.InputFile);


			if (file == null)
			{
				Log.Warn("No import file path given for Medistar import plugin.");
			}
			else
			{
				// The directory is watched with the file name as filter, so only files of that
				// name there raise events; NotifyFilters.FileName is what lets creation events
				// fire.
				this.fileWatcher = new FileSystemWatcher()
				{
					Path = Path.GetDirectoryName(file),
					Filter = Path.GetFileName(file),
					NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.LastAccess
				};

				// Only Created is handled, so rewriting a file that already exists is not picked
				// up. The lock and the Contains check stop a second task for a path still in
				// progress. ProcessFileAsync removes the entry when it is done.
				this.fileWatcher.Created += (_, e) =>
				{
					lock (this.filesToProcess)
						if (!this.filesToProcess.Contains(e.FullPath))
						{
							this.filesToProcess.Add(e.FullPath);
							// Returns at once; the lock wait and parsing run in a Task, so the
							// watcher thread is not blocked.
							this.ProcessFileAsync(e.FullPath);
						}
				};

				this.fileWatcher.Error += (_, e) =>
				{
					// Watcher failures, such as an overflowing internal buffer, are shown to the
					// user; the watcher is not restarted here.
					this.ShowError(e.GetException());
				};

				// start watcher
				this.fileWatcher.EnableRaisingEvents = true;
			}

			// Set even when no path was configured, so IsRunning does not mean a file is being
			// watched.
			this.IsRunning = true;
		}


		public void Shutdown()
		{
			if (this.fileWatcher != null)
			{
				// Processing tasks already started are not cancelled; they finish and can still
				// raise ImportDataReady.
				this.fileWatcher.Dispose();
				this.fileWatcher = null;
			}

			this.IsRunning = false;
		}

		private static ILog Log = LogManager.GetLogger(typeof(ImportPlugin));

		private bool TryToReadAllLines(string path, Encoding encoding, out string[] lines, out byte[] rawData)
		{
			// Empty arrays keep the out values defined when every attempt fails.
			rawData = new byte[0];
			lines = new string[0];

			bool trySucceeded = false;

			var maxTryTime = DateTime.Now.AddSeconds(15);

			do
			{
				try
				{
					// Any exception is treated as transient and retried every 125 ms; the do-while
					// makes at least one attempt even if the deadline has passed.
					rawData = File.ReadAllBytes(path);
					// A trailing newline yields a final empty line, which the parser skips because
					// it has no colon.
					lines = encoding.GetString(rawData).Split(new[] { Environment.NewLine }, StringSplitOptions.None);

					trySucceeded = true;
				}
				catch
				{
					trySucceeded = false;

					Thread.Sleep(125);
				}
			}
			while (!trySucceeded && maxTryTime > DateTime.Now);

			return trySucceeded;
		}

		#endregion

		/// <summary>
		/// Holds the file that is processed right now (after creation and file is accessable)
		/// </summary>
		private List<string> filesToProcess = new List<string>();

		/// <summary>
		/// Maps each key before the first colon to an action that writes its value into the order;
		/// lookup is case-sensitive and unlisted keys become UnhandledField attachments. Handlers
		/// run in file order, so a later line overwrites an earlier one, e.g. a CARD line after a
		/// VS line replaces the insurance type.
		/// </summary>
		Dictionary<string, Action<OrderPrepare, string>> contentHandlers = new Dictionary<string, Action<OrderPrepare, string>>
		{
			{ "VS", (order, value) =>
				{
					// Unknown codes, including an empty value, reset the type to Unknown instead
					// of keeping an earlier value.
					switch (value)
					{
						case "M":
							order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Member;
							break;
						case "F":
							order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.FamilyInsurance;
							break;
						case "R":
							order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Pensioneer;
							break;
						default:
							order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Unknown;
							break;
					}
				}
			},
			{ "ADR", (order, value) =>
				{
					// Split at the first comma only: the part before goes to GetLocationInfo, the
					// rest to GetAddressInfo; a value without a comma changes nothing.
					var addressSeparated = value.Split(new[] { ',' }, 2);

					if (addressSeparated.Length == 2)
					{
						var location = AddressHelper.GetLocationInfo(addressSeparated[0]);
						var address = AddressHelper.GetAddressInfo(addressSeparated[1]);

						// Patient and Address are created on demand here.
						order.Patient = order.Patient ?? new OrderPreparePatient();
						order.Patient.Address = order.Patient.Address ?? new OrderPreparePatientAddress();

						order.Patient.Address.City = location.City;
						order.Patient.Address.CountryCode = location.CountryCode;
						order.Patient.Address.Number = address.Housenumber;
						order.Patient.Address.Street = address.Street;
						order.Patient.Address.Zip = location.PostalCode;
					}
				}
			},
			{ "GESCH", (order, value) =>
				{
					switch (value)
					{
						case "M":
							order.Patient.Gender = Gender.Male;
							break;
						case "W":
							order.Patient.Gender = Gender.Female;
							break;
						case "X":
							order.Patient.Gender = Gender.Diverse;
							break;
						default:
							order.Patient.Gender = Gender.Undefined;
							break;
					}
				}
			},
			{ "PATNAM", (order, value) =>
				{
					// With a limit of 2, "A,B,C" gives lastname "A" and firstname "B,C"; a value
					// without a comma sets only the lastname and keeps any earlier firstname.
					var patname = value.Split(new[] { ',' }, 2);

					if (patname.Length >= 2)
					{
						order.Patient.Firstname = patname[1];
					}

					if (patname.Length >= 1)
					{
						order.Patient.Lastname = patname[0];
					}
				}
			},
			{ "PATGEB", (order, value) =>
				{
					// DD.MM.YY
					int day;
					int month;
					int year;

					// Reads day, month and two-digit year at positions 0, 3 and 6; the separators
					// are not checked, and values shorter than 8 characters leave the birth date
					// unset.
					if (value.Length >= 8 && int.TryParse(value.Substring(0, 2), out day) && int.TryParse(value.Substring(3, 2), out month) && int.TryParse(value.Substring(6, 2), out year))
					{
						// Years above the current year's last two digits go to the 1900s, others
						// to the 2000s: if the current year ends in 30, 45 becomes 1945 and 15
						// becomes 2015.
						year += year > (DateTime.Now.Year % 100) ? 1900 : 2000;

						order.Patient.DateOfBirth = new DateZero(year, month, day);
					}
				}
			},
			{ "VERNUM", (order, value) =>
				{
					// Values containing any letter are stored as InsurantId, numeric or empty ones
					// as InsurantNumber; the Heilfürsorge check later applies the same letter
					// test.
					if (!String.IsNullOrEmpty(value) && value.Any(x => char.IsLetter(x)))
					{
						order.Order.Insurance.InsurantId = value;
					}
					else
					{
						order.Order.Insurance.InsurantNumber = value;
					}
				}
			},
			{ "PATNUM", (order, value) =>
				{
					order.Patient.ExternalPatientId = value;
				}
			},
			{ "KIK", (order, value) =>
				{
					// Nine characters are kept as they are, seven get "10" prepended (1234567
					// becomes 101234567), other lengths are ignored.
					if (value.Length == 9)
					{
						order.Order.Insurance.HealthInsuranceNumber = value;
					}
					else if (value.Length == 7)
					{
						order.Order.Insurance.HealthInsuranceNumber = "10" + value;
					}
				}
			},
			{ "KBEZ", (order, value) =>
				{
					order.Order.Insurance.HealthInsuranceName = value;
				}
			},
			{ "FKASSRE", (order, value) =>
				{
					// NOT SUPPORTED
				}
			},
			{ "KVNR", (order, value) =>
				{
					// KVNR and CARD both write BillingVKNR; the later line wins, though a blank
					// CARD segment does not overwrite.
					order.Order.Insurance.BillingVKNR = value;
				}
			},
			{ "LANR", (order, value) =>
				{
					order.Order.Lanr = value;
				}
			},
			{ "BSNR", (order, value) =>
				{
					order.Order.Bsnr = value;
				}
			},
			{ "CARD", (order, value) =>
				{
					// Ref.: KVK-Beschreibung-Stand  05_2006 (Datei ist im Internet verfügbar)
					if (value.Length == 51)
					{
						// WOP
						var wop = value.Substring(0, 2).Trim();

						// A 51-character value is read at fixed positions: 0–1 WOP, 2 type, 5–6
						// DMP, 7–15 KVK, 16–23 valid until, 24–31 remark end, 32–36 VKNR, 37–44
						// valid from. Any other length skips the whole field, which keeps every
						// Substring below in range; blank segments leave earlier values.
						if (!String.IsNullOrWhiteSpace(wop))
						{
							order.Order.Insurance.Wop = wop;
						}

						// Kostenträgerkennung
						var typeId = value[2];
						
						// Only '1', '3' and '5' set the type and mark a panel patient; any other
						// character leaves both, so the account type is derived later in
						// ProcessFileAsync.
						if (typeId == '1')
						{
							order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Member;
							order.Order.Insurance.AccountType = OrderPrepareAccountType.PanelPatient;
						}
						else if (typeId == '3')
						{
							order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.FamilyInsurance;
							order.Order.Insurance.AccountType = OrderPrepareAccountType.PanelPatient;
						}
						else if (typeId == '5')
						{
							order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Pensioneer;
							order.Order.Insurance.AccountType = OrderPrepareAccountType.PanelPatient;
						}

						// Versichertenstatus DMP-Kennzeichen
						var dmp = value.Substring(5, 2).Trim();

						if (dmp.Length > 0)
						{
							// Leading zeros are dropped before the lookup, so "04" is looked up as
							// "4"; a code absent from InternalDmpIdentifiers.Map becomes Unknown
							// before the cast to DmpIdentifier.
							dmp = dmp.TrimStart('0');

							InternalDmpIdentifier internalDmpIdentifier;

							if (!InternalDmpIdentifiers.Map.TryGetValue(dmp, out internalDmpIdentifier))
							{
								internalDmpIdentifier = InternalDmpIdentifier.Unknown;
							}

							order.Order.DmpIdentifier = (DmpIdentifier)internalDmpIdentifier;
						}

						// Krankenversichertennummer (KVK)
						var kvk = value.Substring(7, 9).Trim();

						if (kvk.Length > 0)
						{
							order.Order.Insurance.HealthInsuranceNumber = kvk;
						}

						// Versichertenstatus aktuelles Quartal Gültigkeit bis
						var validuntil = value.Substring(16, 8).Trim();

						DateTime dt;

						// An all-zero date is skipped before parsing, and any string that does not
						// parse as ddMMyyyy leaves the field unchanged.
						if (value.Length > 0 && !validuntil.Equals("00000000") && DateTime.TryParseExact(validuntil, "ddMMyyyy", null, System.Globalization.DateTimeStyles.AssumeLocal, out dt))
						{
							order.Order.Insurance.LastReadTimeOfInsuranceCard = dt;
						}

						// Bemerkungsfeld Ende
						var remarkend = value.Substring(24, 8).Trim();

						if (remarkend.Length > 0 && !remarkend.Equals("00000000") && DateTime.TryParseExact(remarkend, "ddMMyyyy", null, System.Globalization.DateTimeStyles.AssumeLocal, out dt))
						{
							order.Order.Insurance.InsuranceCoverageEnding = dt;
						}

						// Verkehrsnummer Abrechnung (VKNR)
						var vknr = value.Substring(32, 5).Trim();

						if (vknr.Length > 0)
						{
							order.Order.Insurance.BillingVKNR = vknr;
						}

						// Gültigkeit Anfang
						var validfrom = value.Substring(37, 8).Trim();

						if (validfrom.Length > 0 && !validfrom.Equals("00000000") && DateTime.TryParseExact(validfrom, "ddMMyyyy", null, System.Globalization.DateTimeStyles.AssumeLocal, out dt))
						{
							order.Order.Insurance.InsuranceCoverageBeginning = dt;
						}
					}
				}
			}
		};

		/// <summary>
		/// Fire-and-forget: the task is not returned, and exceptions after the access wait are
		/// caught and shown.
		/// </summary>
		private void ProcessFileAsync(string filePath)
		{
			Task.Factory.StartNew(() =>
				{
					Trace.WriteLine(String.Format("Process import file '{0}'", filePath));

					var maxTryTime = DateTime.Now.AddSeconds(FileTryAccessTimeoutInSeconds);

					bool stillLocked = true;

					do
					{
						try
						{
							// Opening with FileShare.None succeeds only when no other handle is
							// open, i.e. the writer has finished; the handle is closed at once and
							// failures retry every 125 ms.
							using (File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
							{ }

							stillLocked = false;
						}
						catch (IOException)
						{
							stillLocked = true;

							Thread.Sleep(125);
						}
						catch (UnauthorizedAccessException)
						{
							stillLocked = true;

							Thread.Sleep(125);
						}
					}
					while (stillLocked && maxTryTime > DateTime.Now);

					if (!stillLocked)
					{
						try
						{
							var transformerCommand = "";

							// The file is decoded with code page 437; the same encoding turns
							// unhandled values back into bytes, and its name is attached below.
							var encoding = Encoding.GetEncoding(437);

							string[] lines;
							byte[] rawData;

							// If reading keeps failing for 15 seconds, the file stays in place and
							// nothing is reported.
							if (TryToReadAllLines(filePath, encoding, out lines, out rawData))
							{
								var order = new OrderPrepare();

								foreach (var line in lines)
								{
									// Split at the first colon, dropping empty parts: "PATNAM:A,B"
									// gives key PATNAM and value "A,B", while "KEY:" or a blank
									// line yields one part or none and is skipped.
									var commandValue = line.Split(new[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries);

									if (commandValue.Length == 2)
									{
										// Einlesen des Transformer Befehls
										if (commandValue[0].Equals("COMMAND", StringComparison.OrdinalIgnoreCase))
										{
											// COMMAND is matched ignoring case and has no handler,
											// so its line is also stored as an UnhandledField
											// attachment.
											transformerCommand = commandValue[1];
										}

										// Anwendung 'contentHandlers' zum Einlesen einzelner Textzeilen
										if (contentHandlers.ContainsKey(commandValue[0]))
										{
											// Values are trimmed for handlers but attached
											// untrimmed; an exception in a handler aborts the file
											// before deletion and is shown through ShowError.
											contentHandlers[commandValue[0]].Invoke(order, commandValue[1]?.Trim());
										}
										// Attachment für nicht ausgewertete Felder
										else
										{
											order.Attachments.Add(new OrderAttachment()
											{ 
												Name = String.Format("Medistar.UnhandledField.{0}", commandValue[0]), 
												Data = encoding.GetBytes(commandValue[1]) 
											});
										}
									}
								}

								// Deletion comes after parsing and before the event, retrying for
								// up to 30 seconds; if the file still exists then, the order is
								// delivered anyway.
								var deleteMaxTryTime = DateTime.Now.AddSeconds(FileTryAccessTimeoutInSeconds);

								while (File.Exists(filePath) && deleteMaxTryTime > DateTime.Now)
								{
									try
									{
										File.Delete(filePath);
									}
									catch
									{
										Thread.Sleep(125);
									}
								}

								// if a Kassenrezept with BillingVKNR = '00000' or '' (which could happen) is scanned
								// the Insurance type is Privatauftrag. This have to be corrected then.
								if (order.Order.Insurance.AccountType == OrderPrepareAccountType.Unknown)
								{
									// Runs only when nothing set the account type; an Unknown
									// insurance type then also means private, Member,
									// FamilyInsurance or Pensioneer means panel, and any other
									// type leaves it Unknown.
									if (order.Order.Insurance.BillingVKNR == "00000" || order.Order.Insurance.BillingVKNR == "")
									{
										order.Order.Insurance.AccountType = OrderPrepareAccountType.PrivatePatient;
									}
									else if (order.Order.Insurance.InsuranceType == OrderPrepareInsuranceType.Unknown)
									{
										order.Order.Insurance.AccountType = OrderPrepareAccountType.PrivatePatient;
									}
									else if (order.Order.Insurance.InsuranceType == OrderPrepareInsuranceType.Member ||
										order.Order.Insurance.InsuranceType == OrderPrepareInsuranceType.FamilyInsurance ||
										order.Order.Insurance.InsuranceType == OrderPrepareInsuranceType.Pensioneer)
									{
										order.Order.Insurance.AccountType = OrderPrepareAccountType.PanelPatient;
									}
								}

								// Patient bei 'Heilfürsorge' -> Kassenauftrag
								if (this.AutoDetectHeilfuersorgeAsPanelPatient)
								{
									// Runs after the derivation above, so it can turn an order
									// marked private into a panel order; the name match ignores
									// case under the current culture.
									if (!String.IsNullOrWhiteSpace(order.Order.Insurance?.HealthInsuranceName) && order.Order.Insurance.HealthInsuranceName.IndexOf("Heilfürsorge", StringComparison.CurrentCultureIgnoreCase) >= 0)
									{
										// Belegnummer des Versicherten und Versichertenummer nicht alpha
										if ((order.Order.Insurance.InsurantNumber == null || !order.Order.Insurance.InsurantNumber.Any(x => Char.IsLetter(x))) &&
											(order.Order.Insurance.InsurantId == null || !order.Order.Insurance.InsurantId.Any(x => Char.IsLetter(x))))
										{
											Log.Debug("Kassenname enthält 'Heilfürsorge' und Versichertennummer und -ID enthält keinen Buchstaben: Auftrag wird als Kassenauftrag markiert.");

											order.Order.Insurance.AccountType = OrderPrepareAccountType.PanelPatient;
										}
									}
								}

								// Attachment für nicht umgewandelte fehlerhafte Daten
								order.Attachments.Add(new OrderAttachment()
								{
									Name = "Medistar.RawData",
									Data = rawData
								});

								// The encoding's BodyName is attached as UTF-8 bytes; converting
								// the UTF-16 bytes gives the same result as
								// Encoding.UTF8.GetBytes.
								order.Attachments.Add(new OrderAttachment()
								{
									Name = "Medistar.UsedEncoding",
									Data = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, Encoding.Unicode.GetBytes(encoding.BodyName)),
								});

								// Raised on the task's thread, not the UI thread, so handlers run
								// there.
								OnImportDataReadyEvent(order, transformerCommand);
							}
						}
						catch (Exception ex)
						{
							this.ShowError(ex.ToString());
						}
						finally
						{
							// Removing the path on success or failure lets a later Created event
							// for the same path start a new task.
							lock (this.filesToProcess)
								if (this.filesToProcess.Contains(filePath))
								{
									this.filesToProcess.Remove(filePath);
								}
						}
					}
					else
					{
						// Files still locked after the wait are left in place and only logged, not
						// shown to the user.
						Log.WarnFormat("File access to file {0} failed for about {1} seconds. File ignored.", filePath, FileTryAccessTimeoutInSeconds);

						lock (this.filesToProcess)
							this.filesToProcess.Remove(filePath);
					}
				});
		}
	}
}
