using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.StopStepper.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.StopStepper.StopStepper"]
    /// <summary>
    ///		This activity stops the motion of a specific stepper. 
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "StopStepper")]
    public class StopStepper : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Typed view over an existing activity record; parameters are read from and written to
        /// that record.
        /// </summary>
        internal StopStepper(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public StopStepper() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        public static string TypeName
        {
            get
            {
                // Name is "StopStepper" from the ModelObject attribute, independent of the class
                // identifier.
                return Metadata.Name;
            }
        }	
		
        #endregion
	
        #region Static Methods
		
        static private ModelObjectAttribute Metadata
        {
            get
            {
                // A missing attribute makes element zero fail with an exception instead of null.
                return (typeof(StopStepper).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
        /// <summary>
		///		Specifies the stepper that is to be stopped.
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                // The stepper reference is stored under "Target"; the key must match the stored
                // name.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
		
        /// <summary>
		///		True: After the stop command is sent the activity waits until the stepper indicates that it has reached zero motion. False: The activity completes after the stop command is sent.
		/// </summary>
		public ParameterAccessor<bool> WaitForTerm
        {
            get
            {
                // Only the flag is stored here under "WaitForTerm"; the waiting behaviour itself
                // lives outside this class.
                return new ParameterAccessor<bool>(this, "WaitForTerm");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.StopStepper.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
