namespace Telbezo.Palplus.Integration.Driver.Activities {
    /// <summary>
    /// The attribute's name must stay the same as TypeName and as the class's Metadata lookup,
    /// because the platform uses this string to identify the activity.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute((Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType)0, "DispenseDilutor")]
    public class DispenseDilutor : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity {
        /// <summary>  
        /// Constructor for direct execution.  
        /// </summary>  
        /// <param name="directExecutionSession">Direct execution session that is used to execute the action.</param>  
        public DispenseDilutor(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) {
        }

        /// <summary>  
        /// Constructor for internal use. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        /// <param name="dataObject"></param>  
        internal DispenseDilutor(Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject) {
        }

        /// <summary>  
        /// Constructor for workflows. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        public DispenseDilutor() {
        }

        /// <summary>  
        /// Gets the type name used by the platform to identify the DriverModelObject.  
        /// </summary>  
        public static string TypeName => "DispenseDilutor";

        /// <summary>  
        /// Gets the Driver Defined attribute of the activity.  
        /// </summary>  
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata => typeof(DispenseDilutor).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;

        /// <summary>  
        /// Driver defined  
        /// </summary>  
        public IModuleReference Dilutor {
            // Returns null both when the "Dilutor" entry is absent and when TryGetValue reports
            // failure, so callers cannot tell an unset value from an unreadable one.
            get {
                IModuleReference value;
                if (this.TryGetValue<IModuleReference>("Dilutor", out value)) return value;
                return null;
            }
            // Stores the value under the same key the getter reads. Assigning null stores a null
            // entry rather than removing the key.
            set {
                this["Dilutor"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of Dilutor.  
        /// </summary>  
        public IParameterDefinition Dilutor_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Dilutor");

        /// <summary>  
        /// Driver defined  
        /// </summary>  
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume {
            // Volume is a Quantity, so it carries its own unit. When the entry is unset, null is
            // returned rather than a zero quantity.
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Volume", out value)) return value;
                return null;
            }
            set {
                this["Volume"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of Volume.  
        /// </summary>  
        public IParameterDefinition Volume_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Volume");

        /// <summary>  
        /// Driver defined  
        /// </summary>  
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate {
            // FlowRate is read and written under the key "FlowRate". Renaming the property is
            // fine, but changing the string would split it from its parameter definition.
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
    }
}
