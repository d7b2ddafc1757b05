/*
 * Typed wrapper for a GripperReset activity that adds no parameter accessors. It offers its two
 * constructors and a TypeName read from its ModelObject attribute.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "GripperReset")]
    public class GripperReset : ActivityData
    {
        internal GripperReset(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GripperReset()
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
                // The lookup is keyed on typeof(GripperReset), so each class reads its own
                // attribute.
                return Attribute.GetCustomAttribute(typeof(GripperReset), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        #endregion
    }
}
