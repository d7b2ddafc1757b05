/*
 * Declares the activity registered as StopStepperAxisUtility, whose only typed parameter is a
 * machine object reference. TypeName is read from the ModelObject attribute by reflection in
 * Metadata on every call. The property builds a new ParameterAccessor from this instance and a key
 * string each time it is read.
 */
using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.StopStepperAxisUtility.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.StopStepperAxisUtility.StopStepperAxisUtility"]
    [ModelObject(ModelObjectType.Activity, "StopStepperAxisUtility")]
    public class StopStepperAxisUtility : ActivityData
    {
        #region Constructors

        internal StopStepperAxisUtility(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public StopStepperAxisUtility() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }	
		
        #endregion
	
        #region Static Methods
		
        static private ModelObjectAttribute Metadata
        {
            get
            {
                // The attribute queried is declared on this class, so element 0 exists and the
                // cast gives a non-null result.
                return (typeof(StopStepperAxisUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
                // Lowercase key machineObject, unlike the property name; the string alone ties the
                // accessor to its parameter.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.StopStepperAxisUtility.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
