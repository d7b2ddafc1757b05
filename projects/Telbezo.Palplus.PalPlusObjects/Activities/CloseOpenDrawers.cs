using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.CloseOpenDrawers.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.CloseOpenDrawers.CloseOpenDrawers"]
    /// <summary>
    ///		Close any and all open drawers that are in the X-direction zero position. 
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "CloseOpenDrawers")]
    public class CloseOpenDrawers : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Typed view over an existing activity record, constructible only from this assembly.
        /// </summary>
        internal CloseOpenDrawers(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public CloseOpenDrawers() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        public static string TypeName
        {
            get
            {
                // Comes from the ModelObject attribute, "CloseOpenDrawers", unaffected by renaming
                // the class.
                return Metadata.Name;
            }
        }	
		
        #endregion
	
        #region Static Methods
		
        static private ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection per access; a missing attribute causes an index exception.
                return (typeof(CloseOpenDrawers).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
        #region Properties
		
        /// <summary>
		///		Specifies the AG_MultiDrawerStack.
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Stack
        {
            get
            {
                // The single parameter is the drawer stack under "Stack"; which drawers count as
                // open is not decided in this class.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Stack");
            }
        }

		// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.CloseOpenDrawers.Extensions"]
		// This section allows the user to add additional properties, methods, etc. to the class.
		// [end-ctcwriteablesection]

        #endregion
	
    }
    // [end-ctcwriteablesection]
}
