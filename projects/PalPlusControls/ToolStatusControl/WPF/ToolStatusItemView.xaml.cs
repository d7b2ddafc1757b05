/*
 * Code-behind for a single tool status item that owns one ToolStatusViewModel created in one-tool
 * mode. The Configuration setter creates that view model and binds it, so it, or SetConfiguration,
 * must run before ShowUserDescriptions, Update or SetToolStatusType. Those members dereference the
 * view model without a null check.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.ToolStatusControl.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.ToolStatusControl.WPF
{
    /// <summary>
    /// Interaction logic for ToolStatusItemView.xaml
    /// </summary>
    public partial class ToolStatusItemView : UserControl
    {
        #region private members

        private ToolStatusViewModel viewModel;

        #endregion private members

        #region constructors

        public ToolStatusItemView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region public members

        /// <summary>
        /// Deserialises a ToolUpdateConfiguration from the packet and applies it through the
        /// Configuration setter.
        /// </summary>
        public void SetConfiguration(UserControlDataPacket configurationPackage)
        {
            this.Configuration = configurationPackage.CreateConfiguration<ToolUpdateConfiguration>();
        }

        public ToolUpdateConfiguration Configuration
        {
            get { return this.viewModel.ControlConfiguration; }
            set
            {
                // Clearing DataContext first forces bindings to see a context change, even when
                // the same view model instance is reassigned.
                this.DataContext = null;

                if (this.viewModel == null)
                {
                    this.viewModel = new ToolStatusViewModel(true);
                }

                this.DataContext = this.viewModel;

                this.viewModel.ControlConfiguration = value;
            }
        }

        public bool ShowUserDescriptions
        {
            get { return this.viewModel.ShowUserDescriptions; }
            set { this.viewModel.ShowUserDescriptions = value; }
        }

        public void Update(ControlCollectorDataPackage clientPackage)
        {
            this.viewModel.Update(clientPackage);
        }

        public void SetToolStatusType(ToolStatusType toolStatusType)
        {
            this.viewModel.SetToolStatusTypeMode(toolStatusType);
        }

        /// <summary>
        /// Measuring at 1x1 first changes the available size. The following unconstrained Measure
        /// is then not skipped as unchanged, so the desired size is recomputed.
        /// </summary>
        public void MeasureDesiredSize()
        {
            this.Measure(new Size(1, 1));
            this.Measure(new Size(Double.MaxValue, Double.MaxValue));
        }

        #endregion
    }
}
