namespace Telbezo.Palplus.Integration.Driver.Activities {
    /// <summary>
    /// Registered as "SetPump". TypeName and the Metadata lookup must use the same string.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute((Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType)0, "SetPump")]
    public class SetPump : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity {
        /// <summary>  
        /// Constructor for direct execution.  
        /// </summary>  
        /// <param name="directExecutionSession">Direct execution session that is used to execute the action.</param>  
        public SetPump(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) {
        }

        /// <summary>  
        /// Constructor for internal use. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        /// <param name="dataObject"></param>  
        internal SetPump(Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject) {
        }

        /// <summary>  
        /// Constructor for workflows. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        public SetPump() {
        }

        /// <summary>  
        /// Gets the type name used by the platform to identify the DriverModelObject.  
        /// </summary>  
        public static string TypeName => "SetPump";

        /// <summary>  
        /// Gets the Driver Defined attribute of the activity.  
        /// </summary>  
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata => typeof(SetPump).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;

        /// <summary>  
        /// Driver Defined  
        /// </summary>  
        public IModuleReference Target {
            // Returns null when no pump target has been assigned.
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
        /// Drivername.: PumpIndex  
        /// Drivername.: PumpIndex  
        /// </summary>  
        public System.Nullable<int> PumpIndex {
            // PumpIndex is a nullable int. It stays null until it is set, and no range is checked
            // here.
            get {
                int value;
                if (this.TryGetValue<int>("PumpIndex", out value)) return value;
                return null;
            }
            set {
                this["PumpIndex"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of PumpIndex.  
        /// </summary>  
        public IParameterDefinition PumpIndex_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("PumpIndex");

        /// <summary>  
        /// Drivername.: FlowRate  
        /// Drivername.: FlowRate  
        /// </summary>  
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate {
            // FlowRate and FlowFactor are both Quantity values under separate keys, and neither is
            // computed from the other.
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("FlowRate", out value)) return value;
                return null;
            }
            set {
                this["FlowRate"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of FlowRate.  
        /// </summary>  
        public IParameterDefinition FlowRate_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("FlowRate");

        /// <summary>  
        /// Drivername.: FlowFactor  
        /// Drivername.: FlowFactor  
        /// </summary>  
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowFactor {
            // Returns null when the FlowFactor entry is absent.
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("FlowFactor", out value)) return value;
                return null;
            }
            set {
                this["FlowFactor"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of FlowFactor.  
        /// </summary>  
        public IParameterDefinition FlowFactor_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("FlowFactor");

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
    }
}
