using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.MoveSelectorValve.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.MoveSelectorValve.MoveSelectorValve"]
    /// <summary>
    ///		This activity is used to move the valve to a specifc port.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MoveSelectorValve")]
    public class MoveSelectorValve : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Typed view over an existing activity record carrying the valve target and port.
        /// </summary>
        internal MoveSelectorValve(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public MoveSelectorValve() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        public static string TypeName
        {
            get
            {
                // Name is "MoveSelectorValve" from the ModelObject attribute, not from the class
                // name.
                return Metadata.Name;
            }
        }	
		
        #endregion
	
        #region Static Methods
		
        static private ModelObjectAttribute Metadata
        {
            get
            {
                // Throws on a missing attribute rather than returning null.
                return (typeof(MoveSelectorValve).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
        /// <summary>
		///		Syringe Multi Selector Valve (e.g. WS:10)
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
		
        /// <summary>
		///		Specifies the index to which port the valve has to be moved.
		/// </summary>
		public ParameterAccessor<int> DestinationPort
        {
            get
            {
                // The port index is a plain int; this class does not check it against the valve's
                // number of ports.
                return new ParameterAccessor<int>(this, "DestinationPort");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.MoveSelectorValve.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
