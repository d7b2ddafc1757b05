using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.AspirateDilutor.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.AspirateDilutor.AspirateDilutor"]
    /// <summary>
    ///		This activity aspirates a specific volume from a dilutor.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "AspirateDilutor")]
    public class AspirateDilutor : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Typed view over an existing activity record holding the dilutor aspiration parameters.
        /// </summary>
        internal AspirateDilutor(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public AspirateDilutor() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        public static string TypeName
        {
            get
            {
                // Name is "AspirateDilutor" from the ModelObject attribute, independent of the
                // class identifier.
                return Metadata.Name;
            }
        }	
		
        #endregion
	
        #region Static Methods
		
        static private ModelObjectAttribute Metadata
        {
            get
            {
                // Throws on a missing attribute, since element zero is read unconditionally.
                return (typeof(AspirateDilutor).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
        /// <summary>
		///		MachineObject Dilutor (e.g. IX:4 or IX:8)
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Dilutor
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Dilutor");
            }
        }
		
        /// <summary>
		///		Aspirate Volume
		/// </summary>
		public ParameterAccessor<double> Volume
        {
            get
            {
                // Volume has no unit in its summary, unlike FlowRate; this class does not check
                // that volume and flow rate are consistent.
                return new ParameterAccessor<double>(this, "Volume");
            }
        }
		
        /// <summary>
		///		Flow Rate (in μL/s)
		/// </summary>
		public ParameterAccessor<double> FlowRate
        {
            get
            {
                return new ParameterAccessor<double>(this, "FlowRate");
            }
        }
		
        /// <summary>
		///		Over-fill Rate (in %)
		/// </summary>
		public ParameterAccessor<double> OverfillRate
        {
            get
            {
                // Stored as a plain double; a value such as 10 reads as 10 percent, and nothing
                // here limits the range.
                return new ParameterAccessor<double>(this, "OverfillRate");
            }
        }
		
        /// <summary>
		///		Pull-up delay (in s)
		/// </summary>
		public ParameterAccessor<double> PullupDelay
        {
            get
            {
                // Delay in seconds kept as a double, so fractions such as 0.5 s are allowed; a
                // negative value is not rejected here.
                return new ParameterAccessor<double>(this, "PullupDelay");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.AspirateDilutor.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
