/*
 * Typed wrapper for a HomeStepper activity with three parameters: Target as a
 * MachineObjectReference, Direction as an int and Velocity as a double. Each property builds a
 * fresh ParameterAccessor keyed by its own name.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "HomeStepper")]
    public class HomeStepper : ActivityData
    {
        internal HomeStepper(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public HomeStepper()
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
                return Attribute.GetCustomAttribute(typeof(HomeStepper), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
		
        public ParameterAccessor<int> Direction
        {
            get
            {
                // Direction is a bare int. This class defines no set of allowed values and checks
                // none.
                return new ParameterAccessor<int>(this, "Direction");
            }
        }
		
        public ParameterAccessor<double> Velocity
        {
            get
            {
                // Velocity is not range-checked here, so zero or negative values pass through.
                return new ParameterAccessor<double>(this, "Velocity");
            }
        }
		
        #endregion
    }
}
