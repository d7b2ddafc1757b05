/*
 * Declares the activity registered as ParkDeCapperUtility, giving typed access to two machine
 * object references, the utility object and the robot arm. TypeName is taken from the ModelObject
 * attribute by reflection in Metadata, repeated per call. Each property get creates a fresh
 * ParameterAccessor bound to this instance and a key string.
 */
using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.ParkDeCapperUtility.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.ParkDeCapperUtility.ParkDeCapperUtility"]
    [ModelObject(ModelObjectType.Activity, "ParkDeCapperUtility")]
    public class ParkDeCapperUtility : ActivityData
    {
        #region Constructors

        internal ParkDeCapperUtility(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public ParkDeCapperUtility() : base()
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
                // The filtered attribute array always holds the attribute declared on this class
                // at index 0.
                return (typeof(ParkDeCapperUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
                // Lowercase key machineObject, which differs from the property name; only the
                // string decides the parameter reached.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }
		
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> RobotArm
        {
            get
            {
                // Also lowercase: the key is robotArm while the property is RobotArm, so both
                // strings must stay as written to keep their links.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "robotArm");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.ParkDeCapperUtility.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
