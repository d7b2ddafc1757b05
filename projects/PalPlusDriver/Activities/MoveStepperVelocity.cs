namespace Telbezo.Palplus.Integration.Driver.Activities {
    /// <summary>
    /// The registered name is "MoveStepperVelocity", not the file name. TypeName must return this
    /// exact string.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute((Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType)0, "MoveStepperVelocity")]
    public class MoveStepperVelocity : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity {
        /// <summary>  
        /// Constructor for direct execution.  
        /// </summary>  
        /// <param name="directExecutionSession">Direct execution session that is used to execute the action.</param>  
        public MoveStepperVelocity(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) {
        }

        /// <summary>  
        /// Constructor for internal use. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        /// <param name="dataObject"></param>  
        internal MoveStepperVelocity(Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject) {
        }

        /// <summary>  
        /// Constructor for workflows. Only required to allow certain dynamic aspects to work corretly within the API.  
        /// </summary>  
        public MoveStepperVelocity() {
        }

        /// <summary>  
        /// Gets the type name used by the platform to identify the DriverModelObject.  
        /// </summary>  
        public static string TypeName => "MoveStepperVelocity";

        /// <summary>  
        /// Gets the Driver Defined attribute of the activity.  
        /// </summary>  
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata => typeof(MoveStepperVelocity).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;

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
        /// A typed view over the integer Direction parameter. It holds no state of its own.
        /// </summary>
        public DirectionOptions Direction_Enum
        {
            get
            {
                // If Direction is null, its ToString gives an empty string and Enum.Parse throws.
                // An integer with no named member, for example 2, parses without error to
                // (DirectionOptions)2.
                return ((DirectionOptions)(System.Enum.Parse(typeof(DirectionOptions), this.Direction.ToString())));
            }

            set
            {
                // Stores the enum's numeric value, so Positive is stored as 1 and Negative as 0.
                this.Direction = ((int)(value));
            }
        }
        /// <summary>  
        /// Drivername.: Direction  
        /// Drivername.: Direction  
        /// </summary>  
        public System.Nullable<int> Direction {
            // Direction is kept as a nullable int and stays null until it is set, either directly
            // or through Direction_Enum.
            get {
                int value;
                if (this.TryGetValue<int>("Direction", out value)) return value;
                return null;
            }
            set {
                this["Direction"] = (object)value;
            }
        }

        /// <summary>  
        /// Gets the IParameterDefinition for setting property values of Direction.  
        /// </summary>  
        public IParameterDefinition Direction_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Direction");

        /// <summary>  
        /// Drivername.: Velocity  
        /// Drivername.: Velocity  
        /// </summary>  
        public System.Nullable<double> Velocity {
            // Velocity and Acceleration are plain doubles with no unit attached, unlike the
            // Quantity parameters.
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
        /// The numeric values are what get stored in Direction. Renumbering them changes the
        /// meaning of workflows that were already saved.
        /// </summary>
        public enum DirectionOptions
        {
            Positive = 1,
            Negative = 0,
        }

    }
}
