/*
 * Wraps an AirgapTip activity and exposes two double parameters, Volume and FlowRate. Each is
 * reached through a ParameterAccessor built from this instance and a fixed parameter name.
 * TypeName is taken from the ModelObject attribute on the class, which is found by reflection.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "AirgapTip")]
    public class AirgapTip : ActivityData
    {
        /// <summary>
        /// Hands an existing ActivityData to the base constructor. Because the constructor is
        /// internal, only code in this assembly can wrap data this way.
        /// </summary>
        internal AirgapTip(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public AirgapTip()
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
                // Reflection runs again on every read. If the attribute were missing, the as-cast
                // would yield null and TypeName would throw.
                return Attribute.GetCustomAttribute(typeof(AirgapTip), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<double> Volume
        {
            get
            {
                return new ParameterAccessor<double>(this, "Volume");
            }
        }
		
        public ParameterAccessor<double> FlowRate
        {
            get
            {
                return new ParameterAccessor<double>(this, "FlowRate");
            }
        }
		
        #endregion
    }
}
