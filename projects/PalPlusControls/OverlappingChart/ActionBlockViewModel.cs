using System.Globalization;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.SampleLibrary.Resources;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
    /// <summary>
    /// One scheduled action block of a job in the overlapping chart. Its times are seconds from
    /// the start of its job; they grow while the block runs longer than planned (jitter).
    /// </summary>
    public class ActionBlockViewModel : ViewModelBase
    {
        private int startTime;
        private int duration;
        private int jitterTime;
        private ActionBlockState state;

        /// <summary>Gets or sets the id the scheduler gave the block.</summary>
        public int Id { get; set; }

        /// <summary>Gets or sets the name shown for the block.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets what the block does.</summary>
        public ActionBlockType Type { get; set; }

        /// <summary>Gets or sets the resource (robot arm, incubator, ...) the block occupies.</summary>
        public Resource AssignedResource { get; set; }

        /// <summary>Gets or sets the position of the resource the block occupies.</summary>
        public int AssignedResourceIndex { get; set; }

        /// <summary>Gets or sets the start, seconds from the start of the job.</summary>
        public int StartTime
        {
            get { return startTime; }
            set
            {
                startTime = value;
                OnPropertyChanged("StartTime");
                OnPropertyChanged("EndTime");
            }
        }

        /// <summary>Gets or sets the duration in seconds.</summary>
        public int Duration
        {
            get { return duration; }
            set
            {
                duration = value;
                OnPropertyChanged("Duration");
                OnPropertyChanged("EndTime");
            }
        }

        /// <summary>Gets the end, seconds from the start of the job.</summary>
        public int EndTime
        {
            get { return startTime + duration; }
        }

        /// <summary>Gets or sets the planned waiting time of an incubation, if it has one.</summary>
        public int? NominalWaitTime { get; set; }

        /// <summary>Gets or sets the seconds the block has run longer than planned.</summary>
        public int JitterTime
        {
            get { return jitterTime; }
            set
            {
                jitterTime = value;
                OnPropertyChanged("JitterTime");
            }
        }

        /// <summary>Gets or sets the execution state.</summary>
        public ActionBlockState State
        {
            get { return state; }
            set
            {
                state = value;
                OnPropertyChanged("State");
                OnPropertyChanged("IsRunning");
            }
        }

        /// <summary>Gets whether the block is running.</summary>
        public bool IsRunning
        {
            get { return state == ActionBlockState.Running; }
        }

        /// <summary>Gets or sets the job the block belongs to.</summary>
        public JobViewModel AssociatedJob { get; set; }

        /// <summary>
        /// Gets a one-line description for the log: job, id, type, resource, times and state.
        /// </summary>
        public string ToLogString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "ActionBlock(Job={0}, Id={1}, Type={2}, Resource={3}[{4}], Start={5}s, Duration={6}s, Jitter={7}s, State={8})",
                AssociatedJob != null ? AssociatedJob.Id : null, Id, Type,
                AssignedResource != null ? AssignedResource.Identifier : null, AssignedResourceIndex,
                AssociatedJob != null ? AssociatedJob.StartTime + StartTime : StartTime, Duration, JitterTime, State);
        }
    }
}
