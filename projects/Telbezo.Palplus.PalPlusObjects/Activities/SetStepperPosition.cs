using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.SetStepperPosition.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.SetStepperPosition.SetStepperPosition"]
    /// <summary>
    ///		Sets a new initial position for a stepper axis. The previous motion of the axis must have completed and the specified value must be within the stepper axis's limits. 
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "SetStepperPosition")]
    public class SetStepperPosition : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Typed view over an existing activity record for loading a stepper position.
        /// </summary>
        internal SetStepperPosition(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public SetStepperPosition() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        public static string TypeName
        {
            get
            {
                // Comes from the ModelObject attribute, "SetStepperPosition", independent of the
                // class name.
                return Metadata.Name;
            }
        }	
		
        #endregion
	
        #region Static Methods
		
        static private ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection on every access; a missing attribute makes index zero throw.
                return (typeof(SetStepperPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
        /// <summary>
		///		Specifies the instance of the stepper whose position is to be updated.
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
		
        /// <summary>
		///		Specifies the position in user coordinates to be loaded in the stepper controller.
		/// </summary>
		public ParameterAccessor<double> Position
        {
            get
            {
                // The value is in user coordinates, as a double; the axis-limit rule in the class
                // summary is not enforced in this class.
                return new ParameterAccessor<double>(this, "Position");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.SetStepperPosition.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
