/*
 * Declares the activity registered under the name CheckPumpFlowFactorUtility as a typed view over
 * ActivityData. The ModelObject attribute on the class both registers the type as an Activity and
 * supplies the string that TypeName returns, read back by reflection through Metadata. Each
 * parameter property keeps no field of its own: every get builds a new ParameterAccessor from this
 * instance and a fixed key string, so any number of accessors for the same key may exist at once.
 */
using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.CheckPumpFlowFactorUtility.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.CheckPumpFlowFactorUtility.CheckPumpFlowFactorUtility"]
    [ModelObject(ModelObjectType.Activity, "CheckPumpFlowFactorUtility")]
    public class CheckPumpFlowFactorUtility : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Hands an existing ActivityData to the base class; being internal, only code in this
        /// assembly can make this typed view of a general activity.
        /// </summary>
        internal CheckPumpFlowFactorUtility(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public CheckPumpFlowFactorUtility() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        /// <summary>
        /// Yields the name given in the ModelObject attribute, so renaming the class leaves
        /// TypeName unchanged unless the attribute string changes too.
        /// </summary>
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
                // The attribute query is filtered to ModelObjectAttribute and the class declares
                // one, so index 0 exists and the as-cast gives a non-null result; the reflection
                // lookup runs again on every call, as nothing is cached.
                return (typeof(CheckPumpFlowFactorUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
		public ParameterAccessor<int> PumpIndex
        {
            get
            {
                return new ParameterAccessor<int>(this, "PumpIndex");
            }
        }
		
		public ParameterAccessor<string> Option
        {
            get
            {
                return new ParameterAccessor<string>(this, "Option");
            }
        }
		
		public ParameterAccessor<double> FlowFactor
        {
            get
            {
                return new ParameterAccessor<double>(this, "FlowFactor");
            }
        }
		
		public ParameterAccessor<double> Duration
        {
            get
            {
                return new ParameterAccessor<double>(this, "Duration");
            }
        }
		
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
                // The key is the lowercase string machineObject, not the property name; that
                // string alone ties the accessor to its parameter, so it has to stay exactly as
                // written.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.CheckPumpFlowFactorUtility.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
