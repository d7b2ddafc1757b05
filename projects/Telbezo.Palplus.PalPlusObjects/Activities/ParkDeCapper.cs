using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.ParkDeCapper.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.ParkDeCapper.ParkDeCapper"]
    /// <summary>
    ///		Park the de-capper element of the de-capper and decapper utility object.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ParkDeCapper")]
    public class ParkDeCapper : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Typed view over an existing activity record holding only the de-capper target.
        /// </summary>
        internal ParkDeCapper(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public ParkDeCapper() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        public static string TypeName
        {
            get
            {
                // Name is "ParkDeCapper" from the ModelObject attribute, not from the class name.
                return Metadata.Name;
            }
        }	
		
        #endregion
	
        #region Static Methods
		
        static private ModelObjectAttribute Metadata
        {
            get
            {
                // Throws if the attribute is missing, since element zero is read unconditionally.
                return (typeof(ParkDeCapper).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
        /// <summary>
		///		Specifies the instance of the de-capper element of the de-capper and de-capper utility.
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                // The de-capper element is stored under "Target"; ParkDeCapperUtility uses
                // "machineObject" and "robotArm" instead.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.ParkDeCapper.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
