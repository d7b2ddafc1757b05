using System;
using System.Windows.Threading;
using Telbezo.Palplus.Integration.Controls.OverlappingChart;
using Telbezo.Palplus.Integration.Controls.Wpf;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;

namespace Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.ViewModel
{
    /// <summary>
    /// View model of the scheduler status control: the schedule of the jobs as an overlapping
    /// chart and the latest status message, both updated from the packages of the scheduler
    /// status collector.
    /// </summary>
    public class SchedulerStatusViewModel : ViewModelBase, IDisposable
    {
        private readonly SchedulerStatusControlCollectorProcessor processor;
        private string statusMessage;

        /// <summary>
        /// The chart changes its collections on the dispatcher of the control that shows it.
        /// </summary>
        public SchedulerStatusViewModel(Dispatcher dispatcher)
        {
            OverlappingStatus = new OverlappingChartViewModel(dispatcher);
            OverlappingStatus.Initilaize();
            processor = new SchedulerStatusControlCollectorProcessor(this);
        }

        /// <summary>
        /// Gets the overlapping chart of the scheduled jobs.
        /// </summary>
        public OverlappingChartViewModel OverlappingStatus { get; private set; }

        /// <summary>
        /// Gets or sets the latest status message of the scheduler.
        /// </summary>
        public string StatusMessage
        {
            get { return statusMessage; }
            set
            {
                statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }

        /// <summary>
        /// Applies the rows of a scheduler status collector package.
        /// </summary>
        public void Update(ControlCollectorDataPackage controlCollectorDataPackage)
        {
            processor.Process(controlCollectorDataPackage);
        }

        /// <summary>
        /// Stops the timers of the chart.
        /// </summary>
        public void Dispose()
        {
            OverlappingStatus.StopExecution();
            OverlappingStatus.Dispose();
        }
    }
}
