/*
 * Declares the activity registered as "SwitchGasValve", taking a MachineObjectReference Target and
 * an Int32 Position through ParameterAccessor properties.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "SwitchGasValve")]
    public class SwitchGasValve : ActivityData
    {
        /// <summary>
        /// Lets code in this assembly wrap an existing ActivityData, which is handed to the base
        /// constructor.
        /// </summary>
        internal SwitchGasValve(ActivityData dataObject)
            : base(dataObject)
        {}

        public SwitchGasValve()
        {}

        public static string TypeName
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
                // Reflection is not cached and runs on every read; [0] throws if the attribute is
                // removed from the class.
                return typeof(SwitchGasValve).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>
        /// Position is an Int32 key, and every read returns a new accessor over this object.
        /// </summary>
        public ParameterAccessor<Int32> Position
        {
            get
            {
                return new ParameterAccessor<Int32>(this, "Position");
            }
        }
    }
}
