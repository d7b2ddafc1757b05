/*
 * Typed wrapper for a ParkToolUtility activity with two MachineObjectReference parameters,
 * MachineObject and RobotArm. It has the same keys as DeCapperDisposeUtility above, and TypeName
 * comes from its own attribute.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "ParkToolUtility")]
    public class ParkToolUtility : ActivityData
    {
        internal ParkToolUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ParkToolUtility()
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
                return Attribute.GetCustomAttribute(typeof(ParkToolUtility), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get
            {
                // Both keys in this class, "machineObject" and "robotArm", start lower-case while
                // their properties start upper-case.
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
		
        public ParameterAccessor<MachineObjectReference> RobotArm
        {
            get
            {
                // Returns a new accessor bound to this instance on each read.
                return new ParameterAccessor<MachineObjectReference>(this, "robotArm");
            }
        }
		
        #endregion
    }
}
