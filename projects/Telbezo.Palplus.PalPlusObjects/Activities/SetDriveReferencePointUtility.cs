/*
 * Typed wrapper for a SetDriveReferencePointUtility activity with one MachineObjectReference
 * parameter. TypeName is resolved from the class's ModelObject attribute on each call.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "SetDriveReferencePointUtility")]
    public class SetDriveReferencePointUtility : ActivityData
    {
        internal SetDriveReferencePointUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public SetDriveReferencePointUtility()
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
                return Attribute.GetCustomAttribute(typeof(SetDriveReferencePointUtility), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get
            {
                // The key "machineObject" begins lower-case, unlike the property name. The
                // accessor receives the string exactly as written.
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
		
        #endregion
    }
}
