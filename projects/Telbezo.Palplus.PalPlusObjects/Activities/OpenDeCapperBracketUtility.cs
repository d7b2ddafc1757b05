/*
 * Typed wrapper for an OpenDeCapperBracketUtility activity with one MachineObjectReference
 * parameter. TypeName is read from the class's ModelObject attribute through reflection.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "OpenDeCapperBracketUtility")]
    public class OpenDeCapperBracketUtility : ActivityData
    {
        internal OpenDeCapperBracketUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public OpenDeCapperBracketUtility()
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
                return Attribute.GetCustomAttribute(typeof(OpenDeCapperBracketUtility), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get
            {
                // The key starts with a lower-case m, unlike the property. A new accessor is built
                // on each get.
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
		
        #endregion
    }
}
