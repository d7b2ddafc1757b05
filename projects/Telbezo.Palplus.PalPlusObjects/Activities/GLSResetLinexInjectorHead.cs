/*
 * Declares the activity registered as GLSResetLinexInjectorHead with no parameter accessors of its
 * own, so any parameters are reached only through the ActivityData base. TypeName returns the name
 * in its ModelObject attribute, looked up by reflection through Metadata on every call.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    // [begin-ctcwriteablesection SectionName="Svl.PalPlus.ModelObjects.Activities.GLSResetLinexInjectorHead.GLSResetLinexInjectorHead"]
    [ModelObject(ModelObjectType.Activity, "GLSResetLinexInjectorHead")]
    public class GLSResetLinexInjectorHead : ActivityData
    {
        #region Constructors

        internal GLSResetLinexInjectorHead(ActivityData dataObject) : base(dataObject)
        {
        }
		
        public GLSResetLinexInjectorHead() : base()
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
                return (typeof(GLSResetLinexInjectorHead).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }	

        #endregion
		
    }
    // [end-ctcwriteablesection]
}
