namespace Telbezo.Palplus.Integration.Driver.Activities {
    /// <summary>
    /// Registered as "GLSGrabObject". TypeName and the Metadata lookup must use the same string.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute((Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType)0, "GLSGrabObject")]
    public class GLSGrabObject : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity {
        /// <summary>  
        /// Constructor for direct execution.  
        /// </summary>  
        /// <param name="directExecutionSession">Direct execution session that is used to execute the action.</param>  
        public GLSGrabObject(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) {
        }

        /// <summary>  
        /// Constructor for internal use. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        /// <param name="dataObject"></param>  
        internal GLSGrabObject(Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject) {
        }

        /// <summary>  
        /// Constructor for workflows. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        public GLSGrabObject() {
        }

        /// <summary>  
        /// Gets the type name used by the platform to identify the DriverModelObject.  
        /// </summary>  
        public static string TypeName => "GLSGrabObject";

        /// <summary>  
        /// Gets the Driver Defined attribute of the activity.  
        /// </summary>  
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata => typeof(GLSGrabObject).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;

        /// <summary>
        /// The three distances are Quantity values, each stored under a key that matches its
        /// property name. Each returns null when unset.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity GrabDistance {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("GrabDistance", out value)) return value;
                return null;
            }
            set {
                this["GrabDistance"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of GrabDistance.  
        /// </summary>  
        public IParameterDefinition GrabDistance_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("GrabDistance");

        /// <summary>
        /// RetractDistanceBefore is kept separate from RetractDistanceAfter. The two are
        /// independent entries and are never derived from each other.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity RetractDistanceBefore {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("RetractDistanceBefore", out value)) return value;
                return null;
            }
            set {
                this["RetractDistanceBefore"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of RetractDistanceBefore.  
        /// </summary>  
        public IParameterDefinition RetractDistanceBefore_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("RetractDistanceBefore");

        /// <summary>
        /// Returns null when unset. No default retract distance is supplied here.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity RetractDistanceAfter {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("RetractDistanceAfter", out value)) return value;
                return null;
            }
            set {
                this["RetractDistanceAfter"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of RetractDistanceAfter.  
        /// </summary>  
        public IParameterDefinition RetractDistanceAfter_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("RetractDistanceAfter");
    }
}
