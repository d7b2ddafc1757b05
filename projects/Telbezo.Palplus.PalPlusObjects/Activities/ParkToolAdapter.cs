/*
 * Typed wrapper for a ParkToolAdapter activity with no parameter accessors. It contributes only
 * its two constructors and TypeName, taken from the ModelObject attribute.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "ParkToolAdapter")]
    public class ParkToolAdapter : ActivityData
    {
        internal ParkToolAdapter(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ParkToolAdapter()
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
                // The reflection lookup is repeated on every TypeName read.
                return Attribute.GetCustomAttribute(typeof(ParkToolAdapter), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        #endregion
    }
}
