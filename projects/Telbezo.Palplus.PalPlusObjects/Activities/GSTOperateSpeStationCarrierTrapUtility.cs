/*
 * Declares the activity registered as GSTOperateSpeStationCarrierTrapUtility as a typed view over
 * ActivityData with two parameters, a machine object reference and an integer position. The
 * ModelObject attribute registers the type and is read back by reflection in Metadata to give
 * TypeName. Each property get creates a new ParameterAccessor from this instance and a key string;
 * no values are held in this class.
 */
using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GSTOperateSpeStationCarrierTrapUtility.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GSTOperateSpeStationCarrierTrapUtility.GSTOperateSpeStationCarrierTrapUtility"]
    [ModelObject(ModelObjectType.Activity, "GSTOperateSpeStationCarrierTrapUtility")]
    public class GSTOperateSpeStationCarrierTrapUtility : ActivityData
    {
        #region Constructors

        internal GSTOperateSpeStationCarrierTrapUtility(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public GSTOperateSpeStationCarrierTrapUtility() : base()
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
                // Element 0 always exists here because the class carries exactly the attribute
                // being queried.
                return (typeof(GSTOperateSpeStationCarrierTrapUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
                // The key string machineObject starts lowercase, unlike the property; only the
                // string links the accessor to its parameter.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }
		
		/// <summary>
		/// Position is an int passed through unchecked; any range rule lies outside this class.
		/// </summary>
		public ParameterAccessor<int> Position
        {
            get
            {
                return new ParameterAccessor<int>(this, "Position");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GSTOperateSpeStationCarrierTrapUtility.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
