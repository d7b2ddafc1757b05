namespace Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop.Source.ViewModel
{
    using System.Linq;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// Updates of a shown tool: changed parameter values and a new location.
    /// </summary>
    public partial class ToolViewModel
    {
        private string location;

        /// <summary>
        /// Gets where the tool is, e.g. "LeftArm" or "ParkStation:Slot2".
        /// </summary>
        public string Location
        {
            get
            {
                return this.location;
            }

            private set
            {
                this.location = value;
                this.OnPropertyChanged("Location");
            }
        }

        /// <summary>
        /// Takes the new location of the tool.
        /// </summary>
        /// <param name="displayLocation">the location, e.g. "LeftArm" or "ParkStation:Slot2"</param>
        internal void UpdateLocation(string displayLocation)
        {
            this.Location = displayLocation;
        }

        /// <summary>
        /// Writes the parameter values of the changed tool (or of its smart object) into the rows
        /// of the same name, converted as when the rows were built; then the dates, the rows that
        /// depend on other values and the progress bars are brought up to date.
        /// </summary>
        /// <param name="machineObject">the changed tool or smart object</param>
        private void UpdateParameters(IMachineObjectData machineObject)
        {
            foreach (IParameter parameter in machineObject.Parameters)
            {
                IParameterDescription description = parameter.ParameterDescription;
                if (description == null || description.ValueType == typeof(Vector))
                {
                    continue;
                }

                var row = this.smartSyringeParameters.FirstOrDefault(x => x.ParameterDescription.Name.Equals(description.Name));
                if (row == null)
                {
                    continue;
                }

                if (parameter.Value == null)
                {
                    if (description.ValueType == typeof(MachineObjectReference) || this.toolParameterNamesHandlingNullValueToNone.Contains(description.Name))
                    {
                        row.SetInitialValue("None");
                    }
                }
                else if (description.HasUnit && description.ValueType != typeof(MachineObjectReference))
                {
                    row.SetInitialValue(parameter.QuantityValue);
                }
                else
                {
                    row.SetInitialValue(parameter.Value);
                }
            }

            this.HandleDateParameters();
            this.HandlingParameterVisibility();
            this.HandleProgressBarParameters();

            this.OnPropertyChanged(() => this.DetailsToolParameters);
            this.OnPropertyChanged(() => this.GeneralToolParameters);
        }
    }
}
