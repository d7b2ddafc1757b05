namespace Telbezo.Palplus.Integration.Driver.Activities {
    /// <summary>
    /// The string here must match TypeName and the Metadata lookup.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute((Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType)0, "MoveStepperRelative")]
    public class MoveStepperRelative : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity {
        /// <summary>  
        /// Constructor for direct execution.  
        /// </summary>  
        /// <param name="directExecutionSession">Direct execution session that is used to execute the action.</param>  
        public MoveStepperRelative(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) {
        }

        /// <summary>  
        /// Constructor for internal use. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        /// <param name="dataObject"></param>  
        internal MoveStepperRelative(Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject) {
        }

        /// <summary>  
        /// Constructor for workflows. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        public MoveStepperRelative() {
        }

        /// <summary>  
        /// Gets the type name used by the platform to identify the DriverModelObject.  
        /// </summary>  
        public static string TypeName => "MoveStepperRelative";

        /// <summary>  
        /// Gets the Driver Defined attribute of the activity.  
        /// </summary>  
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata => typeof(MoveStepperRelative).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;

        /// <summary>  
        /// Driver Defined  
        /// </summary>  
        public IModuleReference Target {
            // Returns null when no stepper target has been assigned.
            get {
                IModuleReference value;
                if (this.TryGetValue<IModuleReference>("Target", out value)) return value;
                return null;
            }
            set {
                this["Target"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of Target.  
        /// </summary>  
        public IParameterDefinition Target_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Target");

        /// <summary>  
        /// Drivername.: Position  
        /// Drivername.: Position  
        /// </summary>  
        public System.Nullable<double> Position {
            // Position is a plain double with no unit. Null means the entry was never set, not a
            // zero offset.
            get {
                double value;
                if (this.TryGetValue<double>("Position", out value)) return value;
                return null;
            }
            set {
                this["Position"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of Position.  
        /// </summary>  
        public IParameterDefinition Position_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Position");

        /// <summary>  
        /// Drivername.: Velocity  
        /// Drivername.: Velocity  
        /// </summary>  
        public System.Nullable<double> Velocity {
            // Velocity is stored as an unscaled double under "Velocity".
            get {
                double value;
                if (this.TryGetValue<double>("Velocity", out value)) return value;
                return null;
            }
            set {
                this["Velocity"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of Velocity.  
        /// </summary>  
        public IParameterDefinition Velocity_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Velocity");

        /// <summary>  
        /// Drivername.: Acceleration  
        /// Drivername.: Acceleration  
        /// </summary>  
        public System.Nullable<double> Acceleration {
            get {
                double value;
                if (this.TryGetValue<double>("Acceleration", out value)) return value;
                return null;
            }
            set {
                this["Acceleration"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of Acceleration.  
        /// </summary>  
        public IParameterDefinition Acceleration_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Acceleration");

        /// <summary>  
        /// Drivername.: WaitForTerm  
        /// Drivername.: WaitForTerm  
        /// </summary>  
        public System.Nullable<bool> WaitForTerm {
            // A nullable bool, so there are three states: true, false, and unset (null).
            get {
                bool value;
                if (this.TryGetValue<bool>("WaitForTerm", out value)) return value;
                return null;
            }
            set {
                this["WaitForTerm"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of WaitForTerm.  
        /// </summary>  
        public IParameterDefinition WaitForTerm_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("WaitForTerm");
    }
}
