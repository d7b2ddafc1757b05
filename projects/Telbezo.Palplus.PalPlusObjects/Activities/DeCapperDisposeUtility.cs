/*
 * Typed wrapper for a DeCapperDisposeUtility activity holding two MachineObjectReference
 * parameters, MachineObject and RobotArm. Each is reached through a new ParameterAccessor bound to
 * this instance and a string key.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "DeCapperDisposeUtility")]
    public class DeCapperDisposeUtility : ActivityData
    {
        internal DeCapperDisposeUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public DeCapperDisposeUtility()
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
                // Looked up by reflection on every call rather than cached, so each TypeName read
                // repeats the attribute search.
                return Attribute.GetCustomAttribute(typeof(DeCapperDisposeUtility), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
		
        public ParameterAccessor<MachineObjectReference> RobotArm
        {
            get
            {
                // Like "machineObject" above, this key starts lower-case while the property starts
                // upper-case. Changing only one of the two alters which parameter the accessor
                // names.
                return new ParameterAccessor<MachineObjectReference>(this, "robotArm");
            }
        }
		
        #endregion
    }
}
