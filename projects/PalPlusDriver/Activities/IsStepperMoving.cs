namespace Telbezo.Palplus.Integration.Driver.Activities {
    /// <summary>
    /// The class is registered as "IsStepperMoving", even though it lives in the
    /// movestepperglsismove file.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute((Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType)0, "IsStepperMoving")]
    public class IsStepperMoving : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity {
        /// <summary>  
        /// Constructor for direct execution.  
        /// </summary>  
        /// <param name="directExecutionSession">Direct execution session that is used to execute the action.</param>  
        public IsStepperMoving(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) {
        }

        /// <summary>  
        /// Constructor for internal use. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        /// <param name="dataObject"></param>  
        internal IsStepperMoving(Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject) {
        }

        /// <summary>  
        /// Constructor for workflows. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        public IsStepperMoving() {
        }

        /// <summary>  
        /// Gets the type name used by the platform to identify the DriverModelObject.  
        /// </summary>  
        public static string TypeName => "IsStepperMoving";

        /// <summary>  
        /// Gets the Driver Defined attribute of the activity.  
        /// </summary>  
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata => typeof(IsStepperMoving).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;

        /// <summary>  
        /// Driver Defined  
        /// </summary>  
        public IModuleReference Target {
            // The only parameter of this activity. It returns null when no stepper target has been
            // assigned.
            get {
                IModuleReference value;
                if (this.TryGetValue<IModuleReference>("Target", out value)) return value;
                return null;
            }
            // Writes under the same "Target" key that Target_Definition looks up.
            set {
                this["Target"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of Target.  
        /// </summary>  
        public IParameterDefinition Target_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Target");
    }
}
