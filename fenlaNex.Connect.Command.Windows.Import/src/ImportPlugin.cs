/*
 * Hands order data from a second launch of the program to an already running instance of this
 * import plugin. Start derives per-client names and claims a named event to tell whether an
 * instance already runs. If it is the first, it starts a listener thread that subscribes over
 * NetMQ and raises the import event for each received order. The static sender, called in the
 * other process, binds a publisher at the same address, waits for that subscription, then sends
 * the topic and the JSON order. Both sides need SetMutexAndFileName to run first so their names
 * match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;
using fenlaNex.Connect.Command.BL;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Import;
using NetMQ;
using NetMQ.Sockets;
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
		// Named events and memory-mapped files do not cross processes under Mono, so the order
		// travels by NetMQ as in the Mac plugin: topic frame, then the order serialized as JSON.
		const string IpcConnectionPrefix = @"ipc://myIpcConnectionFor";
		const string LocalTriggerEventName = "fenlanex_iconnect_command";
		static string IpcConnection { get; set; }

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
			}
		}

		public void Dispose()
		{
			// Stops the listener first, then releases the named event so its name can be claimed
			// again by a later Start.
			TerminateWorkingThread();

			if (signalMutex != null)
				signalMutex.Dispose();
			signalMutex = null;

			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Configuration and menu members are not supported by this plugin; each of the four
		/// throws.
		/// </summary>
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
			// The auto-reset event serves only as a marker: isNew is false when a handle with this
			// name already exists in the session, which means another instance is running.
			signalMutex = new EventWaitHandle(false, EventResetMode.AutoReset, SignalMutexName, out isNew);
			if (!isNew)
			{
				signalMutex.Dispose();
				signalMutex = null;
				invoker?.ShowMessage($"Es läuft bereits eine Instanz der '{Name}'-Erweiterung.", PluginMessageType.Error, "fenlaNex");
				return;
			}

			// A fresh token for each Start; the listener checks it between receive attempts.
			workingThreadCancellation = new CancellationTokenSource();
			workingThread = new System.Threading.Thread(ListenerThread);
			workingThread.Start();
		}

		/// <summary>
		/// Fills the static names shared by the plugin instance and the static sender; both
		/// processes must call it with the same client hash to reach the same address.
		/// </summary>
		static void SetMutexAndFileName(IPluginInvoker invoker)
		{
			SignalMutexName = invoker.AppendClientHash(SignalMutexNamePrefix);
			MemoryMappedFileName = invoker.AppendClientHash(MemoryMappedFileNamePrefix);
			IpcConnection = invoker.AppendClientHash(IpcConnectionPrefix).Replace(@"-", string.Empty).Replace(@"_", string.Empty);
		}

		private void TerminateWorkingThread()
		{
			if (workingThread == null)
				return;

			if ((this.workingThread.ThreadState & System.Threading.ThreadState.Stopped) == System.Threading.ThreadState.Stopped)
				return; // workingThread läuft schon nicht mehr

			// Waits at most one second; the listener sees cancellation within about its 250 ms
			// receive timeout, and this method returns even if the thread is still running.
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
			using (var subscriber = new SubscriberSocket())
			{
				subscriber.Connect(IpcConnection);
				subscriber.Subscribe(LocalTriggerEventName);

				while (!this.workingThreadCancellation.IsCancellationRequested)
				{
					// Warten bis jemand einen Import macht
					List<string> messages = null;
					// The 250 ms timeout lets the loop recheck cancellation; on timeout nothing is
					// read.
					if (!subscriber.TryReceiveMultipartStrings(TimeSpan.FromMilliseconds(250), System.Text.Encoding.UTF8, ref messages))
						continue;

					// The first frame is the topic; the second carries the order as UTF-8 JSON, as
					// written by TrySendCommandLineDataArgumentsToRunningProcess.
					OrderPrepareIbsExtended orderData = Newtonsoft.Json.JsonConvert.DeserializeObject<OrderPrepareIbsExtended>(messages[1]);
					base.RaiseImportDataReadyEvent(orderData);
				}
			}
		}

		public static bool TrySendCommandLineDataArgumentsToRunningProcess(string[] commandLineArgs, IPluginInvoker invoker)
		{
			SetMutexAndFileName(invoker);
			// The running instance's subscriber connects to this address; its subscription tells
			// the sender that a listener is there.
			using (var publisher = new XPublisherSocket())
			{
				// Keeps the pending order for up to five seconds after the socket is disposed, so
				// it can still be delivered.
				publisher.Options.Linger = TimeSpan.FromSeconds(5);
				publisher.Bind(IpcConnection);

				// No subscription within two seconds means no running instance to hand the data to.
				if (!publisher.TryReceiveFrameBytes(TimeSpan.FromSeconds(2), out byte[] subscription))
				{
					// Nothing is sent on this path, and NetMQ cleanup is not run.
					return false;
				}

				var orderData = ImportPlugin.CreateOrderPrepareFromCommandLineArguments(commandLineArgs);
				var serializedData = Newtonsoft.Json.JsonConvert.SerializeObject(orderData);
				var message = new NetMQMessage();
				// This topic frame must match the subscription in ListenerThread, or the
				// subscriber drops the message.
				message.Append(LocalTriggerEventName);
				message.Append(serializedData, System.Text.Encoding.UTF8);
				publisher.SendMultipartMessage(message);
			}

			// Waits until the lingering message has left, as this process ends after the hand-off.
			NetMQConfig.Cleanup(true);
			return true;
		}
	}
}
