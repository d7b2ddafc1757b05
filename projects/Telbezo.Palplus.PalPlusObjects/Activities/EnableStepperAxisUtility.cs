/*
 * Typed wrapper for an EnableStepperAxisUtility activity whose only parameter is a
 * MachineObjectReference. TypeName is read from the ModelObject attribute on the class through
 * reflection.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "EnableStepperAxisUtility")]
    public class EnableStepperAxisUtility : ActivityData
    {
        internal EnableStepperAxisUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public EnableStepperAxisUtility()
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
                return Attribute.GetCustomAttribute(typeof(EnableStepperAxisUtility), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get
            {
                // The lower-case key "machineObject" is passed as written. A new accessor tied to
                // this instance is built on every get.
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
		
        #endregion
    }
}
