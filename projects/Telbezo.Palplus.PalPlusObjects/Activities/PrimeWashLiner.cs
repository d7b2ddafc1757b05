/*
 * Declares the activity registered as PrimeWashLiner, exposing a machine object reference and a
 * duration stored in the underlying ActivityData. TypeName comes from the ModelObject attribute
 * through reflection in Metadata on every call. Each property get builds a new ParameterAccessor
 * from this instance and a key string; the class keeps no values.
 */
using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.PrimeWashLiner.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.PrimeWashLiner.PrimeWashLiner"]
    [ModelObject(ModelObjectType.Activity, "PrimeWashLiner")]
    public class PrimeWashLiner : ActivityData
    {
        #region Constructors

        internal PrimeWashLiner(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public PrimeWashLiner() : base()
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
                // The class declares the queried attribute, so element 0 exists and the as-cast
                // returns it.
                return (typeof(PrimeWashLiner).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
                // Key machineObject begins lowercase, unlike the property; only the string links
                // the accessor.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }
		
		/// <summary>
		/// Duration is a double passed on unchecked; no unit or range is enforced here.
		/// </summary>
		public ParameterAccessor<double> Duration
        {
            get
            {
                return new ParameterAccessor<double>(this, "Duration");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.PrimeWashLiner.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
