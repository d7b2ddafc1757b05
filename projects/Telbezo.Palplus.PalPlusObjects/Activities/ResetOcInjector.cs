/*
 * Typed wrapper for a ResetOcInjector activity that defines no parameter accessors. It has only
 * its constructors and an attribute-backed TypeName.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "ResetOcInjector")]
    public class ResetOcInjector : ActivityData
    {
        internal ResetOcInjector(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ResetOcInjector()
            : base()
        {
        }

        #region Accesors
        public static String TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }        
        
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The lookup uses typeof(ResetOcInjector), so the name read is the one on this
                // class's attribute.
                return Attribute.GetCustomAttribute(typeof(ResetOcInjector), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        #endregion
    }
}
