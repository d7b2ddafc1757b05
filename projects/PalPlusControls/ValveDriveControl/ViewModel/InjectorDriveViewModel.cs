using System;
using System.Collections.Generic;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.ViewModel
{
    public class InjectorDriveViewModel : ValveDriveViewModelBase
    {
        private const string ActiveLoadPositionParameterName = "ActiveLoadPosition";
        private const string StandbyInjectPositionParameterName = "StandbyInjectPosition";
        private double standbyInjectPosition;
        private double activeLoadPosition;
        private string statusIsActive;
        private string status;
        private IEnumerable<Groove> activeGrooves;
        private IEnumerable<Groove> standbyGrooves;

        /// <summary>
        /// Initializes a new instance of the <see cref="InjectorDriveViewModel" /> class.
        /// </summary>
        /// <param name="valveDrive">The valve drive.</param>
        public InjectorDriveViewModel(IMachineObjectData valveDrive, IMachineObjectData injectorValve, IMachineObjectData valve)
            : base(valveDrive)
        {
            // If any of the three parameters is missing, construction ends here and the positions
            // and names keep their defaults.
            if (!valve.MachineObjectDescription.HasParameter(ActualPositionParameterName)
                || !injectorValve.MachineObjectDescription.HasParameter(ActiveLoadPositionParameterName)
                || !injectorValve.MachineObjectDescription.HasParameter(StandbyInjectPositionParameterName))
            {
                return;
            }

            // Get ActualPosition
            var quantityActualPosition = valve.GetParameter(ActualPositionParameterName).QuantityValue;
            // Each position is converted to degrees before its numeric value is taken, so the
            // drawing code always works in degrees.
            quantityActualPosition = quantityActualPosition.ConvertTo("deg");
            this.ValveDrivePosition = quantityActualPosition.ValueUnit; // ActualPosition in degree

            // Get ActiveLoadPosition
            quantityActualPosition = injectorValve.GetQuantity(ActiveLoadPositionParameterName);
            quantityActualPosition = quantityActualPosition.ConvertTo("deg");
            this.ActiveLoadPosition = quantityActualPosition.ValueUnit; // In degree

            // Get StandbyInjectPosition
            quantityActualPosition = injectorValve.GetQuantity(StandbyInjectPositionParameterName);
            quantityActualPosition = quantityActualPosition.ConvertTo("deg");
            this.StandbyInjectPosition = quantityActualPosition.ValueUnit; // In degree

            // Name of injector valve drive
            this.Name = valve.Name;

            // Name of the Valve Drive type
            this.TypeName = injectorValve.Name;
        }

        /// <summary>
        /// Gets or sets the standby inject position.
        /// </summary>
        /// <value>The standby inject position.</value>
        public double StandbyInjectPosition
        {
            get 
            { 
                return standbyInjectPosition; 
            }

            set
            {
                standbyInjectPosition = value;
                this.OnPropertyChanged(StandbyInjectPositionParameterName);
            }
        }

        /// <summary>
        /// Gets or sets the active load position.
        /// </summary>
        /// <value>The active load position.</value>
        public double ActiveLoadPosition
        {
            get 
            { 
                return activeLoadPosition; 
            }

            set
            {
                activeLoadPosition = value;
                this.OnPropertyChanged(ActiveLoadPositionParameterName);
            }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public string Status
        {
            get
            {
                return this.status;
            }

            set
            {
                this.status = value;
                this.OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// Gets or sets the active grooves.
        /// </summary>
        /// <value>The active grooves.</value>
        public IEnumerable<Groove> ActiveGrooves
        {
            get
            {
                return activeGrooves;
            }

            set
            {
                activeGrooves = value;
                // Changing either groove set raises the port-list event as well as its own
                // property change, so listeners can redraw.
                OnPortListChanged(new EventArgs());
                this.OnPropertyChanged("ActiveGrooves");
            }
        }

        /// <summary>
        /// Gets or sets the standby grooves.
        /// </summary>
        /// <value>The standby grooves.</value>
        public IEnumerable<Groove> StandbyGrooves
        {
            get
            {
                return standbyGrooves;
            }

            set
            {
                standbyGrooves = value;
                OnPortListChanged(new EventArgs());
                this.OnPropertyChanged("StandbyGrooves");
            }
        }

        /// <summary>
        /// Gets or sets the status is active.
        /// </summary>
        /// <value>The status is active.</value>
        public string StatusIsActive
        {
            get
            {
                return this.statusIsActive;
            }

            set
            {
                this.statusIsActive = value;
                // Also raises the port-list event so the drawing can update while the valve is
                // moving.
                this.OnPortListChanged(new EventArgs());
                this.OnPropertyChanged("StatusIsActive");
            }
        }
    }
}
