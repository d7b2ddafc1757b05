/*
 * Typed wrapper for an LcPValveCloggedTestUtility activity. It holds three MachineObjectReference
 * parameters (MachineObject, Injector and WashStation) and one double, ClotDetectionLimit. Each is
 * read through a new ParameterAccessor bound to this instance and a string key.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "LcPValveCloggedTestUtility")]
    public class LcPValveCloggedTestUtility : ActivityData
    {
        internal LcPValveCloggedTestUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public LcPValveCloggedTestUtility()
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
                return Attribute.GetCustomAttribute(typeof(LcPValveCloggedTestUtility), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get
            {
                // This key is lower-case "machineObject", while the other three keys in this class
                // match their property names exactly.
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
		
        public ParameterAccessor<MachineObjectReference> Injector
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Injector");
            }
        }
		
        public ParameterAccessor<MachineObjectReference> WashStation
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "WashStation");
            }
        }
		
        public ParameterAccessor<double> ClotDetectionLimit
        {
            get
            {
                // The limit is an unchecked double. This class sets no default or range for it, so
                // any value given is passed on.
                return new ParameterAccessor<double>(this, "ClotDetectionLimit");
            }
        }
		
        #endregion
    }
}
