/*
 * Typed wrapper for a GSTHomeSpeStationUtility activity with one MachineObjectReference parameter.
 * TypeName reads the class's ModelObject attribute through reflection.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "GSTHomeSpeStationUtility")]
    public class GSTHomeSpeStationUtility : ActivityData
    {
        internal GSTHomeSpeStationUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GSTHomeSpeStationUtility()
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
                return Attribute.GetCustomAttribute(typeof(GSTHomeSpeStationUtility), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get
            {
                // The key "machineObject" is lower-case at the start, unlike the property. Each
                // get creates a new accessor over this instance.
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
		
        #endregion
    }
}
