/*
 * Feeds scheduler state into the collector through Add. On activation it subscribes to driver
 * status-message changes and to three scheduler events. It then reads the current time, the full
 * schedule and the execution status on a background task and adds them as one "InitSchedule"
 * entry. Each event handler then adds its payload under its own key, and schedule updates re-read
 * the whole schedule off the calling thread. Deactivate detaches the same handlers before handing
 * over to the base class.
 */
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;
using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Controls.Collectors
{
	internal class SchedulerStatusControlCollector : ControlDataCollector
	{
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		private readonly IServiceFactory _serviceFactory;

		private readonly ISampleExecutionService _sampleExecutionService;

		internal SchedulerStatusControlCollector(IPalPlusDriver driver)
			: base(driver)
		{
			// The driver must be the concrete PalPlusDriver, because any other IPalPlusDriver
			// makes this cast throw InvalidCastException.
			_serviceFactory = ((PalPlusDriver)driver).PalPlusServices;
			_sampleExecutionService = _serviceFactory.GetService<ISampleExecutionService>();
			// Failing construction here lets every later method use _sampleExecutionService
			// without its own null check.
			if (_sampleExecutionService == null)
			{
				throw new PalResourceNotAvailableException("ISampleExecutionService");
			}
		}

		public override void Activate()
		{
			base.Activate();
			RegisterSchedulerEvents(_sampleExecutionService);
			// The maintenance service is optional, so a null result only changes where the
			// timestamp comes from.
			IMachineMaintenanceService maintenanceService = _serviceFactory.GetService<IMachineMaintenanceService>();
			Exception runtimeException = null;
			// Activate returns before the snapshot is read. An exception inside the task is stored
			// in runtimeException and logged with its message only, so a failed read adds no
			// "InitSchedule" entry.
			global::Telbezo.Palplus.PalPlusApi.Task.Task.Factory.StartNew(delegate
			{
				try
				{
					DateTime dateTime = ((maintenanceService != null) ? maintenanceService.GetDateTime() : DateTime.Now);
					ITimingInformation schedule = _sampleExecutionService.ReadEntireSchedule();
					SampleExecutionStatus executionStatus = _sampleExecutionService.GetSampleExecutionStatus();
					// The list is positional (time, schedule, execution status, status text), so
					// consumers depend on this order.
					Add("InitSchedule", new List<object>(4)
					{
						dateTime,
						schedule,
						executionStatus,
						Driver.StatusMessageText
					});
				}
				catch (Exception ex)
				{
					runtimeException = ex;
				}
			}).ContinueWith(delegate
			{
				if (runtimeException != null)
				{
					logger.Error("Error Activate Scheduler Collector! " + runtimeException.Message);
				}
			});
		}

		public override void Deactivate()
		{
			// Handlers are removed before base.Deactivate, mirroring Activate, which calls base
			// first and then registers.
			UnregisterSchedulerEvents(_sampleExecutionService);
			base.Deactivate();
		}

		private void OnScheduleUpdated(object sender, EventArgs e)
		{
			Exception runtimeException = null;
			// The schedule is read again in full rather than taken from the event args, and
			// failures are only logged.
			global::Telbezo.Palplus.PalPlusApi.Task.Task.Factory.StartNew(delegate
			{
				try
				{
					ITimingInformation schedule = _sampleExecutionService.ReadEntireSchedule();
					Add("OnScheduleUpdated", schedule);
				}
				catch (Exception ex)
				{
					runtimeException = ex;
				}
			}).ContinueWith(delegate
			{
				if (runtimeException != null)
				{
					logger.Error("Error Update Scheduler Collector! " + runtimeException.Message);
				}
			});
		}

		internal void OnScheduleExecutionEvent(object sender, ScheduleEventArgs e)
		{
			Add("OnScheduleExecutionEvent", e);
		}

		private void OnSampleStateChanged(object sender, SampleStateChangedEventArgs e)
		{
			Add("OnSampleStateChanged", e);
		}

		private void Driver_StatusMessageChanged(object sender, StatusMessageEventArgs e)
		{
			Add("StatusMessageChanged", e.Message);
		}

		private void RegisterSchedulerEvents(ISampleExecutionService executionService)
		{
			Driver.StatusMessageChanged += Driver_StatusMessageChanged;
			if (executionService != null)
			{
				executionService.ScheduleUpdated += OnScheduleUpdated;
				executionService.ScheduleExecutionEvent += OnScheduleExecutionEvent;
				executionService.SampleStateChanged += OnSampleStateChanged;
			}
		}

		private void UnregisterSchedulerEvents(ISampleExecutionService executionService)
		{
			Driver.StatusMessageChanged -= Driver_StatusMessageChanged;
			if (executionService != null)
			{
				executionService.ScheduleUpdated -= OnScheduleUpdated;
				executionService.ScheduleExecutionEvent -= OnScheduleExecutionEvent;
				executionService.SampleStateChanged -= OnSampleStateChanged;
			}
		}
	}
}
