using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Telbezo.Palplus.Integration.Controls.OverlappingChart.ViewModel
{
    /// <summary>
    /// The scheduled jobs of the chart; AddRange adds many jobs with one notification per job.
    /// </summary>
    public class ObservableJobCollection : ObservableCollection<JobViewModel>
    {
        /// <summary>
        /// Adds the jobs at the end, in their order.
        /// </summary>
        public void AddRange(IEnumerable<JobViewModel> jobs)
        {
            foreach (var job in jobs)
            {
                Add(job);
            }
        }
    }
}
