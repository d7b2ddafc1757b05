using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.ScrewCap.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.ScrewCap.ScrewCap"]
    /// <summary>
    ///		This activity screws a cap on a vial located in the vial capper slider. 
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ScrewCap")]
    public class ScrewCap : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Typed view over an existing activity record; reads and writes go to that record's
        /// parameters.
        /// </summary>
        internal ScrewCap(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public ScrewCap() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        public static string TypeName
        {
            get
            {
                // Comes from the ModelObject attribute, "ScrewCap", so the class can be renamed
                // without changing it.
                return Metadata.Name;
            }
        }	
		
        #endregion
	
        #region Static Methods
		
        static private ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection on each access; a missing attribute throws an index error rather than
                // returning null.
                return (typeof(ScrewCap).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
        /// <summary>
		///		Specifies the AG_VialCapper.
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
		
        /// <summary>
		///		If true compares the current capping height with the height from the last capper calibration.
		/// </summary>
		public ParameterAccessor<bool> HeightCheck
        {
            get
            {
                // Turns the comparison on or off; HeightCheckMaxDeviation is the tolerance that
                // comparison uses.
                return new ParameterAccessor<bool>(this, "HeightCheck");
            }
        }
		
        /// <summary>
		///		Maximum permitted deviation of the current capping height from the capping height of the last tool calibration.
		/// </summary>
		public ParameterAccessor<double> HeightCheckMaxDeviation
        {
            get
            {
                // Stored as a double under its own key; no unit or sign rule is enforced in this
                // class.
                return new ParameterAccessor<double>(this, "HeightCheckMaxDeviation");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.ScrewCap.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
