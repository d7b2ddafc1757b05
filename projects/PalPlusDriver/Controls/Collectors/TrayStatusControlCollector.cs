using System;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.Integration.Driver.Scheduled;

namespace Telbezo.Palplus.Integration.Driver.Controls.Collectors
{
	/// <summary>
	/// Collects the states of the sample positions for the tray status control: a row per job
	/// update, keyed by the sample location ("Holder:Slot1:5") with its SamplePositionHistory, plus
	/// "StatusMessageChanged" (the text) and "JobBatchCompleted" (the batch id) rows.
	/// </summary>
	internal class TrayStatusControlCollector : ControlDataCollector
	{
		private readonly IPalPlusSchedulerService schedulerService;

		internal TrayStatusControlCollector(IPalPlusDriver driver)
			: base(driver)
		{
			schedulerService = driver.Services.GetSchedulerService();
		}

		public override void Activate()
		{
			base.Activate();
			Driver.StatusMessageChanged += Driver_StatusMessageChanged;
			if (schedulerService != null)
			{
				schedulerService.JobUpdated += SchedulerService_JobUpdated;
				schedulerService.JobBatchCompleted += SchedulerService_JobBatchCompleted;
			}
		}

		public override void Deactivate()
		{
			Driver.StatusMessageChanged -= Driver_StatusMessageChanged;
			if (schedulerService != null)
			{
				schedulerService.JobUpdated -= SchedulerService_JobUpdated;
				schedulerService.JobBatchCompleted -= SchedulerService_JobBatchCompleted;
			}
			base.Deactivate();
		}

		private void SchedulerService_JobUpdated(object sender, JobEventArgs e)
		{
			var job = e != null ? e.JobInfo : null;
			if (job == null || job.SampleLocation == null)
			{
				return;
			}
			var batchId = job.Batch != null ? job.Batch.BatchId : null;
			// The execution log is attached once the job has ended.
			var log = job.HasCompleted ? job.GetExecutionLog() : null;
			Add(job.SampleLocation.Location, SamplePositionHistory.Create(ToVialState(job), batchId, job.JobId, job.MethodName, job.ErrorMessage, log));
		}

		private void SchedulerService_JobBatchCompleted(object sender, JobBatchEventArgs e)
		{
			if (e != null && e.Batch != null)
			{
				Add("JobBatchCompleted", e.Batch.BatchId);
			}
		}

		private void Driver_StatusMessageChanged(object sender, StatusMessageEventArgs e)
		{
			Add("StatusMessageChanged", e.Message);
		}

		/// <summary>
		/// A finished job is a success unless it failed or has an error; refused and aborted jobs
		/// count as failed. A queued job shows as in process like a running one (the tray controls
		/// have no colour for queued).
		/// </summary>
		private static VialStates ToVialState(IJobInfo job)
		{
			switch (job.JobState)
			{
				case PalPlusSampleState.Queued:
					return VialStates.InProcess;
				case PalPlusSampleState.Running:
					return VialStates.Running;
				case PalPlusSampleState.Done:
					return job.JobResult == PalPlusSampleResult.Failed || job.HasError ? VialStates.Failed : VialStates.Success;
				case PalPlusSampleState.Refused:
				case PalPlusSampleState.Aborted:
					return VialStates.Failed;
				default:
					return VialStates.Created;
			}
		}
	}
}
