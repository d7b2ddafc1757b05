/*
 * Declares the activity registered as LcValveLeakageTestUtility, whose only typed parameter is a
 * machine object reference. TypeName returns the ModelObject attribute's name, read by reflection
 * through Metadata on each call. The property builds a new ParameterAccessor from this instance
 * and a key string on every get, so no value is kept in this class.
 */
using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.LcValveLeakageTestUtility.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.LcValveLeakageTestUtility.LcValveLeakageTestUtility"]
    [ModelObject(ModelObjectType.Activity, "LcValveLeakageTestUtility")]
    public class LcValveLeakageTestUtility : ActivityData
    {
        #region Constructors

        internal LcValveLeakageTestUtility(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public LcValveLeakageTestUtility() : base()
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
                // Index 0 is safe because the class declares the ModelObjectAttribute being
                // queried.
                return (typeof(LcValveLeakageTestUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
                // The key is lowercase machineObject, not the property name; the string is what
                // links the accessor to the stored parameter.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.LcValveLeakageTestUtility.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
