namespace Telbezo.Palplus.Integration.Driver.Activities {
    /// <summary>
    /// The string here must match TypeName and the Metadata lookup.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute((Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType)0, "SetToolState")]
    public class SetToolState : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity {
        /// <summary>  
        /// Constructor for direct execution.  
        /// </summary>  
        /// <param name="directExecutionSession">Direct execution session that is used to execute the action.</param>  
        public SetToolState(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) {
        }

        /// <summary>  
        /// Constructor for internal use. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        /// <param name="dataObject"></param>  
        internal SetToolState(Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject) {
        }

        /// <summary>  
        /// Constructor for workflows. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        public SetToolState() {
        }

        /// <summary>  
        /// Gets the type name used by the platform to identify the DriverModelObject.  
        /// </summary>  
        public static string TypeName => "SetToolState";

        /// <summary>  
        /// Gets the Driver Defined attribute of the activity.  
        /// </summary>  
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata => typeof(SetToolState).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;

        /// <summary>  
        /// Driver Defined  
        /// </summary>  
        public IModuleReference Attachable {
            // Returns null when no attachable has been assigned.
            get {
                IModuleReference value;
                if (this.TryGetValue<IModuleReference>("Attachable", out value)) return value;
                return null;
            }
            set {
                this["Attachable"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of Attachable.  
        /// </summary>  
        public IParameterDefinition Attachable_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Attachable");

        /// <summary>  
        /// Drivername.: AttachmentState  
        /// Drivername.: AttachmentState  
        /// </summary>  
        public System.Nullable<bool> AttachmentState {
            // A nullable bool. Null means unset, which is distinct from false.
            get {
                bool value;
                if (this.TryGetValue<bool>("AttachmentState", out value)) return value;
                return null;
            }
            // Assigning null stores a null entry under "AttachmentState".
            set {
                this["AttachmentState"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of AttachmentState.  
        /// </summary>  
        public IParameterDefinition AttachmentState_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("AttachmentState");
    }
}
