using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.WPF
{
    /// <summary>
    /// Interaction logic for ValveDrivesControlLoader.xaml
    /// </summary>
    public partial class ValveDrivesControlLoader : UserControl
    {
        /// <summary>
        /// The view model
        /// </summary>
        private readonly ValveDriveViewModelLoader viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValveDrivesControlLoader" /> class.
        /// </summary>
        public ValveDrivesControlLoader()
        {
            // Touches ControlsResources so its resources are available before the XAML loads.
            var dependencyInitializer = typeof(ControlsResources).ToString();

            this.InitializeComponent();
            // The loader view model gets the inner ValveDrivesControl, which exists only after
            // InitializeComponent has run.
            this.DataContext = this.viewModel = new ValveDriveViewModelLoader(this.ValveDrivesControl);
        }

        /// <summary>
        /// The measure desired size.
        /// </summary>
        public virtual void MeasureDesiredSize()
        {
            this.Measure(new Size(1, 1));
            this.Measure(new Size(double.MaxValue, double.MaxValue));
        }

        /// <summary>
        /// Sets the configuration.
        /// </summary>
        /// <param name="configurationPacket">The configuration packet.</param>
        public void SetConfiguration(UserControlDataPacket configurationPacket)
        {
            this.viewModel.SetConfiguration(configurationPacket);
        }

        /// <summary>
        /// Updates the specified client package.
        /// </summary>
        /// <param name="clientPackage">The client package.</param>
        public void Update(ControlCollectorDataPackage clientPackage)
        {
            this.viewModel.Update(clientPackage);
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            this.viewModel.Dispose();
        }
    }
}
