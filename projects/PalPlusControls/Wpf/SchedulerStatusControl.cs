using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telbezo.Palplus.Integration.Controls.OverlappingChart;
using Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    /// <summary>
    /// Shows the schedule of the scheduler as an overlapping chart (jobs and their action blocks
    /// over time, with the running time line) and the latest status message below it.
    /// </summary>
    public class SchedulerStatusControl : UserControl
    {
        private readonly SchedulerStatusViewModel viewModel;

        public SchedulerStatusControl()
        {
            // Touching the type loads the resources before the chart reads them.
            typeof(ControlsResources).ToString();

            viewModel = new SchedulerStatusViewModel(Dispatcher);
            DataContext = viewModel;

            var chart = new OverlappingChartControl { DataContext = viewModel.OverlappingStatus };
            chart.SetBinding(OverlappingChartControl.ScheduledJobsProperty, new Binding("ScheduledJobs"));
            chart.SetBinding(OverlappingChartControl.ExecutionStartTimeProperty, new Binding("ExecutionStartTime"));
            chart.SetBinding(OverlappingChartControl.ExecutionEndTimeProperty, new Binding("ExecutionEndTime"));
            chart.SetBinding(OverlappingChartControl.ElapsedTimeProperty, new Binding("ElapsedTime"));

            var statusText = new TextBlock { Margin = new Thickness(4, 2, 4, 2), TextWrapping = TextWrapping.Wrap };
            statusText.SetBinding(TextBlock.TextProperty, new Binding("StatusMessage"));
            DockPanel.SetDock(statusText, Dock.Bottom);

            var panel = new DockPanel();
            panel.Children.Add(statusText);
            panel.Children.Add(chart);
            Content = panel;
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        public SchedulerStatusViewModel ViewModel
        {
            get { return viewModel; }
        }

        /// <summary>
        /// Applies a package of the scheduler status collector.
        /// </summary>
        public void Update(ControlCollectorDataPackage controlCollectorDataPackage)
        {
            viewModel.Update(controlCollectorDataPackage);
        }
    }
}
