/*
 * Schedules one user's configured background jobs. JobFactory turns each active JobConfig into a
 * Job and sets its interval in milliseconds. JobEngine.Start builds the job list afresh, runs one
 * pass at once and starts a one-minute timer whose ticks start further passes on a
 * BackgroundWorker. Each pass starts every job that is idle and due, judged by the LastRun and
 * NextRun values that Job.RunAsync keeps. Stop cancels, stops the timer and polls until the worker
 * is idle.
 */
using fenlaNex.Connect.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Timers;
using Telvenor.Core.Utilities;
using fenlaNex.Connect.KVConnect.BL.Standalone;
using fenlaNex.Connect.KVConnect.BL.Standalone.Configuration;
using fenlaNex.Connect.KVConnect.BL.Processing.LDT;
using Timer = System.Timers.Timer;

namespace fenlaNex.Connect.KVConnect.BL.Processing
{
	public class JobFactory
    {
		private JobFactory()
		{

		}

		/// <summary>
		/// Maps a config to a job by its Type. GetLdtBefund is the only type handled; any other
		/// type throws NotImplementedException, which propagates out of Start before the worker or
		/// timer is started.
		/// </summary>
		public Job CreateJob(JobConfig cfg, KVCUserConfig userConfig, string kvcSenderSystem)
		{
			Job job = null;

			if (cfg.Type == Models.JobTypes.GetLdtBefund)
			{
				job = new LDTGetBefundJob(cfg, userConfig, kvcSenderSystem);
			}

			if (job != null)
			{
				// Minutes of 15 give an Interval of 15 * 60 * 1000 = 900000 ms.
				job.Interval = cfg.Minutes * 60 * 1000;
				return job;
			}

			throw new NotImplementedException("Job-Typ: " + cfg.Type.ToString());
		}

		/// <summary>
		/// The private constructor makes this the only instance.
		/// </summary>
		public static JobFactory Current = new JobFactory();
	}

	public class JobEngine
    {
		private BackgroundWorker Worker;

		private Timer triggerTimer;
		/// <summary>
		/// Rebuilt on every Start and read by DoWork. Start changes it only after checking that the
		/// worker is idle.
		/// </summary>
		private List<Job> Jobs = new List<Job>();


		public Boolean IsBusy
		{
			get
			{
				if (this.Worker != null)
				{
					return this.Worker.IsBusy;
				}
				else
				{
					return false;
				}
			}
			
		}

		public KVCUserConfig UserConfig { get; private set; }

		public String KVCSenderSystem { get; private set; }

		public JobEngine(KVCUserConfig userConfig, String kvcSSenderSystem)
		{
			this.UserConfig = userConfig ?? throw new ArgumentNullException(nameof(userConfig));

			this.KVCSenderSystem = kvcSSenderSystem;

			Worker = new BackgroundWorker();
			Worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
			Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
			Worker.ProgressChanged += new ProgressChangedEventHandler(Worker_ProgressChanged);
			Worker.WorkerSupportsCancellation = true;

			AutoResetEvent autoEvent = new AutoResetEvent(false);
			// Ticks every minute whatever the job intervals are, so a job starts up to about a
			// minute after it becomes due.
			this.triggerTimer = new Timer(1 * 60 * 1000);
			this.triggerTimer.Elapsed += OnTriggerTimer;
		}

		public void Start()
		{
			if (!this.Worker.IsBusy)
			{
				Debug.WriteLine("Job Engine " + UserConfig.Username + " - Start ....");

				// Jobs are recreated from the config on each Start, so a restart resets LastRun
				// and NextRun and runs every active job at once.
				this.Jobs.Clear();
				if (this.UserConfig.Jobs != null)
				{
					foreach (var job in this.UserConfig.Jobs.Where(x => x.Active))
					{
						var jobInstance = JobFactory.Current.CreateJob(job, UserConfig, this.KVCSenderSystem);
						this.Jobs.Add(jobInstance);
					}
				}

				if (Jobs.Count > 0)
				{
					Worker.RunWorkerAsync();
					Debug.WriteLine("Job Engine " + UserConfig.Username + " - gestartet");
					if (!triggerTimer.Enabled)
					{
						triggerTimer.Start();
					}
				} else
				{
					Debug.WriteLine("Job Engine " + UserConfig.Username + " - keine Jobs");
				}
			}
		}

		public void Stop()
		{
			Debug.WriteLine("Job Engine " + UserConfig.Username + " - Stop ....");
			if (this.Worker.IsBusy)
			{
				this.Worker.CancelAsync();
			}
			if (this.triggerTimer.Enabled)
			{
				this.triggerTimer.Stop();
			}
			// Waits only for the pass itself, polling every 5 s. Jobs the pass has already started
			// keep running after Stop returns.
			while (Worker.IsBusy)
			{
				Debug.WriteLine("Job Engine " + UserConfig.Username + " - Stop ... wait 5s");
				Thread.Sleep(5 * 1000);
			}
			Debug.WriteLine("Job Engine " + UserConfig.Username + " - gestoppt");
		}

		private void OnTriggerTimer(Object source, ElapsedEventArgs e)
		{
			if (!this.Worker.IsBusy)
			{
				this.Worker.RunWorkerAsync();
			}
		}

		#region Worker

		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			Debug.WriteLine(String.Format("Job Engine {0} - DoWork for {1}", this.UserConfig.Username, this.Jobs.Count));

			// Jobs still running from an earlier pass are skipped, because Job.IsBusy stays true
			// until their run finishes.
			var jobsToRun = this.Jobs.Where(x => !x.IsBusy);

			foreach (var job in jobsToRun)
			{
				Int64 currentUnixTime = DateTimeUtils.GetCurrentUnixTimestampMillis();
				// A job is due when it has never run (LastRun 0) or its NextRun lies in the past.
				// Example: a run that ended at T with an Interval of 900000 ms gets NextRun
				// T+900000, so the first tick after that starts it again. LastRun -1, set during a
				// first run, matches neither case.
				if (job.LastRun == 0 ||
					(job.LastRun > 0 && job.NextRun > 0 && job.NextRun < currentUnixTime))
				{
					// The task is not awaited, so the pass returns once each job reaches its first
					// await and the job carries on after DoWork ends. CancellationToken.None means
					// Stop cannot cancel a job.
					job.RunAsync(CancellationToken.None);
					
				}
			}
		}

		private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			Debug.WriteLine("Job Engine " + UserConfig.Username + " - RunWorkerCompleted");
			if (e.Cancelled)
			{
				if (triggerTimer.Enabled)
				{
					triggerTimer.Stop();
				}
			}
		}

		private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			Debug.WriteLine("Job Engine " + UserConfig.Username + " - ProgressChanged: " + e.ToString());
		}

		#endregion Worker
	}
}
