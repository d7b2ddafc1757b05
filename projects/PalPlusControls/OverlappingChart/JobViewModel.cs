using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
    /// <summary>
    /// One sample job in the overlapping chart: its start (seconds from the start of the
    /// execution), state and action blocks. A change of one of its blocks is reported as a change
    /// of the job, so the chart redraws it.
    /// </summary>
    public class JobViewModel : ViewModelBase
    {
        private int startTime;
        private JobState state;
        private List<ActionBlockViewModel> actionBlocks = new List<ActionBlockViewModel>();

        /// <summary>Gets or sets the sample id.</summary>
        public string Id { get; set; }

        /// <summary>Gets or sets the start, seconds from the start of the execution.</summary>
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

        /// <summary>Gets the end of the last action block, seconds from the start of the execution.</summary>
        public int EndTime
        {
            get { return startTime + (actionBlocks.Count > 0 ? actionBlocks.Max(ab => ab.EndTime) : 0); }
        }

        /// <summary>Gets or sets the state of the job.</summary>
        public JobState State
        {
            get { return state; }
            set
            {
                state = value;
                OnPropertyChanged("State");
            }
        }

        /// <summary>Gets or sets the action blocks of the job, in the order of the schedule.</summary>
        public List<ActionBlockViewModel> ActionBlocks
        {
            get { return actionBlocks; }
            set
            {
                foreach (var actionBlock in actionBlocks)
                {
                    actionBlock.PropertyChanged -= OnActionBlockChanged;
                }
                actionBlocks = value ?? new List<ActionBlockViewModel>();
                foreach (var actionBlock in actionBlocks)
                {
                    actionBlock.PropertyChanged += OnActionBlockChanged;
                }
                OnPropertyChanged("ActionBlocks");
                OnPropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// Gets the action block that ends last (of equal ones the later in the list); null for a
        /// job without blocks.
        /// </summary>
        public ActionBlockViewModel GetLastActionBlock()
        {
            return actionBlocks.OrderBy(ab => ab.EndTime).LastOrDefault();
        }

        /// <summary>
        /// Gets the last action block that occupies the robot; null when there is none.
        /// </summary>
        public ActionBlockViewModel GetLastRobotActionBlock()
        {
            return actionBlocks.LastOrDefault(ab => ab.AssignedResource != null && ab.AssignedResource.ResourceType == ResourceType.Robot);
        }

        private void OnActionBlockChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("ActionBlocks");
            OnPropertyChanged("EndTime");
        }
    }
}
