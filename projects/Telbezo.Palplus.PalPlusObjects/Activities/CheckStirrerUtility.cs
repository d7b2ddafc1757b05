/*
 * Declares the activity registered as CheckStirrerUtility, exposing its parameters through typed
 * accessors over ActivityData. TypeName comes from the class's ModelObject attribute through a
 * reflection lookup in Metadata, repeated on each call. Every parameter property builds a fresh
 * ParameterAccessor from this instance and a key string, so the class itself keeps no parameter
 * values.
 */
using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.CheckStirrerUtility.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.CheckStirrerUtility.CheckStirrerUtility"]
    [ModelObject(ModelObjectType.Activity, "CheckStirrerUtility")]
    public class CheckStirrerUtility : ActivityData
    {
        #region Constructors

        internal CheckStirrerUtility(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public CheckStirrerUtility() : base()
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
                // The type filter and the attribute on the class guarantee element 0 exists and
                // the cast succeeds.
                return (typeof(CheckStirrerUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
		public ParameterAccessor<string> Option
        {
            get
            {
                return new ParameterAccessor<string>(this, "Option");
            }
        }
		
		/// <summary>
		/// A double, so fractional values pass through; nothing here checks sign or range.
		/// </summary>
		public ParameterAccessor<double> Speed
        {
            get
            {
                return new ParameterAccessor<double>(this, "Speed");
            }
        }
		
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
                // The key is the lowercase machineObject, differing from the property name; the
                // string, not the property, decides which parameter is reached.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.CheckStirrerUtility.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
