/*
 * Typed wrapper for a CloseCentrifugeCoverUtility activity whose single parameter is a
 * MachineObjectReference. TypeName reports the name held in the class's ModelObject attribute.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "CloseCentrifugeCoverUtility")]
    public class CloseCentrifugeCoverUtility : ActivityData
    {
        internal CloseCentrifugeCoverUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public CloseCentrifugeCoverUtility()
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
                return Attribute.GetCustomAttribute(typeof(CloseCentrifugeCoverUtility), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get
            {
                // The key is "machineObject" with a lower-case m, which differs from the property
                // name. The accessor receives the key exactly as written here.
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
		
        #endregion
    }
}
