/*
 * Typed wrapper for an UnmountTool activity. It has a MachineObjectReference ParkSlot, two bool
 * flags (Shutdown and DisablePlungerCheck) and a double RetractDistance. Each property builds a
 * new ParameterAccessor from this instance and a key equal to its own name.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "UnmountTool")]
    public class UnmountTool : ActivityData
    {
        internal UnmountTool(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public UnmountTool()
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
                return Attribute.GetCustomAttribute(typeof(UnmountTool), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> ParkSlot
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "ParkSlot");
            }
        }
		
        public ParameterAccessor<bool> Shutdown
        {
            get
            {
                // Shutdown and DisablePlungerCheck are separate bool parameters. This class does
                // not relate them to each other.
                return new ParameterAccessor<bool>(this, "Shutdown");
            }
        }
		
        public ParameterAccessor<bool> DisablePlungerCheck
        {
            get
            {
                return new ParameterAccessor<bool>(this, "DisablePlungerCheck");
            }
        }
		
        public ParameterAccessor<double> RetractDistance
        {
            get
            {
                // RetractDistance is an unchecked double, so negative or zero values pass through
                // as given.
                return new ParameterAccessor<double>(this, "RetractDistance");
            }
        }
		
        #endregion
    }
}
