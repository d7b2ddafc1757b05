namespace Telbezo.Palplus.Integration.Driver.Activities {
    /// <summary>
    /// Registered as "GLSDecapLiner". TypeName and the Metadata lookup must use the same string.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute((Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType)0, "GLSDecapLiner")]
    public class GLSDecapLiner : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity {
        /// <summary>  
        /// Constructor for direct execution.  
        /// </summary>  
        /// <param name="directExecutionSession">Direct execution session that is used to execute the action.</param>  
        public GLSDecapLiner(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) {
        }

        /// <summary>  
        /// Constructor for internal use. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        /// <param name="dataObject"></param>  
        internal GLSDecapLiner(Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject) {
        }

        /// <summary>  
        /// Constructor for workflows. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        public GLSDecapLiner() {
        }

        /// <summary>  
        /// Gets the type name used by the platform to identify the DriverModelObject.  
        /// </summary>  
        public static string TypeName => "GLSDecapLiner";

        /// <summary>  
        /// Gets the Driver Defined attribute of the activity.  
        /// </summary>  
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata => typeof(GLSDecapLiner).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;

        /// <summary>  
        /// Driver Defined  
        /// </summary>  
        public IModuleReference Source {
            // Source and Cdcs are separate module references. Each returns null on its own when
            // unset.
            get {
                IModuleReference value;
                if (this.TryGetValue<IModuleReference>("Source", out value)) return value;
                return null;
            }
            set {
                this["Source"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of Source.  
        /// </summary>  
        public IParameterDefinition Source_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Source");

        /// <summary>  
        /// Driver Defined  
        /// </summary>  
        public IModuleReference Cdcs {
            // Uses the key "Cdcs" exactly as written, and Cdcs_Definition uses the same key.
            get {
                IModuleReference value;
                if (this.TryGetValue<IModuleReference>("Cdcs", out value)) return value;
                return null;
            }
            set {
                this["Cdcs"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of Cdcs.  
        /// </summary>  
        public IParameterDefinition Cdcs_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Cdcs");
    }
}
