using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.ViewModel
{
    /// <summary>
    /// Represents the view model for selector drive.
    /// </summary>
    public class SelectorDriveViewModel : ValveDriveViewModelBase
    {
        /// <summary>
        /// The number of ports parameter name
        /// </summary>
        private const string NumberOfPortsParameterName = "NumberOfPorts";

        /// <summary>
        /// The offset port1 parameter name
        /// </summary>
        private const string OffsetPort1ParameterName = "OffsetPort1";

        /// <summary>
        /// The port count direction parameter name
        /// </summary>
        private const string PortCountDirectionParameterName = "PortCountDirection";

        /// <summary>
        /// The port count direction
        /// </summary>
        private bool portCountDirection;
        /// <summary>
        /// Not set anywhere in this class, so it starts at 0.
        /// </summary>
        private int selectedPort;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectorDriveViewModel" /> class.
        /// </summary>
        /// <param name="valveDrive">The valve drive.</param>
        public SelectorDriveViewModel(IMachineObjectData valveDrive, IMachineObjectData selectorValve, IMachineObjectData valve)
            : base(valveDrive)
        {
            // The raw parameter value is cast straight to int, so the call fails if the parameter
            // is missing or not an int.
            this.NumberOfPorts = (int)selectorValve.GetParameter(NumberOfPortsParameterName).Value;
            var quantity = selectorValve.GetParameter(OffsetPort1ParameterName).QuantityValue;
            // Like ActualPosition, the offset is converted to degrees here.
            this.OffsetPort1 = quantity.ConvertTo("deg").ValueUnit;

            // Name of selector valve drive
            this.Name = valve.Name;

            // Name of the Valve Drive type
            this.TypeName = selectorValve.Name;

            this.ParentName = valve.Parent.ObjectName;
            var actualPosition = valve.GetQuantity(ActualPositionParameterName).ConvertTo("deg").ValueUnit;
            var portCountDirectionInt = (int)selectorValve.GetParameter(PortCountDirectionParameterName).Value;

            // Only 0 and 1 are mapped. Any other value leaves PortCountDirection at its default of
            // false.
            if (portCountDirectionInt == 0)
            {
                this.PortCountDirection = false;
            }
            else if (portCountDirectionInt == 1)
            {
                this.PortCountDirection = true;
            }

            if (!this.PortCountDirection)
            {
                // When counting runs the other way, the drawn position is shifted by twice the
                // port 1 offset. Example: actual 100 with offset 15 gives 130.
                this.ValveDrivePosition = actualPosition + 2 * this.OffsetPort1;
            }
            else
            {
                this.ValveDrivePosition = actualPosition;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SelectorDriveViewModel" /> is port count direction.
        /// </summary>
        /// <value><c>true</c> if port count direction; otherwise, <c>false</c>.</value>
        public bool PortCountDirection
        {
            get
            {
                return portCountDirection;
            }

            set
            {
                portCountDirection = value;
                this.OnPropertyChanged(PortCountDirectionParameterName);
            }
        }

        /// <summary>
        /// Gets or sets the selected port.
        /// </summary>
        /// <value>The selected port.</value>
        public int SelectedPort
        {
            get
            {
                return selectedPort;
            }

            set
            {
                selectedPort = value;
                OnPropertyChanged("SelectedPort");
            }
        }
    }
}
