/*
 * Typed wrapper for a DisableCentrifugeRotorUtility activity with a bool OpenCover parameter and a
 * MachineObjectReference parameter. Both are accessed by string key through new accessors, and
 * TypeName comes from the class attribute.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "DisableCentrifugeRotorUtility")]
    public class DisableCentrifugeRotorUtility : ActivityData
    {
        internal DisableCentrifugeRotorUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public DisableCentrifugeRotorUtility()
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
                return Attribute.GetCustomAttribute(typeof(DisableCentrifugeRotorUtility), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<bool> OpenCover
        {
            get
            {
                // Key and property share the name OpenCover, unlike the machineObject pair below.
                return new ParameterAccessor<bool>(this, "OpenCover");
            }
        }
		
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get
            {
                // The key begins with a lower-case m while the property begins upper-case. The
                // string here is what the accessor is given.
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
		
        #endregion
    }
}
