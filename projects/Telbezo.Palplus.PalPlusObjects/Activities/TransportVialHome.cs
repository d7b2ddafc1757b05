/*
 * Declares the activity registered as "TransportVialHome", with five parameters: a
 * MachineObjectReference Vial, Boolean LeaveObject and LeaveDrawerOpen, a Double MotionFactor and
 * an Int32 MotionOption. Each is read through a ParameterAccessor bound to this instance by a
 * string key equal to the property name.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "TransportVialHome")]
    public class TransportVialHome : ActivityData
    {
        /// <summary>
        /// Code in this assembly can build the class around an existing ActivityData, which is
        /// passed to the base constructor.
        /// </summary>
        internal TransportVialHome(ActivityData dataObject)
            : base(dataObject)
        {}

        public TransportVialHome()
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
                // Reflection runs on every read, inherit false limits the lookup to this class,
                // and [0] throws if the attribute is missing.
                return typeof(TransportVialHome).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// The key here is "Vial", not the "Target" key that other activities use for their
        /// MachineObjectReference.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Vial
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Vial");
            }
        }

        public ParameterAccessor<Boolean> LeaveObject
        {
            get
            {
                return new ParameterAccessor<Boolean>(this, "LeaveObject");
            }
        }

        public ParameterAccessor<Boolean> LeaveDrawerOpen
        {
            get
            {
                return new ParameterAccessor<Boolean>(this, "LeaveDrawerOpen");
            }
        }

        /// <summary>
        /// MotionFactor is a Double and MotionOption an Int32, each stored under its own key.
        /// </summary>
        public ParameterAccessor<Double> MotionFactor
        {
            get
            {
                return new ParameterAccessor<Double>(this, "MotionFactor");
            }
        }

        public ParameterAccessor<Int32> MotionOption
        {
            get
            {
                return new ParameterAccessor<Int32>(this, "MotionOption");
            }
        }
    }
}
