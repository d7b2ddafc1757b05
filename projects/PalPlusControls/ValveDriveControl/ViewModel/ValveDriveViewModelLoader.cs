using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.WPF;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.ViewModel
{
    /// <summary>
    /// View model of the valve drives view with its choice of tubing configuration: it passes
    /// the configuration and the status updates to the drawn valve drives and draws the tubing
    /// the user selects. A selection waits until every drive has drawn its ports.
    /// </summary>
    public class ValveDriveViewModelLoader : ViewModelBase, IDisposable
    {
        private readonly ValveDrivesControl valveDrivesControl;
        private ConfigurationData selectedConfiguration;
        private bool isPortListLoaded;
        private bool isLoadPending;

        public ValveDriveViewModelLoader(ValveDrivesControl valveDrivesControl)
        {
            if (valveDrivesControl == null)
            {
                throw new ArgumentNullException("valveDrivesControl");
            }
            this.valveDrivesControl = valveDrivesControl;
            ValveDrivesViewModel.PortListLoaded += OnPortListLoaded;
        }

        /// <summary>
        /// The view model of the drawn valve drives.
        /// </summary>
        public ValveDrivesViewModel ValveDrivesViewModel
        {
            get { return valveDrivesControl.ValveDrivesViewModel; }
        }

        /// <summary>
        /// The tubing configurations that can be chosen.
        /// </summary>
        public IEnumerable<ConfigurationData> Configurations
        {
            get { return ValveDrivesViewModel.ConfigurationDatas ?? Enumerable.Empty<ConfigurationData>(); }
        }

        /// <summary>
        /// The tubing configuration that is drawn.
        /// </summary>
        public ConfigurationData SelectedConfiguration
        {
            get { return selectedConfiguration; }
            set
            {
                selectedConfiguration = value;
                OnPropertyChanged("SelectedConfiguration");
                if (isPortListLoaded)
                {
                    valveDrivesControl.LoadConfiguration(value);
                }
                else
                {
                    isLoadPending = true;
                }
            }
        }

        /// <summary>
        /// Shows the valve drives of the configuration packet and selects the tubing configuration
        /// that was chosen last (by its file name), else the first one.
        /// </summary>
        public void SetConfiguration(UserControlDataPacket configurationPacket)
        {
            isPortListLoaded = false;
            valveDrivesControl.SetConfiguration(configurationPacket);
            OnPropertyChanged("Configurations");

            var configuration = ValveDrivesViewModel.ControlConfiguration;
            var selectedName = configuration == null ? null : configuration.SelectedValveDriveConnectionFilename;
            SelectedConfiguration = Configurations.FirstOrDefault(x => x.Name != null && x.Name.Equals(selectedName))
                                    ?? Configurations.FirstOrDefault();
        }

        /// <summary>
        /// Passes a status update (port, switch state, highlighting) to the valve drives.
        /// </summary>
        public void Update(ControlCollectorDataPackage controlCollectorDataPackage)
        {
            valveDrivesControl.Update(controlCollectorDataPackage);
        }

        private void OnPortListLoaded(object sender, EventArgs e)
        {
            isPortListLoaded = true;
            if (isLoadPending)
            {
                isLoadPending = false;
                valveDrivesControl.LoadConfiguration(selectedConfiguration);
            }
        }

        public void Dispose()
        {
            ValveDrivesViewModel.PortListLoaded -= OnPortListLoaded;
            ValveDrivesViewModel.Dispose();
        }
    }
}
