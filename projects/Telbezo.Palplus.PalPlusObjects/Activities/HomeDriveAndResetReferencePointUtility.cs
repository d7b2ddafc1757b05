/*
 * Typed wrapper for a HomeDriveAndResetReferencePointUtility activity with one
 * MachineObjectReference parameter. TypeName is resolved from the ModelObject attribute by
 * reflection on each call.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "HomeDriveAndResetReferencePointUtility")]
    public class HomeDriveAndResetReferencePointUtility : ActivityData
    {
        internal HomeDriveAndResetReferencePointUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public HomeDriveAndResetReferencePointUtility()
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
                return Attribute.GetCustomAttribute(typeof(HomeDriveAndResetReferencePointUtility), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get
            {
                // The key "machineObject" starts lower-case while the property starts upper-case.
                // A new accessor bound to this instance is returned on every get.
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
		
        #endregion
    }
}
