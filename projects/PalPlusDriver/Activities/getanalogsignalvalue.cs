namespace Telbezo.Palplus.Integration.Driver.Activities {
    /// <summary>
    /// The string here, TypeName and the Metadata lookup must all agree, or the platform will not
    /// match this activity.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute((Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType)0, "GetAnalogSignalValue")]
    public class GetAnalogSignalValue : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity {
        /// <summary>  
        /// Constructor for direct execution.  
        /// </summary>  
        /// <param name="directExecutionSession">Direct execution session that is used to execute the action.</param>  
        public GetAnalogSignalValue(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) {
        }

        /// <summary>  
        /// Constructor for internal use. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        /// <param name="dataObject"></param>  
        internal GetAnalogSignalValue(Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject) {
        }

        /// <summary>  
        /// Constructor for workflows. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        public GetAnalogSignalValue() {
        }

        /// <summary>  
        /// Gets the type name used by the platform to identify the DriverModelObject.  
        /// </summary>  
        public static string TypeName => "GetAnalogSignalValue";

        /// <summary>  
        /// Gets the Driver Defined attribute of the activity.  
        /// </summary>  
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata => typeof(GetAnalogSignalValue).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;

        /// <summary>  
        /// Driver defined  
        /// </summary>  
        public IModuleReference Signal {
            // The only parameter of this activity. When it is unset the getter yields null, so the
            // signal to read must be assigned before execution.
            get {
                IModuleReference value;
                if (this.TryGetValue<IModuleReference>("Signal", out value)) return value;
                return null;
            }
            // Writes under the same "Signal" key that Signal_Definition looks up.
            set {
                this["Signal"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of Signal.  
        /// </summary>  
        public IParameterDefinition Signal_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Signal");
    }
}
