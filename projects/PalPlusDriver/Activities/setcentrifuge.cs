namespace Telbezo.Palplus.Integration.Driver.Activities {
    /// <summary>
    /// The string here must match TypeName and the Metadata lookup.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute((Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType)0, "SetCentrifuge")]
    public class SetCentrifuge : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity {
        /// <summary>  
        /// Constructor for direct execution.  
        /// </summary>  
        /// <param name="directExecutionSession">Direct execution session that is used to execute the action.</param>  
        public SetCentrifuge(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) {
        }

        /// <summary>  
        /// Constructor for internal use. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        /// <param name="dataObject"></param>  
        internal SetCentrifuge(Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject) {
        }

        /// <summary>  
        /// Constructor for workflows. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        public SetCentrifuge() {
        }

        /// <summary>  
        /// Gets the type name used by the platform to identify the DriverModelObject.  
        /// </summary>  
        public static string TypeName => "SetCentrifuge";

        /// <summary>  
        /// Gets the Driver Defined attribute of the activity.  
        /// </summary>  
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata => typeof(SetCentrifuge).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;

        /// <summary>  
        /// Driver Defined  
        /// </summary>  
        public IModuleReference Target {
            // Returns null when no centrifuge target has been assigned.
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
        /// Drivername.: Speed  
        /// </summary>  
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Speed {
            // Speed is a Quantity, while GForce is a plain int. Both are stored as independent
            // entries.
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Speed", out value)) return value;
                return null;
            }
            set {
                this["Speed"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of Speed.  
        /// </summary>  
        public IParameterDefinition Speed_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Speed");

        /// <summary>  
        /// Drivername.: gForce  
        /// Drivername.: gForce  
        /// </summary>  
        public System.Nullable<int> GForce {
            // The storage key is "gForce" with a lowercase g, unlike the property name.
            // GForce_Definition uses the same lowercase key, and both must stay in step.
            get {
                int value;
                if (this.TryGetValue<int>("gForce", out value)) return value;
                return null;
            }
            set {
                this["gForce"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of GForce.  
        /// </summary>  
        public IParameterDefinition GForce_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("gForce");

        /// <summary>  
        /// Drivername.: State  
        /// Drivername.: State  
        /// </summary>  
        public System.Nullable<bool> State {
            // A nullable bool, so true, false and unset (null) are distinct states.
            get {
                bool value;
                if (this.TryGetValue<bool>("State", out value)) return value;
                return null;
            }
            set {
                this["State"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of State.  
        /// </summary>  
        public IParameterDefinition State_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("State");

        /// <summary>  
        /// Drivername.: WaitForConstSpeed  
        /// Drivername.: WaitForConstSpeed  
        /// </summary>  
        public System.Nullable<bool> WaitForConstSpeed {
            // Returns null when unset, which is distinct from false.
            get {
                bool value;
                if (this.TryGetValue<bool>("WaitForConstSpeed", out value)) return value;
                return null;
            }
            set {
                this["WaitForConstSpeed"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of WaitForConstSpeed.  
        /// </summary>  
        public IParameterDefinition WaitForConstSpeed_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("WaitForConstSpeed");
    }
}
