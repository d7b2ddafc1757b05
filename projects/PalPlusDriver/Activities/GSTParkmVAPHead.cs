namespace Telbezo.Palplus.Integration.Driver.Activities {
    /// <summary>
    /// Registered as "GSTParkmVAPHead". TypeName and the Metadata lookup must use the same string.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute((Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType)0, "GSTParkmVAPHead")]
    public class GSTParkmVAPHead : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity {
        /// <summary>  
        /// Constructor for direct execution.  
        /// </summary>  
        /// <param name="directExecutionSession">Direct execution session that is used to execute the action.</param>  
        public GSTParkmVAPHead(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) {
        }

        /// <summary>  
        /// Constructor for internal use. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        /// <param name="dataObject"></param>  
        internal GSTParkmVAPHead(Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject) {
        }

        /// <summary>  
        /// Constructor for workflows. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        public GSTParkmVAPHead() {
        }

        /// <summary>  
        /// Gets the type name used by the platform to identify the DriverModelObject.  
        /// </summary>  
        public static string TypeName => "GSTParkmVAPHead";

        /// <summary>  
        /// Gets the Driver Defined attribute of the activity.  
        /// </summary>  
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata => typeof(GSTParkmVAPHead).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;

        /// <summary>
        /// Returns null when no target has been assigned.
        /// </summary>
        public IModuleReference Target {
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
        /// Index is a nullable int. It stays null until it is set, and no range is checked here.
        /// </summary>
        public System.Nullable<int> Index {
            get {
                int value;
                if (this.TryGetValue<int>("Index", out value)) return value;
                return null;
            }
            set {
                this["Index"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of Index.  
        /// </summary>  
        public IParameterDefinition Index_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Index");
    }
}
