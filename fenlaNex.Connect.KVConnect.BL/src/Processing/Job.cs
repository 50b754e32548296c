/*
 * Provides the base class for timed jobs, plus a small holder for the status of a named step.
 * Subclasses implement HandleRun, and RunAsync wraps it. RunAsync marks the job busy and, whether
 * the run succeeds or throws, records when it ended and when it is next due. JobEngine reads these
 * values to decide what to start.
 */
using fenlaNex.Connect.KVConnect.BL.Standalone.Configuration;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Telvenor.Core.Utilities;

namespace fenlaNex.Connect.KVConnect.BL.Processing
{
	/// <summary>
	/// Starts in NotRun, and callers move Status on themselves.
	/// </summary>
	public class ProcessStep
	{
		public string StepName { get; private set; }

		public string DisplayText { get; private set; }

		public StepStatus Status { get; set; }

		public ProcessStep(string stepname, string displayText)
		{
			this.StepName = stepname;
			this.DisplayText = displayText;
			this.Status = StepStatus.NotRun;
		}

		public enum StepStatus
		{
			NotRun,
			Run,
			Ok,
			Error
		}

	}

	public abstract class Job
	{
		protected abstract Task HandleRun(CancellationToken cancellationToken);

		public JobConfig Config { get; private set; }

		public Boolean IsBusy { get; private set; }

		public long Interval { get; set; }

		public long LastRun { get; private set;  }

		public long NextRun { get; private set; }


		public Job(JobConfig cfg)
		{
			this.Config = cfg;
		}

		public async Task RunAsync(CancellationToken cancellationToken)
		{
			this.IsBusy = true;
            try
            {
                // During a first run LastRun is -1, so a scheduler sees the job as started but not
                // yet finished.
                if (this.LastRun == 0)
                {
                    this.LastRun = -1;
                }

                await this.HandleRun(cancellationToken);
            }
			finally
			{
				// Example: a run ending at 1000000 with an Interval of 60000 sets NextRun to
				// 1060000.
				this.LastRun = DateTimeUtils.GetCurrentUnixTimestampMillis();
				this.NextRun = this.LastRun + this.Interval;
                this.IsBusy = false;
			}
		}

	}
}
