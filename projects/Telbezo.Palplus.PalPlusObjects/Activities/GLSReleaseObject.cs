/*
 * Typed wrapper for a GLSReleaseObject activity with a single double parameter,
 * RetractDistanceAfter. TypeName is taken from the class's ModelObject attribute on each read.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "GLSReleaseObject")]
    public class GLSReleaseObject : ActivityData
    {
        internal GLSReleaseObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GLSReleaseObject()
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
                return Attribute.GetCustomAttribute(typeof(GLSReleaseObject), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<double> RetractDistanceAfter
        {
            get
            {
                // Nothing here limits the value, so negative or zero distances are passed through
                // the accessor as given.
                return new ParameterAccessor<double>(this, "RetractDistanceAfter");
            }
        }
		
        #endregion
    }
}
