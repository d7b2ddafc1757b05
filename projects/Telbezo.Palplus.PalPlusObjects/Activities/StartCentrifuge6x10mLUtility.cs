/*
 * Declares the activity registered as StartCentrifuge6x10mLUtility, with typed accessors for
 * speed, time and a machine object reference. TypeName returns the name in the ModelObject
 * attribute, found by reflection through Metadata on each call. Every property get creates a new
 * ParameterAccessor bound to this instance and a key string, so values live in the underlying
 * activity data rather than in this class.
 */
using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.StartCentrifuge6x10mLUtility.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.StartCentrifuge6x10mLUtility.StartCentrifuge6x10mLUtility"]
    [ModelObject(ModelObjectType.Activity, "StartCentrifuge6x10mLUtility")]
    public class StartCentrifuge6x10mLUtility : ActivityData
    {
        #region Constructors

        internal StartCentrifuge6x10mLUtility(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public StartCentrifuge6x10mLUtility() : base()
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
                // Index 0 exists because the class carries the attribute that the filtered query
                // asks for.
                return (typeof(StartCentrifuge6x10mLUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
		/// <summary>
		/// Speed and Time are independent doubles; this class neither checks nor relates them.
		/// </summary>
		public ParameterAccessor<double> Speed
        {
            get
            {
                return new ParameterAccessor<double>(this, "Speed");
            }
        }
		
		public ParameterAccessor<double> Time
        {
            get
            {
                return new ParameterAccessor<double>(this, "Time");
            }
        }
		
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
                // The lowercase key machineObject differs from the property name; the string is
                // what reaches the parameter.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.StartCentrifuge6x10mLUtility.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
