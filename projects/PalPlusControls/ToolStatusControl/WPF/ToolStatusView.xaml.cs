/*
 * Shows tool status by passing every call through to one ToolsStatusViewModel, which is its
 * DataContext from construction onward. SetConfiguration turns an incoming packet into a
 * ToolsUpdateConfiguration before handing it over. The other members pass flags, the status type
 * and collector data through unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.ToolStatusControl.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;

namespace Telbezo.Palplus.Integration.Controls.ToolStatusControl.WPF
{
    /// <summary>
    /// Interaction logic for ToolStatusView.xaml
    /// </summary>
    public partial class ToolStatusView : UserControl
    {
        private ToolsStatusViewModel viewModel;

        public ToolStatusView()
        {
            InitializeComponent();
            this.DataContext = this.viewModel = new ToolsStatusViewModel();
        }

        /// <summary>
        /// Handles the configuration updates that the user has modified in the PC using the configuration tools tab
        /// </summary>
        /// <param name="configurationPackage"></param>
        public void SetConfiguration(UserControlDataPacket configurationPackage)
        {
            // A packet that holds a single ToolUpdateConfiguration is wrapped in a new
            // ToolsUpdateConfiguration containing just that entry. The view model is switched to
            // one-tool view before the configuration is assigned. The multi-tool branch leaves
            // IsOneToolView as it was.
            if (configurationPackage.Configuration is ToolsUpdateConfiguration)
            {
                this.Configuration = configurationPackage.CreateConfiguration<ToolsUpdateConfiguration>();
            }
            else
            {
                ToolUpdateConfiguration toolUpdateConfiguration = configurationPackage.CreateConfiguration<ToolUpdateConfiguration>();
                ToolsUpdateConfiguration toolsUpdateConfiguration = new ToolsUpdateConfiguration();
                toolsUpdateConfiguration.ToolUpdateConfigurations.Add(toolUpdateConfiguration);
                this.viewModel.IsOneToolView = true;

                this.Configuration = toolsUpdateConfiguration;
            }
        }

        public ToolsUpdateConfiguration Configuration
        {
            get
            {
                return this.viewModel.ControlConfiguration;
            }

            set
            {
                // Clearing DataContext and then restoring the same view model makes every binding
                // detach and reattach, whereas assigning the same object again would raise no
                // change. The new configuration is set only after this.
                this.DataContext = null;
                this.DataContext = this.viewModel;

                this.viewModel.ControlConfiguration = value;
            }
        }

        public bool ShowUserDescriptions
        {
            get
            {
                return this.viewModel.ShowUserDescriptions;
            }

            set
            {
                this.viewModel.ShowUserDescriptions = value;
            }
        }

        public bool HideSamplesLeft
        {
            get
            {
                return this.viewModel.HideSamplesLeft;
            }

            set
            {
                this.viewModel.HideSamplesLeft = value;
            }
        }


        public void SetToolStatusType(ToolStatusType toolStatusType)
        {
            this.viewModel.SetToolStatusTypeMode(toolStatusType);
        }

        /// <summary>
        /// Handles the update for the PC with the details of the current status of the pallet
        /// </summary>
        /// <param name="clientPackage"></param>
        public void Update(ControlCollectorDataPackage clientPackage)
        {
            this.viewModel.Update(clientPackage);
        }

        public void MeasureDesiredSize()
        {
            // Measuring at 1×1 first makes the next call a new constraint, so WPF measures again
            // instead of reusing a cached result. The unbounded second pass leaves DesiredSize at
            // the content's natural size.
            this.Measure(new Size(1, 1));
            this.Measure(new Size(Double.MaxValue, Double.MaxValue));
        }
    }
}
