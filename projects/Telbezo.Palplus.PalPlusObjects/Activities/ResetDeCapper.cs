using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="GS.LAPT.Common.ModelObjects.Activities.ResetDeCapper.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="GS.LAPT.Common.ModelObjects.Activities.ResetDeCapper.ResetDeCapper"]
    /// <summary>
    ///		Reset the hardware of the de-capper element of the de-capper and de-capper utility object.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ResetDeCapper")]
    public class ResetDeCapper : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Typed view over an existing activity record; this activity exposes no typed parameters.
        /// </summary>
        internal ResetDeCapper(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public ResetDeCapper() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        public static string TypeName
        {
            get
            {
                // Name is "ResetDeCapper" from the ModelObject attribute, even though its
                // writable-section names use a different prefix.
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
                return (typeof(ResetDeCapper).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
        // [begin-ctcwriteablesection SectionName="GS.LAPT.Common.ModelObjects.Activities.ResetDeCapper.Extensions"]
        // This section allows the user to add additional properties, methods, etc. to the class.
        // [end-ctcwriteablesection]
	
    }
    // [end-ctcwriteablesection]
}
