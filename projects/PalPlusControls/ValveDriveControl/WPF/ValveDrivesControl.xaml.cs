using System;
using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.Integration.Driver.Controls.ValveDriveConfigurations;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.WPF
{
    /// <summary>
    /// Interaction logic for ValveDrivesControl.xaml
    /// </summary>
    public partial class ValveDrivesControl : UserControl
    {
        /// <summary>
        /// The view model
        /// </summary>
        private readonly ValveDrivesViewModel viewModel;

        /// <summary>
        /// Gets the valve drives view model.
        /// </summary>
        /// <value>The valve drives view model.</value>
        public ValveDrivesViewModel ValveDrivesViewModel
        {
            get { return this.viewModel; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValveDrivesControl" /> class.
        /// </summary>
        public ValveDrivesControl()
        {
            // Touching the type makes sure ControlsResources is loaded before InitializeComponent
            // resolves resources from the XAML. The string itself is discarded.
            var dependencyInitializer = typeof(ControlsResources).ToString();

            this.InitializeComponent();

            this.DataContext = this.viewModel = new ValveDrivesViewModel();
        }

        /// <summary>
        /// The measure desired size.
        /// </summary>
        public virtual void MeasureDesiredSize()
        {
            // Measuring at 1x1 first and then with unbounded space forces a fresh measure pass,
            // because WPF skips a Measure call when the size matches the previous one.
            this.Measure(new Size(1, 1));
            this.Measure(new Size(double.MaxValue, double.MaxValue));
        }

        /// <summary>
        /// Handles the SizeChanged event of the Control control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.SizeChangedEventArgs" /> instance containing the event data.</param>
        private void OnControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var height = e.NewSize.Height;
            var width = e.NewSize.Width;

            this.ValveDrivesControlGrid.Height = height;
            this.Lines.Height = height;

            this.ValveDrivesControlGrid.Width = width;
            this.Lines.Width = width;

            // Returns before dividing when the design size is not set, leaving the previous scale
            // in place. The grid and items sizes above are still applied.
            if (this.viewModel.ScreenWidth <= 0 || this.viewModel.ScreenHeight <= 0)
            {
                return;
            }

            var wScale = e.NewSize.Width / this.viewModel.ScreenWidth;
            var hScale = e.NewSize.Height / this.viewModel.ScreenHeight;
            // Uniform scale that fits both dimensions. Example: new size 800x600 against a screen
            // of 1600x900 gives 0.5 and 0.667, so 0.5 is used.
            var scale = Math.Min(wScale, hScale);

            this.ScaleTransformer.ScaleX = scale;
            this.ScaleTransformer.ScaleY = scale;
        }

        /// <summary>
        /// Refreshes the size.
        /// </summary>
        public void RefreshSize()
        {
            // Same scaling as OnControlSizeChanged, but driven by the current actual size, for
            // callers outside a size change.
            var height = this.ActualHeight;
            var width = this.ActualWidth;

            this.ValveDrivesControlGrid.Height = height;
            this.Lines.Height = height;

            this.ValveDrivesControlGrid.Width = width;
            this.Lines.Width = width;

            if (this.viewModel.ScreenWidth <= 0 || this.viewModel.ScreenHeight <= 0)
            {
                return;
            }

            var wScale = this.ActualWidth / this.viewModel.ScreenWidth;
            var hScale = this.ActualHeight / this.viewModel.ScreenHeight;
            var scale = Math.Min(wScale, hScale);

            this.ScaleTransformer.ScaleX = scale;
            this.ScaleTransformer.ScaleY = scale;
        }

        /// <summary>
        /// Sets the configuration.
        /// </summary>
        /// <param name="configurationPackage">The configuration package.</param>
        public void SetConfiguration(UserControlDataPacket configurationPackage)
        {
            this.Configuration = configurationPackage.CreateConfiguration<ValveDriveConfiguration>();
        }

        /// <summary>
        /// Gets or sets the configuration.
        /// </summary>
        /// <value>The configuration.</value>
        public ValveDriveConfiguration Configuration
        {
            get
            {
                return this.viewModel.ControlConfiguration;
            }

            set
            {
                // Clearing and then resetting DataContext makes every binding re-evaluate, even
                // though the same view model instance is assigned again.
                this.DataContext = null;
                this.DataContext = this.viewModel;
                // Assigned after the DataContext reset, so change notifications from the new
                // configuration reach fresh bindings.
                this.viewModel.ControlConfiguration = value;
            }
        }

        /// <summary>
        /// Updates the specified control collector data package.
        /// </summary>
        /// <param name="controlCollectorDataPackage">The control collector data package.</param>
        public void Update(ControlCollectorDataPackage controlCollectorDataPackage)
        {
            this.viewModel.Update(controlCollectorDataPackage);
        }

        /// <summary>
        /// Loads the configuration.
        /// </summary>
        /// <param name="selectedConfiguration">The selected configuration.</param>
        public void LoadConfiguration(Model.ConfigurationData selectedConfiguration)
        {
            this.viewModel.LoadConfiguration(selectedConfiguration);
        }
    }
}
