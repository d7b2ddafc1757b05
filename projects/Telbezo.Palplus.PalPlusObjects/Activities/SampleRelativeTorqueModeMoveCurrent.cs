/*
 * Declares the activity registered as "SampleRelativeTorqueModeMoveCurrent", which takes an Int32
 * Axis and a Double Velocity through ParameterAccessor properties bound to this instance.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "SampleRelativeTorqueModeMoveCurrent")]
    public class SampleRelativeTorqueModeMoveCurrent : ActivityData
    {
        /// <summary>
        /// This internal constructor builds the class around an existing ActivityData by handing it
        /// to the base constructor.
        /// </summary>
        internal SampleRelativeTorqueModeMoveCurrent(ActivityData dataObject)
            : base(dataObject)
        {}

        public SampleRelativeTorqueModeMoveCurrent()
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
                // Reflects on each call without caching; inherited attributes are ignored, and [0]
                // throws if none is declared.
                return typeof(SampleRelativeTorqueModeMoveCurrent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Axis is an Int32 key here, unlike the MachineObjectReference targets used by other
        /// activities.
        /// </summary>
        public ParameterAccessor<Int32> Axis
        {
            get
            {
                return new ParameterAccessor<Int32>(this, "Axis");
            }
        }

        public ParameterAccessor<Double> Velocity
        {
            get
            {
                return new ParameterAccessor<Double>(this, "Velocity");
            }
        }
    }
}
