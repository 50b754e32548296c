using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;
using fenlaNex.Connect.Command.BL;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Import;
using Newtonsoft.Json;

namespace fenlaNex.Connect.Command.Windows.Import
{
	[Export(typeof(IImportPlugin))]
	public class ImportPlugin : BL.Import.ImportPlugin
	{
		private Thread workingThread = null;
		private CancellationTokenSource workingThreadCancellation = null;
		const int MMF_MAX_SIZE = 1024 * 10;
		const int MMF_VIEW_SIZE = 1024 * 10;
		const string SignalMutexNamePrefix = @"Local\connectMemoryMappedFileForOrderViaCommandLineArguments";
		const string MemoryMappedFileNamePrefix = @"cMMFFOVCLA";
		System.Threading.EventWaitHandle signalMutex;
		static string SignalMutexName { get; set; }
		static string MemoryMappedFileName { get; set; }

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
			}
		}

		public void Dispose()
		{
			TerminateWorkingThread();

			if (signalMutex != null)
				signalMutex.Dispose();
			signalMutex = null;

			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public bool ShowConfigureDialog()
		{
			throw new NotSupportedException();
		}

		public void SetConfiguration(System.Collections.Generic.IDictionary<string, string> configuration)
		{
			throw new NotSupportedException();
		}

		public System.Collections.Generic.IDictionary<string, string> GetConfiguration()
		{
			throw new NotSupportedException();
		}

		public IEnumerable<PluginMenuItem> GetMenuItems()
		{
			throw new NotSupportedException();
		}

		public override void Start(IPluginInvoker invoker)
		{
			IsRunning = true;

			SetMutexAndFileName(invoker);

			if (signalMutex != null)
				signalMutex.Dispose();

			bool isNew;
			// The first process to create this named event becomes the only listener; a later
			// instance finds it existing and stops here.
			signalMutex = new EventWaitHandle(false, EventResetMode.AutoReset, SignalMutexName, out isNew);
			if (!isNew)
			{
				signalMutex.Dispose();
				signalMutex = null;
				invoker?.ShowMessage($"Es läuft bereits eine Instanz der '{Name}'-Erweiterung.", PluginMessageType.Error, "fenlaNex");
				return;
			}

			workingThreadCancellation = new CancellationTokenSource();
			workingThread = new System.Threading.Thread(ListenerThread);
			workingThread.Start();
		}

		static void SetMutexAndFileName(IPluginInvoker invoker)
		{
			// Appending the client hash gives each client its own event and mapping names, so
			// separate clients do not share one listener.
			SignalMutexName = invoker.AppendClientHash(SignalMutexNamePrefix);
			MemoryMappedFileName = invoker.AppendClientHash(MemoryMappedFileNamePrefix);
		}

		private void TerminateWorkingThread()
		{
			if (workingThread == null)
				return;

			if ((this.workingThread.ThreadState & System.Threading.ThreadState.Stopped) == System.Threading.ThreadState.Stopped)
				return; // workingThread läuft schon nicht mehr

			// Waits at most one second for the listener to notice cancellation; its 250 ms wait
			// timeout keeps it checking often enough.
			DateTime endTime = DateTime.Now.AddSeconds(1);

			this.workingThreadCancellation.Cancel();

			while (((this.workingThread.ThreadState & System.Threading.ThreadState.Stopped) != System.Threading.ThreadState.Stopped) && DateTime.Now < endTime)
			{
				System.Threading.Thread.Yield();
			}
		}

		public override void Shutdown()
		{
			this.IsRunning = false;
			TerminateWorkingThread();
			if (signalMutex != null)
				signalMutex.Close();
		}

		private void ListenerThread()
		{
			while (!this.workingThreadCancellation.IsCancellationRequested)
			{
				// Warten bis jemand einen Import macht
				if (!signalMutex.WaitOne(TimeSpan.FromMilliseconds(250)))
					continue;

				// Reached only after the signal fired, so the sender's mapping is expected to
				// exist already; if it does not, OpenExisting throws on this thread.
				using (var CrossProcessMemoryMapping
					= MemoryMappedFile.OpenExisting(MemoryMappedFileName, MemoryMappedFileRights.Read))
				using (var viewStream =
					CrossProcessMemoryMapping.CreateViewStream(0, MMF_VIEW_SIZE,
					MemoryMappedFileAccess.Read))
				{
					var dataBuffer = new Byte[MMF_VIEW_SIZE];
					// Reads the whole view, not just the payload, so trailing zero bytes after the
					// JSON come along into the string.
					var length = viewStream.Read(dataBuffer, 0, MMF_VIEW_SIZE);
					var returnedBytes = System.Text.Encoding.UTF8.GetString(dataBuffer, 0, length);
					OrderPrepareIbsExtended orderData = Newtonsoft.Json.JsonConvert.DeserializeObject<OrderPrepareIbsExtended>(returnedBytes);
					// Signals the sender before raising the event, so the sender's one-minute wait
					// ends once parsing is done, not after the import is handled.
					signalMutex.Set();		// Verarbeitung abgeschlossen!
					base.RaiseImportDataReadyEvent(orderData);
				}
			}
		}

		public static bool TrySendCommandLineDataArgumentsToRunningProcess(string[] commandLineArgs, IPluginInvoker invoker)
		{
			SetMutexAndFileName(invoker);
			// ... prüfen ob es schon einen Mutex gibt
			using (EventWaitHandle signalMutex = new EventWaitHandle(false, EventResetMode.AutoReset, SignalMutexName, out bool isNew))
			{
				// A new event means no listener created it, so there is no running instance to
				// hand the data to.
				if (isNew)
				{
					return false;
				}

				using (var CrossProcessMemoryMapping
					= MemoryMappedFile.CreateOrOpen(MemoryMappedFileName, MMF_MAX_SIZE, MemoryMappedFileAccess.ReadWrite))
				using (var viewStream =
					CrossProcessMemoryMapping.CreateViewStream(0, MMF_VIEW_SIZE,
					MemoryMappedFileAccess.Write))
				{
					var orderData = ImportPlugin.CreateOrderPrepareFromCommandLineArguments(commandLineArgs);
					var serializedData = Newtonsoft.Json.JsonConvert.SerializeObject(orderData);
					var serializedDataBytes = System.Text.Encoding.UTF8.GetBytes(serializedData);
					// Payload must fit in MMF_VIEW_SIZE (10240 bytes); a longer UTF-8 encoding
					// makes Write throw.
					viewStream.Write(serializedDataBytes, 0, serializedDataBytes.Length);
					viewStream.Seek(0, SeekOrigin.Begin);

					// The same auto-reset event carries both directions: the listener consumes
					// this Set and answers with its own Set, which the WaitOne below then
					// consumes.
					signalMutex.Set();      // Event aktivieren, damit der Worker reagiert
					var ret = signalMutex.WaitOne(TimeSpan.FromMinutes(1));

					if (!ret)
					{
						return false;
					}
					return true;
				}
			}
		}
	}
}
