/*
 * Typed wrapper for a GenericGripperMoveAdapterRelative activity with one double parameter,
 * RelDistance. TypeName comes from the class's ModelObject attribute.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "GenericGripperMoveAdapterRelative")]
    public class GenericGripperMoveAdapterRelative : ActivityData
    {
        internal GenericGripperMoveAdapterRelative(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GenericGripperMoveAdapterRelative()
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
                return Attribute.GetCustomAttribute(typeof(GenericGripperMoveAdapterRelative), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<double> RelDistance
        {
            get
            {
                // The key is "RelDistance", the same as the property. This class applies no sign
                // or range check, so a negative value is passed on unchanged.
                return new ParameterAccessor<double>(this, "RelDistance");
            }
        }
		
        #endregion
    }
}
