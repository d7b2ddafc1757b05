/*
 * Declares the activity registered as "SetRotator", with six parameters: a MachineObjectReference
 * Target, Double Speed, OnTime and OffTime, and Boolean State and WaitForConstSpeed. Each is read
 * through a ParameterAccessor bound to this instance by a string key equal to the property name.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "SetRotator")]
    public class SetRotator : ActivityData
    {
        /// <summary>
        /// Lets code in this assembly build the class from an existing ActivityData, which is
        /// passed to the base constructor.
        /// </summary>
        internal SetRotator(ActivityData dataObject)
            : base(dataObject)
        {}

        public SetRotator()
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
                // Reflection runs again on every read of TypeName; inherit false limits the lookup
                // to this class, and [0] throws if the attribute is absent.
                return typeof(SetRotator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        public ParameterAccessor<Double> Speed
        {
            get
            {
                return new ParameterAccessor<Double>(this, "Speed");
            }
        }

        /// <summary>
        /// State is a Boolean, unlike the other parameters, which are Doubles or a
        /// MachineObjectReference.
        /// </summary>
        public ParameterAccessor<Boolean> State
        {
            get
            {
                return new ParameterAccessor<Boolean>(this, "State");
            }
        }

        /// <summary>
        /// OnTime and OffTime use separate keys, so each is read and set on its own.
        /// </summary>
        public ParameterAccessor<Double> OnTime
        {
            get
            {
                return new ParameterAccessor<Double>(this, "OnTime");
            }
        }

        public ParameterAccessor<Double> OffTime
        {
            get
            {
                return new ParameterAccessor<Double>(this, "OffTime");
            }
        }

        public ParameterAccessor<Boolean> WaitForConstSpeed
        {
            get
            {
                return new ParameterAccessor<Boolean>(this, "WaitForConstSpeed");
            }
        }
    }
}
