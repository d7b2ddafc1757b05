/*
 * Applies scheduler data rows, collected by the ControlCollectorDataProcessor base, to a scheduler
 * status view model and its overlapping chart. Process switches on the row's string key and casts
 * the row data to the type that key carries. It then calls the matching chart update or sets the
 * status message. Null rows and a missing chart model are logged and skipped, while an unknown key
 * throws.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    using Telbezo.Palplus.Integration.Controls.OverlappingChart;
    using Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.ViewModel;
    using Telbezo.Palplus.Scheduler.DtoImplementation;
    using Telbezo.Palplus.Scheduler.Implementation;
    using Telbezo.Palplus.SampleLibrary;

    using NLog;

    class SchedulerStatusControlCollectorProcessor : ControlCollectorDataProcessor
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set once in the constructor and never null, because the constructor rejects a null view
        /// model.
        /// </summary>
        internal readonly SchedulerStatusViewModel Model;

        /// <summary>
        /// Read through the view model on every access, so the next row sees a chart model that has
        /// been replaced or cleared.
        /// </summary>
        internal OverlappingChartViewModel OverlappingModel
        {
            get
            {
                return this.Model.OverlappingStatus;
            }
        }

        internal SchedulerStatusControlCollectorProcessor(SchedulerStatusViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }
            this.Model = viewModel;
        }

        protected override void Process(ControlDataCollectorRow row)
        {
            if (row == null)
            {
                logger.Error("The Process Data Row is Null! This should not happen!");
                return;
            }
            if (this.OverlappingModel == null)
            {
                logger.Error("The OverlappingModel is Disposed or Null!");
                return;
            }
            // The key must be a string; any other key type fails this cast with an
            // InvalidCastException.
            string rowKey = (string)row.Key;
            logger.Debug("Process Data Row [{0}]", rowKey);

            switch (rowKey)
            {
                // The data is a list of four items: the start time (null means now), the timing
                // information, the execution status and the status message. The chart's system
                // time is set before the chart is initialised, and the schedule model is loaded
                // before the schedule is started with the status.
                case "InitSchedule":
                {
                    List<object> data = (List<object>)row.Data;
                    DateTime startTime = data[0] == null ? DateTime.Now : (DateTime)data[0];
                    ITimingInformation scheduleModel = (ITimingInformation)data[1];
                    SampleExecutionStatus status = (SampleExecutionStatus)data[2];
                    this.Model.StatusMessage = (string)data[3];
                    this.OverlappingModel.SystemTime = data[0] == null ? DateTime.Now : startTime;
                    this.OverlappingModel.Initilaize();
                    this.OverlappingModel.UpdateScheduleModel(scheduleModel);
                    this.OverlappingModel.InitAndStartSchedule(status);
                    return;
                }
                case "OnScheduleUpdated":
                {
                    ITimingInformation scheduleModel = (ITimingInformation)row.Data;
                    this.OverlappingModel.UpdateScheduleModel(scheduleModel);
                    return;
                }
                case "OnScheduleExecutionEvent":
                {
                    this.OverlappingModel.UpdateScheduleExecution((ScheduleEventArgs)row.Data);
                    return;
                }
                case "OnSampleStateChanged":
                {
                    this.OverlappingModel.UpdateSampleState((SampleStateChangedEventArgs)row.Data);
                    return;
                }
                case "StatusMessageChanged":
                {
                    this.Model.StatusMessage = (string)row.Data;
                    return;
                }
                // An unknown key throws, with the key passed as the parameter name.
                default:
                {
                    throw new ArgumentOutOfRangeException(rowKey);
                }
            }
        }
    }
}
