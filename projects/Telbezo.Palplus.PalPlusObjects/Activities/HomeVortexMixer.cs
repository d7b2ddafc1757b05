/*
 * Typed wrapper for a HomeVortexMixer activity whose single parameter, Target, is a
 * MachineObjectReference. TypeName comes from the ModelObject attribute on the class.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "HomeVortexMixer")]
    public class HomeVortexMixer : ActivityData
    {
        internal HomeVortexMixer(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public HomeVortexMixer()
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
                return Attribute.GetCustomAttribute(typeof(HomeVortexMixer), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> Target
        {
            get
            {
                // A new accessor keyed "Target" and bound to this instance is built on every get.
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
		
        #endregion
    }
}
