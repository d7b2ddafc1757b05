/*
 * Typed view of a CalibrateDeCapper activity with one parameter, Target, which holds a
 * MachineObjectReference. Its type name is read back from the class's ModelObject attribute.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "CalibrateDeCapper")]
    public class CalibrateDeCapper : ActivityData
    {
        internal CalibrateDeCapper(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public CalibrateDeCapper()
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
                return Attribute.GetCustomAttribute(typeof(CalibrateDeCapper), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        /// <summary>
        /// Each get builds a new accessor from this instance and the key "Target", so this class
        /// keeps no accessor between reads.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
		
        #endregion
    }
}
