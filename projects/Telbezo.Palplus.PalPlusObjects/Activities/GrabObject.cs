/*
 * Typed wrapper for a GrabObject activity that has no parameter accessors at all. Only its
 * constructors and the attribute-backed TypeName are added to ActivityData.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "GrabObject")]
    public class GrabObject : ActivityData
    {
        internal GrabObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GrabObject()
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
                // Each call repeats the reflection lookup on typeof(GrabObject).
                return Attribute.GetCustomAttribute(typeof(GrabObject), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        #endregion
    }
}
