/*
 * Declares the activity registered as "SetScheduledSignal", with a MachineObjectReference Signal
 * and a Double Time, both reached through ParameterAccessor objects.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "SetScheduledSignal")]
    public class SetScheduledSignal : ActivityData
    {
        /// <summary>
        /// Only code in this assembly can wrap an existing ActivityData this way; the object goes
        /// to the base constructor.
        /// </summary>
        internal SetScheduledSignal(ActivityData dataObject)
            : base(dataObject)
        {}

        public SetScheduledSignal()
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
                // Reflection is repeated on each read, and the [0] index throws if the attribute
                // is removed.
                return typeof(SetScheduledSignal).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Signal
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Signal");
            }
        }

        /// <summary>
        /// The key "Time" is the same string that Wait uses, but each accessor is bound to its own
        /// activity instance.
        /// </summary>
        public ParameterAccessor<Double> Time
        {
            get
            {
                return new ParameterAccessor<Double>(this, "Time");
            }
        }
    }
}
