/*
 * Typed wrapper for a GSTReleaseObject activity with two double parameters, RetractDistanceAfter
 * and MagnetDelay. Each is reached through a new accessor keyed by its own name.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "GSTReleaseObject")]
    public class GSTReleaseObject : ActivityData
    {
        internal GSTReleaseObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GSTReleaseObject()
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
                return Attribute.GetCustomAttribute(typeof(GSTReleaseObject), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<double> RetractDistanceAfter
        {
            get
            {
                return new ParameterAccessor<double>(this, "RetractDistanceAfter");
            }
        }
		
        public ParameterAccessor<double> MagnetDelay
        {
            get
            {
                // Like the distance above, this delay is an unchecked double. Any range rule lies
                // outside this class.
                return new ParameterAccessor<double>(this, "MagnetDelay");
            }
        }
		
        #endregion
    }
}
