/*
 * Watches a configured file or directory for LDT input, reads each file that arrives, groups its
 * records into sets and passes the resulting order-prepare objects to subscribers of
 * ImportDataReady. Start checks the paths and creates a FileSystemWatcher whose Created and
 * Changed events push paths into a queue. It then starts a timer that takes one path per tick and
 * scans the files already present once. Every file goes through ProcessFileAsync, which claims the
 * path in filesInProgress under a lock, so two tasks never read the same path at once.
 * GetConfiguration and SetConfiguration convert the settings to and from a string dictionary, and
 * Shutdown stops the watcher and the timer.
 */
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.LDT.BL.Processing;
using fenlaNex.Connect.Xdt.Infrastructure;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;
using fenlaNex.Connect.Xdt.Infrastructure.Filters;
using fenlaNex.Connect.Xdt.Infrastructure.Import;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace fenlaNex.Connect.LDT.BL.Import
{
	/// <summary>
	/// Abstract because the configuration dialog and the diagnoses selection form are left to
	/// subclasses; everything from watching the input to raising ImportDataReady is implemented
	/// here.
	/// </summary>
	[Component("ldt_import")]
	public abstract class ImportPlugin :IImportPlugin
	{
		// Implementation logic is based on the pattern as described in https://msdn.microsoft.com/en-us/library/b1hzbt40(v=vs.110).aspx.


		// Max. time in seconds to be spent on retries to access the resource.
		private const int FileTryAccessTimeoutInSeconds = 30;

		// Time interval between the queue processing attempts in seconds
		private const int QueueProcessingDelayInSeconds = 1;

		private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ImportPlugin));

		/// <summary>
		/// Fires DoQueueProcessing at once and then every QueueProcessingDelayInSeconds; it is
		/// recreated by StartFileWatcher and disposed in Shutdown.
		/// </summary>
		private Timer queueTimer;
		private FileSystemWatcher fileWatcher;
		/// <summary>
		/// Holds paths reported by the watcher or re-queued because they were busy; the timer
		/// drains it one path per tick.
		/// </summary>
		private ProcessQueue<string> queue = new ProcessQueue<string>();
		/// <summary>
		/// Holds the paths a processing task currently owns. It is guarded by locking the set
		/// itself and compares case-insensitively, so C:\In\a.ldt and c:\in\A.LDT count as one
		/// file.
		/// </summary>
		private readonly HashSet<string> filesInProgress = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Set by Start and cleared by Shutdown; processing tasks and ShowError check it for null,
		/// so their messages are dropped after Shutdown.
		/// </summary>
		private IPluginInvoker pluginInvoker;

		/// <summary>
		/// These keys are shared by GetConfiguration and SetConfiguration, so a dictionary written
		/// by one is read back by the other.
		/// </summary>
		private const string ImportTypeKey = "ImportType";
		private const string ImportPathKey = "ImportPath";
		private const string ImportFileExtensionsKey = "ImportFileExtensions";
		private const string ErrorHandlingKey = "ErrorHandling";
		private const string ErrorPathKey = "ErrorPath";
		private const string InputEncodingKey = "InputEncoding";

		private const string AutoDetectHeilfuersorgeAsPanelPatientKey = "AutoDetectHeilfuersorgeAsPanelPatient";
		private const string UseFirstInducerKey = "UseFirstInducer";
		private const string UseShortDateFormatForInsuranceStartEndKey = "UseShortDateFormatForInsuranceStartEnd";

		private const string CustomizeDiagnosesKey = "CustomizeDiagnoses";
		private const string DiagnosesActionKey = "DiagnosesAction";
		private const string SplitCommaSeparatedDiagnosesKey = "SplitCommaSeparatedDiagnoses";
		private const string ShowDiagnosesWindowInForegroundKey = "ShowDiagnosesWindowInForeground";
		private const string FkDiagnosesLongNameKey = "FkDiagnosesLongName";
		private const string FkDiagnosesIcd10CodeKey = "FkDiagnosesIcd10Code";

		public virtual string Vendor => "Example Software Solutions Ltd.";
		public virtual string Name => "LDT";
		public bool IsRunning { get; private set; }

		public PluginCapabilityMask Capabilities { get; } = PluginCapabilityMask.None;

		public ChangeDiagnosesSettings ChangeDiagnosesSettings { get; } = new ChangeDiagnosesSettings();

		public event ImportDataReadyEvent ImportDataReady;


		public string ImportPath { get; set; }

		public ImportType ImportType { get; set; }

		public string ImportFileExtensions { get; set; }

		public ErrorHandlingType ErrorHandling { get; set; }

		public string ErrorPath { get; set; }

		public Encoding InputEncoding { get; set; }

		/// <summary>
		/// A per-instance array copy of LdtEncoding.LdtEncodingTable, exposed to subclasses.
		/// </summary>
		protected Encoding[] AvailableEncodings { get; } = LdtEncoding.LdtEncodingTable.ToArray();

		public bool AutoDetectHeilfuersorgeAsPanelPatient { get; set; }

		public bool UseFirstInducer { get; set; }

		public bool UseShortDateFormatForInsuranceStartEnd { get; set; } = false;

		/// <summary>
		/// Timer callback; the timer passes the plugin as state, which lets the method be static.
		/// It takes at most one path per tick, so ten distinct queued paths start over about ten
		/// seconds, each on its own task.
		/// </summary>
		private static void DoQueueProcessing(object instanceReference)
		{
			var importService = instanceReference as ImportPlugin;
			if (importService == null)
			{
				throw new ArgumentNullException(nameof(instanceReference));
			}
			// Returns null when the queue is empty, and the tick then does nothing.
			var path = importService.queue.GetNextAndRemove();
			if (path != null)
			{
				importService.ProcessFileAsync(path);
			}
		}

		/// <summary>
		/// For ImportType.Path, the directory is watched with ImportFileExtensions as its single
		/// filter pattern (default *.*). For a single file, the parent directory is watched,
		/// filtered to that name; for example, C:\In\order.ldt gives path C:\In and filter
		/// order.ldt.
		/// </summary>
		private void StartFileWatcher(string importPath)
		{
			fileWatcher = new FileSystemWatcher()
			{
				Path = (ImportType == ImportType.Path) ? importPath : Path.GetDirectoryName(importPath),
				Filter = (ImportType == ImportType.Path) ? ((string.IsNullOrWhiteSpace(ImportFileExtensions)) ? "*.*" : ImportFileExtensions) : Path.GetFileName(importPath),
				NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.LastAccess
			};
			// Created and Changed only enqueue the path; the reading happens later, from a timer
			// tick.
			fileWatcher.Created += (_, e) =>
			{
				queue.AddOrReplace(e.FullPath);
			};
			fileWatcher.Changed += (_, e) =>
			{
				queue.AddOrReplace(e.FullPath);
			};
			// Watcher errors are only shown through ShowError; the watcher is not restarted here.
			fileWatcher.Error += (_, e) =>
			{
				ShowError(e.GetException());
			};
			// The previous timer is disposed, so repeated Start calls do not leave two timers
			// draining the same queue.
			queueTimer?.Dispose();
			queueTimer = new Timer(DoQueueProcessing, this, 0, 1000 * QueueProcessingDelayInSeconds);
			fileWatcher.EnableRaisingEvents = true;
		}

		/// <summary>
		/// Initial pass over files already present when Start runs. For ImportType.File, a missing
		/// file is skipped here and reaches processing once the watcher reports it.
		/// </summary>
		private void StartFileProcessing(string importPath)
		{
			if (ImportType == ImportType.File)
			{
				if (File.Exists(importPath))
				{
					ProcessFileAsync(importPath);
				}
			}
			else if (ImportType == ImportType.Path)
			{
				// Uses the same single pattern as the watcher, so the scan and the watcher match
				// the same files.
				var files = Directory.EnumerateFiles(importPath, (string.IsNullOrWhiteSpace(ImportFileExtensions)) ? "*.*" : ImportFileExtensions);
				foreach (var file in files)
				{
					ProcessFileAsync(file);
				}
			}
		}

		/// <summary>
		/// Step order: claim the path, read it exclusively with retries, parse and group the
		/// records, delete the file, then raise ImportDataReady. Failures go to the ErrorHandling
		/// branch, and finally releases the path.
		/// </summary>
		private void ProcessFileAsync(string filePath)
		{
			// Each file runs on its own pool task, so several files can be processed at once.
			// A path that is still being processed is queued again for a later tick.
			lock (filesInProgress)
			{
				// This happens, for example, when the initial scan and a watcher event report the
				// same file.
				if (!filesInProgress.Add(filePath))
				{
					queue.AddOrReplace(filePath);
					return;
				}
			}
			Task.Factory.StartNew(() =>
			{
				// The 30-second budget covers all open attempts together, not each attempt.
				var endTime = DateTime.Now.AddSeconds(FileTryAccessTimeoutInSeconds);
				try
				{
					bool retry;
					byte[] bytes = null;
					do
					{
						try
						{
							// FileShare.None fails with IOException while another process holds
							// the file open, so a writer that is still busy makes this attempt
							// retry.
							using (var stream = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
							{
								bytes = new byte[stream.Length];
								// An empty file gives a zero-length array, which is still decoded
								// and parsed.
								if (stream.Length > 0)
								{
									stream.Read(bytes, 0, (int)stream.Length);
								}
							}
							retry = false;
						}
						catch (IOException)
						{
							// With 125 ms between attempts, about 240 attempts fit into the 30
							// seconds.
							retry = true;
							Thread.Sleep(125);
						}
					} while (retry && (endTime > DateTime.Now));

					// If the file is still locked at the deadline, nothing more happens here. The
					// file stays in place, no error is shown, and only a later watcher event can
					// queue it again.
					if (!retry)
					{
						var ldtReader = new LdtReader();
						ldtReader.UseShortDateFormatForInsuranceStartEnd = UseShortDateFormatForInsuranceStartEnd;
						ldtReader.UseFirstInducer = UseFirstInducer;

						ChangeDiagnosisFilter changeDiagnosisFilter = null;
						// The filter is created per file, so each file has its own
						// CancelProcessing state.
						if (ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter)
						{
							changeDiagnosisFilter = GetChangeDiagnosisFilter();
							ldtReader.Filters.Add(changeDiagnosisFilter);
						}

						Encoding encoding;
						// An encoding detected from the bytes wins. Otherwise the configured
						// InputEncoding is used, or ISO-8859-15 when none is configured.
						if (!ldtReader.TryDetectEncoding(bytes, out encoding))
						{
							encoding = InputEncoding ?? Encoding.GetEncoding("ISO-8859-15");
						}
						var input = encoding.GetString(bytes);

						var records = ldtReader.GetRecords(input).ToArray();

						// Each record keeps its position in the file, so records of different
						// Satzart values can be related by order.
						var keyedRecords1 = records.Select((entry, index) => new { Index = index, Entry = entry });
						var headers = keyedRecords1.Where(entry => entry.Entry.Satzart.Equals("8230", StringComparison.OrdinalIgnoreCase)).ToArray();

						var keyedRecords2 = records.Select((entry, index) => new { Index = index, Entry = entry });
						var transfers = keyedRecords2.Where(entry => entry.Entry.Satzart.Equals("8218", StringComparison.OrdinalIgnoreCase)).ToArray();

						var keyedRecords3 = records.Select((entry, index) => new { Index = index, Entry = entry });
						var footers = keyedRecords3.Where(entry => entry.Entry.Satzart.Equals("8231", StringComparison.OrdinalIgnoreCase)).ToArray();

						// Each 8218 record is paired with the nearest 8230 record before it and
						// the nearest 8231 record after it. Example: the sequence 8230, 8218,
						// 8218, 8231 at indexes 0 to 3 gives two sets, both with header 0 and
						// footer 3. An 8218 with no 8230 before it gets a null header.
						var keyedSets = transfers.Select(x =>
							new
							{
								Header = headers.OrderByDescending(y => y.Index).FirstOrDefault(y => y.Index < x.Index),
								Transfer = x,
								Footer = footers.OrderBy(y => y.Index).FirstOrDefault(y => y.Index > x.Index)
							}).ToArray();

						var orderPrepares = new List<fenlaNex.Core.Api.V2.Request.Order.Prepare.OrderPrepare>();

						foreach (var set in keyedSets)
						{
							// Header, transfer and footer lines are joined in this order, and each
							// set becomes one OrderPrepare.
							var lines = new List<XdtLine>();
							if (set.Header != null)
							{
								lines.AddRange(set.Header.Entry.Lines);
							}
							if (set.Transfer != null)
							{
								lines.AddRange(set.Transfer.Entry.Lines);
							}
							if (set.Footer != null)
							{
								lines.AddRange(set.Footer.Entry.Lines);
							}
							var orderPrepare = ldtReader.LinesToOrderPrepare(lines.ToArray());
							orderPrepares.Add(orderPrepare);
						}

						// ensure original file is removed even if it could not be processed to avoid deadlock situations.
						var fileDeleteTimeout = DateTime.Now.AddSeconds(FileTryAccessTimeoutInSeconds);
						// Loops until the file is gone. Before the deadline, a failed delete waits
						// 125 ms and retries. After it, the when filter no longer matches and the
						// exception reaches the outer catch, so ErrorHandling runs even though
						// parsing succeeded.
						while (File.Exists(filePath))
						{
							try
							{
								File.Delete(filePath);
							}
							catch when (fileDeleteTimeout > DateTime.Now)
							{
								Thread.Sleep(125);
							}
						}

						// The file is already deleted here, so a cancelled diagnoses selection
						// discards the parsed orders. The != true test also covers a null filter.
						if (changeDiagnosisFilter?.CancelProcessing != true)
						{
							RaiseImportDataReadyEvent(orderPrepares.ToArray());
						}
					}
				}
				catch (Exception ex)
				{
					// Any failure while deleting or moving is swallowed by the empty catch,
					// including the NotImplementedException for an unhandled ErrorHandling value;
					// the original error is still logged and shown.
					try
					{
						if (ErrorHandling == ErrorHandlingType.Delete)
						{
							File.Delete(filePath);
						}
						else if (ErrorHandling == ErrorHandlingType.Move)
						{
							// Builds the target name from the current time: spaces become
							// underscores and dots, slashes and colons become hyphens, followed by
							// an underscore and the original file name.
							var destinationFile = DateTime.Now.ToString().Replace("_", " ").Replace(" ", "_").Replace(".", "-").Replace("/", "-").Replace(":", "-") + "_" + Path.GetFileName(filePath);
							// ErrorPath is expanded again here because Start expanded only a local
							// copy.
							var errorPath = Environment.ExpandEnvironmentVariables(ErrorPath);
							File.Move(filePath, Path.Combine(errorPath, destinationFile));
						}
						else
						{
							throw new NotImplementedException($"{nameof(ErrorHandlingType)}-Wert {ErrorHandling} wird nicht behandelt.");
						}
					}
					catch
					{
					}
					Log.Error("Fehler beim Verarbeiten der LDT", ex);
					pluginInvoker?.ShowMessage("Fehler beim Verarbeiten der LDT." + Environment.NewLine + Environment.NewLine + ex.Message, PluginMessageType.Error, "fenlaNex");
				}
				finally
				{
					// Released under the same lock used for claiming, so a re-queued path can run
					// on a later tick.
					lock (filesInProgress)
					{
						filesInProgress.Remove(filePath);
					}
				}
			});
		}

		/// <summary>
		/// Optionally marks orders as panel patients, then raises ImportDataReady once with the
		/// whole array, including orders left unchanged.
		/// </summary>
		private void RaiseImportDataReadyEvent(fenlaNex.Core.Api.V2.Request.Order.Prepare.OrderPrepare[] orderDataArray)
		{
			foreach (var orderData in orderDataArray)
			{
				if (this.AutoDetectHeilfuersorgeAsPanelPatient)
				{
					// Applies when the insurance name contains Heilfürsorge in any letter case and
					// neither InsurantNumber nor InsurantId contains a letter; for example, 12345
					// qualifies and A12345 does not.
					if (!string.IsNullOrWhiteSpace(orderData.Order.Insurance?.HealthInsuranceName)
						&& orderData.Order.Insurance.HealthInsuranceName.IndexOf("Heilfürsorge", StringComparison.CurrentCultureIgnoreCase) >= 0)
					{
						if (orderData.Order.Insurance.InsurantNumber?.Any(x => char.IsLetter(x)) == true)
						{
							// continue only skips the reclassification; the order stays in the
							// array passed to the event.
							continue;
						}
						if (orderData.Order.Insurance.InsurantId?.Any(x => char.IsLetter(x)) == true)
						{
							continue;
						}
						orderData.Order.Insurance.AccountType = fenlaNex.Core.Api.V2.Request.Order.Prepare.OrderPrepareAccountType.PanelPatient;
					}
				}
			}
			ImportDataReady?.Invoke(this, new ImportDataReadyEventArgs(orderDataArray, ""));
		}

		/// <summary>
		/// Before Start or after Shutdown there is no invoker, and the message is dropped.
		/// </summary>
		private void ShowError(string message)
		{
			if (pluginInvoker != null)
			{
				pluginInvoker.ShowMessage(message, PluginMessageType.Error, "fenlaNex");
			}
		}

		private void ShowError(Exception exception)
		{
			ShowError(exception.ToString());
		}

		/// <summary>
		/// Always throws, so callers get no menu items from this plugin.
		/// </summary>
		public IEnumerable<PluginMenuItem> GetMenuItems()
		{
			throw new NotSupportedException("GetMenuItems not supported.");
		}

		public abstract bool ShowConfigureDialog();

		/// <summary>
		/// Runs on the main thread with the diagnoses found; a false result cancels the current
		/// file through e.CancelProcessing.
		/// </summary>
		protected abstract bool ShowDiagnosesSelectionForm(List<string> diagnoses);

		/// <summary>
		/// InputEncoding is stored as its code page number, or null when unset; booleans and enums
		/// use ToString, which SetConfiguration parses back.
		/// </summary>
		public IDictionary<string, string> GetConfiguration()
		{
			var configuration = new Dictionary<string, string>()
			{
				{ ImportTypeKey, ImportType.ToString() },
				{ ImportPathKey, ImportPath },
				{ ImportFileExtensionsKey, ImportFileExtensions },
				{ ErrorHandlingKey, ErrorHandling.ToString() },
				{ ErrorPathKey, ErrorPath },
				{ InputEncodingKey, InputEncoding?.CodePage.ToString() },
				{ AutoDetectHeilfuersorgeAsPanelPatientKey, AutoDetectHeilfuersorgeAsPanelPatient.ToString() },
				{ UseFirstInducerKey, UseFirstInducer.ToString() },
				{ UseShortDateFormatForInsuranceStartEndKey, UseShortDateFormatForInsuranceStartEnd.ToString() },
				{ CustomizeDiagnosesKey, ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter.ToString() },
				{ DiagnosesActionKey, ChangeDiagnosesSettings.DiagnosesAction.ToString() },
				{ SplitCommaSeparatedDiagnosesKey, ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses.ToString() },
				{ ShowDiagnosesWindowInForegroundKey, ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground.ToString() },
				{ FkDiagnosesLongNameKey, ChangeDiagnosesSettings.FkDiagnosesLongName },
				{ FkDiagnosesIcd10CodeKey, ChangeDiagnosesSettings.FkDiagnosesIcd10Code }
			};
			return configuration;
		}

		public void SetConfiguration(IDictionary<string, string> configuration)
		{
			// ImportType and ErrorHandling reset first to File and Delete, so missing or unknown
			// values fall back to these; missing paths become empty strings.
			ImportType = ImportType.File;
			if (configuration.ContainsKey(ImportTypeKey))
			{
				if (configuration[ImportTypeKey] == ImportType.File.ToString())
				{
					ImportType = ImportType.File;
				}
				else if (configuration[ImportTypeKey] == ImportType.Path.ToString())
				{
					ImportType = ImportType.Path;
				}
			}
			ImportPath = (configuration.ContainsKey(ImportPathKey)) ? configuration[ImportPathKey] : "";
			ImportFileExtensions = (configuration.ContainsKey(ImportFileExtensionsKey)) ? configuration[ImportFileExtensionsKey] : "";

			ErrorHandling = ErrorHandlingType.Delete;
			if (configuration.ContainsKey(ErrorHandlingKey))
			{
				if (configuration[ErrorHandlingKey] == ErrorHandlingType.Delete.ToString())
				{
					ErrorHandling = ErrorHandlingType.Delete;
				}
				else if (configuration[ErrorHandlingKey] == ErrorHandlingType.Move.ToString())
				{
					ErrorHandling = ErrorHandlingType.Move;
				}
			}
			ErrorPath = (configuration.ContainsKey(ErrorPathKey)) ? configuration[ErrorPathKey] : "";

			// An unparseable code page leaves InputEncoding null, so files without a detected
			// encoding fall back to ISO-8859-15. A number that GetEncoding does not accept throws
			// out of this method.
			InputEncoding = null;
			int codePage;
			if (configuration.ContainsKey(InputEncodingKey) && int.TryParse(configuration[InputEncodingKey], out codePage))
			{
				InputEncoding = Encoding.GetEncoding(codePage);
			}

			// Unlike the settings above, these keep their current values when the key is missing
			// or does not parse.
			if (configuration.TryGetValue(AutoDetectHeilfuersorgeAsPanelPatientKey, out var text) && bool.TryParse(text, out var autoDetect))
			{
				AutoDetectHeilfuersorgeAsPanelPatient = autoDetect;
			}
			if (configuration.TryGetValue(UseFirstInducerKey, out text) && bool.TryParse(text, out var useFirstInducer))
			{
				UseFirstInducer = useFirstInducer;
			}
			if (configuration.TryGetValue(UseShortDateFormatForInsuranceStartEndKey, out text) && bool.TryParse(text, out var useShortDateFormat))
			{
				UseShortDateFormatForInsuranceStartEnd = useShortDateFormat;
			}
			if (configuration.TryGetValue(CustomizeDiagnosesKey, out text) && bool.TryParse(text, out var customizeDiagnoses))
			{
				ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter = customizeDiagnoses;
			}
			if (configuration.TryGetValue(DiagnosesActionKey, out text) && Enum.TryParse(text, out DiagnosesAction diagnosesAction))
			{
				ChangeDiagnosesSettings.DiagnosesAction = diagnosesAction;
			}
			if (configuration.TryGetValue(SplitCommaSeparatedDiagnosesKey, out text) && bool.TryParse(text, out var splitDiagnoses))
			{
				ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses = splitDiagnoses;
			}
			if (configuration.TryGetValue(ShowDiagnosesWindowInForegroundKey, out text) && bool.TryParse(text, out var inForeground))
			{
				ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground = inForeground;
			}
			if (configuration.TryGetValue(FkDiagnosesLongNameKey, out text))
			{
				ChangeDiagnosesSettings.FkDiagnosesLongName = text;
			}
			if (configuration.TryGetValue(FkDiagnosesIcd10CodeKey, out text))
			{
				ChangeDiagnosesSettings.FkDiagnosesIcd10Code = text;
			}

		}

		/// <summary>
		/// Tasks already running are not stopped; once pluginInvoker is cleared, they can no longer
		/// show messages.
		/// </summary>
		public void Shutdown()
		{
			queueTimer?.Dispose();
			queue.Clear();
			if (fileWatcher != null)
			{
				fileWatcher.EnableRaisingEvents = false;
				fileWatcher.Dispose();
				fileWatcher = null;
			}
			IsRunning = false;
			this.pluginInvoker = null;
		}


		/// <summary>
		/// Can be called again to restart; the old watcher is torn down before the paths are
		/// checked.
		/// </summary>
		public void Start(IPluginInvoker invoker)
		{
			this.pluginInvoker = invoker;
			if (fileWatcher != null)
			{
				fileWatcher.EnableRaisingEvents = false;
				fileWatcher.Dispose();
				fileWatcher = null;
			}

			var importPath = (string.IsNullOrWhiteSpace(ImportPath)) ? null : Environment.ExpandEnvironmentVariables(ImportPath);
			// For ImportType.File, only an empty path is rejected here; whether the file exists is
			// checked in StartFileProcessing.
			if (importPath == null
				|| ImportType == ImportType.Path && !Directory.Exists(importPath))
			{
				pluginInvoker.ShowMessage("Das angegebene LDT-Import-Verzeichnis " + importPath + " ist ungültig oder existiert nicht.", PluginMessageType.Error, "fenlaNex");
				return;
			}
			var errorPath = (string.IsNullOrWhiteSpace(ErrorPath)) ? null : Environment.ExpandEnvironmentVariables(ErrorPath);
			// The error directory is required only for Move, since Delete never uses it.
			if (ErrorHandling == ErrorHandlingType.Move)
			{
				if (errorPath == null
					|| !Directory.Exists(errorPath))
				{
					pluginInvoker.ShowMessage("Das angegebene LDT-Fehlerverzeichnis " + errorPath + " ist ungültig oder existiert nicht.", PluginMessageType.Error, "fenlaNex");
					return;
				}
			}

			// The watcher starts before the initial scan, so a file created during the scan is not
			// missed; a file seen by both runs once at a time through filesInProgress.
			StartFileWatcher(importPath);
			IsRunning = true;
			StartFileProcessing(importPath);
		}

		/// <summary>
		/// DiagnosesAction chooses between a selection dialog per file (PerDialog) and removing all
		/// entries (RemoveAll).
		/// </summary>
		private ChangeDiagnosisFilter GetChangeDiagnosisFilter()
		{
			var changeDiagnosisFilter = new ChangeDiagnosisFilter()
			{
				CommaSplitting = ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses,
				WithSelectionField = ChangeDiagnosesSettings.DiagnosesAction == DiagnosesAction.PerDialog,
				DiagnoseWithLongName = true,
				RemoveDiagnosisEntry = ChangeDiagnosesSettings.DiagnosesAction == DiagnosesAction.RemoveAll,
				FkDiagnosesLongName = ChangeDiagnosesSettings.FkDiagnosesLongName,
				FkDiagnosesIcd10Code = ChangeDiagnosesSettings.FkDiagnosesIcd10Code
			};
			// Captured now, so the handler keeps working even if Shutdown later clears the field.
			var invoker = pluginInvoker;
			changeDiagnosisFilter.DiagnosesDetermined += (_, e) =>
			{
				// A false result from ShowDiagnosesSelectionForm sets e.CancelProcessing;
				// processing later reads the filter's CancelProcessing.
				invoker.InvokeOnMainThread(() =>
				{
					var allSelected = ShowDiagnosesSelectionForm(e.Diagnoses);
					e.CancelProcessing = !allSelected;
				});
			};
			return changeDiagnosisFilter;
		}

		/// <summary>
		/// Only the watcher is disposed here; the timer is disposed by Shutdown.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				fileWatcher?.Dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
