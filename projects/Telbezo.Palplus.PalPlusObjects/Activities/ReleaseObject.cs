using Telbezo.Palplus.PalPlusApi;

// [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.ReleaseObject.Imports"]
// add here additional imports
// [end-ctcwriteablesection]

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.ReleaseObject.ReleaseObject"]
    /// <summary>
    ///		Release an specific object.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ReleaseObject")]
    public class ReleaseObject : ActivityData
    {
        #region Constructors

        /// <summary>
        /// Typed view over an existing activity record; this activity exposes no typed parameters
        /// of its own.
        /// </summary>
        internal ReleaseObject(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public ReleaseObject() : base()
        {
        }
	
        #endregion	

        #region Static Properties
		
        public static string TypeName
        {
            get
            {
                // Comes from the ModelObject attribute, "ReleaseObject", so renaming the class
                // leaves it unchanged.
                return Metadata.Name;
            }
        }	
		
        #endregion
	
        #region Static Methods
		
        static private ModelObjectAttribute Metadata
        {
            get
            {
                // Reading index zero throws if the attribute is missing, rather than returning
                // null.
                return (typeof(ReleaseObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
        // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.ReleaseObject.Extensions"]
        // This section allows the user to add additional properties, methods, etc. to the class.
        // [end-ctcwriteablesection]
	
    }
    // [end-ctcwriteablesection]
}
