/*
 * Declares the activity registered as GSTOperatemVAPLockingUtility, giving typed access to a
 * machine object reference and an integer position held by the underlying ActivityData. TypeName
 * is read from the ModelObject attribute by reflection through Metadata, on each call. Both
 * properties create a new ParameterAccessor on every get, bound to this instance and a key string.
 */
using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GSTOperatemVAPLockingUtility.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GSTOperatemVAPLockingUtility.GSTOperatemVAPLockingUtility"]
    [ModelObject(ModelObjectType.Activity, "GSTOperatemVAPLockingUtility")]
    public class GSTOperatemVAPLockingUtility : ActivityData
    {
        #region Constructors

        internal GSTOperatemVAPLockingUtility(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public GSTOperatemVAPLockingUtility() : base()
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
                // The filtered query returns the attribute declared on the class, so index 0 is
                // present and the cast never yields null.
                return (typeof(GSTOperatemVAPLockingUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
                // Lowercase key machineObject, distinct from the property name; changing the
                // string would point the accessor at a different parameter.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }
		
		/// <summary>
		/// No bounds are enforced here; the int is passed on as given.
		/// </summary>
		public ParameterAccessor<int> Position
        {
            get
            {
                return new ParameterAccessor<int>(this, "Position");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GSTOperatemVAPLockingUtility.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
